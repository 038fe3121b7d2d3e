using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public static FPSPlayer Instance;
	public float hitPoints = 100;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>The first time the hit points reach 0 the game is over.</summary>
	public void ApplyDamage(float damage, Transform attacker, bool isMeleeAttack)
	{
		bool alive = hitPoints > 0;
		hitPoints -= damage;
		if (alive && hitPoints <= 0)
		{
			GameOverAndCompleteHandler.Instance.GameOverFunc();
		}
	}
}
