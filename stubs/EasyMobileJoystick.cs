// Stand-in for the on-screen joystick control: the host sets position (-1..1 on each axis) as a
// thumb would.
using UnityEngine;

public class EasyMobileJoystick : MonoBehaviour
{
	public Vector2 position;
}
