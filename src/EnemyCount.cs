using UnityEngine;
using UnityEngine.UI;

/// <summary>Counts the infantry left in a kill-all mission; EnemyCount1 counts the machines.</summary>
public class EnemyCount : MonoBehaviour
{
	public static EnemyCount Instance;
	public bool KillAllEnemies;
	public int Counter;
	public Text EnemyLeft;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>The last one counted completes the level.</summary>
	public void ActiveObjectivePanel()
	{
		GameOverAndCompleteHandler.Instance.GameCompleteFunc();
	}
}
