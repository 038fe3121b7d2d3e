/*
 * Gives the object a random starting orientation, masked per axis by rotation, and then moves it
 * forward along its own local axis every frame.
 */
using UnityEngine;
using System;

public class CFX_Demo_Translate : MonoBehaviour
{
    public float speed = 30;
    public Vector3 rotation = Vector3.forward;
    public Vector3 axis = Vector3.forward;
    public bool gravity = false;

    private Vector3 dir;

    private void Start()
    {
        dir = new Vector3(
            UnityEngine.Random.Range(0f, 360f),
            UnityEngine.Random.Range(0f, 360f),
            UnityEngine.Random.Range(0f, 360f)
        );

        // Scale multiplies component by component, so with rotation (0,0,1) only the Z angle stays
        // random and X and Y become 0.
        dir.Scale(rotation);
        transform.localEulerAngles = dir;
    }

    private void Update()
    {
        // Moves speed units per second along axis in local space, so the random rotation from
        // Start sets the direction.
        transform.Translate(axis * speed * Time.deltaTime, Space.Self);
    }

}
