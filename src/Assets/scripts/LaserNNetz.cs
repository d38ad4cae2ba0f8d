/*
 * Fires the laser attack during play when the player owns at least one laser level and has
 * switched it on. Start reads those settings and schedules spawnUlti to run every 10 seconds after
 * an initial 14. Each run places two mark objects at random x positions and, unless a freeze has
 * cleared attacking, plays the sound and triggers the matching child animation.
 */
using UnityEngine;

public class LaserNNetz : MonoBehaviour {

    public AudioClip laser;
    private AudioSource audio;

    private Animator[] anim;
    public Transform mark;

    private int lasers;
    private bool laserActive;

    /// <summary>
    /// Static so that the freezes script can suspend firing; marks still spawn while it is false.
    /// </summary>
    public static bool attacking = true;

    private float start = 14f;
    private float repeat = 10f;

    // Use this for initialization
    void Start () {
        audio = GetComponent<AudioSource>();
        anim = GetComponentsInChildren<Animator>();
        lasers = PlayerPrefs.GetInt("lasers", 0);
        if (lasers > 0)
        {
            if (PlayerPrefs.GetInt("boolLasers") == 1)
            {
                laserActive = true;
            }
            else
            {
                laserActive = false;
            }
        }
        InvokeRepeating("spawnUlti", start, repeat);
    }
	
	void spawnUlti () {
        // Integer Random.Range excludes the upper bound, so index1 is -2 or -1 and index2 is 0, 1
        // or 2. Each value picks one of five child animators, relying on the order in which they
        // sit in the hierarchy.
        int index1 = Random.Range(-2, 0);
        int index2 = Random.Range(0, 3);
        if (laserActive)
        {
            Instantiate(mark, new Vector3(index1, 3, 0), Quaternion.identity);
            Instantiate(mark, new Vector3(index2, 3, 0), Quaternion.identity);
            if (attacking)
            {
                audio.PlayOneShot(laser, 1F);
                switch (index1)
                {
                    case -2:
                        anim[0].SetTrigger("laser1");
                        break;
                    case -1:
                        anim[1].SetTrigger("laser2");
                        break;
                }
                switch (index2)
                {
                    case 0:
                        anim[2].SetTrigger("laser3");
                        break;
                    case 1:
                        anim[3].SetTrigger("laser4");
                        break;
                    case 2:
                        anim[4].SetTrigger("laser5");
                        break;
                }
            }
        }
    }
}
