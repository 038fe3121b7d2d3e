using UnityEngine;

/// <summary>Breaks as a BreakableObject does.</summary>
public class ExplosiveObject : BreakableObject
{
}
