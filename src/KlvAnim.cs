using UnityEngine;

public class KlvAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The added angle grows with game time, so the spin speeds up the longer the game runs.
        transform.Rotate(new Vector3(0f, Time.time, 0f));
	}
}
