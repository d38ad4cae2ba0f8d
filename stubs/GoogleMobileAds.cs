// Stand-in for the Google Mobile Ads Unity plug-in: not Google's code. There is no ad network here: a banner
// only prints one line for each call it gets.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) => Print($"loaded at {position}");
        public void Show() => Print("shown");
        public void Hide() => Print("hidden");
        public void Destroy() => Print("destroyed");

        void Print(string what) => Console.WriteLine($"[ad] banner {adUnitId} {what}");
    }
}
