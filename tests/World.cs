using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share the engine stand-in's static state, so they run one at a time, each from a clean
/// world: no objects, no saved settings, and the game's statics that outlive a scene cleared.
/// </summary>
public abstract class World
{
	protected World()
	{
		Host.Reset();
		Host.Echo = false;
		DogSigth.trackingTargets.Clear();
		WeaponInfo.Up = WeaponInfo.Down = false;
		Button_Which_Show_Weapon_OneByOne.CounterForWeapon = 0;
		Localize.currentLanguage = "English";
		Localize.UpdateLanguage = false;
		TutorialHandling.Instance = null;
		CFX_Demo_RotateCamera.rotating = true;
	}

	/// <summary>The play scene as the start builds it, for the given level.</summary>
	protected static PlayScene Play(int level)
	{
		PlayerPrefs.SetInt("LevelSelected", level);
		return PlayScene.Build();
	}

	protected static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}
}
