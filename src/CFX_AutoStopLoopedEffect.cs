/*
 * Counts a timer down from effectDuration each time the object is enabled and, when it runs out,
 * stops the particle system with its children and disables any CFX_Demo_Translate on the same
 * object.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
    public float effectDuration = 2.5f;
    private float d;

    private void OnEnable()
    {
        d = effectDuration;
    }

    private void Update()
    {
        // Once d reaches zero or below, this block is skipped, so the stop runs once per enable.
        if (d > 0)
        {
            d -= Time.deltaTime;

            if (d <= 0)
            {
                GetComponent<ParticleSystem>().Stop(true);

                CFX_Demo_Translate inst = gameObject.GetComponent<CFX_Demo_Translate>();
                if (inst != null)
                    inst.enabled = false;
            }
        }

    }

}
