using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSetupTests : World
{
	[Fact]
	public void Level3TurnsOnEnv2AndLevel3AndPlacesControl()
	{
		PlayScene scene = Play(3);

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
		EnemyAI.ActiveRange = 7;
		PlayScene scene = Play(0);

		Assert.All(scene.Levels, l => Assert.True(l.activeSelf));
		Assert.All(scene.Envs, e => Assert.False(e.activeSelf));
		Assert.Equal("Player Rig", scene.Control.transform.parent.name);
		Assert.Null(RenderSettings.skybox);
		Assert.Equal(7, EnemyAI.ActiveRange);
	}
}
