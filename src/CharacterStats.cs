using UnityEngine;

public class CharacterStats : MonoBehaviour
{
	public enum Team { Player, Enemy }

	public Team team;
	public float health = 100;
	public bool MainObjective;
	/// <summary>True until the enemy's death has been counted.</summary>
	public bool EnemyNotDied = true;
	public bool DogAttacking;

	/// <summary>
	/// The character dies: health 0, its CapsuleCollider off so blasts pass the body, the Animator's
	/// Dead bool set, its AI switched off.
	/// </summary>
	public void KillCharacter()
	{
		health = 0;
		if (GetComponent<CapsuleCollider>())
		{
			GetComponent<CapsuleCollider>().enabled = false;
		}
		if (GetComponent<Animator>())
		{
			GetComponent<Animator>().SetBool("Dead", true);
		}
		if (GetComponent<EnemyAI>())
		{
			GetComponent<EnemyAI>().enabled = false;
		}
	}
}
