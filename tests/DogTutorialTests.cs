/*
 * Drives the dog companion and the tutorial through the game scripts on the stub engine. Tests
 * start from the Play scene, often with the player turned to face +z, step time with Host.Frame
 * and Host.Run, and read results from component state and from the log, where sounds appear as
 * "PlayOneShot" lines and speech as lines beginning with "Speaker". Dog tests follow DogSight's
 * choice of target, DogAttack, the dog's run, bite and return, and its death with the player.
 * Tutorial tests build a TutorialHandling with its text, typewriter and twelve hint objects, then
 * set its step flags and check what is shown, spoken and timed.
 */
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class DogTutorialTests : World
{
	/// <summary>
	/// A state behaviour that only counts entries, used to see when the enemy's DogBite state
	/// begins.
	/// </summary>
	class Entered : StateMachineBehaviour
	{
		public int Count;
		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) => Count++;
	}

	static int Logged(string line) => Host.Logs.Count(l => l == line);

	static string[] Spoken() => Host.Logs.Where(l => l.StartsWith("Speaker")).ToArray();

	/// <summary>The play scene with the player facing +z, so the first enemy stands straight ahead.</summary>
	static PlayScene FacingEnemy()
	{
		PlayScene scene = Play(1);
		scene.Player.transform.rotation = Quaternion.identity;
		return scene;
	}

	/// <summary>The tutorial joined to the play scene: its text, its localisation and twelve hints.</summary>
	static TutorialHandling Tutorial(PlayScene scene)
	{
		GameObject canvas = Make("Tutorial");
		TutorialHandling tutorial = canvas.AddComponent<TutorialHandling>();
		canvas.AddComponent<Localize>();
		tutorial.TextObj = Make("Tutorial Text", canvas);
		tutorial.TextObj.AddComponent<Text>();
		tutorial.TextObj.AddComponent<TypeWriterEffect>();
		tutorial.Text = new string[14];
		tutorial.FPSCam = scene.Game.CamObj;
		// Each hint's Animator starts disabled; the tutorial turns it on to flag that hint's
		// button and recolours the sprite child's neutral image.
		tutorial.TutorialObjs = Enumerable.Range(0, 12).Select(i =>
		{
			GameObject hint = Make("Hint " + i, canvas);
			hint.AddComponent<Animator>().enabled = false;
			hint.AddComponent<Button>();
			hint.AddComponent<Image>();
			GameObject sprite = Make("Sprite", hint);
			sprite.AddComponent<Image>();
			sprite.AddComponent<TouchButtonSpriteAnimator>();
			return hint;
		}).ToArray();
		return tutorial;
	}

	[Fact]
	public void DogSightOffersTheLivingEnemyAheadAndDropsItWhenItLeaves()
	{
		PlayScene scene = FacingEnemy();
		CharacterStats ahead = scene.Enemies[0].GetComponent<CharacterStats>(), aside = scene.Enemies[1].GetComponent<CharacterStats>();
		// A second collider on the enemy ahead, which must still appear once in trackingTargets.
		ahead.gameObject.AddComponent<SphereCollider>();
		aside.transform.position = new Vector3(-20, 0, 10);
		scene.Enemies[2].transform.position = new Vector3(5, 0, 25);
		// Dead, so it is never tracked.
		scene.Enemies[2].GetComponent<CharacterStats>().health = 0;
		Host.Run(0.1f);

		// Compared in name order so the check doesn't rest on the order tracking adds them.
		Assert.Equal(new[] { ahead, aside }, DogSigth.trackingTargets.OrderBy(t => t.name));
		Assert.Same(ahead.gameObject, scene.DogSight.DogTarget);
		Assert.True(scene.DogSight.DogAttackButton.activeSelf);

		// Moved out of reach: it leaves the list and, being the target, takes the target and the
		// attack button with it.
		ahead.transform.position = new Vector3(0, 0, 40);
		Host.Frame();
		Assert.Equal(new[] { aside }, DogSigth.trackingTargets);
		Assert.Null(scene.DogSight.DogTarget);
		Assert.False(scene.DogSight.DogAttackButton.activeSelf);

		scene.Player.transform.rotation = Quaternion.LookRotation(aside.transform.position);
		Host.Frame();
		Assert.Same(aside.gameObject, scene.DogSight.DogTarget);
	}

	[Fact]
	public void DogAttackSendsTheDogFromThePlayerAtTheTargetAndNothingWithoutOne()
	{
		PlayScene scene = Play(1);
		// Facing away from every enemy leaves DogSight with no target, so the DogAttack call below
		// does nothing.
		scene.Player.transform.rotation = Quaternion.Euler(0, 180, 0);
		Host.Frame();
		scene.DogSight.DogAttack();
		Assert.False(scene.Dog.activeSelf);
		Assert.Equal(0, Logged("PlayOneShot GoGo"));

		scene.Player.transform.rotation = Quaternion.identity;
		Host.Frame();
		scene.DogSight.DogAttack();

		DogScript dog = scene.Dog.GetComponent<DogScript>();
		Assert.True(scene.Dog.activeSelf);
		Assert.Null(scene.Dog.transform.parent);
		// The dog starts at the player's position and heading, freed from any parent.
		Assert.Equal(scene.Player.transform.position, scene.Dog.transform.position);
		Assert.Equal(scene.Player.transform.forward, scene.Dog.transform.forward);
		Assert.Equal(1, Logged("PlayOneShot GoGo"));
		Assert.Same(scene.Enemies[0].gameObject, dog.Target);
		Assert.True(dog.AttackMode);
	}

	[Fact]
	public void DogChasesBitesAndKillsTheTargetThenHidesBehindThePlayer()
	{
		PlayScene scene = FacingEnemy();
		EnemyAI enemy = scene.Enemies[0];
		CharacterStats stats = enemy.GetComponent<CharacterStats>();
		stats.MainObjective = true;
		Make("Objective", enemy.gameObject).AddComponent<PointCollision>();
		Entered bite = new Entered();
		enemy.GetComponent<Animator>().AddBehaviour("DogBite", bite);
		NavMeshAgent agent = scene.Dog.GetComponent<NavMeshAgent>();
		Host.Frame();
		scene.DogSight.DogAttack();
		Host.Frame();
		Assert.Equal(4.5f, agent.speed);
		Assert.Equal(1.5f, agent.stoppingDistance);

		// By 3.3 s the dog has barked once and drawn its target and a neighbour onto itself; the
		// third enemy is not alerted and no bite has begun.
		Host.Run(3.3f);
		Assert.Equal(1, Logged("PlayOneShot DogBark"));
		Assert.Same(scene.Dog.GetComponent<CharacterStats>(), enemy.target);
		Assert.Same(enemy.target, scene.Enemies[1].target);
		Assert.NotEqual(EnemyAI.AIstates.alert, scene.Enemies[2].aiStates);
		Assert.Equal(0, bite.Count);

		// By 4.2 s the bite is under way: collider off, DogAttacking set, DogBite entered once,
		// health still 100.
		Host.Run(0.9f);
		Assert.False(enemy.GetComponent<CapsuleCollider>().enabled);
		Assert.True(stats.DogAttacking);
		Assert.Equal(EnemyAI.AIstates.alert, enemy.aiStates);
		Assert.Equal(1, bite.Count);
		Assert.Equal(100, stats.health);

		// By 5.4 s the bite has killed the objective, completing the level and clearing every dog
		// target, with one bite sound.
		Host.Run(1.2f);
		Assert.True(scene.Outcome.GameComplete.activeSelf);
		Assert.Null(enemy.GetComponent<bl_MiniMapItem>());
		Assert.Equal(0, stats.health);
		Assert.Empty(DogSigth.trackingTargets);
		Assert.Null(scene.DogSight.DogTarget);
		Assert.False(scene.DogSight.DogAttackButton.activeSelf);
		Assert.True(enemy.GetComponent<Animator>().GetBool("Dead"));
		Assert.Equal("2", scene.Count.EnemyLeft.text);
		Assert.True(enemy.WeaponPickup.activeSelf);
		Assert.Equal(1, Logged("PlayOneShot EnemyDogBite"));
		Assert.True(scene.Dog.activeSelf);

		// One second later the dog is hidden again, ending with z between 0 and 2.
		Host.Run(1);
		Assert.False(scene.Dog.activeSelf);
		Assert.InRange(scene.Dog.transform.position.z, 0, 2);
	}

	[Fact]
	public void DogWhoseTargetDisappearsComesBack()
	{
		PlayScene scene = FacingEnemy();
		Host.Frame();
		scene.DogSight.DogAttack();
		Host.Run(1);
		// The target vanishes one second into the chase.
		Object.Destroy(scene.Enemies[0].gameObject);
		Host.Run(0.1f);

		DogScript dog = scene.Dog.GetComponent<DogScript>();
		Assert.False(scene.DogSight.DogAttackButton.activeSelf);
		Assert.False(dog.AttackMode);
		Assert.Same(dog.PlayerBack, dog.Target);
		Host.Run(1);
		Assert.False(scene.Dog.activeSelf);
	}

	[Fact]
	public void DogFollowsThePlayerFastFromAfarAndDiesWithHim()
	{
		PlayScene scene = Play(1);
		scene.Dog.transform.position = new Vector3(0, 0, -12);
		scene.Dog.SetActive(true);
		NavMeshAgent agent = scene.Dog.GetComponent<NavMeshAgent>();
		Animation animation = scene.Dog.GetComponent<Animation>();
		Host.Frame();
		Assert.Equal(90, agent.speed);
		Assert.True(animation.IsPlaying("Run"));
		Host.Frame();
		Assert.Equal(36, agent.speed);
		Host.Run(0.5f);
		Assert.True(animation.IsPlaying("Idled"));

		// Damage of 100 kills the player; the dog's death animation follows within 1.4 s and its
		// Animation and CharacterStats are gone by 1.6 s.
		scene.Player.ApplyDamage(100, null, false);
		Host.Run(1.4f);
		Assert.True(scene.Dog.GetComponent<Animation>().IsPlaying("Death01"));
		Host.Run(0.2f);
		Assert.Null(scene.Dog.GetComponent<Animation>());
		Assert.Null(scene.Dog.GetComponent<CharacterStats>());
	}

	[Fact]
	public void TutorialShowsTheFirstStepSetOnceUntilReArmed()
	{
		PlayScene scene = Play(1);
		TutorialHandling tutorial = Tutorial(scene);
		// Two step flags at once; only the first, ShootTheTarget, is shown now.
		tutorial.ShootTheTarget = tutorial.ZoomButton = true;
		Text text = tutorial.TextObj.GetComponent<Text>();
		Host.Frame();
		// The typewriter adds one character per frame.
		Assert.Equal("P", text.text);
		Host.Frame();
		Assert.Equal("Pr", text.text);
		Host.Run(2);

		Assert.Equal("Press the fire button to shoot the target.", text.text);
		// Each new line is logged as a Silence followed by a Speak.
		Assert.Equal(new[] { "Speaker.Silence", "Speaker.Speak Press the fire button to shoot the target." }, Spoken());
		Assert.False(tutorial.TutorialObjs[0].activeSelf);
		Assert.True(tutorial.TutorialObjs[2].GetComponent<Animator>().enabled);
		Assert.Equal(Color.red, tutorial.TutorialObjs[2].GetComponentInChildren<TouchButtonSpriteAnimator>().spriteNeutral.color);

		tutorial.ShootTheTarget = false;
		// Clearing the flag and re-arming lets the next flag still set, ZoomButton, show after
		// about a second: not at 0.9 s, done by 1.1 s.
		tutorial.OnlyOnceTrue();
		Host.Run(0.9f);
		Assert.Equal(2, Spoken().Length);
		Host.Run(0.2f);
		Assert.Equal("Speaker.Speak Press the zoom button to aim.", Spoken().Last());
		Assert.False(tutorial.TutorialObjs[2].GetComponent<Animator>().enabled);
		Assert.True(tutorial.TutorialObjs[3].GetComponent<Animator>().enabled);
	}

	[Fact]
	public void TutorialDogStepWaitsForTheDogAttackThenCompletesTheLevel()
	{
		PlayScene scene = Play(1);
		TutorialHandling tutorial = Tutorial(scene);
		tutorial.DogIsInGame = tutorial.DogAttackButton = true;
		tutorial.EnemyForDogAttack = scene.Enemies[0].gameObject;
		scene.Enemies[0].gameObject.SetActive(false);
		scene.Dog.SetActive(true);
		SmoothMouseLook look = scene.Game.CamObj.GetComponent<SmoothMouseLook>();
		Transform player = scene.Player.transform;
		Host.Frame();

		// The dog step moves the player to a fixed spot.
		Assert.Equal(new Vector3(83.1f, -1.085f, 128f), player.position);
		// Placed beside the player; its agent then takes one step toward its old destination.
		Assert.InRange(Vector3.Distance(player.position + player.rotation * new Vector3(-0.549f, 0, -1.564f), scene.Dog.transform.position), 0, 0.2f);
		Assert.Null(scene.Dog.transform.parent);
		Assert.False(look.enabled);
		Assert.True(tutorial.TutorialObjs[11].GetComponent<Animator>().enabled);
		Assert.Equal("Speaker.Speak Press the dog button to send your dog at the enemy.", Spoken().Last());

		scene.Enemies[0].transform.position = player.position + player.forward * 15;
		Host.Run(1);
		// The step flag stays set until the player sends the dog.
		Assert.True(tutorial.DogAttackButton);
		Assert.True(scene.DogSight.DogAttackButton.activeSelf);
		scene.DogSight.DogAttack();
		Assert.False(tutorial.DogAttackButton);

		// Mouse look returns between 4.9 and 5.1 s after the attack, the next line comes between
		// 9.9 and 10.1 s, and the level completes between 16.0 and 16.2 s.
		Host.Run(4.9f);
		Assert.False(look.enabled);
		Host.Run(0.2f);
		Assert.True(look.enabled);
		Host.Run(4.8f);
		Assert.Equal(2, Spoken().Length);
		Host.Run(0.2f);
		Assert.Equal("Speaker.Speak Pick up the weapons of fallen enemies.", Spoken().Last());
		Host.Run(5.9f);
		Assert.False(scene.Outcome.GameComplete.activeSelf);
		Host.Run(0.2f);
		Assert.True(scene.Outcome.GameComplete.activeSelf);
	}

	[Fact]
	public void TutorialWithoutDogCompletesAtOnce()
	{
		PlayScene scene = Play(1);
		TutorialHandling tutorial = Tutorial(scene);
		// DogIsInGame is left false, so the dog step is passed at once: flag cleared, look back
		// on, closing line spoken.
		tutorial.DogAttackButton = true;
		SmoothMouseLook look = scene.Game.CamObj.GetComponent<SmoothMouseLook>();
		look.enabled = false;
		Host.Run(0.1f);

		Assert.False(tutorial.DogAttackButton);
		Assert.True(look.enabled);
		Assert.Equal("Speaker.Speak Pick up the weapons of fallen enemies.", Spoken().Last());
		// Six seconds later the level is complete, as at the end of the dog step.
		Host.Run(6);
		Assert.True(scene.Outcome.GameComplete.activeSelf);
	}

	[Fact]
	public void TutorialSpeaksOnlyInEnglishAndReplaysOnRightButton()
	{
		PlayScene scene = Play(1);
		TutorialHandling tutorial = Tutorial(scene);
		tutorial.Jump = true;
		Host.Run(1);
		Assert.Equal(2, Spoken().Length);

		// Mouse button 1 replays the current line as another Silence and Speak pair.
		Host.PressMouse(1);
		Host.Run(1);
		Assert.Equal(new[] { "Speaker.Silence", "Speaker.Speak Press the jump button." }, Spoken().Skip(2));

		// In French the text is still filled, in English, but nothing more is spoken: the count
		// stays at 4.
		Localize.SetCurrentLanguage(SystemLanguage.French);
		tutorial.TextObj.GetComponent<Text>().text = "";
		Host.PressMouse(1);
		Host.Run(1);
		Assert.Equal("Press the jump button.", tutorial.TextObj.GetComponent<Text>().text);
		Assert.Equal(4, Spoken().Length);
	}
}
