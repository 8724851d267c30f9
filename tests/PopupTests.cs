/*
 * Checks the popups laid over the level. Each is built by hand with a tag, its listener is clicked
 * or called, and frames are run. The test then checks that the popup is gone, plus the shared
 * Background and player controller, the sounds, Variables and PlayerPrefs, the URLs recorded by
 * Application.OpenURL, the analytics events and the game state left behind. The constructor hands
 * SubMenuManager an inactive Background so tests can see a popup switch it on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rate-us, settings, thank-you and no-more-ads popups over the level.
/// </summary>
public class PopupTests : SceneTest
{
	PlayerController player;

	public PopupTests()
	{
		player = Level.player.GetComponent<PlayerController>();
		GameObject background = Level.make("Background");
		background.SetActive(false);
		add<SubMenuManager>("SubMenuManager").background = background;
	}

	// A rate-us popup with its buttons and a StarsPanel of five toggles; returns the button.
	static LevelRateUsListener rateUsButton(string name)
	{
		GameObject popup = Level.make("LevelRateUs", "RateUs");
		GameObject stars = Level.make("StarsPanel", "StarsPanel", popup);
		for (int i = 1; i <= 5; i++)
		{
			add<Toggle>("Image" + i, parent: stars);
		}
		LevelRateUsListener button = add<LevelRateUsListener>(name, parent: popup);
		// A frame runs before returning, so clicks land on a popup that has been through one
		// frame.
		Host.Frame(0.05f);
		return button;
	}

	static bool[] stars()
	{
		// Reads each toggle's isOn in child order, Image1 first.
		return GameObject.FindWithTag("StarsPanel").GetComponentsInChildren<Toggle>().Select(t => t.isOn).ToArray();
	}

	[Fact]
	public void RateUsNeverAndLaterCloseThePopup()
	{
		// Never closes the popup, shows the Background, disables the player, marks rate-us done,
		// plays the completion sound and completes the level, leaving GAMEPLAY as the previous
		// state.
		rateUsButton("btn_Never").BtnOnClick();
		Host.Frame(0.05f);
		Assert.Null(GameObject.FindWithTag("RateUs"));
		Assert.True(GameObject.Find("Background").activeSelf);
		Assert.False(player.enabled);
		Assert.True(Variables.neverRateUs && UserPrefs.isRatesUS);
		Assert.Equal("LEVELCOMPLETIONSOUND", effect());
		Assert.True(Variables.isLevelComplete);
		Assert.Equal(GameManager.GameState.GAMEPLAY, GameManager.Instance.GetPreviousGameState());

		// isLevelComplete is reset so Later must set it again; the events list then holds exactly
		// one event per button, in click order.
		Variables.isLevelComplete = false;
		rateUsButton("btn_Later").BtnOnClick();
		Host.Frame(0.05f);
		Assert.Null(GameObject.FindWithTag("RateUs"));
		Assert.Equal("LEVELCOMPLETIONSOUND", effect());
		Assert.True(Variables.isLevelComplete);
		Assert.Equal(new[] { "RateUS:Never", "RateUS:Later" }, GameAnalyticsSDK.GameAnalytics.events);
	}

	[Fact]
	public void RateUsStarTicksThatManyStarsThenOpensTheStore()
	{
		// The digit in btn_Star4 ticks four stars; the store URL opens only after 0.5 s, when the
		// popup closes, the level completes and isRatesUS is saved as 1.
		rateUsButton("btn_Star4").BtnOnClick();
		Assert.Equal(new[] { true, true, true, true, false }, stars());
		Assert.Empty(Application.openedURLs);
		Level.Play(0.5f);
		Assert.Equal("market://details?id=com.brilaro.ultimate.gorilla.rampage", Application.openedURLs.Single());
		Assert.Null(GameObject.FindWithTag("RateUs"));
		Assert.True(Variables.isLevelComplete);
		Assert.Equal(1, PlayerPrefs.GetInt("isRatesUS", 0));
	}

	[Fact]
	public void RateUsButtonsWithoutADigitTickNoStar()
	{
		// Neither a name with no digit nor plain btn_Star ticks any of the five.
		rateUsButton("btn_Review").BtnOnClick();
		Assert.Equal(new bool[5], stars());
		Host.Frame(0.05f);
		rateUsButton("btn_Star").BtnOnClick();
		Assert.Equal(new bool[5], stars());
	}

	[Fact]
	public void RateUsControllerFillsStarsThenOpensTheStoreAndCloses()
	{
		// Five FilledStars children start hidden and five EmptyStars shown; Star3 shows the first
		// three filled and hides the first three empty, then opens one URL after 0.5 s and closes.
		GameObject popup = Level.make("RateUs", "RateUs");
		GameObject filled = Level.make("FilledStars", parent: popup);
		GameObject empty = Level.make("EmptyStars", parent: popup);
		for (int i = 1; i <= 5; i++)
		{
			Level.make("Image" + i, parent: filled).SetActive(false);
			Level.make("Image" + i, parent: empty);
		}
		RateUsContoller button = add<RateUsContoller>("Star3", parent: popup);
		Host.Frame(0.05f);

		button.BtnOnClick();
		Assert.Equal(new[] { true, true, true, false, false }, Enumerable.Range(0, 5).Select(i => filled.transform.GetChild(i).gameObject.activeSelf));
		Assert.Equal(new[] { false, false, false, true, true }, Enumerable.Range(0, 5).Select(i => empty.transform.GetChild(i).gameObject.activeSelf));
		Assert.True(Variables.neverRateUs);
		Level.Play(0.5f);
		Assert.Single(Application.openedURLs);
		Assert.Null(GameObject.FindWithTag("RateUs"));
		Assert.True(Variables.isLevelComplete);
	}

	[Fact]
	public void RateUsConfirmationYesOpensTheRateUsPopup()
	{
		// Registers the LevelRateUs object under uGUIMenus/LevelRateUs for Yes to bring up; adding
		// the confirmation alone already disables the player.
		Host.PutResource("uGUIMenus/LevelRateUs", Level.make("LevelRateUs", "RateUs"));
		RateUsConfirmationListener confirmation = add<RateUsConfirmationListener>("RateUsConfirmation");
		Assert.False(player.enabled);

		confirmation.onBtnYes();
		Host.Frame(0.05f);
		Assert.NotNull(GameObject.FindWithTag("RateUs"));
		Assert.Null(GameObject.Find("RateUsConfirmation"));
	}

	[Fact]
	public void RateUsConfirmationNoSavesAndEndsTheLevelOnlyFromPlay()
	{
		// Two MAINMENU changes leave MAINMENU as the previous state, from which No saves isRatesUS
		// but does not complete the level; after CAMERAROTATION then MAINMENU, No completes it
		// with the completion sound.
		GameManager.Instance.ChangeState(GameManager.GameState.MAINMENU);
		GameManager.Instance.ChangeState(GameManager.GameState.MAINMENU);
		add<RateUsConfirmationListener>("RateUsConfirmation").onBtnNo();
		Assert.False(Variables.isLevelComplete);
		Assert.Equal(1, PlayerPrefs.GetInt("isRatesUS", 0));

		GameManager.Instance.ChangeState(GameManager.GameState.CAMERAROTATION);
		GameManager.Instance.ChangeState(GameManager.GameState.MAINMENU);
		add<RateUsConfirmationListener>("RateUsConfirmation").onBtnNo();
		Assert.True(Variables.isLevelComplete);
		Assert.Equal("LEVELCOMPLETIONSOUND", effect());
	}

	[Fact]
	public void SettingsTogglesSwitchSoundMusicAndRecordingThenCancelCloses()
	{
		GameObject referrer = Level.make("Referrer", "Referrer");
		// The sprites are on, off, on, off for sound then music, reached through the Referrer
		// resource.
		referrer.AddComponent<ReferenceScript>().sprites = Level.placeholders<Sprite>("Sound_on", "Sound_off", "music-on", "music-off");
		Host.PutResource("Referrer", referrer);
		GameObject popup = Level.make("LevelSettings", "LevelSettings");
		Image sound = add<Image>("btnSound", "btnSound", popup);
		Image music = add<Image>("btnMusic", "btnMusic", popup);
		foreach (string name in new[] { "SoundToggle", "MusicToggle", "RecordingToggle", "btn_Cancel" })
		{
			add<LevelSettingsListener>(name, parent: popup);
		}
		// After a frame both buttons show their on sprites and the Background is active.
		Host.Frame(0.05f);
		Assert.Equal("Sound_on", sound.sprite.name);
		Assert.Equal("music-on", music.sprite.name);
		Assert.True(GameObject.Find("Background").activeSelf);

		foreach (string name in new[] { "SoundToggle", "MusicToggle", "RecordingToggle" })
		{
			GameObject.Find(name).GetComponent<LevelSettingsListener>().BtnOnClick();
		}
		Assert.Equal("Sound_off", sound.sprite.name);
		Assert.Equal("music-off", music.sprite.name);
		Assert.True(SoundManager.Instance.effectsSource.mute && SoundManager.Instance.BackgroundSoundSource.mute);
		// One click on each toggle turns sound and music off and recording on, saved as 0, 0 and
		// 1.
		Assert.Equal(new[] { 0, 0, 1 }, new[] { "isSound", "isMusic", "recordEnabled" }.Select(k => PlayerPrefs.GetInt(k, -1)));

		// A second click turns sound back on, sprite and source alike.
		GameObject.Find("SoundToggle").GetComponent<LevelSettingsListener>().BtnOnClick();
		Assert.Equal("Sound_on", sound.sprite.name);
		Assert.False(SoundManager.Instance.effectsSource.mute);

		// Cancel closes the settings and leaves GAMEPLAY as the previous state.
		GameObject.Find("btn_Cancel").GetComponent<LevelSettingsListener>().BtnOnClick();
		Host.Frame(0.05f);
		Assert.Null(GameObject.FindWithTag("LevelSettings"));
		Assert.Equal(GameManager.GameState.GAMEPLAY, GameManager.Instance.GetPreviousGameState());
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ThankyouShowsTheTextForItsSourceAndOkCloses(bool restore)
	{
		// A restore source shows only the unlocked text, a purchase only the purchase text; OK
		// closes the popup after a frame.
		Variables.isBtnRestoreSource = restore;
		GameObject popup = Level.make("LevelThankyou", "LevelThankyou");
		LevelThankyouListener thanks = popup.AddComponent<LevelThankyouListener>();
		thanks.successful_purchase_text = add<Image>("PurchaseText", parent: popup);
		thanks.successul_unlocked_text = add<Image>("UnlockedText", parent: popup);
		Host.Frame(0.05f);
		Assert.Equal(!restore, thanks.successful_purchase_text.enabled);
		Assert.Equal(restore, thanks.successul_unlocked_text.enabled);

		thanks.OnOkBtnClick();
		Host.Frame(0.05f);
		Assert.Null(GameObject.FindWithTag("LevelThankyou"));
	}

	[Fact]
	public void NoMoreAdsCancelReturnsToLevelSelection()
	{
		add<NoMoreAds>("NoMoreAds", "NoMoreAds").OnBtnCancel();
		Host.Frame(0.05f);
		Assert.Null(GameObject.FindWithTag("NoMoreAds"));
		Assert.Equal("BUTTONCLICKSOUND", effect());
		// One more state change exposes the state Cancel set: LEVELSELECTIONMENU becomes the
		// previous one.
		GameManager.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
		Assert.Equal(GameManager.GameState.LEVELSELECTIONMENU, GameManager.Instance.GetPreviousGameState());
	}
}
