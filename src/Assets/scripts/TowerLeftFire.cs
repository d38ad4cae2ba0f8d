/*
 * Gives each active object tagged towerL two shots from pooled arrows, first after 2 seconds and
 * then every 2.5 seconds. Each shot is always one straight arrow plus, chosen at random, one up
 * arrow or one down arrow. Start fills three pools of twelve inactive copies. shootArrowLeft
 * places, rotates and activates the first inactive copy in each pool it uses. When a pool has no
 * inactive copy, that arrow is skipped for that tower. This class does not move the arrows.
 */
using UnityEngine;
using System.Collections.Generic;

public class TowerLeftFire : MonoBehaviour {

    /// <summary>
    /// Static, so one value controls firing for every instance of this class. Towers fire only
    /// while it is true.
    /// </summary>
    public static bool attacking = true;

    public AudioClip towerFire;
    AudioSource audio;

    //variables for arrows

    public GameObject arrowLeft;
    public GameObject arrowLeftUp;
    public GameObject arrowLeftDown;

    private int arrowCase;
    private GameObject[] leftTowers;

    //controll start and fireTime

    private float start = 2f;
    /// <summary>
    /// InvokeRepeating reads start and fireTime only once, in Start, so changing them later does
    /// not change the running schedule.
    /// </summary>
    private float fireTime = 2.5f; //how fast the arrows can be shot out

    //pool of arrows for speed 

    private int arrowsLeftPool = 12;
    private int arrowsLeftUpPool = 12;
    private int arrowsLeftDownPool = 12;

    //three different lists for the different types of arrows
    List<GameObject> arrowsLeft = new List<GameObject>();
    List<GameObject> arrowsLeftUp = new List<GameObject>();
    List<GameObject> arrowsLeftDown = new List<GameObject>();

    void Start() {
        for(int i = 0; i < arrowsLeftPool; i++) {

            GameObject obj = Instantiate(arrowLeft);
            obj.SetActive(false);
            arrowsLeft.Add(obj);
        }
        for (int i = 0; i < arrowsLeftUpPool; i++) {

            GameObject obj = Instantiate(arrowLeftUp);
            obj.SetActive(false);
            arrowsLeftUp.Add(obj);
        }
        for (int i = 0; i < arrowsLeftDownPool; i++) {

            GameObject obj = Instantiate(arrowLeftDown);
            obj.SetActive(false);
            arrowsLeftDown.Add(obj);
        }

        audio = GetComponent<AudioSource>();

        // The method is found by its string name. Renaming shootArrowLeft without changing this
        // string stops firing with no compile error.
        InvokeRepeating("shootArrowLeft", start, fireTime);
    }

    void shootArrowLeft() {

        leftTowers = GameObject.FindGameObjectsWithTag("towerL");
        foreach (var towerL in leftTowers) {

            if (attacking && towerL.activeInHierarchy) {

                // The sound plays before any pool is checked, so it is heard even when no arrow is
                // free.
                audio.PlayOneShot(towerFire, 1.0f); //play sound

                // The int overload excludes the maximum, so this returns only 0 or 1. 0 fires an
                // up arrow and 1 fires a down arrow, each alongside a straight arrow.
                arrowCase = Random.Range(0, 2); //random to decide which arrows gets fired

                switch (arrowCase) {
                    case 0: {
                            int i = 0;
                            int b = 0;
                            // Scans for the first inactive arrow. b counts launches, so the loop
                            // stops after one. Example: for the pool [active, active, inactive,
                            // ...], i moves from 0 to 2 and index 2 is launched. If all twelve are
                            // active, i reaches 12 and nothing is launched.
                            while (b < 1 && i < arrowsLeftUp.Count) {
                                if (!arrowsLeftUp[i].activeInHierarchy) {
                                    arrowsLeftUp[i].transform.position = towerL.transform.position;
                                    // The Z rotation sets the arrow's heading: -90 for up, -142
                                    // for straight and -180 for down.
                                    arrowsLeftUp[i].transform.rotation = Quaternion.Euler(0, 0, -90);
                                    arrowsLeftUp[i].SetActive(true);
                                    b++;
                                }
                                else if (arrowsLeftUp[i].activeInHierarchy) {
                                    i++;
                                }
                            }

                            int i2 = 0;
                            int b2 = 0;
                            // Uses the same scan on the straight pool. This pool is shared by both
                            // cases.
                            while (b2 < 1 && i2 < arrowsLeft.Count) {
                                if (!arrowsLeft[i2].activeInHierarchy) {
                                    arrowsLeft[i2].transform.position = towerL.transform.position;
                                    arrowsLeft[i2].transform.rotation = Quaternion.Euler(0, 0, -142);
                                    arrowsLeft[i2].SetActive(true);
                                    b2++;
                                }
                                else if (arrowsLeft[i2].activeInHierarchy) {
                                    i2++;
                                }
                            }

                            // C# does not allow falling through to the next case, so each case
                            // needs its break.
                            break;
                        }

                    case 1: {
                            int i = 0;
                            int b = 0;
                            // Same first-inactive scan as case 0, but on the down pool.
                            while (b < 1 && i < arrowsLeftDown.Count) {
                                if (!arrowsLeftDown[i].activeInHierarchy) {
                                    arrowsLeftDown[i].transform.position = towerL.transform.position;
                                    arrowsLeftDown[i].transform.rotation = Quaternion.Euler(0, 0, -180);
                                    arrowsLeftDown[i].SetActive(true);
                                    b++;
                                }
                                else if (arrowsLeftDown[i].activeInHierarchy) {
                                    i++;
                                }
                            }

                            int i2 = 0;
                            int b2 = 0;
                            // Uses the same straight pool as case 0, so both cases compete for its
                            // twelve arrows.
                            while (b2 < 1 && i2 < arrowsLeft.Count) {
                                if (!arrowsLeft[i2].activeInHierarchy) {
                                    arrowsLeft[i2].transform.position = towerL.transform.position;
                                    arrowsLeft[i2].transform.rotation = Quaternion.Euler(0, 0, -142);
                                    arrowsLeft[i2].SetActive(true);
                                    b2++;
                                }
                                else if (arrowsLeft[i2].activeInHierarchy) {
                                    i2++;
                                }
                            }
                        
                            break;
                        }

                }


            }
        }
    }
}
