using UnityEngine;

public class KlvAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 60 degrees a second.
        transform.Rotate(new Vector3(0f, Time.deltaTime * 60f, 0f));
	}
}
