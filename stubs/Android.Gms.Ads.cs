// Stand-in for Google Mobile Ads (Android.Gms.Ads): no banner is loaded. An interstitial load
// completes after the call that asked for it, as a network load would: on a pool thread that then
// holds the activity's lock (the stand-in's UI thread), where it calls the AdListener's
// OnAdLoaded. Each banner load, interstitial load and interstitial Show writes one line on
// standard output; an interstitial writes to the output that was current when it was made.
using System;
using System.IO;
using System.Threading.Tasks;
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

    public abstract class AdListener : Java.Lang.Object
    {
        public virtual void OnAdLoaded() { }
    }

    public class InterstitialAd : Java.Lang.Object
    {
        private readonly Context context;
        private readonly TextWriter sortie = Console.Out;
        private bool loaded;

        public InterstitialAd(Context context) { this.context = context; }
        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }

        public void LoadAd(AdRequest request)
        {
            sortie.WriteLine("ads: interstitial requested (" + AdUnitId + ")");
            Task.Run(() => { lock (context) { loaded = true; AdListener?.OnAdLoaded(); } });
        }

        public void Show()
        {
            sortie.WriteLine(loaded ? "ads: interstitial shown (" + AdUnitId + ")" : "ads: interstitial not shown, none loaded");
            loaded = false;
        }
    }
}
