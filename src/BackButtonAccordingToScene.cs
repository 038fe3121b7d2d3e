using UnityEngine;

public class BackButtonAccordingToScene : MonoBehaviour
{
	/// <summary>Set when the main menu should open on the level selection.</summary>
	public static bool EnableSelectLevel;
}
