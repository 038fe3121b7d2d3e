using UnityEngine;

/// <summary>The target point of a main objective.</summary>
public class PointCollision : MonoBehaviour
{
	/// <summary>A hit on the objective completes the level.</summary>
	public void BulletHitObjective()
	{
		GameOverAndCompleteHandler.Instance.GameCompleteFunc();
	}
}
