/*
 * Shows the end-of-level panels and records progress. Start sets the static Instance and decides
 * whether the rate-us panel is visible: on odd levels 3 through 15, unless UserRateIt is 1.
 * GameOverFunc and GameCompleteFunc both mute audio, try one ad per flag unless RemoveADDS is 1 or
 * level 1 is selected, hide the listed gameplay objects, and activate the result panel together
 * with its parent. GameCompleteFunc also marks the level as completed and can speak a rating
 * request.
 */
using UnityEngine;
using UnityEngine.UI;
using Crosstales.RTVoice;
using UnityEngine.Advertisements;

public class GameOverAndCompleteHandler : MonoBehaviour {

	public GameObject GameOver;
	public GameObject GameComplete;
	public GameObject RateUsPanel;
	public GameObject[] GameObjectsWhichYouWantTo_Disable;
	public static GameOverAndCompleteHandler Instance;

    /// <summary>
    /// Separate once-flags for completion and game over, so each path tries at most one ad; both
    /// are reset in Awake and Start.
    /// </summary>
    [HideInInspector] public bool OnlyOnce = true;
    [HideInInspector] public bool OnlyOnce2 = true;

    void Awake () 
	{
        OnlyOnce = true;
        OnlyOnce2 = true;
    }

    // Use this for initialization
    void Start () 
	{
		// Instance is assigned in Start, not Awake, so scripts that read it from their own Awake
		// may not find it set yet.
		Instance = this;
        OnlyOnce = true;
        OnlyOnce2 = true;

        // Only these odd levels show the panel; a missing LevelSelected reads as 0 and hides it.
        if (PlayerPrefs.GetInt ("LevelSelected") == 3 || PlayerPrefs.GetInt ("LevelSelected") == 5 || PlayerPrefs.GetInt ("LevelSelected") == 7 ||PlayerPrefs.GetInt ("LevelSelected") == 9 ||PlayerPrefs.GetInt ("LevelSelected") == 11 || PlayerPrefs.GetInt ("LevelSelected") == 13 || PlayerPrefs.GetInt ("LevelSelected") == 15) 
		{
			RateUsPanel.gameObject.SetActive (true);
		} 
		else 
		{
			RateUsPanel.gameObject.SetActive (false);
		}
		// Overrides the check above: once the game is rated, the panel stays hidden on every
		// level.
		if (PlayerPrefs.GetInt ("UserRateIt") == 1) 
		{
			RateUsPanel.gameObject.SetActive (false);
		}
		print ("User Rate It: "+PlayerPrefs.GetInt ("UserRateIt"));
    }
		
	public void GameOverFunc()
	{
		  // Audio stays muted until a ButtonScript navigation method sets the volume back to 1.
		  AudioListener.volume = 0;
            if (PlayerPrefs.GetInt("RemoveADDS") != 1)
            {
                if (OnlyOnce2)
                {
                    OnlyOnce2 = false;
                    if (PlayerPrefs.GetInt("LevelSelected") != 1)
                    {
                        // Fallback order: the rewardedVideo placement, then the default placement,
                        // then an AdMob interstitial, which is loaded again straight after it is
                        // shown.
                        if (Advertisement.IsReady("rewardedVideo"))
                        {
                            Advertisement.Show("rewardedVideo");
                        }
                        else
                        if (Advertisement.IsReady())
                        {
                            Advertisement.Show();
                        }
                        else
                        {
                            AdmobAd.Instance().ShowInterstitialAd();
                            AdmobAd.Instance().LoadInterstitialAd(true);
                        }
                    }
                }
            }
            DisableObj ();
		   // The parent is activated as well, because a child stays hidden while its parent is
		   // inactive.
		   this.GameOver.transform.parent.gameObject.SetActive (true);
		   this.GameOver.gameObject.SetActive (true);
	}
	public void GameCompleteFunc()
	{
		 AudioListener.volume = 0;
            if (PlayerPrefs.GetInt("RemoveADDS") != 1)
            {
                if (OnlyOnce)
                {
                    OnlyOnce = false;
                    if (PlayerPrefs.GetInt("LevelSelected") != 1)
                    {

                        if (Advertisement.IsReady("rewardedVideo"))
                        {
                            Advertisement.Show("rewardedVideo");
                        }
                        else
                        if (Advertisement.IsReady())
                        {
                            Advertisement.Show();
                        }
                        else
                        {
                            AdmobAd.Instance().ShowInterstitialAd();
                            AdmobAd.Instance().LoadInterstitialAd(true);
                        }
                    }
                }
            }
        // activeInHierarchy also checks the panel's parents, so speech runs only when the panel is
        // really visible and the language is exactly English.
        if (RateUsPanel.gameObject.activeInHierarchy == true && Localize.currentLanguage == "English") 
		{
			Speaker.Speak ("Please Rate Us 5 Stars");
		}
		// Sets Level{N}Completed to 1 for levels 1 to 16; any other LevelSelected value records
		// nothing, and the result panel is shown regardless.
		if (PlayerPrefs.GetInt ("LevelSelected") == 1) 
		{
			PlayerPrefs.SetInt ("Level1Completed", 1);
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 2) 
		{
			PlayerPrefs.SetInt ("Level2Completed", 1);
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 3) 
		{
			PlayerPrefs.SetInt ("Level3Completed", 1);
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 4)
		{
			PlayerPrefs.SetInt ("Level4Completed", 1);
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 5) 
		{
			PlayerPrefs.SetInt ("Level5Completed", 1);
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 6) 
		{
			PlayerPrefs.SetInt ("Level6Completed", 1);
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 7) 
		{
			PlayerPrefs.SetInt ("Level7Completed", 1);
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 8) 
		{
			PlayerPrefs.SetInt ("Level8Completed", 1);
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 9) 
		{
			PlayerPrefs.SetInt ("Level9Completed", 1);
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 10) 
		{
			PlayerPrefs.SetInt ("Level10Completed", 1);
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 11) 
		{
			PlayerPrefs.SetInt ("Level11Completed", 1);
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 12) 
		{
			PlayerPrefs.SetInt ("Level12Completed", 1);
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 13) 
		{
			PlayerPrefs.SetInt ("Level13Completed", 1);
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 14) 
		{
			PlayerPrefs.SetInt ("Level14Completed", 1);
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 15) 
		{
			PlayerPrefs.SetInt ("Level15Completed", 1);
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 16) 
		{
			PlayerPrefs.SetInt ("Level16Completed", 1);
		}
		DisableObj ();
		this.GameComplete.transform.parent.gameObject.SetActive (true);
		this.GameComplete.gameObject.SetActive (true);
	}
	void OverPanel()
	{
		// Destroying the Image removes the panel's background graphic; GetChild(1) needs the panel
		// to have at least two children.
		Destroy (this.GameOver.GetComponent<Image> ());
		this.GameOver.transform.GetChild (1).gameObject.SetActive (true);
	}
	void CompletePanel()
	{
		Destroy (this.GameComplete.GetComponent<Image> ());
		this.GameComplete.transform.GetChild (1).gameObject.SetActive (true);
	}
	public void DisableObj()
	{
		// Null slots are skipped.
		for (int i = 0; i < this.GameObjectsWhichYouWantTo_Disable.Length; i++) 
		{
			if (this.GameObjectsWhichYouWantTo_Disable [i] != null) 
			{
				this.GameObjectsWhichYouWantTo_Disable [i].gameObject.SetActive (false);
			}
		}
	}
}
