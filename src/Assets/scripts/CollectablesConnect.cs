using UnityEngine;

using UnityEngine.UI;

//ads

using GoogleMobileAds.Api;

public class CollectablesConnect : MonoBehaviour {

    //sets coins and xp to use later

    private int totalCoinsCollected;
    private int totalXPCollected;

    //sets the text

    private Text totalCoinsCollectedT;
    private Text totalXPCollectedT;

    //banner ad object

    private BannerView bannerView;


    //load so you can see results after end of match or when you press purchase

    void Start() {

        //ads
        RequestBanner();
        // RequestBanner has to run first, because it is what creates bannerView.
        bannerView.Show();

        // Falls back to 0 when the key has never been saved.
        totalCoinsCollected = PlayerPrefs.GetInt("totalCoinsCollected", 0);
        // A Text object with exactly this name must exist in the scene, or GetComponent is called
        // on null.
        totalCoinsCollectedT = GameObject.Find("totalCoinsCollectedT").GetComponent<Text>();
        totalCoinsCollectedT.text = "Total Coins: " + totalCoinsCollected;

        totalXPCollected = PlayerPrefs.GetInt("totalXPCollected", 0);
        totalXPCollectedT = GameObject.Find("totalXPCollectedT").GetComponent<Text>();
        totalXPCollectedT.text = "Total XP: " + totalXPCollected;
    }

    //the banner goes with the scene

    void OnDestroy() {
        // Destroying the banner here keeps it from staying on screen after this scene is left.
        bannerView.Destroy();
    }

     private void RequestBanner()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

        // Create a 320x50 banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder()
            .Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
    }
}
