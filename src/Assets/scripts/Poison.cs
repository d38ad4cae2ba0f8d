/*
 * Each frame, moves every object tagged poison or poisonLeft downward, with poison drifting right
 * and poisonLeft drifting left, at speeds scaled by Time.deltaTime.
 */
using UnityEngine;

public class Poison : MonoBehaviour {

    //sets the arrays

    private GameObject[] poison;
    private GameObject[] poisonLeft;

    //sets the positions

    private Vector3 poisonPos;
    private Vector3 poisonLeftPos;

    private int rand;

    private int randInt() {
        // The int overload of Random.Range excludes the maximum, so this returns only 0 or 1.
        return Random.Range(0, 2);
        
    }

	// Update is called once per frame

    //random code so that the poison balls fire in random degrees

	void Update () {

        poison = GameObject.FindGameObjectsWithTag("poison");
        poisonLeft = GameObject.FindGameObjectsWithTag("poisonLeft");

        // One draw per frame serves both loops. On 0, right balls fall at 6 and left balls at 7
        // units per second; on 1 it is the reverse, so each ball's fall speed averages 6.5.
        rand = randInt();

        for (int i = 0; i < poison.Length; i++) {

            // Only a null check guards each entry. The tag search has already skipped inactive
            // objects.
            if (poison[i] != null) {

                poisonPos = poison[i].transform.position;
                if (rand == 0) {
                    poisonPos += new Vector3(2, -6, 0) * Time.deltaTime;
                }
                else {
                    poisonPos += new Vector3(2, -7, 0) * Time.deltaTime;
                }


                poison[i].transform.position = poisonPos;
            }
        }

        for (int i = 0; i < poisonLeft.Length; i++) {

            if (poisonLeft[i] != null) {

                poisonLeftPos = poisonLeft[i].transform.position;
                if (rand == 1) {
                    poisonLeftPos += new Vector3(-2, -6, 0) * Time.deltaTime;
                }
                else {
                    poisonLeftPos += new Vector3(-2, -7, 0) * Time.deltaTime;
                }


                poisonLeft[i].transform.position = poisonLeftPos;
            }
        }

	}
}
