/*
 * Ends levels in the play scene with rocket blasts, objective hits and the game-over button, and
 * checks the panels, saved completion flags, counters, volume and the ad and speech log lines each
 * ending produces. Fire spawns a rocket 0.8 units off a spot with a blast mask of one layer and
 * runs one frame so it bursts. Logged counts exact log lines, and the tests clear the log after
 * setup so only the ending's lines remain.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OutcomeTests : World
{
	/// <summary>A rocket that bursts at once beside the given spot, hurting only the given layer.</summary>
	static void Fire(Vector3 at, int layer)
	{
		GameObject shell = Make("Rocket");
		shell.transform.position = at + new Vector3(0, 0, 0.8f);
		shell.AddComponent<SphereCollider>();
		shell.AddComponent<Rigidbody>();
		rocket blast = shell.AddComponent<rocket>();
		// The mask is a single bit, 1 shifted left by the layer, so the blast reaches only that
		// layer.
		blast.blastMask = 1 << layer;
		blast.explosion = Make("Explosion", null, false);
		Host.Frame();
	}

	static int Logged(string log) => Host.Logs.Count(l => l == log);

	[Fact]
	public void RocketBlastOnThePlayerEndsTheGameOnce()
	{
		PlayScene scene = Play(2);
		Host.Frame();
		Host.Logs.Clear();
		Fire(scene.Player.transform.position, 11);

		// The game over mutes audio and logs one show and one load with True; every listed object
		// still present is off, and GameOver is visible while GameComplete stays hidden.
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(1, Logged("AdmobAd.ShowInterstitialAd"));
		Assert.Equal(1, Logged("AdmobAd.LoadInterstitialAd True"));
		Assert.All(scene.Outcome.GameObjectsWhichYouWantTo_Disable.Where(g => g != null), g => Assert.False(g.activeSelf));
		Assert.True(scene.Outcome.GameOver.activeInHierarchy);
		Assert.False(scene.Outcome.GameComplete.activeSelf);

		scene.Buttons.Resume();
		// After Resume has turned the sound back on, a second blast leaves it on, so the ending
		// runs only once.
		Fire(scene.Player.transform.position, 11);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void GameOverButtonShowsItsPanelTwoSecondsLaterButNotWhilePaused()
	{
		PlayScene scene = Play(2);
		Host.Frame();
		Time.timeScale = 0;
		scene.Buttons.GameOverFunc();
		// While paused, three seconds pass without the panel; after unpausing it is still hidden
		// at 1.9 s and shown by 2.1 s, so the 2 s delay counts only scaled time.
		Host.Run(3);
		Assert.False(scene.Buttons.GameOverPanel.activeSelf);

		Time.timeScale = 1;
		Host.Run(1.9f);
		Assert.False(scene.Buttons.GameOverPanel.activeSelf);
		Host.Run(0.2f);
		Assert.True(scene.Buttons.GameOverPanel.activeSelf);
	}

	[Fact]
	public void KillingTheLastCountedEnemyCompletesTheLevel()
	{
		PlayScene scene = Play(3);
		Host.Frame();
		Host.Logs.Clear();
		// With the counter at 2, the first kill shows 1 and the second shows 0, which completes
		// level 3 and logs the rate request and one ad.
		scene.Count.Counter = 2;
		Fire(scene.Enemies[0].transform.position, 15);
		Assert.Equal("1", scene.Count.EnemyLeft.text);
		Assert.False(scene.Outcome.GameComplete.activeSelf);

		Fire(scene.Enemies[1].transform.position, 15);
		Assert.Equal("0", scene.Count.EnemyLeft.text);
		Assert.True(scene.Outcome.GameComplete.activeInHierarchy);
		Assert.Equal(1, PlayerPrefs.GetInt("Level3Completed"));
		Assert.Equal(1, Logged("Speaker.Speak Please Rate Us 5 Stars"));
		Assert.Equal(1, Logged("AdmobAd.ShowInterstitialAd"));
		Assert.Equal(1, Logged("AdmobAd.LoadInterstitialAd True"));
		Assert.All(scene.Outcome.GameObjectsWhichYouWantTo_Disable.Where(g => g != null), g => Assert.False(g.activeSelf));
	}

	[Fact]
	public void LastTankCompletesTheMachineCountAndShowsTheTanksLeft()
	{
		PlayScene scene = Play(2);
		EnemyCount1 machines = Make("Machine Count").AddComponent<EnemyCount1>();
		machines.KillAllEnemies = true;
		// A count of 1 with KillAllEnemies set lets the single tank finish it, and the tank
		// counter goes from 3 to 2 after the hit.
		machines.Counter = 1;
		machines.EnemyLeft = Make("Machines Left").AddComponent<Text>();
		Make("Tanks Left").AddComponent<Text>().gameObject.AddComponent<EnemyTankCount>();
		EnemyTankCount.TankCount = 3;
		GameObject tank = Make("Tank");
		tank.transform.position = new Vector3(0, 0, -40);
		tank.AddComponent<EnemyHealth>().HealthBar = Make("Health Bar").AddComponent<Image>();
		tank.AddComponent<bl_MiniMapItem>();
		DestroyTank wreck = tank.AddComponent<DestroyTank>();
		wreck.DestroyBody = Make("Wreck", tank, false);
		wreck.DestroyedTurret = Make("Wrecked Turret", tank, false);
		GameObject hull = Make("Hull", tank);
		// The hull carries the collider on layer 17, the layer the blast mask names.
		hull.layer = 17;
		hull.AddComponent<CapsuleCollider>();
		Host.Frame();
		Fire(hull.transform.position, 17);

		Assert.Equal("0", machines.EnemyLeft.text);
		Assert.Equal("2", EnemyTankCount.Instance.GetComponent<Text>().text);
		Assert.True(scene.Outcome.GameComplete.activeInHierarchy);
		Assert.Equal(1, PlayerPrefs.GetInt("Level2Completed"));
	}

	/// <summary>Start shows the rate panel on odd levels 3 to 15 until rated; a completion speaks only in English over it.</summary>
	[Theory]
	[InlineData(2, 0, "English", false)]
	[InlineData(15, 1, "English", false)]
	[InlineData(13, 0, "French", true)]
	[InlineData(17, 0, "English", false)]
	public void ObjectiveHitCompletesTheLevelWithOneAd(int level, int rated, string language, bool rateShown)
	{
		PlayerPrefs.SetInt("UserRateIt", rated);
		Localize.currentLanguage = language;
		PlayScene scene = Play(level);
		// The panel is first set opposite to the expected result so the assert proves the level
		// start chose it: 2, 17 and the rated 15 hide it, and the unrated 13 shows it.
		scene.Outcome.RateUsPanel.SetActive(!rateShown);
		PointCollision objective = Make("Objective Point").AddComponent<PointCollision>();
		Host.Frame();
		Host.Logs.Clear();
		// Two hits still give one ad and mark only this level among 1 to 16; the rate request is
		// never spoken, since the English cases show no rate panel and the French one is not
		// English.
		objective.BulletHitObjective();
		objective.BulletHitObjective();

		Assert.Equal(rateShown, scene.Outcome.RateUsPanel.activeSelf);
		Assert.Equal(0, Logged("Speaker.Speak Please Rate Us 5 Stars"));
		Assert.Equal(1, Logged("AdmobAd.ShowInterstitialAd"));
		Assert.True(scene.Outcome.GameComplete.activeInHierarchy);
		Assert.Equal(Enumerable.Range(1, 16).Select(n => n == level ? 1 : 0), Enumerable.Range(1, 16).Select(n => PlayerPrefs.GetInt("Level" + n + "Completed")));
	}

	[Theory]
	[InlineData(1, 0)]
	[InlineData(2, 1)]
	public void NoOutcomeAdOnLevel1OrWithAdsRemoved(int level, int removed)
	{
		PlayerPrefs.SetInt("RemoveADDS", removed);
		PlayScene scene = Play(level);
		PointCollision objective = Make("Objective Point").AddComponent<PointCollision>();
		Host.Frame();
		Host.Logs.Clear();
		// The player dies and the objective is hit in the same run, so both panels show, yet level
		// 1 and a saved ad removal log no ad line for either ending.
		scene.Player.ApplyDamage(100, null, false);
		objective.BulletHitObjective();

		Assert.DoesNotContain(Host.Logs, l => l.StartsWith("AdmobAd") || l.StartsWith("Advertisement"));
		Assert.True(scene.Outcome.GameOver.activeInHierarchy);
		Assert.True(scene.Outcome.GameComplete.activeInHierarchy);
	}
}
