/*
 * Exposes the last awakened instance through Instance, together with a Dog reference.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour
{
	public static ButtonController Instance;
	public GameObject Dog;

	void Awake()
	{
		Instance = this;
	}
}
