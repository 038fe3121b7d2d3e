/*
 * Shows the renderer each time the object is enabled and hides it TimeDelay seconds later, so a
 * reused effect is visible for a fixed time per activation.
 */
using UnityEngine;

public class ExplosionsDeactivateRendererByTime : MonoBehaviour
{
    private Renderer rend;
    public float TimeDelay = 1;

    private void Awake()
    {
        rend = GetComponent<Renderer>();
    }

    //Set renderer enabled to false after specified time 
    private void DeactivateRenderer()
    {
        rend.enabled = false;
    }
    
    private void OnEnable()
    {
        rend.enabled = true;
        Invoke("DeactivateRenderer", TimeDelay);
    }
}
