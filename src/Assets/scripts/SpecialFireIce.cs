/*
 * Keeps two pools of two inactive ice-ball copies each. After 2 seconds, and then every 2.1
 * seconds, it places one left ball and one right ball on each active fTower. Each call scans a
 * pool for its first inactive copy, moves that copy to the tower, rotates it and activates it. If
 * a pool has no free copy, that ball is skipped. This class does not move the balls.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecialFireIce : MonoBehaviour {

    //firing bool to control firing of the fTowers

    public static bool attacking = true;

    public AudioClip shootIce;
    AudioSource audio;

    //variables for ice balls

    public GameObject iceBallLeft;
    public GameObject iceBallRight;

    private GameObject[] fTowers;

    //controll start and fireTime

    private float start = 2f;
    /// <summary>
    /// InvokeRepeating reads this value only once, in Start.
    /// </summary>
    private float fireTime = 2.1f; //how fast the ice balls can be shot out

    //pool of ice balls for speed 

    private int iceLeftPool = 2;
    private int iceRightPool = 2;

    //two different lists for the different types of ice balls
    List<GameObject> icesLeft = new List<GameObject>();
    List<GameObject> icesRight = new List<GameObject>();


    void Start() {
        for (int i = 0; i < iceLeftPool; i++) {

            GameObject obj = Instantiate(iceBallLeft);
            obj.SetActive(false);
            icesLeft.Add(obj);
        }
        for (int i = 0; i < iceRightPool; i++) {

            GameObject obj = Instantiate(iceBallRight);
            obj.SetActive(false);
            icesRight.Add(obj);
        }

        audio = GetComponent<AudioSource>();

        // InvokeRepeating finds the method by its string name. If shootIceBalls is renamed and
        // this string is not, firing stops with no compile error.
        InvokeRepeating("shootIceBalls", start, fireTime);
    }

    void shootIceBalls() {

        fTowers = GameObject.FindGameObjectsWithTag("fTower");
        foreach (var fTower in fTowers) {

            if (attacking && fTower.activeInHierarchy) {

                int i = 0;
                int b = 0;
                // Scans for the first inactive ball. b counts launches, so the loop stops after
                // one. Example: for the pool [active, inactive], i moves from 0 to 1 and index 1
                // is launched. If every ball is active, i runs past the end and this tower gets no
                // left ball.
                while (b < 1 && i < icesLeft.Count) {
                    if (!icesLeft[i].activeInHierarchy) {
                        icesLeft[i].transform.position = fTower.transform.position;
                        icesLeft[i].transform.rotation = Quaternion.Euler(0, 0, 180);
                        icesLeft[i].SetActive(true);
                        b++;
                    }
                    else if (icesLeft[i].activeInHierarchy) {
                        i++;
                    }
                }


                int i2 = 0;
                int b2 = 0;
                while (b2 < 1 && i2 < icesRight.Count) {
                    if (!icesRight[i2].activeInHierarchy) {
                        icesRight[i2].transform.position = fTower.transform.position;
                        icesRight[i2].transform.rotation = Quaternion.Euler(0, 0, 180);
                        icesRight[i2].SetActive(true);
                        b2++;
                    }
                    else if (icesRight[i2].activeInHierarchy) {
                        i2++;
                    }
                }

            }

            // This sits outside the attacking check, so the sound plays once for each found tower
            // on every call.
            audio.PlayOneShot(shootIce, 1.0f); //play sound

        }
    }
}
