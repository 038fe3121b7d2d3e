using UnityEngine;

/// <summary>A point of interest that enemies visit.</summary>
public class POI_Base : MonoBehaviour
{
	public enum POIType { Stand, Look }
}
