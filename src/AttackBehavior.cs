using UnityEngine;

public class AttackBehavior : MonoBehaviour
{
	/// <summary>The attack offset of every enemy; the difficulty buttons set it.</summary>
	public static float baseOffset;
}
