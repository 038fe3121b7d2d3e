using UnityEngine;

/// <summary>Lets an enemy call the enemies around it.</summary>
public class AlliesBehavior : MonoBehaviour
{
	/// <summary>Every enemy within range becomes alert with this enemy's target.</summary>
	public void AlertEveryoneInsideRange(float range)
	{
		AlertEveryoneInsideRangeTowardsPlayer(range, GetComponent<EnemyAI>().target);
	}

	/// <summary>Every enemy within range becomes alert with the given target.</summary>
	public void AlertEveryoneInsideRangeTowardsPlayer(float range, CharacterStats player)
	{
		foreach (EnemyAI enemy in EnemiesManager.GetInstance().AllEnemies)
		{
			if (enemy != null && Vector3.Distance(enemy.transform.position, transform.position) <= range)
			{
				enemy.aiStates = EnemyAI.AIstates.alert;
				enemy.target = player;
			}
		}
	}
}
