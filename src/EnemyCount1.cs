using UnityEngine;
using UnityEngine.UI;

/// <summary>Counts the machines left in a kill-all mission; EnemyCount counts the infantry.</summary>
public class EnemyCount1 : MonoBehaviour
{
	public static EnemyCount1 Instance;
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
