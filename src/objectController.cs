using UnityEngine;

public class objectController : MonoBehaviour
{
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey("w"))
        {
            // Moves 21 units per second along its own forward axis, independent of frame rate
            // because of Time.deltaTime.
            transform.position += transform.forward * 21f * Time.deltaTime;
        }

        if (Input.GetKey("a"))
        {
            // Rotation is a fixed 1 degree per frame, so turn speed depends on frame rate, unlike
            // forward movement.
            transform.Rotate(new Vector3(0, -1, 0));
        }

        if (Input.GetKey("d"))
        {
            transform.Rotate(new Vector3(0, 1, 0));
        }
    }
}
