/*
 * Builds the scene for the level number stored in PlayerPrefs under "LevelSelected". Awake
 * switches on one of four environment objects and calls ActivateLevel, which enables the matching
 * one of sixteen level objects and disables the rest. Awake then places and turns Control, chooses
 * a skybox and sets the static EnemyAI.ActiveRange. In most branches a delayed TurnToStatic call
 * later marks mesh-collider objects under any active environment as static. Start then shows or
 * disables interstitial ads depending on "RemoveADDS". Four helper methods clone an environment
 * template under a parent and reset its local transform.
 */
using UnityEngine;

public class TempGameManager : MonoBehaviour
{


	/// <summary>
	/// Awake moves and turns this object to the level's start point. In levels 2 to 16 it is
	/// detached from its parent first, so the localPosition it receives equals its world position.
	/// </summary>
	public GameObject Control;

	/// <summary>
	/// One object per level. ActivateLevel enables the one whose number equals "LevelSelected" and
	/// disables the other fifteen. Any field left unassigned is skipped, so a level may have no
	/// object of its own.
	/// </summary>
	public GameObject Level_1;
	public GameObject Level_2;
	public GameObject Level_3;
	public GameObject Level_4;
	public GameObject Level_5;
	public GameObject Level_6;
	public GameObject Level_7;
	public GameObject Level_8;
	public GameObject Level_9;
	public GameObject Level_10;
	public GameObject Level_11;
	public GameObject Level_12;
	public GameObject Level_13;
	public GameObject Level_14;
	public GameObject Level_15;
	public GameObject Level_16;

	public GameObject[] PlayerControls;
	/// <summary>
	/// Start positions are indexed by level number minus one, except level 16, which reads index 1
	/// like level 2. The highest index read is 14 (level 15), so the array needs at least 15
	/// entries or that level throws IndexOutOfRangeException.
	/// </summary>
	public Vector3[] Player_Positions_AcordToLevel;
	/// <summary>
	/// Skyboxes are shared between levels: index 0 for levels 1, 2, 6 and 10; index 1 for 3, 7, 11
	/// and 14; index 2 for 4, 8, 12 and 15; index 3 for 9, 13 and 16. Level 5 sets no skybox. At
	/// least four entries are needed.
	/// </summary>
	public Material[] Skybox_According_To_Level;


	/// <summary>
	/// Each level turns one of these on: Env1 for levels 1, 2, 6, 10, 13 and 16; Env2 for 3, 7, 11
	/// and 14; Env3 for 4, 8 and 15; Env4 for 5, 9 and 12. This class only ever switches them on,
	/// so any that start active in the scene stay active as well.
	/// </summary>
	public GameObject Env1;
	public GameObject Env2;
	public GameObject Env3;
	public GameObject Env4;

	/// <summary>
	/// Assigned in Awake, so it refers to the manager that woke most recently. Being static, it
	/// outlives a scene load, which is why each Awake assigns it again.
	/// </summary>
	public static TempGameManager Instance = null;



	/// <summary>
	/// Templates cloned by Env1Instantiation to Env4Instantiation, each placed under the matching
	/// EnvNParent below.
	/// </summary>
	public GameObject InstantiateEnv1;
	public GameObject InstantiateEnv2;
	public GameObject InstantiateEnv3;
	public GameObject InstantiateEnv4;

	public GameObject Env1Parent;
	public GameObject Env2Parent;
	public GameObject Env3Parent;
	public GameObject Env4Parent;


	/// <summary>
	/// Static, so its value would carry over from an earlier load of the scene. Awake resets it to
	/// false each time the scene starts.
	/// </summary>
	public static bool CutsceneOver;
	public bool WheelDust;
	/// <summary>
	/// These lights get soft shadows at quality level 5. Null entries are allowed and skipped, but
	/// every non-null entry must carry a Light component, or GetComponent returns null and the
	/// shadows assignment throws.
	/// </summary>
	public GameObject[] DirectionLights;

	public GameObject CamObj;


	/// <summary>
	/// Flags as static every object in obj's hierarchy that carries a MeshCollider, including obj
	/// itself. GetComponentsInChildren without an argument skips inactive children, so colliders
	/// under disabled objects are left unchanged.
	/// </summary>
	void TurnToStatic(GameObject obj)
	{
			MeshCollider[] meshCol = obj.GetComponentsInChildren<MeshCollider> ();
			for (int i = 0; i < meshCol.Length; i++) {
				// An object with several MeshColliders is simply flagged once per collider, with
				// the same result.
				meshCol[i].transform.gameObject.isStatic = true;
			}
	}

	/// <summary>
	/// Invoked by name three seconds after Awake: marks the environment that the level switched on.
	/// </summary>
	void TurnToStatic()
	{
		// Checks all four environments, not just the one Awake chose, so any environment that is
		// active at this moment is processed. activeSelf reads only the object's own flag and
		// ignores a disabled parent. All four fields must be assigned, because each one is
		// dereferenced here.
		foreach (GameObject env in new GameObject[] { Env1, Env2, Env3, Env4 }) {
			if (env.activeSelf) {
				TurnToStatic (env);
			}
		}
	}



