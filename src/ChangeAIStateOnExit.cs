/*
 * When an animator state is exited, passes AIName and 0.2f to ChangeAIBehaviour on the animated
 * object's EnemyAI, if it has one.
 */
using UnityEngine;

public class ChangeAIStateOnExit : StateMachineBehaviour {

	public string AIName;
	
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		EnemyAI tAI = animator.transform.GetComponent<EnemyAI>();

		if (tAI != null)
		{
			
			tAI.ChangeAIBehaviour(AIName, 0.2f);
		}
	}
}
