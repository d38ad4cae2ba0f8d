/*
 * Spends one stored bomb to clear the field. bombPress deactivates every active object tagged
 * coin, spike, tower, towerL, fTower or pTower and plays the explosion animation. Update refreshes
 * those lists every frame, so a press acts on what was active in the latest frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class bomb : MonoBehaviour {

    private Animator anim;

    private int bombs;

    private GameObject bombB;
    private GameObject bombAnim;
    private Text bombsT;

    private GameObject[] coins;
    private GameObject[] spikes;
    private GameObject[] towers;
    private GameObject[] leftTowers;
    private GameObject[] pTowers;
    private GameObject[] fTowers;
    
    // Use this for initialization
    void Start () {
        bombAnim = GameObject.Find("BombAnim");
        anim = bombAnim.GetComponent<Animator>();

        bombs = PlayerPrefs.GetInt("bombs", 0);
        bombB = GameObject.Find("bombB");
        bombsT = GameObject.Find("bombsT").GetComponent<Text>();
        bombsT.text = bombs.ToString();
    }
	
	// Update is called once per frame
	void Update () {
        // FindGameObjectsWithTag only returns active objects, so objects that are already cleared
        // do not appear in these lists.
        coins = GameObject.FindGameObjectsWithTag("coin");
        spikes = GameObject.FindGameObjectsWithTag("spike");
        towers = GameObject.FindGameObjectsWithTag("tower");
        leftTowers = GameObject.FindGameObjectsWithTag("towerL");
        fTowers = GameObject.FindGameObjectsWithTag("fTower");
        pTowers = GameObject.FindGameObjectsWithTag("pTower");
    }

    /// <summary>
    /// Does nothing when no bombs are left. Otherwise the button is hidden after use, and the
    /// lowered count is saved at once so the Armory shop sees it.
    /// </summary>
    public void bombPress()
    {
        if (bombs > 0)
        {
            anim.SetTrigger("boom");
            bombB.SetActive(false);
            bombs--;
            PlayerPrefs.SetInt("bombs", bombs);
            foreach (GameObject coin in coins)
            {
                coin.SetActive(false);
            }
            foreach (GameObject spike in spikes)
            {
                spike.SetActive(false);
            }
            foreach (GameObject tower in towers)
            {
                tower.SetActive(false);
            }
            foreach (GameObject towerL in leftTowers)
            {
                towerL.SetActive(false);
            }
            foreach (GameObject fTower in fTowers)
            {
                fTower.SetActive(false);
            }
            foreach (GameObject pTower in pTowers)
            {
                pTower.SetActive(false);
            }
        }
    }
}
