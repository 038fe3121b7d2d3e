/*
 * Drives an animator bool parameter from a state: it is set to value on entry and, if
 * onExitReverse is set, to the opposite on exit.
 */
using UnityEngine;

public class ChangeBoolValue : StateMachineBehaviour
{
	public string boolName;
	public bool value;
	public bool onExitReverse;

	
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool(boolName, value);
	}
	
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (onExitReverse)
        {
            // This writes !value rather than restoring the bool's earlier value, so a bool that
            // was already true before entry ends up false after exit.
            animator.SetBool(boolName, !value);
        }
    }
}
