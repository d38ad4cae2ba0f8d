/*
 * Deactivates every object that enters its trigger unless it is tagged laser.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D collider)
    {
		if (collider.tag != "laser") {
			collider.gameObject.SetActive (false);
		}
    }

}
