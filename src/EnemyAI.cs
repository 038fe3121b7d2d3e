using UnityEngine;

/// <summary>
/// An enemy's AI. It registers with the EnemiesManager when it starts, and the manager runs Tick
/// as one AI step for the enemies it picks in each pass.
/// </summary>
public class EnemyAI : MonoBehaviour
{
	public enum AIstates { patrol, alert }

	/// <summary>How far every enemy sees; the difficulty buttons set it.</summary>
	public static float sightDistance;
	/// <summary>Enemies farther than this from the player are not ticked once the cutscene is over.</summary>
	public static float ActiveRange;

	public AIstates aiStates;
	public CharacterStats target;
	public GameObject WeaponPickup;
	public EnemiesManager enManager;
	public bool canChase;

	string nextState;

	void Start()
	{
		enManager = EnemiesManager.GetInstance();
		enManager.AllEnemies.Add(this);
		if (GetComponent<PointsOfInterestBehavior>())
		{
			GetComponent<PointsOfInterestBehavior>().Init();
		}
	}

	/// <summary>
	/// An enemy that is not alert yet and sees the player within sightDistance becomes alert with
	/// the player as its target.
	/// </summary>
	public void Tick()
	{
		if (aiStates != AIstates.alert && FPSPlayer.Instance != null
			&& Vector3.Distance(transform.position, FPSPlayer.Instance.transform.position) <= sightDistance)
		{
			aiStates = AIstates.alert;
			target = FPSPlayer.Instance.GetComponent<CharacterStats>();
		}
	}

	/// <summary>After delay seconds, aiStates becomes the state named name.</summary>
	public void ChangeAIBehaviour(string name, float delay)
	{
		nextState = name;
		Invoke("ChangeToNextState", delay);
	}

	void ChangeToNextState()
	{
		aiStates = (AIstates)System.Enum.Parse(typeof(AIstates), nextState);
	}
}
