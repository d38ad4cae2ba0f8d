/*
 * Gives each active object tagged tower two shots from pooled arrows, first after 2 seconds and
 * then every 2.5 seconds. Each shot is always one straight arrow plus, chosen at random, one up
 * arrow or one down arrow. Start fills three pools of twelve inactive copies. shootArrow places,
 * rotates and activates the first inactive copy in each pool it uses, and skips any arrow whose
 * pool has no inactive copy. This class does not move the arrows.
 */
using UnityEngine;
using System.Collections.Generic;

public class TowerRightFire : MonoBehaviour {

    /// <summary>
    /// Static, so one value controls firing for every instance of this class. Towers fire only
    /// while it is true.
    /// </summary>
    public static bool attacking = true;

    public AudioClip towerFire;
    AudioSource audio;

    //variables for arrows

    public GameObject arrow;
    public GameObject arrowUp;
    public GameObject arrowDown;

    private int arrowCase;
    private GameObject[] rightTowers;

    //controll start and fireTime

    private float start = 2f;
    /// <summary>
    /// InvokeRepeating reads start and fireTime only once, in Start. Later changes do not alter the
    /// running schedule.
    /// </summary>
    private float fireTime = 2.5f; //how fast the arrows can be shot out

    //pool of arrows for speed 

    private int arrowsPool = 12;
    private int arrowsUpPool = 12;
    private int arrowsDownPool = 12;

    //three different lists for the different types of arrows
    List<GameObject> arrows = new List<GameObject>();
    List<GameObject> arrowsUp = new List<GameObject>();
    List<GameObject> arrowsDown = new List<GameObject>();

    void Start() {
        for (int i = 0; i < arrowsPool; i++) {

            GameObject obj = Instantiate(arrow);
            obj.SetActive(false);
            arrows.Add(obj);
        }
        for (int i = 0; i < arrowsUpPool; i++) {

            GameObject obj = Instantiate(arrowUp);
            obj.SetActive(false);
            arrowsUp.Add(obj);
        }
        for (int i = 0; i < arrowsDownPool; i++) {

            GameObject obj = Instantiate(arrowDown);
            obj.SetActive(false);
            arrowsDown.Add(obj);
        }

        audio = GetComponent<AudioSource>();

        // The method is found by its string name. Renaming shootArrow without changing this string
        // stops firing with no compile error.
        InvokeRepeating("shootArrow", start, fireTime);
    }

    void shootArrow() {

        rightTowers = GameObject.FindGameObjectsWithTag("tower");
        foreach (var tower in rightTowers) {

            if (attacking && tower.activeInHierarchy) {

                // The sound plays before any pool is checked, so it is heard even when no arrow is
                // free.
                audio.PlayOneShot(towerFire, 1.0f); //play sound

                // Returns only 0 or 1, because the int overload excludes the maximum. 0 adds an up
                // arrow and 1 adds a down arrow to the straight one.
                arrowCase = Random.Range(0, 2); //random to decide which arrows gets shot

                switch (arrowCase) {

                    case 0: {
                            int i = 0;
                            int b = 0;
                            // Scans for the first inactive arrow. b counts launches, so the loop
                            // ends after one. Example: for the pool [active, inactive, ...], i
                            // moves from 0 to 1 and index 1 is launched. If all twelve are active,
                            // i reaches 12 and nothing is launched.
                            while (b < 1 && i < arrowsUp.Count) {
                                if (!arrowsUp[i].activeInHierarchy) {
                            arrowsUp[i].transform.position = tower.transform.position;
                                    // The Z rotation sets the heading: 0 for up, 39 for straight
                                    // and 80 for down.
                                    arrowsUp[i].transform.rotation = Quaternion.Euler(0, 0, 0);
                                    arrowsUp[i].SetActive(true);
                                    b++;
                                }
                                else if (arrowsUp[i].activeInHierarchy) {
                                    i++;
                                }
                            }

                            int i2 = 0;
                            int b2 = 0;
                            // The straight pool is shared by both cases, so each shot takes one of
                            // its arrows.
                            while (b2 < 1 && i2 < arrows.Count) {
                                if (!arrows[i2].activeInHierarchy) {
                                    arrows[i2].transform.position = tower.transform.position;
                                    arrows[i2].transform.rotation = Quaternion.Euler(0, 0, 39);
                                    arrows[i2].SetActive(true);
                                    b2++;
                                }
                                else if (arrows[i2].activeInHierarchy) {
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
                            while (b < 1 && i < arrowsDown.Count) {
                                if (!arrowsDown[i].activeInHierarchy) {
                            arrowsDown[i].transform.position = tower.transform.position;
                                    arrowsDown[i].transform.rotation = Quaternion.Euler(0, 0, 80);
                                    arrowsDown[i].SetActive(true);
                                    b++;
                                }
                                else if (arrowsDown[i].activeInHierarchy) {
                                    i++;
                                }
                            }

                            int i2 = 0;
                            int b2 = 0;
                            // Same straight-arrow launch as case 0, drawing from the shared
                            // straight pool.
                            while (b2 < 1 && i2 < arrows.Count) {
                                if (!arrows[i2].activeInHierarchy) {
                                    arrows[i2].transform.position = tower.transform.position;
                                    arrows[i2].transform.rotation = Quaternion.Euler(0, 0, 39);
                                    arrows[i2].SetActive(true);
                                    b2++;
                                }
                                else if (arrows[i2].activeInHierarchy) {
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
