using System;
using System.Linq;
using UnityEngine;

// The host's part: loads the play scene for the level given as the first argument (1 when there
// is none), runs five seconds of frames and prints what the scripts print and how the level was set up.
int level = args.Length > 0 ? int.Parse(args[0]) : 1;
PlayerPrefs.SetInt("LevelSelected", level);
PlayScene scene = PlayScene.Build();
Console.WriteLine($"Level {level}: levels on [{string.Join(", ", scene.Levels.Where(l => l.activeSelf).Select(l => l.name))}], "
	+ $"environments on [{string.Join(", ", scene.Envs.Where(e => e.activeSelf).Select(e => e.name))}], "
	+ $"Control at {scene.Control.transform.position} turned {scene.Control.transform.eulerAngles}, "
	+ $"skybox {(RenderSettings.skybox ? RenderSettings.skybox.name : "none")}, EnemyAI.ActiveRange {EnemyAI.ActiveRange}");
Host.Run(5);
Console.WriteLine($"After 5 s: {scene.Enemies.Count(e => e.aiStates == EnemyAI.AIstates.alert)} of {scene.Enemies.Length} enemies alert, "
	+ $"static environment pieces {scene.Envs.SelectMany(e => e.GetComponentsInChildren<MeshCollider>()).Count(c => c.gameObject.isStatic)}");
