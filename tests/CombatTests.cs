/*
 * Runs rocket blasts, kills and enemy bookkeeping through the game scripts on the stub engine.
 * Each test builds objects inside Host.Load or in a scene from Play, steps time with Host.Frame
 * and Host.Run, then checks hit points, counters, AI states, UI text and the log lines that sounds
 * leave. The helpers share one layout: a rocket one unit above a ground collider so it hits at
 * once, its explosion parked far below on layer 31 where only ExplosionAt looks, and targets given
 * colliders on the layers the rocket's masks name. The expected hit points fit damage of 200 × (1
 * − distance / 7) for targets within 7 units. The last tests cover EnemiesManager's per-frame
 * budget, its chase list, and state behaviours run by the animator.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : World
{
	/// <summary>A rocket touching the ground (or not); its explosion is found on layer 31.</summary>
	static rocket Rocket(Vector3 at, bool grounded = true)
	{
		GameObject shell = Make("Rocket");
		shell.transform.position = at;
		shell.AddComponent<Rigidbody>();
		shell.AddComponent<SphereCollider>();
		rocket r = shell.AddComponent<rocket>();
		r.explosion = Make("Explosion");
		// Parked 1000 units down so it overlaps nothing until the rocket brings it to the hit
		// point, where ExplosionAt later finds it.
		r.explosion.transform.position = -1000 * Vector3.up;
		r.explosion.layer = 31;
		r.explosion.AddComponent<MeshCollider>();
		// Layers that take the blast; the tests put crates and apples on 0, the player on 11,
		// soldiers on 13, a tank hull on 17 and gunners on 28.
		r.blastMask = 1 << 0 | 1 << 11 | 1 << 13 | 1 << 15 | 1 << 17 | 1 << 28;
		// Only layer 9 shields a target, so the ground on layer 8 never does.
		r.obstructionMask = 1 << 9;
		// One unit below with colliders on both, so a grounded rocket bursts in the first frame
		// the blast tests run.
		if (grounded) Thing("Ground", 8, at - Vector3.up);
		return r;
	}

	static GameObject Thing(string name, int layer, Vector3 at, GameObject parent = null)
	{
		GameObject g = Make(name, parent);
		g.layer = layer;
		g.transform.position = at;
		g.AddComponent<SphereCollider>();
		return g;
	}

	static EnemyCount1 Machines(int left)
	{
		EnemyCount1 machines = Make("Machine Count").AddComponent<EnemyCount1>();
		machines.KillAllEnemies = true;
		machines.Counter = left;
		machines.EnemyLeft = Make("Machines Left").AddComponent<Text>();
		return machines;
	}

	/// <summary>
	/// The minimap item is what a kill must remove, and the two wreck objects under the tank are
	/// what it must free and show.
	/// </summary>
	static DestroyTank Wreck(GameObject tank)
	{
		tank.AddComponent<bl_MiniMapItem>();
		DestroyTank wreck = tank.AddComponent<DestroyTank>();
		wreck.DestroyBody = Make("Body Wreck", tank, false);
		wreck.DestroyedTurret = Make("Turret Wreck", tank, false);
		return wreck;
	}

	/// <summary>
	/// Mask 1 &lt;&lt; 31 keeps the query to the explosion's layer, so the rocket and targets at
	/// the same point don't count.
	/// </summary>
	static bool ExplosionAt(Vector3 at) => Physics.OverlapSphere(at, 0.01f, 1 << 31).Length > 0;

	/// <summary>
	/// Counts blast sounds through the stub AudioSource's log lines, so the clip must be named
	/// RPGBlast.
	/// </summary>
	static int Blasts() => Host.Logs.Count(l => l == "PlayOneShot RPGBlast");

	[Fact]
	public void RocketSpeedsAlongItsForwardAndIsGoneAfterWaitTime()
	{
		rocket r = null;
		// Not grounded and facing +x, so nothing stops it before waitTime runs out.
		Host.Load("Test", () => { r = Rocket(Vector3.zero, false); r.waitTime = 1; r.transform.rotation = Quaternion.Euler(0, 90, 0); });
		Rigidbody body = r.GetComponent<Rigidbody>();

		Host.Frame();
		Vector3 first = body.velocity;
		Host.Run(0.9f);

		Assert.True(first.magnitude > 0);
		Assert.InRange(Vector3.Angle(r.transform.forward, body.velocity), 0, 0.01f);
		Assert.Equal(28 * first.magnitude, body.velocity.magnitude, 2);
		// A destroyed Unity object converts to false: alive just before 1 s, gone by 1.1 s with
		// waitTime 1.
		Assert.True(r);
		Host.Run(0.2f);
		Assert.False(r);
		// Timing out leaves no explosion behind, unlike a hit.
		Assert.False(ExplosionAt(r.transform.position));
	}

	[Fact]
	public void RocketBlastsWhatItHitsAndLeavesItsExplosionThere()
	{
		rocket r = null;
		BreakableObject crate = null;
		Host.Load("Test", () =>
		{
			r = Rocket(Vector3.zero, false);
			crate = Thing("Crate", 0, new Vector3(0, 0, 3)).AddComponent<BreakableObject>();
			crate.hitPoints = 1000;
			crate.gameObject.AddComponent<Rigidbody>();
		});

		Host.Run(1);

		Assert.False(r);
		// The range allows a burst 0 to 1 unit from the crate's centre: 200 × (1 − d / 7) takes
		// off 200 down to about 171.4, leaving 800 to 828.6.
		Assert.InRange(crate.hitPoints, 800, 1000 - 200 * (1 - 1 / 7f));
		// Pushed away from the rocket, which came from −z.
		Assert.True(crate.GetComponent<Rigidbody>().velocity.z > 0);
		Assert.True(ExplosionAt(r.transform.position));
	}

	[Fact]
	public void BlastSkipsObstructedTargetsAndDamageUnderOnePointButPushesAllInReach()
	{
		BreakableObject[] crates = null;
		Host.Load("Test", () =>
		{
			Rocket(Vector3.zero);
			// Layer 9, in obstructionMask, between the rocket and the crate at −3.5.
			Thing("Wall", 9, new Vector3(-2, 0, 0));
			crates = new[] { new Vector3(3.5f, 0, 0), new Vector3(-3.5f, 0, 0), new Vector3(0, 0, 6.99f) }.Select(at =>
			{
				GameObject crate = Thing("Crate", 0, at);
				crate.AddComponent<Rigidbody>();
				return crate.AddComponent<BreakableObject>();
			}).ToArray();
		});
		foreach (BreakableObject crate in crates) crate.hitPoints = 150;

		Host.Frame();

		// At 3.5 units 200 × 0.5 = 100 comes off, leaving 50; the shielded crate keeps 150; at
		// 6.99 units the damage is 200 × 0.01 / 7 ≈ 0.29, under one point, so it keeps 150 too.
		Assert.Equal(new[] { 50f, 150, 150 }, crates.Select(c => c.hitPoints));
		// Every unshielded target within 7 units is pushed even without damage, while the wall
		// stops the push as well.
		Assert.Equal(new[] { true, false, true }, crates.Select(c => c.GetComponent<Rigidbody>().velocity.magnitude > 0));
	}

	[Fact]
	public void BlastDamagesCharactersObjectsAndThePlayerByLayer()
	{
		CharacterDamage soldier = null, officer = null;
		BreakableObject crate = null, fence = null;
		AppleFall apple = null;
		FPSPlayer player = null;
		Host.Load("Test", () =>
		{
			Rocket(Vector3.zero);
			Thing("Rubble", 8, Vector3.forward); // touched in the same step as the ground: one blast still
			soldier = Thing("Soldier", 13, new Vector3(3.5f, 0, 0)).AddComponent<CharacterDamage>();
			// No collider of its own: the blast reaches it only through the Arm child's
			// LocationDamage, 3.5 units off.
			officer = Make("Officer").AddComponent<CharacterDamage>();
			Thing("Arm", 13, new Vector3(-3.5f, 0, 0), officer.gameObject).AddComponent<LocationDamage>();
			crate = Thing("Crate", 0, new Vector3(0, 0, 3.5f)).AddComponent<BreakableObject>();
			// Layer 5 is outside blastMask.
			fence = Thing("Fence", 5, new Vector3(0, 3.5f, 0)).AddComponent<BreakableObject>();
			apple = Thing("Apple", 0, new Vector3(0, 0, -3.5f)).AddComponent<AppleFall>();
			apple.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			// Below the ground object, which sits on layer 8 and so does not shield the player.
			player = Thing("Player", 11, new Vector3(0, -3.5f, 0)).AddComponent<FPSPlayer>();
		});
		soldier.hitPoints = officer.hitPoints = crate.hitPoints = player.hitPoints = 150;

		Host.Frame();

		// All four stand 3.5 units off: 100 off each, 150 → 50.
		Assert.Equal(new[] { 50f, 50, 50, 50 }, new[] { soldier.hitPoints, officer.hitPoints, crate.hitPoints, player.hitPoints });
		Assert.Equal(100, fence.hitPoints);
		Assert.False(apple.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void BlastOnAFlak88CountsItWrecksItAndAlertsEnemiesNearby()
	{
		PlayScene scene = Play(3);
		// Enemies see nothing on their own, so any alert below comes from the blast.
		EnemyAI.sightDistance = 0;
		EnemyCount1 machines = Machines(2);
		GameObject flak = Thing("Flak", 0, new Vector3(10, 0, 0));
		flak.tag = "Flak88";
		flak.AddComponent<Turret>();
		GameObject gun = Make("Gun", flak);
		DestroyTank wreck = Wreck(flak);
		Host.Frame();
		rocket r = Rocket(new Vector3(10, 0, 2));

		Host.Frame();

		Assert.Equal("1", machines.EnemyLeft.text);
		Assert.Null(flak.GetComponent<Turret>());
		Assert.Null(flak.GetComponent<bl_MiniMapItem>());
		Assert.All(new[] { wreck.DestroyBody, wreck.DestroyedTurret }, w => Assert.True(w.activeInHierarchy && w.transform.parent == null));
		Assert.False(gun.activeSelf);
		Assert.Equal(2, flak.layer);
		Assert.Equal(2, Blasts());
		// Only the first two enemies turn alert, so the alert reaches just those near the flak.
		Assert.Equal(new[] { EnemyAI.AIstates.alert, EnemyAI.AIstates.alert, EnemyAI.AIstates.patrol }, scene.Enemies.Select(e => e.aiStates));
		Assert.Same(scene.Player.GetComponent<CharacterStats>(), scene.Enemies[0].target);
		Assert.False(r);
	}

	[Fact]
	public void BlastKillsEnemiesOnceAndScoresObjectives()
	{
		PlayScene scene = Play(3);
		EnemyAI aimed = scene.Enemies[1], objective = scene.Enemies[0], scientist = scene.Enemies[2];
		aimed.gameObject.AddComponent<SphereCollider>(); // caught twice in one blast
		objective.GetComponent<CharacterStats>().MainObjective = true;
		objective.GetComponent<CharacterStats>().health = 500;
		foreach (EnemyAI e in new[] { objective, scientist }) Make("Point", e.gameObject).AddComponent<PointCollision>();
		scientist.name = "Scientist";
		scientist.GetComponent<Animator>().AddBehaviour("death_from_the_front", new ChangeBoolValue { boolName = "Fell", value = true });
		scene.Control.transform.rotation = Quaternion.Euler(0, 45, 0); // the player turns to the aimed enemy
		// Gives DogSight time to take up the aimed enemy as its target, checked next.
		Host.Run(2 / 30f);
		// Also put in the override list, so the kill is seen to take it out of both lists.
		aimed.enManager.overrideUpdateOrder.Add(aimed);
		Assert.Same(aimed.gameObject, scene.DogSight.DogTarget);
		Rocket(aimed.transform.position - 2 * Vector3.forward);
		Rocket(objective.transform.position - 2 * Vector3.forward);

		Host.Frame();

		// Down from 3 to 2: one kill, though the aimed enemy was caught by two colliders; the
		// objective survives at 500 − 142.9 ≈ 357.1.
		Assert.Equal(2, scene.Count.Counter);
		Assert.Equal("2", scene.Count.EnemyLeft.text);
		Assert.Equal(new[] { objective.GetComponent<CharacterStats>() }, DogSigth.trackingTargets);
		Assert.Null(scene.DogSight.DogTarget);
		Assert.Null(aimed.GetComponent<bl_MiniMapItem>());
		Assert.DoesNotContain(aimed, aimed.enManager.AllEnemies.Concat(aimed.enManager.overrideUpdateOrder));
		Assert.True(aimed.GetComponent<Animator>().GetBool("Dead"));
		Assert.False(aimed.enabled);
		Assert.Equal(500 - 200 * 5 / 7f, objective.GetComponent<CharacterStats>().health, 3);
		// The level completes even though the objective still has health.
		Assert.True(scene.Outcome.GameComplete.activeSelf);

		// Reset so the scientist's kill must set it again on its own.
		scene.Outcome.GameComplete.SetActive(false);
		Rocket(scientist.transform.position - 2 * Vector3.forward);
		Host.Frame();

		Assert.True(scene.Outcome.GameComplete.activeSelf);
		// Fell is set by the ChangeBoolValue added to death_from_the_front, so that death state
		// was entered.
		Assert.True(scientist.GetComponent<Animator>().GetBool("Fell"));
		Assert.Null(scientist.GetComponent<CapsuleCollider>());
	}

	[Fact]
	public void BlastOnABodyPassesItAndKillsTheEnemyBeyond()
	{
		PlayScene scene = Play(3);
		EnemyAI.sightDistance = 0;
		EnemyAI fallen = scene.Enemies[0], beyond = scene.Enemies[1];
		Host.Frame();
		Rocket(fallen.transform.position - 2 * Vector3.forward);
		Host.Frame();
		Assert.Equal(2, scene.Count.Counter);

		beyond.transform.position = fallen.transform.position + 2 * Vector3.forward;
		Rocket(fallen.transform.position - Vector3.forward);
		Host.Frame();

		Assert.Equal(0, beyond.GetComponent<CharacterStats>().health);
		// Only one more kill counts; the body caught again is not counted a second time.
		Assert.Equal(1, scene.Count.Counter);
		Assert.Equal("1", scene.Count.EnemyLeft.text);
	}

	[Fact]
	public void DogSentAtAnEnemyARocketKillsComesBackWithoutABite()
	{
		PlayScene scene = Play(1);
		scene.Player.transform.rotation = Quaternion.identity;
		Host.Frame();
		scene.DogSight.DogAttack();
		Host.Run(1);
		Rocket(scene.Enemies[0].transform.position - 2 * Vector3.forward);
		Host.Frame();
		Assert.Equal(2, scene.Count.Counter);

		Host.Run(6);

		DogScript dog = scene.Dog.GetComponent<DogScript>();
		// Still 2 after 6 s: the dog's target dying to the rocket adds no second kill.
		Assert.Equal(2, scene.Count.Counter);
		Assert.False(dog.AttackMode);
		Assert.DoesNotContain("PlayOneShot EnemyDogBite", Host.Logs);
		Assert.False(scene.Dog.activeSelf);
	}

	[Fact]
	public void BlastStopsArtilleryAndRemovesItsBodyAfter14Seconds()
	{
		Turret turret = null;
		GameObject gunner = null;
		EnemyCount1 machines = null;
		Host.Load("Test", () =>
		{
			Rocket(Vector3.zero);
			turret = Make("Artillery").AddComponent<Turret>();
			// A gunner on layer 28 under the turret, 3 units off, whose ragdoll Spine starts
			// kinematic.
			gunner = Thing("Gunner", 28, new Vector3(3, 0, 0), Make("Crew", turret.gameObject));
			gunner.AddComponent<RagdollEnable>();
			Make("Spine", gunner).AddComponent<Rigidbody>().isKinematic = true;
			machines = Machines(3);
		});

		Host.Frame();

		Assert.False(turret);
		Assert.False(gunner.GetComponentInChildren<Rigidbody>().isKinematic);
		Assert.Equal(2, machines.Counter);
		// A second blast where the turret stood must not lower the counter again.
		Rocket(Vector3.zero);
		// Removal is timed from the first blast: the gunner is still there at 13.9 s and gone by
		// 14.1 s.
		Host.Run(13.9f);
		Assert.Equal(2, machines.Counter);
		Assert.True(gunner);
		Host.Run(0.2f);
		Assert.False(gunner);
	}

	[Fact]
	public void BlastDestroysATankAndLeavesItsBurningWreck()
	{
		GameObject tank = null;
		DestroyTank wreck = null;
		EnemyHealth health = null;
		EnemyCount1 machines = null;
		EnemyTankCount tanks = null;
		Host.Load("Test", () =>
		{
			Rocket(Vector3.zero);
			Make("Sound").AddComponent<SoundEffectsHelper>().RPGBlast = new AudioClip { name = "RPGBlast" };
			tank = Make("Tank");
			health = tank.AddComponent<EnemyHealth>();
			health.HealthBar = Make("Bar").AddComponent<Image>();
			wreck = Wreck(tank);
			wreck.Fire = Make("Fire", tank, false);
			// The tank is hit through its Hull child on layer 17, 4 units off: 200 × 3 / 7 ≈ 85.7
			// damage.
			Thing("Hull", 17, new Vector3(0, 0, 4), tank);
			machines = Machines(2);
			tanks = Make("Tanks Left").AddComponent<EnemyTankCount>();
			tanks.gameObject.AddComponent<Text>();
		});
		// Static, so set for each test; the kill takes it from 4 to 3.
		EnemyTankCount.TankCount = 4;

		Host.Frame();

		Assert.Equal(0, health.HealthBar.fillAmount);
		Assert.Equal("1", machines.EnemyLeft.text);
		Assert.Equal("3", tanks.GetComponent<Text>().text);
		Assert.False(tank);
		Assert.All(new[] { wreck.DestroyBody, wreck.DestroyedTurret, wreck.Fire }, w => Assert.True(w.activeInHierarchy && w.transform.parent == null));
		Assert.Equal(1, Blasts());
	}

	[Fact]
	public void EnemiesManagerTicksItsBudgetOfNearbyEnemiesInTurn()
	{
		PlayScene scene = Play(3);
		EnemyAI[] enemies = scene.Enemies;
		EnemyAI.sightDistance = 25; // the player stands at (20, 0, 10): enemy 1 in sight, enemy 3 beyond ActiveRange
		Host.Frame();
		EnemiesManager manager = EnemiesManager.instance;
		manager.enemyBudget = 2;
		Assert.Equal("Enemy Manager", manager.name);
		Assert.Equal(enemies, manager.AllEnemies);

		Host.Frame();
		// With a budget of 2, enemies 0 and 1 tick this frame and enemy 2 the next, going round
		// the list.
		Assert.Equal(enemies.Take(2), manager.toTick);
		Host.Frame();
		Assert.Equal(enemies.Skip(2), manager.toTick);
		TempGameManager.CutsceneOver = true;
		Host.Run(2 / 30f);
		Assert.Empty(manager.toTick);

		// Only enemy 0 is within the sight distance of 25, so only it turns alert.
		Assert.Equal(new[] { EnemyAI.AIstates.alert, EnemyAI.AIstates.patrol, EnemyAI.AIstates.patrol }, enemies.Select(e => e.aiStates));
		Assert.Same(scene.Player.GetComponent<CharacterStats>(), enemies[0].target);
		EnemyAI.sightDistance = 100;
		// Enemy 3, beyond ActiveRange, now updates through overrideUpdateOrder; with sight 100
		// every enemy turns alert within one frame.
		manager.overrideUpdateOrder.Add(enemies[2]);
		Host.Frame();
		Assert.All(enemies, e => Assert.Equal(EnemyAI.AIstates.alert, e.aiStates));
	}

	[Fact]
	public void ChaseListTakesEachChaserOnce()
	{
		PlayScene scene = Play(3);
		scene.Enemies[0].canChase = scene.Enemies[2].canChase = true;
		Host.Frame();

		EnemiesManager.GetInstance().UpdateListOfChaseEnemies();
		// Called twice: the second call must not add the same chasers again, and enemy 1, which
		// cannot chase, stays out.
		EnemiesManager.GetInstance().UpdateListOfChaseEnemies();

		Assert.Equal(new[] { scene.Enemies[0], scene.Enemies[2] }, EnemiesManager.instance.EnemiesAvailableToChase);
	}

	[Fact]
	public void PointsOfInterestInitWhenTheirEnemyStarts()
	{
		PlayScene scene = Play(3);
		PointsOfInterestBehavior poi = scene.Enemies[0].gameObject.AddComponent<PointsOfInterestBehavior>();

		Host.Frame();

		// enAI_main is private, so reflection reads it; after Start it holds the enemy the
		// component sits on.
		Assert.Same(scene.Enemies[0], typeof(PointsOfInterestBehavior).GetField("enAI_main", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(poi));
	}

	[Fact]
	public void LeavingAStateSetsTheEnemyAIStateLater()
	{
		PlayScene scene = Play(3);
		EnemyAI.sightDistance = 0;
		Animator enemy = scene.Enemies[0].GetComponent<Animator>(), crate = Make("Crate").AddComponent<Animator>();
		// The crate has no EnemyAI, so the same behaviour on it must end its state without
		// throwing.
		foreach (Animator a in new[] { enemy, crate }) a.AddBehaviour("Shoot", new ChangeAIStateOnExit { AIName = "alert" });

		enemy.Play("Shoot");
		crate.Play("Shoot");
		enemy.Play("Idle");
		crate.Play("Idle");
		// The change waits: not yet at 0.15 s, done by 0.25 s after Shoot is left.
		Host.Run(0.15f);
		Assert.Equal(EnemyAI.AIstates.patrol, scene.Enemies[0].aiStates);
		Host.Run(0.1f);
		Assert.Equal(EnemyAI.AIstates.alert, scene.Enemies[0].aiStates);
	}

	[Fact]
	public void ChangeBoolValueSetsItsBoolOnEntryAndReversesItOnExitWhenAsked()
	{
		Animator animator = Make("Soldier").AddComponent<Animator>();
		animator.AddBehaviour("Aim", new ChangeBoolValue { boolName = "Aiming", value = true, onExitReverse = true });
		animator.AddBehaviour("Reload", new ChangeBoolValue { boolName = "Busy", value = true });

		animator.Play("Aim");
		Assert.True(animator.GetBool("Aiming"));
		animator.Play("Reload");
		// Leaving Aim for Reload reverses Aiming because onExitReverse is set.
		Assert.False(animator.GetBool("Aiming"));
		animator.Play("Aim");
		// Busy stays true after Reload is left, as that behaviour doesn't reverse.
		Assert.True(animator.GetBool("Busy"));
	}
}
