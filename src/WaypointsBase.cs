/*
 * Serializable struct grouping one stop's destination, wait, look-at, animation and stop settings.
 */
using UnityEngine;

[System.Serializable]
public struct WaypointsBase
{
    public Transform targetDestination;
    public float waitTime;
    public bool lookTowards;
    public Transform targetToLookTo;
    public float speedToLook;
    public bool overrideAnimation;
    public string[] animationRoutines;
    public bool stopList;
    
}
