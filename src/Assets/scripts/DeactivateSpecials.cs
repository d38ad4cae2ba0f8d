using UnityEngine;

public class DeactivateSpecials : MonoBehaviour {

    //timer: first run after 20 sec, then every 10 sec

    private float startTime = 20f;
    private float repeatTime = 10f;


    //sets arrays

    private GameObject[] iceTowers;
    private GameObject[] poisonTowers;


    void Start() {

        // Called by name, so renaming destroyTowers stops it running without a compile error.
        InvokeRepeating("destroyTowers", startTime, repeatTime);
    }

    

	// Update is called once per frame
	void Update () {

        //refresh arrays each frame

        iceTowers = GameObject.FindGameObjectsWithTag("fTower");
        poisonTowers = GameObject.FindGameObjectsWithTag("pTower");
	}

    //deactivate ice and poison towers

    void destroyTowers() {

        // Update has filled the arrays long before the first call at 20 seconds. Deactivated
        // towers drop out of the next tag search.
        foreach(var iTower in iceTowers) {
            iTower.SetActive(false);
        }

        foreach (var pTower in poisonTowers) {
            pTower.SetActive(false);
        }
    }
}
