/*
 * Each frame, moves every active object tagged ice or iceLeft downward, with ice drifting right
 * and iceLeft drifting left, at per-second speeds scaled by Time.deltaTime.
 */
using UnityEngine;

public class Ice : MonoBehaviour {

    //sets the arrays

    private GameObject[] ice;
    private GameObject[] iceLeft;

    //sets the positions

    private Vector3 icePos;
    private Vector3 iceLeftPos;

    private int rand;

    private int randInt() {
        // The int overload of Random.Range excludes the maximum, so this returns only 0 or 1.
        return Random.Range(0, 2);

    }

	// Update is called once per frame

    //random code so that the ice balls fire in random degrees

	void Update () {

        ice = GameObject.FindGameObjectsWithTag("ice");
        iceLeft = GameObject.FindGameObjectsWithTag("iceLeft");

        // One coin flip per frame is shared by both loops and every ball. On 0, right balls fall
        // at 6 and left balls at 7 units per second; on 1 it is the reverse. Each ball's fall
        // speed therefore changes from frame to frame and averages 6.5.
        rand = randInt();

        for (int i = 0; i < ice.Length; i++) {

            if (ice[i] != null && ice[i].activeInHierarchy) {

                icePos = ice[i].transform.position;
                if (rand == 0) {
                    icePos += new Vector3(2, -6, 0) * Time.deltaTime;
                }
                else {
                    icePos += new Vector3(2, -7, 0) * Time.deltaTime;
                }


                ice[i].transform.position = icePos;
            }
        }

        for (int i = 0; i < iceLeft.Length; i++) {

            if (iceLeft[i] != null && iceLeft[i].activeInHierarchy) {

                iceLeftPos = iceLeft[i].transform.position;
                if (rand == 1) {
                    iceLeftPos += new Vector3(-2, -6, 0) * Time.deltaTime;
                }
                else {
                    iceLeftPos += new Vector3(-2, -7, 0) * Time.deltaTime;
                }


                iceLeft[i].transform.position = iceLeftPos;
            }
        }

	}
}
