/*
 * A component that only carries a HealthBar Image reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealth : MonoBehaviour
{
	public Image HealthBar;
}
