using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Outfit menu state: the buy label and the rope that marks the current character (playerID).
/// </summary>
public class SelectionMenuHandler : MonoBehaviour
{
	public Text buyLabel;
	public GameObject rope;

	// The label shows while the current character wears any chosen item.
	public void UpdateBuyLabels()
	{
		UserPrefs.CatData cat = UserPrefs.catData[UserPrefs.playerID];
		buyLabel.enabled = cat.currGlasses != -1 || cat.currShoes != -1 || cat.currHat != -1;
	}

	// Moves the rope over the current character, at its own height.
	public void updateRope()
	{
		Vector3 cat = GameObject.Find("MenuMermaids").transform.GetChild(UserPrefs.playerID).position;
		rope.transform.position = new Vector3(cat.x, rope.transform.position.y, cat.z);
	}
}
