using UnityEngine;

/// <summary>
/// The next and previous buttons of the weapon screen. CounterForWeapon picks the weapon whose stats
/// WeaponInfo shows, 0 to 6 for Weapon1Range to Weapon7Range.
/// </summary>
public class Button_Which_Show_Weapon_OneByOne : MonoBehaviour
{
	public static int CounterForWeapon;

	public void NextWeapon()
	{
		if (CounterForWeapon < 6)
		{
			CounterForWeapon++;
		}
		ClearBarDirection();
	}

	public void PreviousWeapon()
	{
		if (CounterForWeapon > 0)
		{
			CounterForWeapon--;
		}
		ClearBarDirection();
	}

	/// <summary>WeaponInfo never clears its direction flags, so each change does, and the bars can move either way.</summary>
	void ClearBarDirection()
	{
		WeaponInfo.Up = false;
		WeaponInfo.Down = false;
	}
}
