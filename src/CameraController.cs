/*
 * Moves and turns this object from the arrow keys each frame, and lifts or lowers it with w and s.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Arrow moves run at 1000 units per second through Time.deltaTime. Turns of 5 degrees and
        // w/s steps of 2 units are fixed amounts per frame.
        if (Input.GetKey("up"))
        {
            transform.position += 1000 * transform.forward * Time.deltaTime;
        }

        if (Input.GetKey("down"))
        {
            transform.position -= 1000 * transform.forward * Time.deltaTime;
        }

        if (Input.GetKey("right"))
        {
            transform.Rotate(0, 5, 0);
        }

        if (Input.GetKey("left"))
        {
            transform.Rotate(0, -5, 0);
        }

        if (Input.GetKey("w"))
        {
            transform.position += 2 * transform.up;
        }

        if (Input.GetKey("s"))
        {
            transform.position -= 2 * transform.up;
        }
    }
}
