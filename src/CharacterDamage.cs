/*
 * Takes damage off hitPoints, which start at 100. At zero or below the object is destroyed, so
 * damage of 60 then 40 ends it.
 */
using UnityEngine;

public class CharacterDamage : MonoBehaviour
{
	public float hitPoints = 100;

	/// <summary>At 0 hit points the character is destroyed.</summary>
	public void ApplyDamage(float damage, Vector3 attackDir, Vector3 attackerPos, Transform attacker, bool isPlayer, bool isExplosion, Rigidbody hitBody, float bodyForce)
	{
		hitPoints -= damage;
		if (hitPoints <= 0)
		{
			Destroy(gameObject);
		}
	}
}
