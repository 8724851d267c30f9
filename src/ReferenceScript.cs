using UnityEngine;

/// <summary>
/// Holds the sprites that the popups swap in, found by name.
/// </summary>
public class ReferenceScript : MonoBehaviour
{
	public Sprite[] sprites;

	public Sprite GetSprite(string spriteName)
	{
		for (int i = 0; i < sprites.Length; i++)
		{
			if (sprites[i].name.Equals(spriteName))
			{
				return sprites[i];
			}
		}
		return null;
	}
}
