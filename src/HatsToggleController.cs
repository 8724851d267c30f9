/*
 * Applies a chosen hat index to the saved data of the first three cats, hides the old hat and
 * shows the new one on each menu model, refreshes the buy labels and saves. Start fills cats from
 * the children of MenuMermaids and finds the handler on btn_Back.
 */
using UnityEngine;

public class HatsToggleController : MonoBehaviour {

	GameObject[] cats ;
	SelectionMenuHandler handler;
	int preHat = -1;

	// Use this for initialization
	void Start () {

		GameObject catsObject = GameObject.Find ("MenuMermaids");
		cats = new GameObject[Variables.totalCats];
		handler = GameObject.Find ("btn_Back").GetComponent<SelectionMenuHandler>();
		for (int i=0; i < Variables.totalCats; i++) 
		{
			cats[i] = catsObject.transform.GetChild(i).gameObject;
			preHat = UserPrefs.catData[i].currHat;
		}
		handler.updateRope ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void onToggleClicked(int currHat)
	{
		// The previous hat is read from the current player's entry before the loop overwrites it,
		// so hideHat gets the old index.
		preHat = UserPrefs.catData [UserPrefs.playerID].currHat;
		for (int i=0; i < 3; i++) 
		{
			UserPrefs.catData[i].currHat = currHat;
			cats[i].GetComponent<CuteCatOutfitController>().hideHat(preHat);
			cats[i].GetComponent<CuteCatOutfitController>().showHat(i);
		}

		handler.UpdateBuyLabels ();
		if (!Variables.isHatOn) {
			Variables.isHatOn = true;
		}

		UserPrefs.Save ();
	}
}
