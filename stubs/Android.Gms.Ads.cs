// Stand-in for Google Mobile Ads (Android.Gms.Ads): no ad is ever loaded or shown. Each banner
// load, interstitial load and interstitial Show writes one line on standard output.
using System;
using Android.Content;
using Android.Views;

namespace Android.Gms.Ads
{
    public sealed class AdSize
    {
        private AdSize() { }
        public static readonly AdSize Banner = new AdSize();
    }

    public sealed class AdRequest
    {
        private AdRequest() { }

        public sealed class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdView : View
    {
        public AdView(Context context) : base(context) { }
        public string AdUnitId { get; set; }
        public AdSize AdSize { get; set; }
        public void LoadAd(AdRequest request) => Console.WriteLine("ads: banner requested (" + AdUnitId + ")");
    }

    public class InterstitialAd : Java.Lang.Object
    {
        public InterstitialAd(Context context) { }
        public string AdUnitId { get; set; }
        public void LoadAd(AdRequest request) => Console.WriteLine("ads: interstitial requested (" + AdUnitId + ")");
        public void Show() => Console.WriteLine("ads: interstitial not shown, none loaded");
    }
}
