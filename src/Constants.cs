public class Constants
{
	// The target of each level: the count that its LEVEL_DESCRIPTION in
	// MissionTypeWriterController names.
	public static int[] LevelTargetPoints = { 3, 2, 3, 5, 5, 3, 7, 7, 8, 8, 9, 9, 10, 11, 11, 9, 12, 13 };

	public enum AttackType { KILL, HIT, STOMP }
}
