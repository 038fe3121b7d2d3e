using UnityEngine;

/// <summary>Marks a gun turret; removing it stops the turret.</summary>
public class Turret : MonoBehaviour
{
}
