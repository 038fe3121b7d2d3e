using UnityEngine;

/// <summary>While enabled, turns its transform by the mouse axes.</summary>
public class SmoothMouseLook : MonoBehaviour
{
	public float sensitivity = 2;

	void Update()
	{
		transform.localEulerAngles += new Vector3(-Input.GetAxis("Mouse Y"), Input.GetAxis("Mouse X"), 0) * sensitivity;
	}
}
