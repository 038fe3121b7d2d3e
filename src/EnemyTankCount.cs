using UnityEngine;
using UnityEngine.UI;

/// <summary>Shows how many enemy tanks are left in its Text.</summary>
public class EnemyTankCount : MonoBehaviour
{
	public static int TankCount;
	public static EnemyTankCount Instance;

	void Awake()
	{
		Instance = this;
	}

	public void UpdateTankCount()
	{
		GetComponent<Text>().text = TankCount.ToString();
	}
}
