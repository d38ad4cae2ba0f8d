/*
 * Removes itself as soon as a collider tagged laser enters its trigger.
 */
using UnityEngine;

public class mark : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "laser")
        {
            Destroy(gameObject);
        }
    }
}
