/*
 * Applies a chosen hair index to the saved data of the first three cats, refreshes their menu
 * models and the buy labels, and saves. Start must run first to fill cats from the children of
 * MenuMermaids and to find the handler on btn_Back.
 */
using UnityEngine;

public class HairToggleController : MonoBehaviour {

	GameObject[] cats;
	int preHair;
	SelectionMenuHandler handler;
	// Use this for initialization
	void Start () {
		GameObject catParentMenu = GameObject.Find ("MenuMermaids");
		
		cats = new GameObject[Variables.totalCats];
		handler = GameObject.Find ("btn_Back").GetComponent<SelectionMenuHandler>();
		for (int i=0; i < Variables.totalCats; i++) 
		{
			cats[i] = catParentMenu.transform.GetChild(i).gameObject;
			preHair = UserPrefs.catData[i].currShoes;

		}
		handler.updateRope ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void onToggleClicked(int currHair)
	{
		preHair = UserPrefs.catData [UserPrefs.playerID].currShoes;
		
		for (int i=0; i < 3; i++) 
		{
			// The hair choice is stored in the currShoes field, which is the same field
			// HairTextureHandler reads to pick a material.
			UserPrefs.catData[i].currShoes = currHair;
			cats[i].GetComponent<CuteCatOutfitController>().showHair(i);
		}

		handler.UpdateBuyLabels ();
		if (!Variables.isShoesOn) 
		{
			Variables.isShoesOn = true;
		}
		UserPrefs.Save ();
	}
}
