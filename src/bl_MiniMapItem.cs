using UnityEngine;

/// <summary>Shows its object as a mark on the minimap.</summary>
public class bl_MiniMapItem : MonoBehaviour
{
	/// <summary>The mark leaves the minimap.</summary>
	public void DestroyItem(bool immediate)
	{
		Destroy(this);
	}
}
