using UnityEngine;

public class AppleFall : MonoBehaviour
{
	/// <summary>Any damage lets the apple fall.</summary>
	public void ApplyDamage(float damage)
	{
		GetComponent<Rigidbody>().isKinematic = false;
	}
}
