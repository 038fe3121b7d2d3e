/*
 * Exposes the last awakened instance through Instance, together with a PrimaryWeapon reference.
 */
using UnityEngine;

public class CanvasPanelHandler : MonoBehaviour
{
	public static CanvasPanelHandler Instance;
	public GameObject PrimaryWeapon;

	void Awake()
	{
		Instance = this;
	}
}
