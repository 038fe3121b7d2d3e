using UnityEngine;

/// <summary>Counts the machines left in a kill-all mission, apart from EnemyCount's infantry.</summary>
public class EnemyCount1 : EnemyCount
{
	public static new EnemyCount1 Instance;

	void Awake()
	{
		Instance = this;
	}
}
