/*
 * Keeps two pools of two inactive poison-ball copies each. After 2 seconds, and then every 2.4
 * seconds, it launches one left ball and one right ball from each pTower. Each call moves the
 * first inactive copy of each pool to the tower, rotates it and activates it. When a pool has no
 * free copy, that ball is skipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecialFirePoison : MonoBehaviour {

    //bool for firing function

    public static bool attacking = true;

    public AudioClip poison;
    AudioSource audio;

    public GameObject poisonBallLeft;
    public GameObject poisonBallRight;

    private GameObject[] pTowers;
    
    //controll start and fireTime

    private float start = 2f;
    /// <summary>
    /// InvokeRepeating reads this value only once, in Start.
    /// </summary>
    private float fireTime = 2.4f; //how fast the poison balls can be shot out

    //pool of posion balls for speed 

    private int poisonBallLeftPool = 2;
    private int poisonBallRightPool = 2;

    //two different lists for the different types of poison balls
    List<GameObject> poisonBallsLeft = new List<GameObject>();
    List<GameObject> poisonBallsRight = new List<GameObject>();


    void Start() {
        for (int i = 0; i < poisonBallLeftPool; i++) {
            GameObject obj = Instantiate(poisonBallLeft);
            obj.SetActive(false);
            poisonBallsLeft.Add(obj);
        }
        for (int i = 0; i < poisonBallRightPool; i++) {
            GameObject obj = Instantiate(poisonBallRight);
            obj.SetActive(false);
            poisonBallsRight.Add(obj);
        }

        audio = GetComponent<AudioSource>();

        // The method is found by its string name. Renaming shootPoison without changing this
        // string stops firing with no compile error.
        InvokeRepeating("shootPoison", start, fireTime);
    }

    void shootPoison() {

        pTowers = GameObject.FindGameObjectsWithTag("pTower");
        foreach (var pTower in pTowers) {

            // This checks this component's own object, not pTower. pTower is active anyway,
            // because the tag search returns only active objects.
            if (attacking && gameObject.activeInHierarchy) {

                int i = 0;
                int b = 0;
                // b counts launches, so the scan stops after one. Example: for the pool [active,
                // inactive], i moves from 0 to 1 and index 1 is launched. If both balls are
                // active, this tower gets no left ball.
                while (b < 1 && i < poisonBallsLeft.Count) {
                    if (!poisonBallsLeft[i].activeInHierarchy) {
                        poisonBallsLeft[i].transform.position = pTower.transform.position;
                        poisonBallsLeft[i].transform.rotation = Quaternion.Euler(0, 0, 180);
                        poisonBallsLeft[i].SetActive(true);
                        b++;
                    }
                    else if (poisonBallsLeft[i].activeInHierarchy) {
                        i++;
                    }
                }


                int i2 = 0;
                int b2 = 0;
                while (b2 < 1 && i2 < poisonBallsRight.Count) {
                    if (!poisonBallsRight[i2].activeInHierarchy) {
                        poisonBallsRight[i2].transform.position = pTower.transform.position;
                        poisonBallsRight[i2].transform.rotation = Quaternion.Euler(0, 0, 180);
                        poisonBallsRight[i2].SetActive(true);
                        b2++;
                    }
                    else if (poisonBallsRight[i2].activeInHierarchy) {
                        i2++;
                    }
                }

                // The sound plays inside the check, once per firing tower, even when both pools
                // were full.
                audio.PlayOneShot(poison, 1.0f); //play sound

            }
        }
    }
}