	/// <summary>
	/// Start runs after Awake, so the level is already laid out when the ad decision is made.
	/// </summary>
	void Start()
	{
		// GetInt returns 0 when "RemoveADDS" was never saved, so a player who never bought ad
		// removal still sees the ad. Only a stored value of exactly 1 turns ads off.
		if (PlayerPrefs.GetInt ("RemoveADDS") != 1) {
			// Without ad removal, each Start of this scene makes one show request followed by one
			// load request, in that order.
			AdmobAd.Instance().ShowInterstitialAd();
		
			
			AdmobAd.Instance().LoadInterstitialAd();
		} else {
			// With ad removal stored, DisableAd is called instead, and neither show nor load is
			// requested.
			AdmobAd.Instance().DisableAd();
		}
	}

	/// <summary>
	/// Reads "LevelSelected" and builds the scene for it. A missing key reads as 0, and any value
	/// outside 1 to 16 matches no branch. In that case no environment or level object is enabled,
	/// Control keeps its scene placement, and the skybox and EnemyAI.ActiveRange stay as they were.
	/// </summary>
	void Awake()
	{
		Instance = this;

		 CutsceneOver = false;

		// Caps rendering at 30 frames per second and forces the listener volume to full each time
		// the scene starts.
		Application.targetFrameRate = 30;
		AudioListener.volume = 1;
		// Static references outlive the scene, so TutorialHandling.Instance is cleared here every
		// time this Awake runs.
		TutorialHandling.Instance = null;
		Instance = this;
	

		// 5 is a position in the project's quality list as returned by GetQualityLevel. Only at
		// that position do the listed lights get soft shadows; at any other quality level each
		// Light keeps its own shadow type.
		if (QualitySettings.GetQualityLevel () == 5) {
			for (int i = 0; i < DirectionLights.Length; i++) {
				if (DirectionLights [i] != null) {
					DirectionLights [i].GetComponent<Light> ().shadows = LightShadows.Soft;
				}
			}
		}
		// Every branch follows the same order: enable the environment, schedule TurnToStatic, call
		// ActivateLevel, place Control, pick the skybox and set EnemyAI.ActiveRange. GetInt is
		// read again for each comparison, and the branches are tested in order until one matches.
		if (PlayerPrefs.GetInt ("LevelSelected") == 1) {

			Env1.gameObject.SetActive (true);

			// Invoke counts the three seconds in scaled game time, so a timeScale of 0 holds the
			// call back.
			Invoke ("TurnToStatic", 3.0f);
			ActivateLevel();
			// Only level 1 sets the world position without detaching Control. Control therefore
			// keeps its parent, and its localPosition ends up relative to that parent.
			Control.transform.position=Player_Positions_AcordToLevel[0];
			RenderSettings.skybox=Skybox_According_To_Level[0];
			// ActiveRange is static on EnemyAI, so this value applies to all of its users in this
			// load. Levels 1, 2, 6, 10 and 13 use 50; the rest use 40.
			EnemyAI.ActiveRange=50;

		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 2) {

			Env1.gameObject.SetActive (true);

			Invoke ("TurnToStatic", 3.0f);
			ActivateLevel();
			// Detaching first makes the following localPosition a world position. Without it, the
			// start point would be offset by the parent's transform.
			Control.transform.parent=null;
			Control.transform.localPosition=Player_Positions_AcordToLevel[1];
			RenderSettings.skybox=Skybox_According_To_Level[0];
			EnemyAI.ActiveRange=50;
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 3) {

			Env2.gameObject.SetActive (true);

			Invoke ("TurnToStatic", 3.0f);
			ActivateLevel();
			// This rotation is set while Control still has its parent, so the 90-degree yaw is
			// relative to that parent. Detaching on the next lines keeps the resulting world
			// rotation. Levels 5, 9, 11, 12 and 15 set their rotation in the same order.
			Control.transform.localEulerAngles=new Vector3(0,90,0);
				
			Control.transform.parent=null;
			Control.transform.localPosition=Player_Positions_AcordToLevel[2];
			// Level 3 uses skybox index 1, the one shared with levels 7, 11 and 14.
			RenderSettings.skybox=Skybox_According_To_Level[1];
			EnemyAI.ActiveRange=40;
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 4) {

			Env3.gameObject.SetActive (true);
			
			Invoke ("TurnToStatic", 3.0f);
			ActivateLevel();
			Control.transform.parent=null;
			Control.transform.localPosition=Player_Positions_AcordToLevel[3];
			RenderSettings.skybox=Skybox_According_To_Level[2];
			EnemyAI.ActiveRange=40;
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 5) {

			Env4.gameObject.SetActive (true);
			// Unlike the other fifteen branches, this one schedules no TurnToStatic call, so
			// nothing on this path flags Env4's colliders as static.
			ActivateLevel();

			// A 180-degree yaw relative to the current parent, kept in world space once Control is
			// detached on the next line.
			Control.transform.localRotation=Quaternion.Euler(0,180,0);
			Control.transform.parent=null;

			Control.transform.localPosition=Player_Positions_AcordToLevel[4];
			// Clearing RenderSettings.skybox leaves level 5 with no skybox material.
			RenderSettings.skybox=null;
			EnemyAI.ActiveRange=40;
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 6) {

			Env1.gameObject.SetActive (true);
			
			Invoke ("TurnToStatic", 3.0f);
			ActivateLevel();
			Control.transform.parent=null;
			// Here the rotation is set after detaching, so the 90-degree yaw is already in world
			// space. Level 7 below does the same with 60 degrees.
			Control.transform.localRotation=Quaternion.Euler(0,90,0);

			Control.transform.localPosition=Player_Positions_AcordToLevel[5];
			RenderSettings.skybox=Skybox_According_To_Level[0];
			EnemyAI.ActiveRange=50;
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 7) {

			Env2.gameObject.SetActive (true);
			
			Invoke ("TurnToStatic", 3.0f);
			ActivateLevel();
			Control.transform.parent=null;
			Control.transform.localEulerAngles=new Vector3(0,60,0);
			Control.transform.localPosition=Player_Positions_AcordToLevel[6];
			RenderSettings.skybox=Skybox_According_To_Level[1];
			EnemyAI.ActiveRange=40;
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 8) {

			Env3.gameObject.SetActive (true);

			Invoke ("TurnToStatic", 3.0f);
			ActivateLevel();
			Control.transform.parent=null;
			Control.transform.localPosition=Player_Positions_AcordToLevel[7];
			RenderSettings.skybox=Skybox_According_To_Level[2];
			EnemyAI.ActiveRange=40;
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 9) {

			Env4.gameObject.SetActive (true);

			Invoke ("TurnToStatic", 3.0f);
			ActivateLevel();
			// The 48-degree yaw is set before detaching, so it is relative to the parent Control
			// had at that moment.
			Control.transform.localEulerAngles=new Vector3(0,48,0);
			Control.transform.parent=null;
			Control.transform.localPosition=Player_Positions_AcordToLevel[8];
			RenderSettings.skybox=Skybox_According_To_Level[3];
			EnemyAI.ActiveRange=40;
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 10) {

			Env1.gameObject.SetActive (true);

			Invoke ("TurnToStatic", 3.0f);
			ActivateLevel();
			Control.transform.parent=null;
			Control.transform.localPosition=Player_Positions_AcordToLevel[9];
			RenderSettings.skybox=Skybox_According_To_Level[0];
			EnemyAI.ActiveRange=50;
			AudioListener.volume=1;
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 11) {

			Env2.gameObject.SetActive (true);

			Invoke ("TurnToStatic", 3.0f);
			ActivateLevel();
			Control.transform.localEulerAngles=new Vector3(0,90,0);
			Control.transform.parent=null;
			Control.transform.localPosition=Player_Positions_AcordToLevel[10];
			RenderSettings.skybox=Skybox_According_To_Level[1];
			EnemyAI.ActiveRange=40;
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 12) {

			// Level 12 uses Env4 but skybox index 2, while level 9 on the same environment uses
			// index 3.
			Env4.gameObject.SetActive (true);

			Invoke ("TurnToStatic", 3.0f);
			
			ActivateLevel();
			Control.transform.localEulerAngles=new Vector3(0,90,0);

			Control.transform.parent=null;
			Control.transform.localPosition=Player_Positions_AcordToLevel[11];
			RenderSettings.skybox=Skybox_According_To_Level[2];
			EnemyAI.ActiveRange=40;
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 13) {

			Env1.gameObject.SetActive (true);

			Invoke ("TurnToStatic", 3.0f);
			ActivateLevel();
			Control.transform.parent=null;
			Control.transform.localPosition=Player_Positions_AcordToLevel[12];
			RenderSettings.skybox=Skybox_According_To_Level[3];
			EnemyAI.ActiveRange=50;
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 14) {

			Env2.gameObject.SetActive (true);

			Invoke ("TurnToStatic", 3.0f);
			ActivateLevel();
			Control.transform.parent=null;
			Control.transform.localPosition=Player_Positions_AcordToLevel[13];
			RenderSettings.skybox=Skybox_According_To_Level[1];
			EnemyAI.ActiveRange=40;
		}
		else if (PlayerPrefs.GetInt ("LevelSelected") == 15) {

			Env3.gameObject.SetActive (true);

			Invoke ("TurnToStatic", 3.0f);
			ActivateLevel();
			Control.transform.localEulerAngles=new Vector3(0,90,0);
			Control.transform.parent=null;
			Control.transform.localPosition=Player_Positions_AcordToLevel[14];
			RenderSettings.skybox=Skybox_According_To_Level[2];
			EnemyAI.ActiveRange=40;
		} else if (PlayerPrefs.GetInt ("LevelSelected") == 16) {

			Env1.gameObject.SetActive (true);

			Invoke ("TurnToStatic", 3.0f);
			ActivateLevel();
			Control.transform.parent=null;
			// Level 16 reads index 1, the same start point as level 2, which also uses Env1.
			Control.transform.localPosition=Player_Positions_AcordToLevel[1];
			RenderSettings.skybox=Skybox_According_To_Level[3];
			EnemyAI.ActiveRange=40;
		}



	}
	/// <summary>
	/// Overwrites the shared enemy budget on EnemiesManager.instance with a fixed 6. That instance
	/// must already exist when this runs.
	/// </summary>
	void enemyBudget()
	{
		EnemiesManager.instance.enemyBudget = 6;
	}

