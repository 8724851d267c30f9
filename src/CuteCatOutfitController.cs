using UnityEngine;

/// <summary>
/// One menu character's outfit: its glasses and hats, by choice index, and its hair.
/// </summary>
public class CuteCatOutfitController : MonoBehaviour
{
	public GameObject[] glasses;
	public GameObject[] hats;

	// Shows the glasses that character indexOfPlayer has chosen.
	public void showGlasses(int indexOfPlayer)
	{
		setItem(glasses, UserPrefs.catData[indexOfPlayer].currGlasses, true);
	}

	public void hideGlasses(int item)
	{
		setItem(glasses, item, false);
	}

	public void showHat(int indexOfPlayer)
	{
		setItem(hats, UserPrefs.catData[indexOfPlayer].currHat, true);
	}

	public void hideHat(int item)
	{
		setItem(hats, item, false);
	}

	public void showHair(int indexOfPlayer)
	{
		GetComponentInChildren<HairTextureHandler>().setHairTexture(indexOfPlayer);
	}

	// -1 is no item.
	void setItem(GameObject[] items, int item, bool show)
	{
		if (item != -1)
		{
			items[item].SetActive(show);
		}
	}
}
