/*
 * Applies a chosen glasses index to the saved data of the first three cats, swaps the glasses
 * shown on their menu models, refreshes the buy labels and saves. Start must run first, because it
 * collects the children of MenuMermaids in child order and finds the SelectionMenuHandler on
 * btn_Back.
 */
using UnityEngine;

public class GlassesToggleController : MonoBehaviour {

	GameObject[] cats;
	SelectionMenuHandler handler;
	int preGlasses = -1;
	// Use this for initialization
	void Start () {
		GameObject catParentObject = GameObject.Find ("MenuMermaids");
		
		cats = new GameObject[Variables.totalCats];
		handler = GameObject.Find ("btn_Back").GetComponent<SelectionMenuHandler>();
		for (int i=0; i < Variables.totalCats; i++) 
		{
			cats[i] = catParentObject.transform.GetChild(i).gameObject;
			preGlasses = UserPrefs.catData[i].currGlasses;
		}
		handler.updateRope ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void onToggleClicked(int currGlasses)
	{
		// The old choice is read from the current player's entry before the loop overwrites it, so
		// hideGlasses receives the index that was shown before the click.
		preGlasses = UserPrefs.catData [UserPrefs.playerID].currGlasses;
		for (int i=0; i < 3; i++) 
		{
			UserPrefs.catData[i].currGlasses = currGlasses;
			cats[i].GetComponent<CuteCatOutfitController>().hideGlasses(preGlasses);
			cats[i].GetComponent<CuteCatOutfitController>().showGlasses(i);
		}
		handler.UpdateBuyLabels ();
		// The flag is only ever set here, never cleared.
		if (!Variables.isGlassesOn) 
		{
			Variables.isGlassesOn = true;
		}
		UserPrefs.Save ();
	}
}
