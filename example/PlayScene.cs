/*
 * Builds the play scene in code inside Host.Load, so every object exists and every field is wired
 * before any component gets Awake or OnEnable. Build passes the instance's parameterless Make to
 * Load and returns the scene, with its public fields pointing at the built pieces. Make works
 * top-down, so each part is wired only to objects made before it: levels and environments, the
 * player rig, the game manager, the dog, the enemies, the counter, sound, the outcome panels and
 * the buttons. The static helpers only make named objects with a parent, an active flag, a Text
 * child or two animation clips.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The play scene as the host loads it: the level, environment and control objects that
/// TempGameManager looks up, the player with the dog's sight, the dog, a few enemies, the buttons,
/// the outcome panels and counters, joined as the scene joins them. Art is blank placeholders.
/// </summary>
public class PlayScene
{
	public TempGameManager Game;
	public GameObject Control, Dog;
	public GameObject[] Levels = new GameObject[16], Envs = new GameObject[4];
	public Material[] Skies = new Material[4];
	public FPSPlayer Player;
	public DogSigth DogSight;
	public EnemyAI[] Enemies;
	public ButtonScript Buttons;
	public GameOverAndCompleteHandler Outcome;
	public EnemyCount Count;

	public static PlayScene Build()
	{
		PlayScene scene = new PlayScene();
		// scene.Make picks the parameterless instance overload, the only Make that fits Action.
		// Load runs it with building set, then wakes the objects that are active at that point.
		Host.Load("Play", scene.Make);
		return scene;
	}

	/// <summary>
	/// The parent is set before the active flag, so an inactive child is already in place when it
	/// is switched off. While Host is building, SetActive wakes nothing either way.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	static GameObject Button(string name, GameObject parent)
	{
		GameObject button = Make(name, parent);
		Make("Text", button).AddComponent<Text>();
		return button;
	}

	/// <summary>A panel whose close animation is the clip ChildMainPanelOf.</summary>
	static GameObject Panel(string name, GameObject parent, bool active = false)
	{
		GameObject panel = Make(name, parent, active);
		Animation animation = panel.AddComponent<Animation>();
		animation.AddClip(new AnimationClip { name = "ChildMainPanelOf", length = 0.5f }, "ChildMainPanelOf");
		animation.AddClip(new AnimationClip { name = "ChildMainPanelOn", length = 0.5f }, "ChildMainPanelOn");
		return panel;
	}

	void Make()
	{
		GameObject levels = Make("Levels"), environment = Make("Environment");
		// Names run from Level_1 to Level_16, the spelling the reflection loop below needs to find
		// the fields.
		for (int i = 0; i < 16; i++) Levels[i] = Make("Level_" + (i + 1), levels);
		for (int i = 0; i < 4; i++)
		{
			Envs[i] = Make("Env" + (i + 1), environment, false);
			Make("Rocks", Envs[i]).AddComponent<MeshCollider>();
			Skies[i] = new Material { name = "Sky" + (i + 1) };
		}

		GameObject rig = Make("Player Rig");
		rig.transform.localEulerAngles = new Vector3(0, 30, 0);
		Control = Make("Control", rig);
		GameObject player = Make("Player", Control);
		// With layer 11, a query mask must include 1 << 11, that is 2048, for Physics to return
		// this capsule.
		player.layer = 11;
		player.AddComponent<CapsuleCollider>();
		player.AddComponent<CharacterStats>().team = CharacterStats.Team.Player;
		Player = player.AddComponent<FPSPlayer>();
		GameObject camera = Make("FPS Camera", player);
		camera.AddComponent<SmoothMouseLook>();
		GameObject playerBack = Make("PlayerBack", player);
		playerBack.transform.localPosition = new Vector3(0, 0, -2);
		GameObject sight = Make("Dog Sight", player);
		SphereCollider sightRange = sight.AddComponent<SphereCollider>();
		// A trigger of radius 30 around the player, matching PlayerSight below. A capsule of reach
		// 0.5, such as an enemy's, enters it within 30.5 units.
		sightRange.isTrigger = true;
		sightRange.radius = 30;

		GameObject sun = Make("Sun");
		sun.AddComponent<Light>().shadows = LightShadows.Hard;
		Game = Make("Game Manager").AddComponent<TempGameManager>();
		Game.Control = Control;
		// TempGameManager keeps one field per level, so each is looked up by name. A name it lacks
		// makes GetField return null and SetValue throw.
		for (int i = 0; i < 16; i++) typeof(TempGameManager).GetField("Level_" + (i + 1)).SetValue(Game, Levels[i]);
		Game.Env1 = Envs[0]; Game.Env2 = Envs[1]; Game.Env3 = Envs[2]; Game.Env4 = Envs[3];
		// Range(0, 15) gives fifteen positions, element i being (10i, 0, 5i), so i = 3 gives (30,
		// 0, 15).
		Game.Player_Positions_AcordToLevel = Enumerable.Range(0, 15).Select(i => new Vector3(10 * i, 0, 5 * i)).ToArray();
		Game.Skybox_According_To_Level = Skies;
		Game.DirectionLights = new[] { sun, null };
		Game.PlayerControls = new GameObject[0];
		Game.CamObj = camera;

		// The dog is built inactive, so Load does not wake it. Its components get Awake and
		// OnEnable only once something activates it.
		Dog = Make("Dog", null, false);
		Dog.AddComponent<NavMeshAgent>().stoppingDistance = 2;
		Animation dogAnimation = Dog.AddComponent<Animation>();
		foreach (var clip in new[] { ("Idled", 1f), ("Run", 0.8f), ("Attack", 0.6f), ("Death01", 1.5f) })
			dogAnimation.AddClip(new AnimationClip { name = clip.Item1, length = clip.Item2 }, clip.Item1);
		Dog.AddComponent<CharacterStats>().team = CharacterStats.Team.Player;
		DogScript dogScript = Dog.AddComponent<DogScript>();
		dogScript.Player = player;
		dogScript.PlayerBack = playerBack;
		dogScript.AgentrotSpeed = 5;
		Make("Button Controller").AddComponent<ButtonController>().Dog = Dog;

		GameObject canvas = Make("Canvas"), controls = Make("Controls", canvas), miniMap = Make("MiniMap", canvas);
		// Host is still building, so adding components here wakes nothing. Awake comes after Make
		// returns, with every field already set.
		DogSight = sight.AddComponent<DogSigth>();
		DogSight.Dog = Dog;
		DogSight.PlayerSight = 30;
		DogSight.DogAttackButton = Make("Dog Attack Button", controls, false);

		// ToArray runs the lambda once, inside the build. Left lazy, each enumeration of Enemies
		// would create three more enemies.
		Enemies = new[] { new Vector3(0, 0, 20), new Vector3(40, 0, 30), new Vector3(90, 0, 60) }.Select((position, i) =>
		{
			GameObject enemy = Make("Enemy " + (i + 1));
			enemy.layer = 15;
			enemy.transform.position = position;
			enemy.AddComponent<CapsuleCollider>();
			enemy.AddComponent<Animator>();
			enemy.AddComponent<bl_MiniMapItem>();
			enemy.AddComponent<CharacterStats>().team = CharacterStats.Team.Enemy;
			enemy.AddComponent<AlliesBehavior>();
			EnemyAI ai = enemy.AddComponent<EnemyAI>();
			ai.WeaponPickup = Make("Weapon Pickup", enemy, false);
			return ai;
		}).ToArray();

		Count = Make("Enemy Count").AddComponent<EnemyCount>();
		Count.KillAllEnemies = true;
		// Counter starts at Enemies.Length, 3 here, so it matches the enemies just built.
		Count.Counter = Enemies.Length;
		Count.EnemyLeft = Make("Enemy Left", canvas).AddComponent<Text>();

		GameObject sound = Make("Sound Effects");
		// The RequireComponent attribute on SoundEffectsHelper makes AddComponent add an
		// AudioSource first.
		SoundEffectsHelper effects = sound.AddComponent<SoundEffectsHelper>();
		effects.ButtonClick = new AudioClip { name = "ButtonClick" };
		effects.RPGBlast = new AudioClip { name = "RPGBlast" };
		effects.EnemyDogBite = new AudioClip { name = "EnemyDogBite" };
		effects.DogBark = new AudioClip { name = "DogBark" };
		effects.GoGo = new AudioClip { name = "GoGo" };

		// The parent is inactive, so both outcome panels stay hidden even once their own flags
		// turn true.
		GameObject outcomePanels = Make("Outcome Panels", canvas, false);
		Outcome = Make("Outcome").AddComponent<GameOverAndCompleteHandler>();
		Outcome.GameOver = Make("GameOver", outcomePanels, false);
		Outcome.GameComplete = Make("GameComplete", outcomePanels, false);
		foreach (GameObject panel in new[] { Outcome.GameOver, Outcome.GameComplete })
		{
			panel.AddComponent<Image>();
			Make("Title", panel);
			Make("Buttons", panel, false);
		}
		Outcome.RateUsPanel = Panel("RateUs Panel", canvas);
		Outcome.GameObjectsWhichYouWantTo_Disable = new[] { controls, null, miniMap };

		Buttons = Make("Buttons").AddComponent<ButtonScript>();
		Buttons.PausePanel = new[] { Make("Pause Panel", canvas, false) };
		Buttons.MiniMapObj = new[] { miniMap, null };
		Buttons.GameOverPanel = Make("GameOver Panel", canvas, false);
		Buttons.LoadingPanel = Make("Loading Panel", canvas, false);
		Buttons.RateUsPanel = Outcome.RateUsPanel;
		Buttons.StorePanel = Panel("Store Panel", canvas);
		Buttons.QuitPanel = Panel("Quit Panel", canvas);
		Buttons.SettingPanel = Panel("Setting Panel", canvas);
		Buttons.HelmetAndArmorPanel = Make("Helmet And Armor Panel", canvas, false);
		Buttons.DifficultyPanel = Make("Difficulty Panel", canvas, false);
		// The six buttons sit inside the inactive Setting Panel, so none is active in the
		// hierarchy until that panel is.
		GameObject settings = Make("Settings", Buttons.SettingPanel);
		Buttons.EasyButton = Button("Easy", settings);
		Buttons.MediumButton = Button("Medium", settings);
		Buttons.HardButton = Button("Hard", settings);
		Buttons.NormalButton = Button("Normal", settings);
		Buttons.HighButton = Button("High", settings);
		Buttons.UltraButton = Button("Ultra", settings);
	}
}
