/*
 * On Awake, sets the world rotation to a random Euler angle per axis, each drawn between the
 * matching components of min and max; the defaults spin only around Y, from 0 to 360.
 */
using UnityEngine;
using System;

public class CFX_Demo_RandomDir : MonoBehaviour
{
    public Vector3 min = new Vector3(0, 0, 0);
    public Vector3 max = new Vector3(0, 360, 0);

    private void Awake()
    {
        transform.eulerAngles = new Vector3(
            UnityEngine.Random.Range(min.x, max.x),
            UnityEngine.Random.Range(min.y, max.y),
            UnityEngine.Random.Range(min.z, max.z)
        );
    }
}
