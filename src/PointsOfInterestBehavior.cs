/*
 * Init stores the same object's EnemyAI component in the private field enAI_main.
 */
using UnityEngine;

public class PointsOfInterestBehavior : MonoBehaviour
{
	private EnemyAI enAI_main;

	
	public void Init()
	{
		enAI_main = GetComponent<EnemyAI>();
	}

	public void POIBehavior()
	{
	}

	private void POIBehavior(POI_Base.POIType type, POI_Base poi)
	{
		
	}
}
