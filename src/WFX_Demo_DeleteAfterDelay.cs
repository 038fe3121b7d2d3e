/*
 * Counts delay down every frame and destroys the whole GameObject once it drops below zero.
 */
using UnityEngine;

public class WFX_Demo_DeleteAfterDelay : MonoBehaviour
{
    public float delay = 1.0f;

    private void Update()
    {
        delay -= Time.deltaTime;
        if (delay < 0)
            Destroy(gameObject);
    }
}
