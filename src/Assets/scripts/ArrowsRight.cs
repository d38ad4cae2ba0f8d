/*
 * Moves every active object tagged arrow, arrowUp or arrowDown each frame at a fixed velocity
 * scaled by Time.deltaTime, so the speeds are in units per second, not per frame. The tag searches
 * run again every frame, so newly activated objects are picked up at once and deactivated ones
 * drop out.
 */
using UnityEngine;

public class ArrowsRight : MonoBehaviour {

    private GameObject[] arrowObjects;
    private GameObject[] arrowObjectsUp;
    private GameObject[] arrowObjectsDown;
    private Vector3 arrowPos;
    private Vector3 arrowUpPos;
    private Vector3 arrowDownPos;

	// Update is called once per frame
	void Update () {

        // FindGameObjectsWithTag returns only active objects, and an empty array when none match;
        // in that case the loops below do nothing.
        arrowObjects = GameObject.FindGameObjectsWithTag("arrow");
        arrowObjectsUp = GameObject.FindGameObjectsWithTag("arrowUp");
        arrowObjectsDown = GameObject.FindGameObjectsWithTag("arrowDown");

        for (int i = 0; i < arrowObjects.Length; i++) {

            if (arrowObjects[i] != null && arrowObjects[i].activeInHierarchy) {

                arrowPos = arrowObjects[i].transform.position;
                // At 4 units per second to the left, a 60 fps frame (deltaTime about 0.0167) moves
                // an arrow about 0.067 units.
                arrowPos += new Vector3(-4, 0, 0) * Time.deltaTime;
                arrowObjects[i].transform.position = arrowPos;
            }
        }

        for (int i = 0; i < arrowObjectsDown.Length; i++) {

            if (arrowObjectsDown[i] != null && arrowObjectsDown[i].activeInHierarchy) {


                arrowDownPos = arrowObjectsDown[i].transform.position;
                // Down arrows move 5 left and 3 down per second. Up arrows below mirror this with
                // +3.
                arrowDownPos += new Vector3(-5, -3, 0) * Time.deltaTime;
                arrowObjectsDown[i].transform.position = arrowDownPos;
            }
        }

        for (int i = 0; i < arrowObjectsUp.Length; i++) {

            if (arrowObjectsUp[i] != null && arrowObjectsUp[i].activeInHierarchy) {

                arrowUpPos = arrowObjectsUp[i].transform.position;
                arrowUpPos += new Vector3(-5, 3, 0) * Time.deltaTime;
                arrowObjectsUp[i].transform.position = arrowUpPos;
            }
        }
	}
}
