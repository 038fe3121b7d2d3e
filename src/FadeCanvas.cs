using UnityEngine;

/// <summary>Once enabled, fades its CanvasGroup in over duration seconds.</summary>
public class FadeCanvas : MonoBehaviour
{
	public float duration = 1;

	void OnEnable()
	{
		GetComponent<CanvasGroup>().alpha = 0;
	}

	void Update()
	{
		GetComponent<CanvasGroup>().alpha = Mathf.Clamp01(GetComponent<CanvasGroup>().alpha + Time.deltaTime / duration);
	}
}
