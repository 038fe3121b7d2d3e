using UnityEngine;

public class BreakableObject : MonoBehaviour
{
	public float hitPoints = 100;

	/// <summary>At 0 hit points the object is destroyed.</summary>
	public void ApplyDamage(float damage)
	{
		hitPoints -= damage;
		if (hitPoints <= 0)
		{
			Destroy(gameObject);
		}
	}
}
