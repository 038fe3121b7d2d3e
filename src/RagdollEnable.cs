using UnityEngine;

public class RagdollEnable : MonoBehaviour
{
	/// <summary>The bodies under this object fall freely and the Animator stops.</summary>
	public void EnableRagdoll()
	{
		foreach (Rigidbody body in GetComponentsInChildren<Rigidbody>())
		{
			body.isKinematic = false;
		}
		if (GetComponent<Animator>())
		{
			GetComponent<Animator>().enabled = false;
		}
	}
}
