/*
 * Checks the outfit toggles against three menu characters that the constructor builds under
 * MenuMermaids, each with three hidden glasses, three hidden hats and a hair renderer with five
 * placeholder materials. Each test adds one toggle controller, runs a frame and clicks by index.
 * It then checks every character, the buy label, the Variables flags and the saved PlayerPrefs.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Outfit menu: the three characters under MenuMermaids, btn_Back's handler and the toggles.
/// </summary>
public class MenuTests : SceneTest
{
	GameObject[] cats;
	SelectionMenuHandler handler;

	public MenuTests()
	{
		GameObject parent = Level.make("MenuMermaids");
		cats = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			cats[i] = Level.make("Cat" + i, parent: parent);
			// Characters sit at x 0, 3 and 6, so the rope's x after a frame shows which one is
			// picked.
			cats[i].transform.position = new Vector3(i * 3, 0, 0);
			CuteCatOutfitController outfit = cats[i].AddComponent<CuteCatOutfitController>();
			outfit.glasses = items(cats[i], "Glasses");
			outfit.hats = items(cats[i], "Hat");
			HairTextureHandler hair = add<HairTextureHandler>("Hair", parent: cats[i]);
			hair.gameObject.AddComponent<MeshRenderer>();
			Material[] materials = Level.placeholders<Material>("Hair1", "Hair2", "Hair3", "Hair4", "Hair5");
			hair.material1 = materials[0]; hair.material2 = materials[1]; hair.material3 = materials[2]; hair.material4 = materials[3]; hair.material5 = materials[4];
		}
		handler = add<SelectionMenuHandler>("btn_Back");
		handler.buyLabel = add<Text>("BuyLabel");
		handler.buyLabel.enabled = false;
		handler.rope = Level.make("Rope");
		handler.rope.transform.position = new Vector3(0, 5, 0);
		UserPrefs.playerID = 1;
	}

	/// <summary>
	/// Makes name0 to name2 under the character, all inactive, so a test sees only what a toggle
	/// turns on.
	/// </summary>
	static GameObject[] items(GameObject cat, string name)
	{
		GameObject[] items = Enumerable.Range(0, 3).Select(n => Level.make(name + n, parent: cat)).ToArray();
		foreach (GameObject item in items)
		{
			item.SetActive(false);
		}
		return items;
	}

	// All three wear item now and no longer item old, and the buy label shows.
	void wear(Func<CuteCatOutfitController, GameObject[]> items, int old, int now)
	{
		foreach (GameObject cat in cats)
		{
			Assert.False(items(cat.GetComponent<CuteCatOutfitController>())[old].activeSelf);
			Assert.True(items(cat.GetComponent<CuteCatOutfitController>())[now].activeSelf);
		}
		Assert.True(handler.buyLabel.enabled);
	}

	[Fact]
	public void GlassesToggleShowsTheNewGlassesOnAllThreeAndHidesTheOld()
	{
		GlassesToggleController toggle = add<GlassesToggleController>("GlassesToggle");
		Host.Frame(0.05f);
		// The rope takes Cat1's x of 3 and keeps its height of 5; playerID was set to 1.
		Assert.Equal(new Vector3(3, 5, 0), handler.rope.transform.position);

		// Clicking 0 then 2 leaves only glasses 2 showing on all three and saves 2 under
		// currGlasses1.
		toggle.onToggleClicked(0);
		toggle.onToggleClicked(2);
		wear(outfit => outfit.glasses, 0, 2);
		Assert.True(Variables.isGlassesOn);
		Assert.Equal(2, PlayerPrefs.GetInt("currGlasses1", -1));
	}

	[Fact]
	public void HatsToggleShowsTheNewHatOnAllThreeAndHidesTheOld()
	{
		HatsToggleController toggle = add<HatsToggleController>("HatsToggle");
		Host.Frame(0.05f);

		// Clicking 1 then 0 leaves only hat 0 showing and saves 0 under currHat2.
		toggle.onToggleClicked(1);
		toggle.onToggleClicked(0);
		wear(outfit => outfit.hats, 1, 0);
		Assert.True(Variables.isHatOn);
		Assert.Equal(0, PlayerPrefs.GetInt("currHat2", -1));
	}

	[Fact]
	public void HairToggleGivesAllThreeTheChosenHairMaterial()
	{
		HairToggleController toggle = add<HairToggleController>("HairToggle");
		Host.Frame(0.05f);

		// Index 2 gives every character's hair material4, named Hair4.
		toggle.onToggleClicked(2);
		foreach (GameObject cat in cats)
		{
			Assert.Equal("Hair4", cat.GetComponentInChildren<MeshRenderer>().material.name);
		}
		Assert.True(Variables.isShoesOn);
		Assert.Equal(2, PlayerPrefs.GetInt("currShoes0", -1));
	}
}
