/*
 * Builds small scenes for the weapon stat screen and the effect demo components, steps them with
 * Host frames of chosen length, and checks the resulting bar fills, particle states, transforms,
 * renderers and labels. WeaponScreen builds the canvas and keeps the WeaponInfo, the button
 * component and the primary panel in fields so the tests can drive them, and Fills reads the three
 * bars in order. The weapon counter and the Up and Down flags are static, so each test reads them
 * only after its own scene has loaded and stepped.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests : World
{
	WeaponInfo info;
	Button_Which_Show_Weapon_OneByOne buttons;
	GameObject primary;

	/// <summary>The weapon screen: bars from 0, a full sweep in 2 s; weapon n's stats are n/10, n/20, n/8.</summary>
	void WeaponScreen(bool primaryShown)
	{
		// The builder runs inside Host.Load, so the fields are set only once the scene has loaded;
		// exactly one of the two panels starts active, chosen by primaryShown.
		Host.Load("Weapons", () =>
		{
			GameObject canvas = Make("Canvas");
			primary = Make("Primary Weapon", canvas, primaryShown);
			Make("Secondary Weapon", canvas, !primaryShown);
			canvas.AddComponent<CanvasPanelHandler>().PrimaryWeapon = primary;
			buttons = canvas.AddComponent<Button_Which_Show_Weapon_OneByOne>();
			info = canvas.AddComponent<WeaponInfo>();
			info.time = 2;
			Image[] bars = Enumerable.Range(1, 3).Select(i => Make("Bar" + i, canvas).AddComponent<Image>()).ToArray();
			foreach (Image bar in bars) bar.fillAmount = 0;
			(info.Bar1, info.Bar2, info.Bar3) = (bars[0], bars[1], bars[2]);
			// Weapon 1 is therefore 0.1, 0.05, 0.125 and weapon 2 is 0.2, 0.1, 0.25.
			float[][] stats = Enumerable.Range(1, 7).Select(n => new[] { n / 10f, n / 20f, n / 8f }).ToArray();
			(info.Weapon1Range, info.Weapon2Range, info.Weapon3Range, info.Weapon4Range) = (stats[0], stats[1], stats[2], stats[3]);
			(info.Weapon5Range, info.Weapon6Range, info.Weapon7Range) = (stats[4], stats[5], stats[6]);
		});
	}

	float[] Fills() => new[] { info.Bar1.fillAmount, info.Bar2.fillAmount, info.Bar3.fillAmount };

	static bool Near(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < 1e-3f;

	[Fact]
	public void WeaponBarsStepTowardTheStatsStopOnThemAndFreezeWithTime()
	{
		WeaponScreen(true);

		Host.Frame(0.125f);
		// With a 2 s sweep, one 0.125 s frame moves each bar 0.125 / 2 = 0.0625 toward its target:
		// bar 1 reaches 0.0625 of 0.1, bar 2 stops at its 0.05 target instead of overshooting, and
		// bar 3 reaches 0.0625 of 0.125.
		Assert.Equal(new[] { 0.0625f, 0.05f, 0.0625f }, Fills());
		// A zero time scale leaves the bars untouched for a whole second, so the step follows
		// scaled time.
		Time.timeScale = 0;
		Host.Run(1);
		Assert.Equal(new[] { 0.0625f, 0.05f, 0.0625f }, Fills());
		Time.timeScale = 1;
		Host.Run(1);
		// One more second covers the largest remaining gap, 0.125 - 0.0625, so every bar lands
		// exactly on weapon 1's stats.
		Assert.Equal(info.Weapon1Range, Fills());

		buttons.NextWeapon();
		Assert.Equal(1, Button_Which_Show_Weapon_OneByOne.CounterForWeapon);
		Host.Run(1);
		Assert.Equal(info.Weapon2Range, Fills());
	}

	[Fact]
	public void PreviousWeaponWithLowerStatsBringsTheBarsDown()
	{
		WeaponScreen(true);
		buttons.NextWeapon();
		Host.Run(1);
		Assert.True(WeaponInfo.Up);

		buttons.PreviousWeapon();

		Assert.Equal(0, Button_Which_Show_Weapon_OneByOne.CounterForWeapon);
		Assert.False(WeaponInfo.Up || WeaponInfo.Down);
		Host.Frame(0.125f);
		// Coming down from weapon 2, one frame takes 0.0625 off each bar: 0.1375 for bar 1, bar 2
		// would reach 0.0375 but stops at its 0.05 target, and bar 3 falls to 0.1875.
		Assert.Equal(new[] { 0.2f - 0.0625f, 0.05f, 0.1875f }, Fills());
		Host.Run(1);
		Assert.Equal(info.Weapon1Range, Fills());
	}

	[Fact]
	public void SecondaryPanelShowsWeaponsUpToFourAndPrimaryUpToSeven()
	{
		WeaponScreen(false);
		// Three steps from the secondary panel reach weapon 4, and two more raise the counter to 5
		// while the bars stay on weapon 4.
		for (int i = 0; i < 3; i++) buttons.NextWeapon();
		Host.Run(2);
		Assert.Equal(info.Weapon4Range, Fills());

		buttons.NextWeapon();
		buttons.NextWeapon();
		Host.Run(2);
		Assert.Equal(info.Weapon4Range, Fills());

		// Showing the primary panel lets the same counter of 5 display weapon 6 without another
		// press, and one more step reaches weapon 7.
		primary.SetActive(true);
		Host.Run(2);
		Assert.Equal(info.Weapon6Range, Fills());
		buttons.NextWeapon();
		Host.Run(2);
		Assert.Equal(info.Weapon7Range, Fills());
	}

	[Fact]
	public void LoopedEffectStopsAfterItsDurationAndRestartsWhenReEnabled()
	{
		GameObject effect = null;
		Host.Load("Demo", () =>
		{
			effect = Make("Effect");
			// With a 1 s duration the systems still play at 0.9 s and have stopped by 1.1 s, when
			// the translate component is also disabled.
			effect.AddComponent<CFX_AutoStopLoopedEffect>().effectDuration = 1;
			effect.AddComponent<CFX_Demo_Translate>();
			Make("Sparks", effect).AddComponent<ParticleSystem>();
		});
		ParticleSystem[] systems = effect.GetComponentsInChildren<ParticleSystem>();
		Host.Run(0.9f);
		Assert.All(systems, p => Assert.True(p.isPlaying));

		Host.Run(0.2f);
		Assert.All(systems, p => Assert.False(p.isPlaying));
		Assert.False(effect.GetComponent<CFX_Demo_Translate>().enabled);

		// Turning the object off and on restarts the timer, so the same 0.9 s and 1.1 s checks
		// hold again.
		effect.SetActive(false);
		effect.SetActive(true);
		Host.Run(0.9f);
		Assert.True(systems[0].isPlaying);
		Host.Run(0.2f);
		Assert.False(systems[0].isPlaying);
	}

	[Fact]
	public void RandomDirTurnsWithinMinAndMax()
	{
		CFX_Demo_RandomDir dir = null;
		Host.Load("Demo", () =>
		{
			dir = Make("Debris").AddComponent<CFX_Demo_RandomDir>();
			(dir.min, dir.max) = (new Vector3(10, 90, 5), new Vector3(30, 180, 20));
		});

		Vector3 angles = dir.transform.eulerAngles;
		Assert.InRange(angles.x, 10, 30);
		Assert.InRange(angles.y, 90, 180);
		Assert.InRange(angles.z, 5, 20);
	}

	[Fact]
	public void RotateCameraOrbitsTheCenterWhileRotating()
	{
		CFX_Demo_RotateCamera cam = null;
		Host.Load("Demo", () =>
		{
			cam = Make("Camera").AddComponent<CFX_Demo_RotateCamera>();
			cam.rotationCenter = Make("Center").transform;
			cam.rotationCenter.position = new Vector3(0, 0, 5);
			cam.speed = 90;
		});

		// Four 0.25 s frames at 90 degrees per second make a quarter turn about the center at (0,
		// 0, 5), ending at (-5, 0, 5) and facing +x toward the center.
		Host.Run(1, 0.25f);
		Assert.True(Near(new Vector3(-5, 0, 5), cam.transform.position));
		Assert.True(Near(new Vector3(1, 0, 0), cam.transform.forward));

		// The rotating flag is static, and once it is cleared a further second leaves the position
		// where it was.
		CFX_Demo_RotateCamera.rotating = false;
		Host.Run(1);
		Assert.True(Near(new Vector3(-5, 0, 5), cam.transform.position));
	}

	[Fact]
	public void TranslateFacesAMaskedRandomAngleAndMovesAlongItsAxis()
	{
		CFX_Demo_Translate move = null;
		Host.Load("Demo", () =>
		{
			move = Make("Shard").AddComponent<CFX_Demo_Translate>();
			(move.speed, move.rotation) = (2, Vector3.up);
		});

		// Masking rotation to the up axis randomizes only the yaw, so local up stays world up; at
		// speed 2 for one second the object ends 2 units along its own forward axis.
		Host.Run(1, 0.25f);
		Transform t = move.transform;
		Assert.True(t.eulerAngles.y > 0);
		Assert.True(Near(Vector3.up, t.rotation * Vector3.up));
		Assert.True(Near(t.forward * 2, t.position));
	}

	[Fact]
	public void ReactivatorRestartsEverythingUnderItAtOnceAndThenEveryDelay()
	{
		GameObject blast = null;
		Host.Load("Demo", () =>
		{
			GameObject demo = Make("Demo");
			demo.AddComponent<ExplosionDemoReactivator>().TimeDelayToReactivate = 2;
			blast = Make("Blast", demo);
			blast.AddComponent<ParticleSystem>();
			Make("Smoke", blast).AddComponent<ParticleSystem>();
		});
		ParticleSystem[] systems = blast.GetComponentsInChildren<ParticleSystem>();
		// Stopping the hierarchy before the first frame shows that the reactivator restarts every
		// system under it on that frame.
		systems[0].Stop(true);

		Host.Frame();
		Assert.All(systems, p => Assert.True(p.isPlaying));

		systems[0].Stop(true);
		// With a 2 s delay the stopped systems are still stopped at 1.9 s and playing again by 2.1
		// s.
		Host.Run(1.9f);
		Assert.All(systems, p => Assert.False(p.isPlaying));
		Host.Run(0.2f);
		Assert.All(systems, p => Assert.True(p.isPlaying));
	}

	[Fact]
	public void RendererShowsOnEnableAndHidesAfterTheDelay()
	{
		GameObject flash = null;
		Renderer rend = null;
		Host.Load("Demo", () =>
		{
			flash = Make("Flash");
			rend = flash.AddComponent<Renderer>();
			rend.enabled = false;
			flash.AddComponent<ExplosionsDeactivateRendererByTime>().TimeDelay = 0.5f;
		});

		// The renderer was disabled in the builder yet is on after loading, so enabling the
		// component shows it; with a 0.5 s delay it is still on at 0.4 s and off by 0.6 s.
		Assert.True(rend.enabled);
		Host.Run(0.4f);
		Assert.True(rend.enabled);
		Host.Run(0.2f);
		Assert.False(rend.enabled);

		flash.SetActive(false);
		flash.SetActive(true);
		Assert.True(rend.enabled);
	}

	[Fact]
	public void DeleteAfterDelayDestroysItsObjectOnceTheDelayRunsOut()
	{
		GameObject shell = null;
		Host.Load("Demo", () =>
		{
			shell = Make("Shell");
			shell.AddComponent<WFX_Demo_DeleteAfterDelay>().delay = 0.5f;
		});

		Host.Run(0.4f);
		// Unity's equality reports a destroyed object as null: at 0.4 s the object is kept, and by
		// 0.6 s the 0.5 s delay has run out.
		Assert.True(shell != null);
		Host.Run(0.2f);
		Assert.True(shell == null);
	}

	[Fact]
	public void FpsShowsTheFramesOfTheLastSecond()
	{
		Host.Load("Demo", () => Make("FPS").AddComponent<ExplosionsFPS>());

		Host.Frame(0.125f);
		Assert.Equal(new[] { "FPS: 1" }, Host.Labels);
		Host.Run(0.5f, 0.125f);
		Host.Run(0.5f, 0.25f);
		// Four frames of 0.125 s and two of 0.25 s fill the next second, giving six, and the first
		// frame is no longer counted.
		Assert.Equal(new[] { "FPS: 6" }, Host.Labels);
	}
}
