/*
 * Lets the player spend a stored freeze charge to stop all tower and laser attacks for 5 seconds.
 * It does this by clearing their static attacking flags, then sets the flags back when the timer
 * runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class freezes : MonoBehaviour {

    private int freezez;

    private GameObject freezesB;    
    private Text freezesT;

    private float seconds;      

    // Use this for initialization
    void Start () {

        freezez = PlayerPrefs.GetInt("freezes", 0);
        freezesT = GameObject.Find("freezesT").GetComponent<Text>();
        freezesT.text = freezez.ToString();

        freezesB = GameObject.Find("freezesB");

        // 5.2 marks the timer as idle; only values below 5.1, which a press sets, count down.
        seconds = 5.2f;               
    }
	
	// Update is called once per frame
	void Update () {
        if (seconds < 5.1f)
        {
            // Time.deltaTime is 0 while the game is paused, so a freeze does not run out during a
            // pause. For example, a press sets 5, and attacking is restored after 5 seconds of
            // play.
            seconds -= Time.deltaTime;
            if (seconds <= 0)
            {
                seconds = 5.2f;                
                TowerRightFire.attacking = true;
                TowerLeftFire.attacking = true;
                SpecialFireIce.attacking = true;
                SpecialFirePoison.attacking = true;
                LaserNNetz.attacking = true;
            }
        }
	}

    public void freezesPress()
    {
        if (freezez > 0)
        {
            freezesB.SetActive(false);
            freezez--;
            PlayerPrefs.SetInt("freezes", freezez);
            seconds = 5f;
            TowerRightFire.attacking = false;
            TowerLeftFire.attacking = false;
            SpecialFireIce.attacking = false;
            SpecialFirePoison.attacking = false;
            LaserNNetz.attacking = false;
        }
    }
}
