/*
 * Runs the armory shop screen. Coins stored in PlayerPrefs buy head, wing and tail armor levels
 * and bomb and freeze charges, and coin packs are credited here. Start loads every count from
 * PlayerPrefs, finds the scene's buttons and labels by name and hides any button whose item has
 * reached its limit; it must run before any buy method, because those methods use the references
 * it caches. Each buy method re-reads coins from PlayerPrefs, writes the new totals back at once
 * and refreshes the labels. The bombs and freezes keys written here are the same ones the bomb and
 * freezes scripts spend during play, and the toggle methods store a 1 or 0 flag for each armor
 * part.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

using GoogleMobileAds.Api;

public class Armory : MonoBehaviour
{

    /// <summary>
    /// Lifetime count of coins gained, persisted under totalCoinsCollected; it is loaded in Start
    /// and increased by each coin pack.
    /// </summary>
    private int totalCoinsCollected;

    /// <summary>
    /// Local copies of the persisted counts. Each buy method reloads coins from PlayerPrefs before
    /// charging, so a balance changed elsewhere between calls is picked up.
    /// </summary>
    private int coins;
    private int headArmor;
    private int wingArmor;
    private int tailArmor;
    private int bombs;
    private int freezes;

    /// <summary>
    /// Found by name in Start. GameObject.Find only returns active objects, so each of these must
    /// be active when the scene loads or its field stays null.
    /// </summary>
    private GameObject smallCoinB;
    private GameObject largeCoinB;
    private GameObject headB;
    private GameObject wingB;
    private GameObject tailB;
    private GameObject bombB;
    private GameObject freezesB;
    private GameObject max;

    private Text coinsT;
    private Text headArmorT;
    private Text wingArmorT;
    private Text tailArmorT;
    private Text bombsT;
    private Text freezesT;

    /// <summary>
    /// Per-part indicators. The B object is shown when the part's stored flag is 1 and the NB
    /// object otherwise; both are hidden while the part count is below 1.
    /// </summary>
    private GameObject headBoolB;
    private GameObject wingBoolB;
    private GameObject tailBoolB;

    private GameObject headBoolNB;
    private GameObject wingBoolNB;
    private GameObject tailBoolNB;

    // main banner stuff
    private BannerView bannerView;

    void Start()
    {
        // The banner is requested first because mainMenu, armoryTowers, buyBombs and buyFreezes
        // all use bannerView and rely on it being set here.
        RequestBanner();

        // MAX has to be found while it is still active, because GameObject.Find skips inactive
        // objects. It is hidden straight away and shown again only once coins reach 1,000,000.
        max = GameObject.Find("MAX");

        max.SetActive(false);

        totalCoinsCollected = PlayerPrefs.GetInt("totalCoinsCollected", 0);
        coins = PlayerPrefs.GetInt("coins", 0);

        coinsT = GameObject.Find("coinsT").GetComponent<Text>();
        coinsT.text = coins.ToString();

        // The labels show the level out of 5; for example, a stored 3 reads "3/5".
        headArmor = PlayerPrefs.GetInt("headArmor", 0);
        headArmorT = GameObject.Find("headArmorT").GetComponent<Text>();
        headArmorT.text = headArmor + "/5";
        wingArmor = PlayerPrefs.GetInt("wingArmor", 0);
        wingArmorT = GameObject.Find("wingArmorT").GetComponent<Text>();
        wingArmorT.text = wingArmor + "/5";
        tailArmor = PlayerPrefs.GetInt("tailArmor", 0);
        tailArmorT = GameObject.Find("tailArmorT").GetComponent<Text>();
        tailArmorT.text = tailArmor + "/5";

        bombs = PlayerPrefs.GetInt("bombs", 0);
        bombsT = GameObject.Find("bombsT").GetComponent<Text>();
        bombsT.text = bombs.ToString();

        freezes = PlayerPrefs.GetInt("freezes", 0);
        freezesT = GameObject.Find("freezesT").GetComponent<Text>();
        freezesT.text = freezes.ToString();

        smallCoinB = GameObject.Find("smallCoinB");
        largeCoinB = GameObject.Find("largeCoinB");
        headB = GameObject.Find("headB");
        wingB = GameObject.Find("wingB");
        tailB = GameObject.Find("tailB");
        bombB = GameObject.Find("bombB");
        freezesB = GameObject.Find("freezesB");

        headBoolB = GameObject.Find("headBoolB");
        wingBoolB = GameObject.Find("wingBoolB");
        tailBoolB = GameObject.Find("tailBoolB");

        headBoolNB = GameObject.Find("headBoolNB");
        wingBoolNB = GameObject.Find("wingBoolNB");
        tailBoolNB = GameObject.Find("tailBoolNB");

        // At 1,000,000 coins or more, both coin-pack buttons are hidden and MAX is shown instead;
        // buying items brings the buttons back once coins fall below that threshold.
        if (coins >= 1000000)
        {
            smallCoinB.SetActive(false);
            largeCoinB.SetActive(false);
            max.SetActive(true);
        }

        // A count of 5 hides the buy button, and the hidden button is the limit on further
        // purchases of that item.
        if (bombs >= 5)
        {
            bombB.SetActive(false);
        }
        if (freezes >= 5)
        {
            freezesB.SetActive(false);
        }

        if (headArmor >= 5)
        {
            headB.SetActive(false);
        }
        // With no armor owned, both indicators are hidden. Otherwise exactly one shows, chosen by
        // the stored flag; a missing key reads as 0, so NB is the one shown.
        if (headArmor < 1)
        {
            headBoolB.SetActive(false);
            headBoolNB.SetActive(false);
        }
        else
        {
            headBoolB.SetActive(PlayerPrefs.GetInt("boolHead") == 1);
            headBoolNB.SetActive(PlayerPrefs.GetInt("boolHead") != 1);
        }

        if (wingArmor >= 5)
        {
            wingB.SetActive(false);
        }
        if (wingArmor < 1)
        {
            wingBoolB.SetActive(false);
            wingBoolNB.SetActive(false);
        }
        else
        {
            wingBoolB.SetActive(PlayerPrefs.GetInt("boolWing") == 1);
            wingBoolNB.SetActive(PlayerPrefs.GetInt("boolWing") != 1);
        }

        if (tailArmor >= 5)
        {
            tailB.SetActive(false);
        }
        if (tailArmor <= 0)
        {
            tailBoolB.SetActive(false);
            tailBoolNB.SetActive(false);
        }
        else
        {
            tailBoolB.SetActive(PlayerPrefs.GetInt("boolTail") == 1);
            tailBoolNB.SetActive(PlayerPrefs.GetInt("boolTail") != 1);
        }

        // Clears any pending coin-pack flags. Static fields keep their values across scene loads,
        // so without this a flag set earlier would be credited on the first Update.
        smallPurchase = false;
        largePurchase = false;

        // Negative stored armor counts are rewritten as 0 so the next purchase counts up from
        // zero.
        headArmor = PlayerPrefs.GetInt("headArmor", 0);
        if (headArmor < 0)
        {
            headArmor = 0;
            PlayerPrefs.SetInt("headArmor", headArmor);
        }
        wingArmor = PlayerPrefs.GetInt("wingArmor", 0);
        if (wingArmor < 0)
        {
            wingArmor = 0;
            PlayerPrefs.SetInt("wingArmor", wingArmor);
        }
        tailArmor = PlayerPrefs.GetInt("tailArmor", 0);
        if (tailArmor < 0)
        {
            tailArmor = 0;
            PlayerPrefs.SetInt("tailArmor", tailArmor);
        }

        // IAP reset flags
        largePurchase = false;
        smallPurchase = false;
    }

    /// <summary>
    /// Disposes of the banner and then loads the MainMenu scene; armoryTowers does the same for the
    /// ArmoryTowers scene.
    /// </summary>
    public void mainMenu()
    {
        bannerView.Destroy();
        bannerView.Hide();
        SceneManager.LoadScene("MainMenu");
    }

    public void armoryTowers()
    {
        bannerView.Destroy();
        bannerView.Hide();
        SceneManager.LoadScene("ArmoryTowers");
    }

    /// <summary>
    /// Polls the static purchase flags once per frame, credits the matching pack, then clears the
    /// flag, so each time a flag is set it pays out once.
    /// </summary>
    void Update()
    {
        if (smallPurchase)
        {
            buySmallCoins();
            smallPurchase = false;
        }
        if (largePurchase)
        {
            buyLargeCoins();
            largePurchase = false;
        }
    }

    /// <summary>
    /// Public static, so code outside this component can request a coin credit; Update consumes the
    /// flags on the next frame while this screen is loaded.
    /// </summary>
    public static bool smallPurchase;
    public static bool largePurchase;

    /// <summary>
    /// Adds 2500 coins to the stored balance and to the lifetime total. For example, 997,500
    /// becomes 1,000,000, which hides both pack buttons and shows MAX.
    /// </summary>
    public void buySmallCoins()
    {
        coins = PlayerPrefs.GetInt("coins", 0);
        coins = coins + 2500;
        totalCoinsCollected = totalCoinsCollected + 2500;
        PlayerPrefs.SetInt("totalCoinsCollected", totalCoinsCollected);
        PlayerPrefs.SetInt("coins", coins);
        coinsT.text = coins.ToString();
        if (coins >= 1000000)
        {
            smallCoinB.SetActive(false);
            largeCoinB.SetActive(false);
            max.SetActive(true);
        }
    }

    /// <summary>
    /// Same as buySmallCoins, with 6000 coins per pack.
    /// </summary>
    public void buyLargeCoins()
    {
        coins = PlayerPrefs.GetInt("coins", 0);
        coins = coins + 6000;
        totalCoinsCollected = totalCoinsCollected + 6000;
        PlayerPrefs.SetInt("totalCoinsCollected", totalCoinsCollected);
        PlayerPrefs.SetInt("coins", coins);
        coinsT.text = coins.ToString();
        if (coins >= 1000000)
        {
            smallCoinB.SetActive(false);
            largeCoinB.SetActive(false);
            max.SetActive(true);
        }
    }

    /// <summary>
    /// Charges 500 coins for one head armor level, persists both values and refreshes the labels;
    /// below 500 coins nothing happens. For example, 800 coins at level 4 becomes 300 coins at
    /// level 5, the label reads "5/5" and the buy button is hidden.
    /// </summary>
    public void buyHead()
    {
        coins = PlayerPrefs.GetInt("coins", 0);
        if (coins >= 500)
        {
            coins = coins - 500;
            PlayerPrefs.SetInt("coins", coins);
            coinsT.text = coins.ToString();
            headArmor++;
            PlayerPrefs.SetInt("headArmor", headArmor);
            headArmor = PlayerPrefs.GetInt("headArmor", 0);
            headArmorT.text = headArmor + "/5";
            // A purchase leaves the part count at 1 or more, so one of the two indicators becomes
            // visible here, chosen by the stored flag.
            headBoolB.SetActive(PlayerPrefs.GetInt("boolHead") == 1);
            headBoolNB.SetActive(PlayerPrefs.GetInt("boolHead") != 1);
            // Any value above 5 is pulled back to 5 before it is stored.
            if (headArmor >= 5)
            {
                headArmor = 5;
                PlayerPrefs.SetInt("headArmor", headArmor);
                headArmor = PlayerPrefs.GetInt("headArmor", 0);
                headArmorT.text = headArmor + "/5";
                headB.SetActive(false);
            }
            // Spending brings coins back under 1,000,000, so the pack buttons return and MAX is
            // hidden.
            if (coins < 1000000)
            {
                smallCoinB.SetActive(true);
                largeCoinB.SetActive(true);
                max.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Same flow as buyHead, at 700 coins per wing armor level.
    /// </summary>
    public void buyWing()
    {
        coins = PlayerPrefs.GetInt("coins", 0);
        if (coins >= 700)
        {
            coins = coins - 700;
            PlayerPrefs.SetInt("coins", coins);
            coinsT.text = coins.ToString();
            wingArmor++;
            PlayerPrefs.SetInt("wingArmor", wingArmor);
            wingArmor = PlayerPrefs.GetInt("wingArmor", 0);
            wingArmorT.text = wingArmor + "/5";
            wingBoolB.SetActive(PlayerPrefs.GetInt("boolWing") == 1);
            wingBoolNB.SetActive(PlayerPrefs.GetInt("boolWing") != 1);
            if (wingArmor >= 5)
            {
                wingArmor = 5;
                PlayerPrefs.SetInt("wingArmor", wingArmor);
                wingArmor = PlayerPrefs.GetInt("wingArmor", 0);
                wingArmorT.text = wingArmor + "/5";
                wingB.SetActive(false);
            }
            if (coins < 1000000)
            {
                smallCoinB.SetActive(true);
                largeCoinB.SetActive(true);
                max.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same flow as buyHead, at 600 coins per tail armor level.
    /// </summary>
    public void buyTail()
    {
        coins = PlayerPrefs.GetInt("coins", 0);
        if (coins >= 600)
        {
            coins = coins - 600;
            PlayerPrefs.SetInt("coins", coins);
            coinsT.text = coins.ToString();
            tailArmor++;
            PlayerPrefs.SetInt("tailArmor", tailArmor);
            tailArmor = PlayerPrefs.GetInt("tailArmor", 0);
            tailArmorT.text = tailArmor + "/5";
            tailBoolB.SetActive(PlayerPrefs.GetInt("boolTail") == 1);
            tailBoolNB.SetActive(PlayerPrefs.GetInt("boolTail") != 1);
            if (tailArmor >= 5)
            {
                tailArmor = 5;
                PlayerPrefs.SetInt("tailArmor", tailArmor);
                tailArmor = PlayerPrefs.GetInt("tailArmor", 0);
                tailArmorT.text = tailArmor + "/5";
                tailB.SetActive(false);
            }
            if (coins < 1000000)
            {
                smallCoinB.SetActive(true);
                largeCoinB.SetActive(true);
                max.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Charges 450 coins per bomb, after hiding the banner first. Unlike the armor methods, the cap
    /// at 5 and the pack-button check run even when the purchase is refused for lack of coins.
    /// </summary>
    public void buyBombs()
    {
        bannerView.Hide();
        coins = PlayerPrefs.GetInt("coins", 0);
        if (coins >= 450)
        {
            coins = coins - 450;
            PlayerPrefs.SetInt("coins", coins);
            coinsT.text = coins.ToString();
            bombs++;
            PlayerPrefs.SetInt("bombs", bombs);
            bombs = PlayerPrefs.GetInt("bombs", 0);
            bombsT.text = bombs.ToString();
        }
        if (bombs >= 5)
        {
            bombs = 5;
            PlayerPrefs.SetInt("bombs", bombs);
            bombs = PlayerPrefs.GetInt("bombs", 0);
            bombsT.text = bombs.ToString();
            bombB.SetActive(false);
        }
        if (coins < 1000000)
        {
            smallCoinB.SetActive(true);
            largeCoinB.SetActive(true);
            max.SetActive(false);
        }
    }

    /// <summary>
    /// Same flow as buyBombs, at 300 coins per freeze charge and capped at 5.
    /// </summary>
    public void buyFreezes()
    {
        bannerView.Hide();
        coins = PlayerPrefs.GetInt("coins", 0);
        if (coins >= 300)
        {
            coins = coins - 300;
            PlayerPrefs.SetInt("coins", coins);
            coinsT.text = coins.ToString();
            freezes++;
            PlayerPrefs.SetInt("freezes", freezes);
            freezes = PlayerPrefs.GetInt("freezes", 0);
            freezesT.text = freezes.ToString();
        }
        if (freezes >= 5)
        {
            freezes = 5;
            PlayerPrefs.SetInt("freezes", freezes);
            freezes = PlayerPrefs.GetInt("freezes", 0);
            freezesT.text = freezes.ToString();
            freezesB.SetActive(false);
        }
        if (coins < 1000000)
        {
            smallCoinB.SetActive(true);
            largeCoinB.SetActive(true);
            max.SetActive(false);
        }
    }

    /// <summary>
    /// Flips the head indicator and stores 1 when it becomes shown or 0 when it becomes hidden. The
    /// stored flag follows the indicator's current visibility; the incoming argument is
    /// overwritten, not used.
    /// </summary>
    public void boolHead(int value)
    {
        if (!headBoolB.activeInHierarchy)
        {
            headBoolB.SetActive(true);
            headBoolNB.SetActive(false);

            PlayerPrefs.SetInt("boolHead", value = 1);
        }
        else if (headBoolB.activeInHierarchy)
        {
            headBoolB.SetActive(false);
            headBoolNB.SetActive(true);

            PlayerPrefs.SetInt("boolHead", value = 0);
        }
    }

    /// <summary>
    /// Same toggle for the wing flag, stored under boolWing.
    /// </summary>
    public void boolWing(int value)
    {
        if (!wingBoolB.activeInHierarchy)
        {
            wingBoolB.SetActive(true);
            wingBoolNB.SetActive(false);

            PlayerPrefs.SetInt("boolWing", value = 1);
        }
        else if (wingBoolB.activeInHierarchy)
        {
            wingBoolB.SetActive(false);
            wingBoolNB.SetActive(true);

            PlayerPrefs.SetInt("boolWing", value = 0);
        }
    }

    /// <summary>
    /// Same toggle for the tail flag, stored under boolTail.
    /// </summary>
    public void boolTail(int value)
    {
        if (!tailBoolB.activeInHierarchy)
        {
            tailBoolB.SetActive(true);
            tailBoolNB.SetActive(false);

            PlayerPrefs.SetInt("boolTail", value = 1);
        }
        else if (tailBoolB.activeInHierarchy)
        {
            tailBoolB.SetActive(false);
            tailBoolNB.SetActive(true);

            PlayerPrefs.SetInt("boolTail", value = 0);
        }
    }

    //Banner Ads
    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
        // Creates a standard-size banner anchored at the bottom of the screen and starts loading
        // an ad into it with a default request; the other methods later hide and destroy this
        // view.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }
}
