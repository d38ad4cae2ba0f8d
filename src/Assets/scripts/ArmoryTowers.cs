/*
 * Runs the tower shop screen. Coins from PlayerPrefs buy up to 5 levels each of pTowers, fTowers
 * and lasers, and each owned item can be switched on or off. Start loads the counts, caches the
 * scene's buttons and labels by name, clamps counts above 5 back to 5 and sets the indicators; the
 * buy and toggle methods depend on those cached references. The coins key is shared with the
 * Armory screen, and the lasers count and boolLasers flag stored here decide in LaserNNetz whether
 * the laser attack runs during play.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmoryTowers : MonoBehaviour {

    /// <summary>
    /// Local copies of the persisted counts; each buy method reloads coins from PlayerPrefs before
    /// charging.
    /// </summary>
    private int coins;
    private int pTowers;
    private int fTowers;
    private int lasers;

    private GameObject pTowersB;
    private GameObject fTowersB;
    private GameObject lasersB;

    private Text coinsT;
    private Text pTowersT;
    private Text fTowersT;
    private Text lasersT;

    /// <summary>
    /// Shown when the item's stored flag is 1; the NB counterpart is shown otherwise, and both stay
    /// hidden while the item count is below 1.
    /// </summary>
    private GameObject pTowersBoolB;
    private GameObject fTowersBoolB;
    private GameObject lasersBoolB;

    private GameObject pTowersBoolNB;
    private GameObject fTowersBoolNB;
    private GameObject lasersBoolNB;

    // Use this for initialization
    void Start () {
        coins = PlayerPrefs.GetInt("coins", 0);
        coinsT = GameObject.Find("coinsT").GetComponent<Text>();
        coinsT.text = coins.ToString();

        // Each label shows the level out of 5, for example "2/5".
        pTowers = PlayerPrefs.GetInt("pTowers", 0);
        pTowersT = GameObject.Find("pTowersT").GetComponent<Text>();
        pTowersT.text = pTowers + "/5";
        fTowers = PlayerPrefs.GetInt("fTowers", 0);
        fTowersT = GameObject.Find("fTowersT").GetComponent<Text>();
        fTowersT.text = fTowers + "/5";
        lasers = PlayerPrefs.GetInt("lasers", 0);
        lasersT = GameObject.Find("lasersT").GetComponent<Text>();
        lasersT.text = lasers + "/5";

        // GameObject.Find only returns active objects, so these must be active when the scene
        // starts.
        pTowersB = GameObject.Find("pTowersB");
        fTowersB = GameObject.Find("fTowersB");
        lasersB = GameObject.Find("lasersB");

        pTowersBoolB = GameObject.Find("pTowersBoolB");
        fTowersBoolB = GameObject.Find("fTowersBoolB");
        lasersBoolB = GameObject.Find("lasersBoolB");

        pTowersBoolNB = GameObject.Find("pTowersBoolNB");
        fTowersBoolNB = GameObject.Find("fTowersBoolNB");
        lasersBoolNB = GameObject.Find("lasersBoolNB");

        // A stored count above 5, such as 7, is written back as 5 and the buy button is hidden,
        // which keeps further purchases from happening.
        if (pTowers >= 5)
        {
            pTowersB.SetActive(false);
            pTowers = 5;
            PlayerPrefs.SetInt("pTowers", pTowers);
        }
        // With none owned, both indicators are hidden. Otherwise one shows, chosen by the flag; a
        // missing key reads as 0, so NB is the one shown.
        if (pTowers < 1)
        {
            pTowersBoolB.SetActive(false);
            pTowersBoolNB.SetActive(false);
        }
        else
        {
            pTowersBoolB.SetActive(PlayerPrefs.GetInt("boolPTowers") == 1);
            pTowersBoolNB.SetActive(PlayerPrefs.GetInt("boolPTowers") != 1);
        }

        if (fTowers >= 5)
        {
            fTowersB.SetActive(false);
            fTowers = 5;
            PlayerPrefs.SetInt("fTowers", fTowers);
        }
        if (fTowers < 1)
        {
            fTowersBoolB.SetActive(false);
            fTowersBoolNB.SetActive(false);
        }
        else
        {
            fTowersBoolB.SetActive(PlayerPrefs.GetInt("boolFTowers") == 1);
            fTowersBoolNB.SetActive(PlayerPrefs.GetInt("boolFTowers") != 1);
        }

        if (lasers >= 5)
        {
            lasersB.SetActive(false);
            lasers = 5;
            PlayerPrefs.SetInt("lasers", lasers);
        }
        if (lasers < 1)
        {
            lasersBoolB.SetActive(false);
            lasersBoolNB.SetActive(false);
        }
        else
        {
            lasersBoolB.SetActive(PlayerPrefs.GetInt("boolLasers") == 1);
            lasersBoolNB.SetActive(PlayerPrefs.GetInt("boolLasers") != 1);
        }
    }

    /// <summary>
    /// Charges 650 coins for one level and persists both values; below 650 coins nothing changes.
    /// For example, 1000 coins at level 4 becomes 350 coins at level 5, the label reads "5/5" and
    /// the button is hidden.
    /// </summary>
    public void buyPTowers()
    {
        coins = PlayerPrefs.GetInt("coins", 0);
        if (coins >= 650)
        {
            coins -= 650;
            PlayerPrefs.SetInt("coins", coins);
            coinsT.text = coins.ToString();
            pTowers++;
            PlayerPrefs.SetInt("pTowers", pTowers);
            pTowers = PlayerPrefs.GetInt("pTowers", 0);
            pTowersT.text = pTowers + "/5";
            // After a purchase the count is 1 or more, so one of the two indicators is made
            // visible here.
            pTowersBoolB.SetActive(PlayerPrefs.GetInt("boolPTowers") == 1);
            pTowersBoolNB.SetActive(PlayerPrefs.GetInt("boolPTowers") != 1);
            if (pTowers >= 5)
            {
                pTowers = 5;
                PlayerPrefs.SetInt("pTowers", pTowers);
                pTowers = PlayerPrefs.GetInt("pTowers", 0);
                pTowersT.text = pTowers + "/5";
                pTowersB.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Same flow as buyPTowers, at 550 coins per level.
    /// </summary>
    public void buyFTowers()
    {
        coins = PlayerPrefs.GetInt("coins", 0);
        if (coins >= 550)
        {
            coins -= 550;
            PlayerPrefs.SetInt("coins", coins);
            coinsT.text = coins.ToString();
            fTowers++;
            PlayerPrefs.SetInt("fTowers", fTowers);
            fTowers = PlayerPrefs.GetInt("fTowers", 0);
            fTowersT.text = fTowers + "/5";
            fTowersBoolB.SetActive(PlayerPrefs.GetInt("boolFTowers") == 1);
            fTowersBoolNB.SetActive(PlayerPrefs.GetInt("boolFTowers") != 1);
            if (fTowers >= 5)
            {
                fTowers = 5;
                PlayerPrefs.SetInt("fTowers", fTowers);
                fTowers = PlayerPrefs.GetInt("fTowers", 0);
                fTowersT.text = fTowers + "/5";
                fTowersB.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Same flow as buyPTowers, at 800 coins per laser level; LaserNNetz checks the lasers count
    /// stored here before enabling its attack.
    /// </summary>
    public void buyLasers()
    {
        coins = PlayerPrefs.GetInt("coins", 0);
        if (coins >= 800)
        {
            coins -= 800;
            PlayerPrefs.SetInt("coins", coins);
            coinsT.text = coins.ToString();
            lasers++;
            PlayerPrefs.SetInt("lasers", lasers);
            lasers = PlayerPrefs.GetInt("lasers", 0);
            lasersT.text = lasers + "/5";
            lasersBoolB.SetActive(PlayerPrefs.GetInt("boolLasers") == 1);
            lasersBoolNB.SetActive(PlayerPrefs.GetInt("boolLasers") != 1);
            if (lasers >= 5)
            {
                lasers = 5;
                PlayerPrefs.SetInt("lasers", lasers);
                lasers = PlayerPrefs.GetInt("lasers", 0);
                lasersT.text = lasers + "/5";
                lasersB.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Flips the indicator and stores 1 when it becomes shown or 0 when it becomes hidden. The flag
    /// follows the indicator's current visibility, and the incoming argument is overwritten, not
    /// used.
    /// </summary>
    public void boolPTowers(int value)
    {
        if (!pTowersBoolB.activeInHierarchy)
        {
            pTowersBoolB.SetActive(true);
            pTowersBoolNB.SetActive(false);

            PlayerPrefs.SetInt("boolPTowers", value = 1);
        }
        else if (pTowersBoolB.activeInHierarchy)
        {
            pTowersBoolB.SetActive(false);
            pTowersBoolNB.SetActive(true);

            PlayerPrefs.SetInt("boolPTowers", value = 0);
        }
    }

    /// <summary>
    /// Same toggle, stored under boolFTowers.
    /// </summary>
    public void boolFTowers(int value)
    {
        if (!fTowersBoolB.activeInHierarchy)
        {
            fTowersBoolB.SetActive(true);
            fTowersBoolNB.SetActive(false);

            PlayerPrefs.SetInt("boolFTowers", value = 1);
        }
        else if (fTowersBoolB.activeInHierarchy)
        {
            fTowersBoolB.SetActive(false);
            fTowersBoolNB.SetActive(true);

            PlayerPrefs.SetInt("boolFTowers", value = 0);
        }
    }
    /// <summary>
    /// Same toggle, stored under boolLasers; LaserNNetz fires only when this is stored as 1 and at
    /// least one laser level is owned.
    /// </summary>
    public void boolLasers(int value)
    {
        if (!lasersBoolB.activeInHierarchy)
        {
            lasersBoolB.SetActive(true);
            lasersBoolNB.SetActive(false);

            PlayerPrefs.SetInt("boolLasers", value = 1);
        }
        else if (lasersBoolB.activeInHierarchy)
        {
            lasersBoolB.SetActive(false);
            lasersBoolNB.SetActive(true);

            PlayerPrefs.SetInt("boolLasers", value = 0);
        }
    }
}
