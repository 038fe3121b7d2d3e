/*
 * Loads the play scene at chosen level numbers through Play and checks which environment and level
 * objects are active, where the control ends up, the skybox, EnemyAI.ActiveRange and the startup
 * side effects. Static settings such as the range, skybox, quality and saved preferences are set
 * before Play, so each test can tell a change from a leftover value.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSetupTests : World
{
	[Fact]
	public void Level3TurnsOnEnv2AndLevel3AndPlacesControl()
	{
		PlayScene scene = Play(3);

		// Level 3 uses Env2, start position index 2 (the level minus one) and sky 1, and detaches
		// the control from its rig.
		Assert.Equal(new[] { "Env2" }, scene.Envs.Where(e => e.activeSelf).Select(e => e.name));
		Assert.Equal(new[] { "Level_3" }, scene.Levels.Where(l => l.activeSelf).Select(l => l.name));
		Assert.Null(scene.Control.transform.parent);
		Assert.Equal(scene.Game.Player_Positions_AcordToLevel[2], scene.Control.transform.position);
		Assert.Same(scene.Skies[1], RenderSettings.skybox);
		Assert.Equal(40, EnemyAI.ActiveRange);
	}

	[Fact]
	public void Level0ChangesNothing()
	{
		// A preset range of 7 that survives shows that level 0 skips the whole setup, leaving
		// every level on, every environment off and the control on its rig.
		EnemyAI.ActiveRange = 7;
		PlayScene scene = Play(0);

		Assert.All(scene.Levels, l => Assert.True(l.activeSelf));
		Assert.All(scene.Envs, e => Assert.False(e.activeSelf));
		Assert.Equal("Player Rig", scene.Control.transform.parent.name);
		Assert.Null(RenderSettings.skybox);
		Assert.Equal(7, EnemyAI.ActiveRange);
	}

	[Fact]
	public void Level1SetsUpThePlayAndMarksItsEnvironmentStaticThreeSecondsLater()
	{
		// Volume, the cutscene flag and a stale tutorial instance are set first, so the asserts
		// prove that level 1 resets each of them.
		AudioListener.volume = 0;
		TempGameManager.CutsceneOver = true;
		TutorialHandling.Instance = Make("Old Tutorial", null, false).AddComponent<TutorialHandling>();
		PlayScene scene = Play(1);

		Assert.Equal(new[] { "Env1" }, scene.Envs.Where(e => e.activeSelf).Select(e => e.name));
		Assert.Equal(new[] { "Level_1" }, scene.Levels.Where(l => l.activeSelf).Select(l => l.name));
		Assert.Equal("Player Rig", scene.Control.transform.parent.name);
		Assert.Equal(scene.Game.Player_Positions_AcordToLevel[0], scene.Control.transform.position);
		Assert.Same(scene.Skies[0], RenderSettings.skybox);
		Assert.Equal(50, EnemyAI.ActiveRange);
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal(1, AudioListener.volume);
		Assert.Null(TutorialHandling.Instance);
		Assert.False(TempGameManager.CutsceneOver);
		Assert.Equal(LightShadows.Hard, scene.Game.DirectionLights[0].GetComponent<Light>().shadows);

		// The first frame shows an interstitial and loads the next one, logged with False.
		Host.Frame();
		Assert.Equal(new[] { "AdmobAd.ShowInterstitialAd", "AdmobAd.LoadInterstitialAd False" }, Host.Logs.Where(l => l.StartsWith("AdmobAd")));
		// Nothing is static after the first frame plus 2.8 s, and only Env1's first child is
		// static after 3.1 s.
		Host.Run(2.8f);
		Assert.DoesNotContain(scene.Envs, e => e.transform.GetChild(0).gameObject.isStatic);
		Host.Run(0.3f);
		Assert.Equal(new[] { "Env1" }, scene.Envs.Where(e => e.transform.GetChild(0).gameObject.isStatic).Select(e => e.name));
	}

	[Fact]
	public void Level5ClearsTheSkyAndIsTurnedWhileStillOnTheRig()
	{
		// A menu sky is set first, so the null afterwards proves that level 5 clears it.
		RenderSettings.skybox = new Material { name = "Menu Sky" };
		PlayScene scene = Play(5);

		Assert.Equal(new[] { "Env4" }, scene.Envs.Where(e => e.activeSelf).Select(e => e.name));
		Assert.Equal(new[] { "Level_5" }, scene.Levels.Where(l => l.activeSelf).Select(l => l.name));
		Assert.Null(scene.Control.transform.parent);
		Assert.Equal(scene.Game.Player_Positions_AcordToLevel[4], scene.Control.transform.position);
		// The rig's 30 degrees add to the half turn.
		Assert.Equal(210, scene.Control.transform.eulerAngles.y, 2);
		Assert.Null(RenderSettings.skybox);
		Assert.Equal(40, EnemyAI.ActiveRange);
	}

	[Fact]
	public void Level6IsTurnedAQuarterAfterLeavingTheRig()
	{
		PlayScene scene = Play(6);

		Assert.Null(scene.Control.transform.parent);
		// The control is off the rig here and ends at 90, with no rig angle added as it is for
		// level 5.
		Assert.Equal(90, scene.Control.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void Level16StartsWhereLevel2DoesWithRange40()
	{
		PlayScene scene = Play(16);

		Assert.Equal(new[] { "Env1" }, scene.Envs.Where(e => e.activeSelf).Select(e => e.name));
		Assert.Equal(new[] { "Level_16" }, scene.Levels.Where(l => l.activeSelf).Select(l => l.name));
		Assert.Null(scene.Control.transform.parent);
		// Level 16 reuses position index 1, the one level 2 uses, with sky 3.
		Assert.Equal(scene.Game.Player_Positions_AcordToLevel[1], scene.Control.transform.position);
		Assert.Same(scene.Skies[3], RenderSettings.skybox);
		Assert.Equal(40, EnemyAI.ActiveRange);
	}

	[Fact]
	public void Quality5SoftensTheLightsAndBoughtAdRemovalSwitchesTheAdOff()
	{
		// Quality level 5 gives soft shadows where the level 1 test saw hard ones, and with the
		// removal flag saved the only ad line logged is DisableAd.
		QualitySettings.SetQualityLevel(5);
		PlayerPrefs.SetInt("RemoveADDS", 1);
		PlayScene scene = Play(4);
		Host.Frame();

		Assert.Equal(LightShadows.Soft, scene.Game.DirectionLights[0].GetComponent<Light>().shadows);
		Assert.Equal(new[] { "AdmobAd.DisableAd" }, Host.Logs.Where(l => l.StartsWith("AdmobAd")));
	}
}
