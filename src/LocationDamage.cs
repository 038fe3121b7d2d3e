using UnityEngine;

/// <summary>A body part's collider; it passes the damage on to the character's CharacterDamage.</summary>
public class LocationDamage : MonoBehaviour
{
	public void ApplyDamage(float damage, Vector3 attackDir, Vector3 attackerPos, Transform attacker, bool isPlayer, bool isExplosion)
	{
		GetComponentInParent<CharacterDamage>().ApplyDamage(damage, attackDir, attackerPos, attacker, isPlayer, isExplosion, null, 0);
	}
}
