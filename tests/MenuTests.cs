/*
 * Drives the menu and play buttons, the language picker and the loading panel, then checks saved
 * preferences, static game settings, panel visibility, button highlight colours and the scenes the
 * Host is asked to load. Clicks counts the click-sound log lines, and Colour reads the text colour
 * of a button's first child, which turns red on the chosen option. Next reloads the play scene and
 * runs a frame before setting up the level, so it exercises what a scene start reads back from
 * preferences. Picker puts the language panel in a canvas whose FadeCanvas starts disabled, so the
 * checks can see the picker enable it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : World
{
	static int Clicks => Host.Logs.Count(l => l == "PlayOneShot ButtonClick");

	static Color Colour(GameObject button) => button.transform.GetChild(0).GetComponent<Text>().color;

	/// <summary>The play scene loaded again, as the next scene after a scene load.</summary>
	static PlayScene Next(int level)
	{
		// The frame lets the requested load finish before Play sets up the level on the new scene.
		SceneManager.LoadScene("Play");
		Host.Frame();
		return Play(level);
	}

	/// <summary>The language picker beside the text panel, under a canvas that fades in.</summary>
	static MenuManager2 Picker(bool chinese = false, bool russian = false)
	{
		MenuManager2 picker = null;
		Host.Load("Loading", () =>
		{
			GameObject canvas = Make("Canvas");
			canvas.AddComponent<CanvasGroup>();
			canvas.AddComponent<FadeCanvas>().enabled = false;
			picker = Make("Language Panel", canvas).AddComponent<MenuManager2>();
			picker.TextPanel = Make("Text Panel", canvas, false);
			// The font gets a material and texture so that a language choice has a texture whose
			// filter mode it can set.
			picker.GameFont = new Font { material = new Material { mainTexture = new Texture() } };
			picker.Chinese = chinese;
			picker.Russian = russian;
		});
		return picker;
	}

	static void AssertPickerGaveWay(MenuManager2 picker)
	{
		Assert.False(picker.gameObject.activeSelf);
		Assert.True(picker.TextPanel.activeSelf);
		Assert.True(picker.GetComponentInParent<FadeCanvas>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("LanguageIsSet"));
	}

	[Fact]
	public void FirstLaunchDifficultyHidesPanelAndSavesChoice()
	{
		ButtonScript buttons = Play(1).Buttons;
		// Each choice starts from a shown panel: the panel hides, FirstTime and DifficultyLevel
		// both become 1, DifficultLevel gets 0, 1 or 2, and sight and attack offset take 20 and 3,
		// 25 and 2, or 30 and 0.3.
		foreach (var (choose, level, sight, offset) in new (Action, int, float, float)[] { (buttons.Easy, 0, 20, 3), (buttons.Medium, 1, 25, 2), (buttons.Hard, 2, 30, 0.3f) })
		{
			buttons.DifficultyPanel.SetActive(true);
			choose();
			Assert.False(buttons.DifficultyPanel.activeSelf);
			Assert.Equal(new[] { 1, 1, level }, new[] { "FirstTime", "DifficultyLevel", "DifficultLevel" }.Select(k => PlayerPrefs.GetInt(k)));
			Assert.Equal((sight, offset), (EnemyAI.sightDistance, AttackBehavior.baseOffset));
		}
	}

	[Fact]
	public void DifficultySettingSavesAndMarksChosenButton()
	{
		ButtonScript buttons = Play(1).Buttons;
		GameObject[] all = { buttons.EasyButton, buttons.MediumButton, buttons.HardButton };
		foreach (var (choose, level, sight, offset) in new (Action, int, float, float)[] { (buttons.Hard_Setting, 2, 30, 0.3f), (buttons.Medium_Setting, 1, 25, 2), (buttons.Easy_Setting, 0, 20, 3) })
		{
			choose();
			Assert.Equal(level, PlayerPrefs.GetInt("DifficultLevel"));
			Assert.Equal((sight, offset), (EnemyAI.sightDistance, AttackBehavior.baseOffset));
			// Only the button at the chosen index is red and the other two are white, so a later
			// choice must also clear the earlier mark.
			Assert.Equal(all.Select((b, i) => i == level ? Color.red : Color.white), all.Select(Colour));
		}
	}

	[Fact]
	public void NextSceneAppliesSavedDifficultyAndEnemiesSeeWithinSight()
	{
		PlayScene scene = Play(3);
		// A scene start applies its own values, which differ from those the menu buttons set
		// directly: the default easy gives sight 25 and offset 1.7, medium 30 and 0.6, and hard 40
		// and 0.3.
		Assert.Equal((25f, 1.7f), (EnemyAI.sightDistance, AttackBehavior.baseOffset));
		Assert.Equal(Color.red, Colour(scene.Buttons.EasyButton));
		Host.Run(0.3f);
		// After 0.3 s only the first enemy is alert at sight 25, and the wider sight of 30 reaches
		// the second as well.
		Assert.Equal(new[] { true, false, false }, scene.Enemies.Select(e => e.aiStates == EnemyAI.AIstates.alert));

		scene.Buttons.Medium_Setting();
		scene = Next(3);
		Assert.Equal((30f, 0.6f), (EnemyAI.sightDistance, AttackBehavior.baseOffset));
		Assert.Equal(Color.red, Colour(scene.Buttons.MediumButton));
		Host.Run(0.3f);
		Assert.Equal(new[] { true, true, false }, scene.Enemies.Select(e => e.aiStates == EnemyAI.AIstates.alert));

		scene.Buttons.Hard_Setting();
		scene = Next(3);
		Assert.Equal((40f, 0.3f), (EnemyAI.sightDistance, AttackBehavior.baseOffset));
		Assert.Equal(Color.red, Colour(scene.Buttons.HardButton));
	}

	[Fact]
	public void GraphicsSettingSetsQualitySavesAndMarksButton()
	{
		ButtonScript buttons = Play(1).Buttons;
		GameObject[] all = { buttons.NormalButton, buttons.HighButton, buttons.UltraButton };
		// Normal, High and Ultra map to quality 0, 3 and 5 and save 0, 1 and 2.
		foreach (var (choose, level, quality) in new (Action, int, int)[] { (buttons.High_Setting, 1, 3), (buttons.Ultra_Setting, 2, 5), (buttons.Normal_Setting, 0, 0) })
		{
			choose();
			Assert.Equal(quality, QualitySettings.GetQualityLevel());
			Assert.Equal(level, PlayerPrefs.GetInt("GraphicsLevel"));
			Assert.Equal(all.Select((b, i) => i == level ? Color.red : Color.white), all.Select(Colour));
		}
	}

	[Fact]
	public void StartAppliesSavedGraphicsAndAnyOtherValueMeansUltra()
	{
		// Quality is first set to the opposite extreme so the assert proves the start applied it;
		// a saved 7 is outside 0 to 2 and gives Ultra, quality 5, with the Ultra button marked.
		foreach (var (saved, quality, button) in new[] { (1, 3, 1), (7, 5, 2), (0, 0, 0) })
		{
			PlayerPrefs.SetInt("GraphicsLevel", saved);
			QualitySettings.SetQualityLevel(quality == 0 ? 5 : 0);
			ButtonScript buttons = Next(1).Buttons;
			Host.Frame();
			Assert.Equal(quality, QualitySettings.GetQualityLevel());
			Assert.Equal(Color.red, Colour(new[] { buttons.NormalButton, buttons.HighButton, buttons.UltraButton }[button]));
		}
	}

	[Fact]
	public void PauseFreezesAndResumeUndoes()
	{
		ButtonScript buttons = Play(1).Buttons;
		// With a null first pause panel, pause and resume still run without error and show and
		// hide the second panel.
		buttons.PausePanel = new[] { null, buttons.PausePanel[0] };
		buttons.Pause();
		// Pause mutes audio and freezes time while hiding the minimap, and resume restores both to
		// 1 and shows the minimap again, each playing one click.
		Assert.Equal((0f, 0f), (AudioListener.volume, Time.timeScale));
		Assert.False(buttons.MiniMapObj[0].activeSelf);
		Assert.True(buttons.PausePanel[1].activeSelf);

		buttons.Resume();
		Assert.Equal((1f, 1f), (AudioListener.volume, Time.timeScale));
		Assert.True(buttons.MiniMapObj[0].activeSelf);
		Assert.False(buttons.PausePanel[1].activeSelf);
		Assert.Equal(2, Clicks);
	}

	[Fact]
	public void DialogsOpenAndCloseAfterTheClip()
	{
		ButtonScript buttons = Play(1).Buttons;
		GameObject[] dialogs = { buttons.StorePanel, buttons.RateUsPanel, buttons.QuitPanel };
		Host.Frame();
		buttons.SettingButton_MainMenu();
		Assert.True(buttons.SettingPanel.activeSelf);
		buttons.SettingPanel.SetActive(false);
		buttons.SettingMenu();
		Assert.True(buttons.SettingPanel.activeSelf);
		Assert.True(buttons.SettingPanel.GetComponent<Animation>().IsPlaying("ChildMainPanelOn"));
		buttons.VisitStorePanel();
		buttons.RateUsMenu();
		buttons.Quit();
		Assert.All(dialogs, d => Assert.True(d.activeSelf));
		// Opening the panels saves 0 under Starta and StartApp, and reading with a default of 1
		// shows that the writes happened.
		Assert.Equal((0, 0), (PlayerPrefs.GetInt("Starta", 1), PlayerPrefs.GetInt("StartApp", 1)));

		// All three dialogs are reopened before every closer so each closer is checked on its own:
		// they are still shown at 0.4 s and gone by 0.6 s.
		foreach (Action close in new Action[] { buttons.SettingButton, buttons.SettingButton_MainMenu_Select, buttons.No_RateUs, buttons.No_VisitStore, buttons.Quit_No })
		{
			foreach (GameObject d in dialogs) d.SetActive(true);
			close();
			Host.Run(0.4f);
			Assert.All(dialogs, d => Assert.True(d.activeSelf));
			Host.Run(0.2f);
			Assert.All(dialogs, d => Assert.False(d.activeSelf));
		}
		// Ten button calls give seven click sounds, so only some of them play it.
		Assert.Equal(7, Clicks);
	}

	[Fact]
	public void StoreLinksRateAndQuit()
	{
		ButtonScript buttons = Play(1).Buttons;
		buttons.RateUsPanel.SetActive(true);
		buttons.RateUsButton();
		// Rating saves UserRateIt and opens the game's store page before the panel hides.
		Assert.Equal(1, PlayerPrefs.GetInt("UserRateIt"));
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.game", Host.OpenedURL);
		Assert.False(buttons.RateUsPanel.activeSelf);

		buttons.StorePanel.SetActive(true);
		buttons.Yes_VisitStore();
		Assert.Equal("https://play.google.com/store/apps/developer?id=ExampleStudio", Host.OpenedURL);
		Assert.False(buttons.StorePanel.activeSelf);

		// Cleared first so that the next URL comes from this call and not from the rating one.
		Host.OpenedURL = null;
		buttons.LaraCroft2Add();
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.game", Host.OpenedURL);

		buttons.HelmetAndArmorButton();
		Assert.True(buttons.HelmetAndArmorPanel.activeSelf);

		buttons.Quit_Yes();
		Assert.True(Host.QuitRequested);
		Assert.Equal(1, Clicks);
	}

	[Fact]
	public void RetryShowsLoadingAndReloadsScene()
	{
		PlayScene scene = Play(1);
		AudioListener.volume = 0;
		// Retry shows loading and restores volume at once; after the frame the old dog is
		// destroyed and Play is both requested and active.
		scene.Buttons.Retry();
		Assert.True(scene.Buttons.LoadingPanel.activeSelf);
		Assert.Equal(1, AudioListener.volume);
		Host.Frame();
		Assert.False(scene.Dog);
		Assert.Equal(("Play", "Play"), (Host.RequestedScene, SceneManager.GetActiveScene().name));
		Assert.Equal(1, Clicks);
	}

	[Fact]
	public void NavigationButtonsAndEscapeLoadTheirScenes()
	{
		// Each way out of a paused or finished level turns the sound that it muted back on.
		Play(1);
		Host.Frame();
		AudioListener.volume = 0;
		// Escape in the play scene loads Loading and turns the volume back on.
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(("Loading", 1f), (SceneManager.GetActiveScene().name, AudioListener.volume));

		ButtonScript buttons = Play(1).Buttons;
		(Time.timeScale, AudioListener.volume) = (0, 0);
		BackButtonAccordingToScene.EnableSelectLevel = true;
		buttons.MainMenu();
		// MainMenu asks for the scene named 0, unfreezes time, restores volume and clears the
		// static EnableSelectLevel flag.
		Assert.Equal(("0", 1f, 1f, false), (Host.RequestedScene, Time.timeScale, AudioListener.volume, BackButtonAccordingToScene.EnableSelectLevel));
		AudioListener.volume = 0;
		buttons.LevelSelection();
		Assert.Equal(("LevelSelection", 1f), (Host.RequestedScene, AudioListener.volume));
		AudioListener.volume = 0;
		buttons.NextButton();
		// Next also saves panel 4 for the main menu.
		Assert.Equal(("MainMenu", 4, 1f), (Host.RequestedScene, PlayerPrefs.GetInt("PanelNumber"), AudioListener.volume));
		PlayerPrefs.SetInt("LanguageIsSet", 1);
		// Going back to Loading clears LanguageIsSet, so the picker will show again.
		buttons.MainMenuBackButton();
		Assert.Equal(("Loading", 0), (Host.RequestedScene, PlayerPrefs.GetInt("LanguageIsSet")));
		Assert.Equal(3, Clicks);
	}

	[Fact]
	public void NoAdsAsksBillingOnlyWhileAdsAreOnAndAdsStayOn()
	{
		ButtonScript buttons = Play(1).Buttons;
		// With ads on, NoAds starts a purchase whose failure is logged, RemoveADDS stays 0, and an
		// interstitial still shows.
		buttons.NoAds();
		Host.Frame();
		Assert.Contains("Purchaser.BuyNoAds: the purchase did not go through", Host.Logs);
		Assert.Equal(0, PlayerPrefs.GetInt("RemoveADDS"));
		Assert.Contains("AdmobAd.ShowInterstitialAd", Host.Logs);

		Host.Logs.Clear();
		PlayerPrefs.SetInt("RemoveADDS", 1);
		buttons.NoAds();
		// Once ads are removed, NoAds logs nothing at all.
		Assert.Empty(Host.Logs);
	}

	[Fact]
	public void SnowAndHillSaveTheirChoice()
	{
		ButtonScript buttons = Play(1).Buttons;
		buttons.SnowButton();
		// Each choice sets its own flag to 1 and the other to 0.
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("Snow"), PlayerPrefs.GetInt("Hill")));
		buttons.HillButton();
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("Snow"), PlayerPrefs.GetInt("Hill")));
	}

	[Fact]
	public void EachLanguageButtonSetsLanguageAndShowsTextPanel()
	{
		foreach (var (choose, language) in new (Action<MenuManager2>, string)[]
		{
			(m => m.SetEnglish(), "English"), (m => m.SetItalian(), "Italian"), (m => m.SetJapanese(), "Japanese"),
			(m => m.SetArabic(), "Arabic"), (m => m.SetRussian(), "Russian"), (m => m.SetGerman(), "German"),
			(m => m.SetFrench(), "French"), (m => m.SetTurkish(), "Turkish"), (m => m.SetSpanish(), "Spanish"),
			(m => m.SetChinese(), "Chinese"), (m => m.SetBrazilian(), "Portuguese"),
		})
		{
			// Localize holds the language in static state, so it and the saved flag are reset
			// before each picker is built.
			PlayerPrefs.SetInt("LanguageIsSet", 0);
			Localize.currentLanguage = "";
			Localize.UpdateLanguage = false;
			MenuManager2 picker = Picker();
			choose(picker);
			AssertPickerGaveWay(picker);
			Assert.Equal(language, Localize.currentLanguage);
			Assert.True(Localize.UpdateLanguage);
			// Only English sets point filtering on the font texture, and every other language sets
			// bilinear.
			Assert.Equal(language == "English" ? FilterMode.Point : FilterMode.Bilinear, picker.GameFont.material.mainTexture.filterMode);
		}
	}

	[Fact]
	public void PickerIsSkippedOnceSetAndFlagsForceTheirLanguage()
	{
		MenuManager2 picker = Picker();
		// With nothing saved the picker stays up and the text panel remains hidden.
		Assert.False(picker.TextPanel.activeSelf);

		PlayerPrefs.SetInt("LanguageIsSet", 1);
		// Once a language is saved, the picker steps aside at start and chooses English unless the
		// Chinese or Russian flag forces that language.
		AssertPickerGaveWay(Picker());
		Assert.Equal("English", Localize.currentLanguage);

		AssertPickerGaveWay(Picker(chinese: true));
		Assert.Equal("Chinese", Localize.currentLanguage);
		AssertPickerGaveWay(Picker(russian: true));
		Assert.Equal("Russian", Localize.currentLanguage);
	}

	[Fact]
	public void ChosenLanguageRefreshesLocalizedTextsFallingBackToEnglish()
	{
		MenuManager2 picker = Picker();
		Text label = Make("Label", picker.TextPanel).AddComponent<Text>();
		label.gameObject.AddComponent<Localize>().key = "pressjumpbutton";
		picker.SetItalian();
		Host.Frame();
		// After one frame the label shows the English text even though Italian was chosen.
		Assert.Equal("Press the jump button.", label.text);
	}

	[Fact]
	public void LoadingPanelGivesWayToMainMenu()
	{
		DisableLoadingPanel loading = null;
		Host.Load("MainMenu", () =>
		{
			GameObject canvas = Make("Canvas");
			loading = Make("Loading Bar", Make("Loading Panel", canvas)).AddComponent<DisableLoadingPanel>();
			loading.MainMenu = Make("Main Menu", canvas, false);
		});
		Time.timeScale = 0;
		// Starting the panel resets a zero time scale to 1.
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		loading.DisableLoadingPanelFunc();
		Assert.True(loading.MainMenu.activeSelf);
		// The loading panel, the bar's parent, is hidden while the main menu is shown.
		Assert.False(loading.transform.parent.gameObject.activeSelf);
	}
}