	/// <summary>
	/// Clones InstantiateEnv1 at the origin with this manager's rotation and moves it under
	/// Env1Parent. Assigning a parent keeps the clone's world pose, so the three resets that follow
	/// snap it onto the parent's position, rotation and scale. The clone is not stored, so each
	/// call adds another copy.
	/// </summary>
	void Env1Instantiation()
	{
		GameObject NewEnv = (GameObject)Instantiate (InstantiateEnv1, new Vector3 (0, 0, 0), transform.rotation);
		NewEnv.transform.parent = Env1Parent.transform;

		NewEnv.transform.localPosition=Vector3.zero;
		
		NewEnv.transform.localEulerAngles=Vector3.zero;
		
		NewEnv.transform.localScale=new Vector3(1,1,1);
	}

	/// <summary>
	/// Same steps as Env1Instantiation, using InstantiateEnv2 and Env2Parent; each call adds
	/// another clone.
	/// </summary>
	void Env2Instantiation()
	{
		GameObject NewEnv =(GameObject) Instantiate (InstantiateEnv2, new Vector3 (0, 0, 0), transform.rotation);
		NewEnv.transform.parent = Env2Parent.transform;
		
		NewEnv.transform.localPosition=Vector3.zero;
		
		NewEnv.transform.localEulerAngles=Vector3.zero;
		
		NewEnv.transform.localScale=new Vector3(1,1,1);
	}
	/// <summary>
	/// Same steps as Env1Instantiation, using InstantiateEnv3 and Env3Parent; each call adds
	/// another clone.
	/// </summary>
	void Env3Instantiation()
	{
		GameObject NewEnv =(GameObject) Instantiate (InstantiateEnv3, new Vector3 (0, 0, 0), transform.rotation);
		NewEnv.transform.parent = Env3Parent.transform;
		
		NewEnv.transform.localPosition=Vector3.zero;
		
		NewEnv.transform.localEulerAngles=Vector3.zero;
		
		NewEnv.transform.localScale=new Vector3(1,1,1);
	}
	/// <summary>
	/// Same steps as Env1Instantiation, using InstantiateEnv4 and Env4Parent; each call adds
	/// another clone.
	/// </summary>
	void Env4Instantiation()
	{
		GameObject NewEnv =(GameObject) Instantiate (InstantiateEnv4, new Vector3 (0, 0, 0), transform.rotation);
		NewEnv.transform.parent = Env4Parent.transform;
		
		NewEnv.transform.localPosition=Vector3.zero;
		
		NewEnv.transform.localEulerAngles=Vector3.zero;
		
		NewEnv.transform.localScale=new Vector3(1,1,1);
	}


