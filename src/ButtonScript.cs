/*
 * Handles the menu and in-game UI buttons: it loads scenes, opens and closes dialog panels, pauses
 * play, and saves difficulty, graphics and terrain choices in PlayerPrefs. Awake publishes the
 * static Instance and applies the saved DifficultLevel to the static EnemyAI.sightDistance and
 * AttackBehavior.baseOffset, and Start applies the saved GraphicsLevel through the quality-setting
 * methods. The selected option is marked by turning its button's first-child label red and the
 * other labels white. Pause and Resume work as a pair: they mute and unmute audio, freeze and
 * restore Time.timeScale, and swap the minimap objects for the pause panels. Closing a dialog
 * plays its close clip and then calls DeactiveChildMainMenuPanels after the length of StorePanel's
 * close clip.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ButtonScript : MonoBehaviour {

	/// <summary>
	/// Objects shown together as the pause screen by Active_PausePanel and hidden by
	/// Deactive_PausePanel.
	/// </summary>
	public GameObject[] PausePanel;
	public GameObject LevelCompletePanel;
	public GameObject GameOverPanel;
	public GameObject LoadingPanel;
	public GameObject LoadingPanel2;
	public GameObject RateUsPanel;
	public GameObject WatchAddButton;
	public GameObject StorePanel;
	public GameObject QuitPanel;
	public GameObject SettingPanel;
	public GameObject HelmetAndArmorPanel;
    public GameObject DifficultyPanel;
	/// <summary>
	/// Read only by PauseForSetting, which freezes time while this is false.
	/// </summary>
	bool ControlButtonIsPressed;
	/// <summary>
	/// Hidden by Pause and shown again by Resume; null slots are skipped both ways.
	/// </summary>
	public GameObject[] MiniMapObj;
    /// <summary>
    /// Set in Awake, so if two ButtonScript objects are in a scene, the one whose Awake ran last is
    /// the one stored here.
    /// </summary>
    public static ButtonScript Instance;

    /// <summary>
    /// Difficulty buttons; the first child of each must hold a Text, whose color marks the active
    /// choice. Awake allows them to be unassigned, but Easy_Setting, Medium_Setting and
    /// Hard_Setting need all three assigned.
    /// </summary>
    public GameObject EasyButton,MediumButton,HardButton;
    /// <summary>
    /// Graphics buttons, marked the same way; the quality methods recolor them only when
    /// NormalButton is assigned.
    /// </summary>
    public GameObject NormalButton,HighButton,UltraButton;

    void Awake()
    {
        Instance = this;
        // Time.timeScale is global and carries across scene loads, so a scene entered after Pause
        // set it to 0 would otherwise start frozen.
        Time.timeScale = 1;
        // DifficultLevel 0, 1 and 2 select easy, medium and hard tuning. A missing key reads as 0,
        // so a first run gets easy; any other value leaves both statics as they were.
        if (PlayerPrefs.GetInt("DifficultLevel") == 0)
        {
            if (EasyButton)
            {
                EasyButton.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            EnemyAI.sightDistance = 25f;
            AttackBehavior.baseOffset = 1.7f;
        }
        else if (PlayerPrefs.GetInt("DifficultLevel") == 1)
        {
            if (MediumButton)
            {
                MediumButton.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            EnemyAI.sightDistance = 30f;
            AttackBehavior.baseOffset = 0.6f;
        }
        else if (PlayerPrefs.GetInt("DifficultLevel") == 2)
        {
            if (HardButton)
            {
                HardButton.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            }
            EnemyAI.sightDistance = 40f;
            AttackBehavior.baseOffset = 0.3f;
        }
        print ("Difficulty Level: " + PlayerPrefs.GetInt ("DifficultLevel"));
    }

	// Use this for initialization
	void Start () 
	{
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        Time.timeScale = 1;
		// GraphicsLevel 0 selects Normal and 1 selects High; every other value, including 2, falls
		// through to Ultra. A missing key reads as 0. Each branch also writes the level back
		// through its setting method.
		if (PlayerPrefs.GetInt ("GraphicsLevel") == 0) 
		{
			Normal_Setting ();
			if (NormalButton) 
			{
				NormalButton.transform.GetChild(0).GetComponent<Text>().color = Color.red;
			}
		}
		else if (PlayerPrefs.GetInt ("GraphicsLevel") == 1) 
		{
			High_Setting ();
			if (HighButton) 
			{
				HighButton.transform.GetChild(0).GetComponent<Text>().color = Color.red;
			}
		}
		else 
		{
			Ultra_Setting ();
			if (UltraButton) {
				UltraButton.transform.GetChild(0).GetComponent<Text>().color = Color.red;
			}
		}
    }

	void Update () 
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Back or Escape always returns to the Loading scene, from any screen, with the sound
            // that Pause muted back on.
            AudioListener.volume = 1;
            Application.LoadLevel("Loading");
        }
	}
    //Main Menu Functions
	public void MainMenuBackButton()
	{
		// Writing 0 here makes a MenuManager2 with both language flags off keep its language
		// chooser open on its next Awake.
		PlayerPrefs.SetInt ("LanguageIsSet", 0);
		Application.LoadLevel ("Loading");
	}
	public void WatchAdd()
    {
    }
    public void RwardedVideoButton()
    {
    }
   
	public void NoAds()
	{
		// Skips the purchase once RemoveADDS is 1; GameOverAndCompleteHandler checks the same flag
		// before showing ads.
		if (PlayerPrefs.GetInt ("RemoveADDS") != 1) 
		{
			Purchaser.Instance.BuyNoAds ();
		}
	}
	public void HelmetAndArmorButton()
	{
		HelmetAndArmorPanel.gameObject.SetActive (true);
	}

	public void LaraCroft2Add()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game");
	}
	public void No_RateUs()
	{
		// Without an Animation component the panel is hidden at once. With one, the delay comes
		// from StorePanel's ChildMainPanelOf clip, so StorePanel needs an Animation holding that
		// clip even when another panel is closing.
		if (RateUsPanel.GetComponent<Animation> ()) {
			RateUsPanel.GetComponent<Animation> ().Play ("ChildMainPanelOf");
			Invoke ("DeactiveChildMainMenuPanels", StorePanel.GetComponent<Animation> ().GetClip ("ChildMainPanelOf").length);
		} 
		else 
		{
			RateUsPanel.gameObject.SetActive (false);
		}
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
	}
	public void PlayButton()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
	}
	public void Quit()
	{
		// Both prefs are cleared before the confirmation appears, so they stay cleared even if the
		// player then picks Quit_No.
		PlayerPrefs.SetInt ("Starta", 0);
		PlayerPrefs.SetInt ("StartApp", 0);
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
		QuitPanel.gameObject.SetActive (true);
	}
	public void Quit_Yes()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
		Application.Quit ();
	}
	public void Quit_No()
	{
		// There is no fallback here as in No_RateUs, so QuitPanel must have an Animation
		// component.
		QuitPanel.GetComponent<Animation> ().Play ("ChildMainPanelOf");
		Invoke ("DeactiveChildMainMenuPanels", StorePanel.GetComponent<Animation> ().GetClip ("ChildMainPanelOf").length);
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
	}
	public void RateUsMenu ()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
		RateUsPanel.gameObject.SetActive (true);
	}
	public void SettingMenu ()
	{
		SettingPanel.GetComponent<Animation> ().Play ("ChildMainPanelOn");
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
		SettingPanel.gameObject.SetActive (true);
	}
	public void MainMenu()
	{
        SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
		// Time and audio are global and survive the scene load, so values that Pause set to 0 are
		// restored first.
		Time.timeScale = 1;
		AudioListener.volume = 1;
		BackButtonAccordingToScene.EnableSelectLevel = false;
        Application.LoadLevelAsync (0);
	}
	public void Retry()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
        // Shows whichever loading panel is assigned, preferring LoadingPanel; if neither is set,
        // nothing is shown.
        if (LoadingPanel) 
		{
			LoadingPanel.gameObject.SetActive (true);
		}
		else if (LoadingPanel2)
		{
			LoadingPanel2.gameObject.SetActive (true);
		}
		// ButtonController.Instance must exist when Retry runs.
		Destroy (ButtonController.Instance.Dog);
		Time.timeScale = 1;
		AudioListener.volume = 1;
		// Reloading the active scene by name restarts the current level.
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}
	public void LevelSelection()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
		AudioListener.volume = 1;
		Application.LoadLevelAsync ("LevelSelection");
	}
	public void No()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
	}
	public void Resume()
	{
        SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
        AudioListener.volume = 1;
        // Undoes Pause step by step: audio back on, minimap shown, time running, pause panels
        // hidden.
        Active_MiniMap ();
		Time.timeScale = 1;
		Deactive_PausePanel ();
	}
	public void Pause()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
        // Muting is global through AudioListener.volume, so Resume, MainMenu, Retry,
        // LevelSelection, NextButton and the Escape key each set it back to 1.
        AudioListener.volume = 0;
        Deative_MiniMap ();
		Active_PausePanel ();
		// Time freezes last, after the panels are switched. While it is 0, Invoke delays such as
		// the one in GameOverFunc do not advance.
		Time.timeScale = 0;
	}
	public void SettingButton ()
	{
		SettingPanel.GetComponent<Animation> ().Play ("ChildMainPanelOf");
		Invoke ("DeactiveChildMainMenuPanels", StorePanel.GetComponent<Animation> ().GetClip ("ChildMainPanelOf").length);
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
	}
	public void RateUsButton()
	{
		// Once UserRateIt is 1, GameOverAndCompleteHandler keeps its rate-us panel hidden on every
		// level.
		PlayerPrefs.SetInt ("UserRateIt", 1);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game");
		RateUsPanel.gameObject.SetActive (false);
	}
	public void VisitStorePanel()
	{
		StorePanel.GetComponent<Animation> ().Play ("ChildMainPanelOn");
		StorePanel.gameObject.SetActive (true);
	}
	public void No_VisitStore()
	{
		StorePanel.GetComponent<Animation> ().Play ("ChildMainPanelOf");
		Invoke ("DeactiveChildMainMenuPanels", StorePanel.GetComponent<Animation> ().GetClip ("ChildMainPanelOf").length);
	}
	public void Yes_VisitStore()
	{
		StorePanel.gameObject.SetActive (false);
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleStudio");
	}
	public void SnowButton()
	{
		// Snow and Hill are saved as an exclusive pair: one is 1 and the other 0.
		PlayerPrefs.SetInt ("Snow", 1);
		PlayerPrefs.SetInt ("Hill", 0);
	}
	public void HillButton()
	{
		PlayerPrefs.SetInt ("Snow", 0);
		PlayerPrefs.SetInt ("Hill", 1);
	}
	public void ModeBackButton()
	{
	}
	/// <summary>
	/// Freezes time unless ControlButtonIsPressed is set; Resume or MainMenu sets it back to 1.
	/// </summary>
	void PauseForSetting()
	{
		if (ControlButtonIsPressed == false) 
		{
			Time.timeScale = 0;
		}
	}
	/// <summary>
	/// GameOver runs two seconds later in scaled time, so it waits for as long as the game is
	/// paused.
	/// </summary>
	public void GameOverFunc()
	{
		Invoke ("GameOver", 2);
	}
	/// <summary>
	/// Closes every child dialog, the settings panel too, not just the one that started the close
	/// animation.
	/// </summary>
	public void DeactiveChildMainMenuPanels ()
	{
		StorePanel.gameObject.SetActive (false);
		RateUsPanel.gameObject.SetActive (false);
		QuitPanel.gameObject.SetActive (false);
		SettingPanel.gameObject.SetActive (false);
	}
	void GameOver()
	{
		// The panel is shown, then time is set to 1 so it runs normally while the panel is open.
		GameOverPanel.gameObject.SetActive (true);
		Time.timeScale = 1;
	}
	public void NextButton()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
		PlayerPrefs.SetInt ("PanelNumber", 4);
		AudioListener.volume = 1;
		Application.LoadLevel ("MainMenu");
	}

	public void Active_MiniMap()
	{
		// Null slots are skipped, so the array may keep unassigned entries.
		for (int i = 0; i < MiniMapObj.Length; i++) 
		{
			if (MiniMapObj [i] != null) 
			{
				MiniMapObj[i].gameObject.SetActive(true);
			}
		}
	}
	public void Deative_MiniMap()
	{
		for (int i = 0; i < MiniMapObj.Length; i++) 
		{
			if (MiniMapObj [i] != null) 
			{
				MiniMapObj[i].gameObject.SetActive(false);
			}
		}
	}
	public void Active_PausePanel()
	{
		// Same null-skipping walk as the minimap helpers.
		for (int i = 0; i < PausePanel.Length; i++) 
		{
			if (PausePanel [i] != null) 
			{
				PausePanel [i].gameObject.SetActive (true);
			}
		}
	}
	public void Deactive_PausePanel()
	{
		for (int i = 0; i < PausePanel.Length;i++) 
		{
			if (PausePanel [i] != null) 
			{
				PausePanel[i].gameObject.SetActive(false);
			}
		}
	}

    /// <summary>
    /// First-run difficulty choice: it hides DifficultyPanel, sets FirstTime and DifficultyLevel to
    /// 1, and saves the tier under DifficultLevel, the key Awake reads. Easy gives sight 20 and
    /// offset 3, Medium 25 and 2, Hard 30 and 0.3.
    /// </summary>
    public void Easy()
    {
        DifficultyPanel.gameObject.SetActive(false);
        PlayerPrefs.SetInt("FirstTime", 1);
        PlayerPrefs.SetInt("DifficultyLevel", 1);
        PlayerPrefs.SetInt("DifficultLevel", 0);
        EnemyAI.sightDistance = 20;
        AttackBehavior.baseOffset = 3;
    }
    public void Medium()
    {
        DifficultyPanel.gameObject.SetActive(false);
        PlayerPrefs.SetInt("FirstTime", 1);
        PlayerPrefs.SetInt("DifficultyLevel", 1);
        PlayerPrefs.SetInt("DifficultLevel", 1);
        EnemyAI.sightDistance = 25;
        AttackBehavior.baseOffset = 2;
    }
    public void Hard()
    {
        DifficultyPanel.gameObject.SetActive(false);
        PlayerPrefs.SetInt("FirstTime", 1);
        PlayerPrefs.SetInt("DifficultyLevel", 1);
        PlayerPrefs.SetInt("DifficultLevel", 2);
        EnemyAI.sightDistance = 30;
        AttackBehavior.baseOffset = 0.3f;
    }
    /// <summary>
    /// Settings-screen variant: it recolors the three labels instead of hiding DifficultyPanel,
    /// applies the same tuning as Easy, and leaves FirstTime and DifficultyLevel untouched.
    /// </summary>
    public void Easy_Setting()
    {
        EasyButton.transform.GetChild(0).GetComponent<Text>().color = Color.red;
        MediumButton.transform.GetChild(0).GetComponent<Text>().color = Color.white;
        HardButton.transform.GetChild(0).GetComponent<Text>().color = Color.white;

        EnemyAI.sightDistance = 20;
        AttackBehavior.baseOffset = 3;
        PlayerPrefs.SetInt("DifficultLevel", 0);
    }

    public void Medium_Setting()
    {
        MediumButton.transform.GetChild(0).GetComponent<Text>().color = Color.red;
        EasyButton.transform.GetChild(0).GetComponent<Text>().color = Color.white;
        HardButton.transform.GetChild(0).GetComponent<Text>().color = Color.white;
        EnemyAI.sightDistance = 25;
        AttackBehavior.baseOffset = 2;
        PlayerPrefs.SetInt("DifficultLevel", 1);
    }
    public void Hard_Setting()
    {
        HardButton.transform.GetChild(0).GetComponent<Text>().color = Color.red;
        EasyButton.transform.GetChild(0).GetComponent<Text>().color = Color.white;
        MediumButton.transform.GetChild(0).GetComponent<Text>().color = Color.white;
        EnemyAI.sightDistance = 30;
        AttackBehavior.baseOffset = 0.3f;
        PlayerPrefs.SetInt("DifficultLevel", 2);
    }
    /// <summary>
    /// Quality indices 0, 3 and 5 are used for Normal, High and Ultra, so the project's quality
    /// list needs at least six levels. The GraphicsLevel saved here (0 to 2) is what Start reads
    /// back.
    /// </summary>
    public void Normal_Setting()
    {
        QualitySettings.SetQualityLevel(0);
        if (NormalButton)
        {
            NormalButton.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            HighButton.transform.GetChild(0).GetComponent<Text>().color = Color.white;
            UltraButton.transform.GetChild(0).GetComponent<Text>().color = Color.white;
        }
        PlayerPrefs.SetInt("GraphicsLevel", 0);
    }
    public void High_Setting()
    {
        QualitySettings.SetQualityLevel(3);
        if (NormalButton)
        {
            HighButton.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            NormalButton.transform.GetChild(0).GetComponent<Text>().color = Color.white;
            UltraButton.transform.GetChild(0).GetComponent<Text>().color = Color.white;
        }
        PlayerPrefs.SetInt("GraphicsLevel", 1);
    }
    public void Ultra_Setting()
    {
        QualitySettings.SetQualityLevel(5);
        if (NormalButton)
        {
            UltraButton.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            NormalButton.transform.GetChild(0).GetComponent<Text>().color = Color.white;
            HighButton.transform.GetChild(0).GetComponent<Text>().color = Color.white;
        }
        PlayerPrefs.SetInt("GraphicsLevel", 2);
    }
	public void SettingButton_MainMenu ()
	{
		// Opens settings at once, without the open clip that SettingMenu plays.
		SettingPanel.gameObject.SetActive (true);
	}
	public void SettingButton_MainMenu_Select ()
	{
		// Same close path as SettingButton, including the delay taken from StorePanel's clip.
		SettingPanel.GetComponent<Animation> ().Play ("ChildMainPanelOf");
		Invoke ("DeactiveChildMainMenuPanels", StorePanel.GetComponent<Animation> ().GetClip ("ChildMainPanelOf").length);
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
	}
}
