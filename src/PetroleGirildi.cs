/*
 * On a collision, turns off its own box collider, so that collider produces no further collisions.
 */
using UnityEngine;

public class PetroleGirildi : MonoBehaviour {

    void OnCollisionEnter(Collision coll) {
        MenuYonet mys = GameObject.Find("AracOrganize").transform.GetComponent<MenuYonet>();
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }

}