	/// <summary>
	/// Enables Level_N for the stored level N and disables the other fifteen. Fields that are
	/// unassigned or destroyed convert to false through UnityEngine.Object's bool conversion and
	/// are skipped. For example, "LevelSelected" 3 leaves only Level_3 on. With 0 or a value above
	/// 16, nothing is touched and the objects keep their scene state.
	/// </summary>
	void ActivateLevel()
	{
		//Maps
		if (PlayerPrefs.GetInt ("LevelSelected") == 1) {
			// Each branch writes all sixteen fields, so the result does not depend on which level
			// objects were active before the call.
			if (Level_1) {
				Level_1.gameObject.SetActive (true);
			}
			if (Level_2) {
				Level_2.gameObject.SetActive (false);
			}
			if (Level_3) {
				Level_3.gameObject.SetActive (false);
			}
			if (Level_4) {
				Level_4.gameObject.SetActive (false);
			}
			if (Level_5) {
				Level_5.gameObject.SetActive (false);
			}
			if (Level_6) {
				Level_6.gameObject.SetActive (false);
			}
			if (Level_7) {
				Level_7.gameObject.SetActive (false);
			}
			if (Level_8) {
				Level_8.gameObject.SetActive (false);
			}
			if (Level_9) {
				Level_9.gameObject.SetActive (false);
			}
			if (Level_10) {
				Level_10.gameObject.SetActive (false);
			}
			if (Level_11) {
				Level_11.gameObject.SetActive (false);
			}
			if (Level_12) {
				Level_12.gameObject.SetActive (false);
			}
			if (Level_13) {
				Level_13.gameObject.SetActive (false);
			}
			if (Level_14) {
				Level_14.gameObject.SetActive (false);
			}
			if (Level_15) {
				Level_15.gameObject.SetActive (false);
			}
			if (Level_16) {
				Level_16.gameObject.SetActive (false);
			}




		} else if (PlayerPrefs.GetInt ("LevelSelected") == 2) {
			// Level 2: only Level_2 is switched on.
			if (Level_1) {
				Level_1.gameObject.SetActive (false);
			}
			if (Level_2) {
				Level_2.gameObject.SetActive (true);
			}
			if (Level_3) {
				Level_3.gameObject.SetActive (false);
			}
			if (Level_4) {
				Level_4.gameObject.SetActive (false);
			}
			if (Level_5) {
				Level_5.gameObject.SetActive (false);
			}
			if (Level_6) {
				Level_6.gameObject.SetActive (false);
			}
			if (Level_7) {
				Level_7.gameObject.SetActive (false);
			}
			if (Level_8) {
				Level_8.gameObject.SetActive (false);
			}
			if (Level_9) {
				Level_9.gameObject.SetActive (false);
			}
			if (Level_10) {
				Level_10.gameObject.SetActive (false);
			}
			if (Level_11) {
				Level_11.gameObject.SetActive (false);
			}
			if (Level_12) {
				Level_12.gameObject.SetActive (false);
			}
			if (Level_13) {
				Level_13.gameObject.SetActive (false);
			}
			if (Level_14) {
				Level_14.gameObject.SetActive (false);
			}
			if (Level_15) {
				Level_15.gameObject.SetActive (false);
			}
			if (Level_16) {
				Level_16.gameObject.SetActive (false);
			}
			

		} else if (PlayerPrefs.GetInt ("LevelSelected") == 3) {
			// Level 3: only Level_3 is switched on.
			if (Level_1) {
				Level_1.gameObject.SetActive (false);
			}
			if (Level_2) {
				Level_2.gameObject.SetActive (false);
			}
			if (Level_3) {
				Level_3.gameObject.SetActive (true);
			}
			if (Level_4) {
				Level_4.gameObject.SetActive (false);
			}
			if (Level_5) {
				Level_5.gameObject.SetActive (false);
			}
			if (Level_6) {
				Level_6.gameObject.SetActive (false);
			}
			if (Level_7) {
				Level_7.gameObject.SetActive (false);
			}
			if (Level_8) {
				Level_8.gameObject.SetActive (false);
			}
			if (Level_9) {
				Level_9.gameObject.SetActive (false);
			}
			if (Level_10) {
				Level_10.gameObject.SetActive (false);
			}
			if (Level_11) {
				Level_11.gameObject.SetActive (false);
			}
			if (Level_12) {
				Level_12.gameObject.SetActive (false);
			}
			if (Level_13) {
				Level_13.gameObject.SetActive (false);
			}
			if (Level_14) {
				Level_14.gameObject.SetActive (false);
			}
			if (Level_15) {
				Level_15.gameObject.SetActive (false);
			}
			if (Level_16) {
				Level_16.gameObject.SetActive (false);
			}
			

		} else if (PlayerPrefs.GetInt ("LevelSelected") == 4) {
			// Level 4: only Level_4 is switched on.
			if (Level_1) {
				Level_1.gameObject.SetActive (false);
			}
			if (Level_2) {
				Level_2.gameObject.SetActive (false);
			}
			if (Level_3) {
				Level_3.gameObject.SetActive (false);
			}
			if (Level_4) {
				Level_4.gameObject.SetActive (true);
			}
			if (Level_5) {
				Level_5.gameObject.SetActive (false);
			}
			if (Level_6) {
				Level_6.gameObject.SetActive (false);
			}
			if (Level_7) {
				Level_7.gameObject.SetActive (false);
			}
			if (Level_8) {
				Level_8.gameObject.SetActive (false);
			}
			if (Level_9) {
				Level_9.gameObject.SetActive (false);
			}
			if (Level_10) {
				Level_10.gameObject.SetActive (false);
			}
			if (Level_11) {
				Level_11.gameObject.SetActive (false);
			}
			if (Level_12) {
				Level_12.gameObject.SetActive (false);
			}
			if (Level_13) {
				Level_13.gameObject.SetActive (false);
			}
			if (Level_14) {
				Level_14.gameObject.SetActive (false);
			}
			if (Level_15) {
				Level_15.gameObject.SetActive (false);
			}
			if (Level_16) {
				Level_16.gameObject.SetActive (false);
			}

		} else if (PlayerPrefs.GetInt ("LevelSelected") == 5) {
			if (Level_1) {
				Level_1.gameObject.SetActive (false);
			}
			if (Level_2) {
				Level_2.gameObject.SetActive (false);
			}
			if (Level_3) {
				Level_3.gameObject.SetActive (false);
			}
			if (Level_4) {
				Level_4.gameObject.SetActive (false);
			}
			if (Level_5) {
				Level_5.gameObject.SetActive (true);
			}
			if (Level_6) {
				Level_6.gameObject.SetActive (false);
			}
			if (Level_7) {
				Level_7.gameObject.SetActive (false);
			}
			if (Level_8) {
				Level_8.gameObject.SetActive (false);
			}
			if (Level_9) {
				Level_9.gameObject.SetActive (false);
			}
			if (Level_10) {
				Level_10.gameObject.SetActive (false);
			}
			if (Level_11) {
				Level_11.gameObject.SetActive (false);
			}
			if (Level_12) {
				Level_12.gameObject.SetActive (false);
			}
			if (Level_13) {
				Level_13.gameObject.SetActive (false);
			}
			if (Level_14) {
				Level_14.gameObject.SetActive (false);
			}
			if (Level_15) {
				Level_15.gameObject.SetActive (false);
			}
			if (Level_16) {
				Level_16.gameObject.SetActive (false);
			}

		} else if (PlayerPrefs.GetInt ("LevelSelected") == 6) {
			if (Level_1) {
				Level_1.gameObject.SetActive (false);
			}
			if (Level_2) {
				Level_2.gameObject.SetActive (false);
			}
			if (Level_3) {
				Level_3.gameObject.SetActive (false);
			}
			if (Level_4) {
				Level_4.gameObject.SetActive (false);
			}
			if (Level_5) {
				Level_5.gameObject.SetActive (false);
			}
			if (Level_6) {
				Level_6.gameObject.SetActive (true);
			}
			if (Level_7) {
				Level_7.gameObject.SetActive (false);
			}
			if (Level_8) {
				Level_8.gameObject.SetActive (false);
			}
			if (Level_9) {
				Level_9.gameObject.SetActive (false);
			}
			if (Level_10) {
				Level_10.gameObject.SetActive (false);
			}
			if (Level_11) {
				Level_11.gameObject.SetActive (false);
			}
			if (Level_12) {
				Level_12.gameObject.SetActive (false);
			}
			if (Level_13) {
				Level_13.gameObject.SetActive (false);
			}
			if (Level_14) {
				Level_14.gameObject.SetActive (false);
			}
			if (Level_15) {
				Level_15.gameObject.SetActive (false);
			}
			if (Level_16) {
				Level_16.gameObject.SetActive (false);
			}

		} else if (PlayerPrefs.GetInt ("LevelSelected") == 7) {
			if (Level_1) {
				Level_1.gameObject.SetActive (false);
			}
			if (Level_2) {
				Level_2.gameObject.SetActive (false);
			}
			if (Level_3) {
				Level_3.gameObject.SetActive (false);
			}
			if (Level_4) {
				Level_4.gameObject.SetActive (false);
			}
			if (Level_5) {
				Level_5.gameObject.SetActive (false);
			}
			if (Level_6) {
				Level_6.gameObject.SetActive (false);
			}
			if (Level_7) {
				Level_7.gameObject.SetActive (true);
			}
			if (Level_8) {
				Level_8.gameObject.SetActive (false);
			}
			if (Level_9) {
				Level_9.gameObject.SetActive (false);
			}
			if (Level_10) {
				Level_10.gameObject.SetActive (false);
			}
			if (Level_11) {
				Level_11.gameObject.SetActive (false);
			}
			if (Level_12) {
				Level_12.gameObject.SetActive (false);
			}
			if (Level_13) {
				Level_13.gameObject.SetActive (false);
			}
			if (Level_14) {
				Level_14.gameObject.SetActive (false);
			}
			if (Level_15) {
				Level_15.gameObject.SetActive (false);
			}
			if (Level_16) {
				Level_16.gameObject.SetActive (false);
			}
		} else if (PlayerPrefs.GetInt ("LevelSelected") == 8) {
			if (Level_1) {
				Level_1.gameObject.SetActive (false);
			}
			if (Level_2) {
				Level_2.gameObject.SetActive (false);
			}
			if (Level_3) {
				Level_3.gameObject.SetActive (false);
			}
			if (Level_4) {
				Level_4.gameObject.SetActive (false);
			}
			if (Level_5) {
				Level_5.gameObject.SetActive (false);
			}
			if (Level_6) {
				Level_6.gameObject.SetActive (false);
			}
			if (Level_7) {
				Level_7.gameObject.SetActive (false);
			}
			if (Level_8) {
				Level_8.gameObject.SetActive (true);
			}
			if (Level_9) {
				Level_9.gameObject.SetActive (false);
			}
			if (Level_10) {
				Level_10.gameObject.SetActive (false);
			}
			if (Level_11) {
				Level_11.gameObject.SetActive (false);
			}
			if (Level_12) {
				Level_12.gameObject.SetActive (false);
			}
			if (Level_13) {
				Level_13.gameObject.SetActive (false);
			}
			if (Level_14) {
				Level_14.gameObject.SetActive (false);
			}
			if (Level_15) {
				Level_15.gameObject.SetActive (false);
			}
			if (Level_16) {
				Level_16.gameObject.SetActive (false);
			}

		} else if (PlayerPrefs.GetInt ("LevelSelected") == 9) {
			if (Level_1) {
				Level_1.gameObject.SetActive (false);
			}
			if (Level_2) {
				Level_2.gameObject.SetActive (false);
			}
			if (Level_3) {
				Level_3.gameObject.SetActive (false);
			}
			if (Level_4) {
				Level_4.gameObject.SetActive (false);
			}
			if (Level_5) {
				Level_5.gameObject.SetActive (false);
			}
			if (Level_6) {
				Level_6.gameObject.SetActive (false);
			}
			if (Level_7) {
				Level_7.gameObject.SetActive (false);
			}
			if (Level_8) {
				Level_8.gameObject.SetActive (false);
			}
			if (Level_9) {
				Level_9.gameObject.SetActive (true);
			}
			if (Level_10) {
				Level_10.gameObject.SetActive (false);
			}
			if (Level_11) {
				Level_11.gameObject.SetActive (false);
			}
			if (Level_12) {
				Level_12.gameObject.SetActive (false);
			}
			if (Level_13) {
				Level_13.gameObject.SetActive (false);
			}
			if (Level_14) {
				Level_14.gameObject.SetActive (false);
			}
			if (Level_15) {
				Level_15.gameObject.SetActive (false);
			}
			if (Level_16) {
				Level_16.gameObject.SetActive (false);
			}

		} else if (PlayerPrefs.GetInt ("LevelSelected") == 10) {
			if (Level_1) {
				Level_1.gameObject.SetActive (false);
			}
			if (Level_2) {
				Level_2.gameObject.SetActive (false);
			}
			if (Level_3) {
				Level_3.gameObject.SetActive (false);
			}
			if (Level_4) {
				Level_4.gameObject.SetActive (false);
			}
			if (Level_5) {
				Level_5.gameObject.SetActive (false);
			}
			if (Level_6) {
				Level_6.gameObject.SetActive (false);
			}
			if (Level_7) {
				Level_7.gameObject.SetActive (false);
			}
			if (Level_8) {
				Level_8.gameObject.SetActive (false);
			}
			if (Level_9) {
				Level_9.gameObject.SetActive (false);
			}
			if (Level_10) {
				Level_10.gameObject.SetActive (true);
			}
			if (Level_11) {
				Level_11.gameObject.SetActive (false);
			}
			if (Level_12) {
				Level_12.gameObject.SetActive (false);
			}
			if (Level_13) {
				Level_13.gameObject.SetActive (false);
			}
			if (Level_14) {
				Level_14.gameObject.SetActive (false);
			}
			if (Level_15) {
				Level_15.gameObject.SetActive (false);
			}
			if (Level_16) {
				Level_16.gameObject.SetActive (false);
			}

		} else if (PlayerPrefs.GetInt ("LevelSelected") == 11) {
			if (Level_1) {
				Level_1.gameObject.SetActive (false);
			}
			if (Level_2) {
				Level_2.gameObject.SetActive (false);
			}
			if (Level_3) {
				Level_3.gameObject.SetActive (false);
			}
			if (Level_4) {
				Level_4.gameObject.SetActive (false);
			}
			if (Level_5) {
				Level_5.gameObject.SetActive (false);
			}
			if (Level_6) {
				Level_6.gameObject.SetActive (false);
			}
			if (Level_7) {
				Level_7.gameObject.SetActive (false);
			}
			if (Level_8) {
				Level_8.gameObject.SetActive (false);
			}
			if (Level_9) {
				Level_9.gameObject.SetActive (false);
			}
			if (Level_10) {
				Level_10.gameObject.SetActive (false);
			}
			if (Level_11) {
				Level_11.gameObject.SetActive (true);
			}
			if (Level_12) {
				Level_12.gameObject.SetActive (false);
			}
			if (Level_13) {
				Level_13.gameObject.SetActive (false);
			}
			if (Level_14) {
				Level_14.gameObject.SetActive (false);
			}
			if (Level_15) {
				Level_15.gameObject.SetActive (false);
			}
			if (Level_16) {
				Level_16.gameObject.SetActive (false);
			}

		} else if (PlayerPrefs.GetInt ("LevelSelected") == 12) {
			if (Level_1) {
				Level_1.gameObject.SetActive (false);
			}
			if (Level_2) {
				Level_2.gameObject.SetActive (false);
			}
			if (Level_3) {
				Level_3.gameObject.SetActive (false);
			}
			if (Level_4) {
				Level_4.gameObject.SetActive (false);
			}
			if (Level_5) {
				Level_5.gameObject.SetActive (false);
			}
			if (Level_6) {
				Level_6.gameObject.SetActive (false);
			}
			if (Level_7) {
				Level_7.gameObject.SetActive (false);
			}
			if (Level_8) {
				Level_8.gameObject.SetActive (false);
			}
			if (Level_9) {
				Level_9.gameObject.SetActive (false);
			}
			if (Level_10) {
				Level_10.gameObject.SetActive (false);
			}
			if (Level_11) {
				Level_11.gameObject.SetActive (false);
			}
			if (Level_12) {
				Level_12.gameObject.SetActive (true);
			}
			if (Level_13) {
				Level_13.gameObject.SetActive (false);
			}
			if (Level_14) {
				Level_14.gameObject.SetActive (false);
			}
			if (Level_15) {
				Level_15.gameObject.SetActive (false);
			}
			if (Level_16) {
				Level_16.gameObject.SetActive (false);
			}

		} else if (PlayerPrefs.GetInt ("LevelSelected") == 13) {
			if (Level_1) {
				Level_1.gameObject.SetActive (false);
			}
			if (Level_2) {
				Level_2.gameObject.SetActive (false);
			}
			if (Level_3) {
				Level_3.gameObject.SetActive (false);
			}
			if (Level_4) {
				Level_4.gameObject.SetActive (false);
			}
			if (Level_5) {
				Level_5.gameObject.SetActive (false);
			}
			if (Level_6) {
				Level_6.gameObject.SetActive (false);
			}
			if (Level_7) {
				Level_7.gameObject.SetActive (false);
			}
			if (Level_8) {
				Level_8.gameObject.SetActive (false);
			}
			if (Level_9) {
				Level_9.gameObject.SetActive (false);
			}
			if (Level_10) {
				Level_10.gameObject.SetActive (false);
			}
			if (Level_11) {
				Level_11.gameObject.SetActive (false);
			}
			if (Level_12) {
				Level_12.gameObject.SetActive (false);
			}
			if (Level_13) {
				Level_13.gameObject.SetActive (true);
			}
			if (Level_14) {
				Level_14.gameObject.SetActive (false);
			}
			if (Level_15) {
				Level_15.gameObject.SetActive (false);
			}
			if (Level_16) {
				Level_16.gameObject.SetActive (false);
			}
			

		} else if (PlayerPrefs.GetInt ("LevelSelected") == 14) {
			if (Level_1) {
				Level_1.gameObject.SetActive (false);
			}
			if (Level_2) {
				Level_2.gameObject.SetActive (false);
			}
			if (Level_3) {
				Level_3.gameObject.SetActive (false);
			}
			if (Level_4) {
				Level_4.gameObject.SetActive (false);
			}
			if (Level_5) {
				Level_5.gameObject.SetActive (false);
			}
			if (Level_6) {
				Level_6.gameObject.SetActive (false);
			}
			if (Level_7) {
				Level_7.gameObject.SetActive (false);
			}
			if (Level_8) {
				Level_8.gameObject.SetActive (false);
			}
			if (Level_9) {
				Level_9.gameObject.SetActive (false);
			}
			if (Level_10) {
				Level_10.gameObject.SetActive (false);
			}
			if (Level_11) {
				Level_11.gameObject.SetActive (false);
			}
			if (Level_12) {
				Level_12.gameObject.SetActive (false);
			}
			if (Level_13) {
				Level_13.gameObject.SetActive (false);
			}
			if (Level_14) {
				Level_14.gameObject.SetActive (true);
			}
			if (Level_15) {
				Level_15.gameObject.SetActive (false);
			}
			if (Level_16) {
				Level_16.gameObject.SetActive (false);
			}


		} else if (PlayerPrefs.GetInt ("LevelSelected") == 15) {
			if (Level_1) {
				Level_1.gameObject.SetActive (false);
			}
			if (Level_2) {
				Level_2.gameObject.SetActive (false);
			}
			if (Level_3) {
				Level_3.gameObject.SetActive (false);
			}
			if (Level_4) {
				Level_4.gameObject.SetActive (false);
			}
			if (Level_5) {
				Level_5.gameObject.SetActive (false);
			}
			if (Level_6) {
				Level_6.gameObject.SetActive (false);
			}
			if (Level_7) {
				Level_7.gameObject.SetActive (false);
			}
			if (Level_8) {
				Level_8.gameObject.SetActive (false);
			}
			if (Level_9) {
				Level_9.gameObject.SetActive (false);
			}
			if (Level_10) {
				Level_10.gameObject.SetActive (false);
			}
			if (Level_11) {
				Level_11.gameObject.SetActive (false);
			}
			if (Level_12) {
				Level_12.gameObject.SetActive (false);
			}
			if (Level_13) {
				Level_13.gameObject.SetActive (false);
			}
			if (Level_14) {
				Level_14.gameObject.SetActive (false);
			}
			if (Level_15) {
				Level_15.gameObject.SetActive (true);
			}
			if (Level_16) {
				Level_16.gameObject.SetActive (false);
			}

		} else if (PlayerPrefs.GetInt ("LevelSelected") == 16) {
			if (Level_1) {
				Level_1.gameObject.SetActive (false);
			}
			if (Level_2) {
				Level_2.gameObject.SetActive (false);
			}
			if (Level_3) {
				Level_3.gameObject.SetActive (false);
			}
			if (Level_4) {
				Level_4.gameObject.SetActive (false);
			}
			if (Level_5) {
				Level_5.gameObject.SetActive (false);
			}
			if (Level_6) {
				Level_6.gameObject.SetActive (false);
			}
			if (Level_7) {
				Level_7.gameObject.SetActive (false);
			}
			if (Level_8) {
				Level_8.gameObject.SetActive (false);
			}
			if (Level_9) {
				Level_9.gameObject.SetActive (false);
			}
			if (Level_10) {
				Level_10.gameObject.SetActive (false);
			}
			if (Level_11) {
				Level_11.gameObject.SetActive (false);
			}
			if (Level_12) {
				Level_12.gameObject.SetActive (false);
			}
			if (Level_13) {
				Level_13.gameObject.SetActive (false);
			}
			if (Level_14) {
				Level_14.gameObject.SetActive (false);
			}
			if (Level_15) {
				Level_15.gameObject.SetActive (false);
			}
			if (Level_16) {
				// Level 16 is the last case. A value not matched by any branch falls through the
				// whole chain without changing any object.
				Level_16.gameObject.SetActive (true);
			}
		}

	}






}
