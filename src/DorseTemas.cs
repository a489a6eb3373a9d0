/*
 * Receives collision-entry callbacks for its object; the handler does nothing.
 */
using UnityEngine;

public class DorseTemas : MonoBehaviour {

    void OnCollisionEnter(Collision coll) {
    }
}
