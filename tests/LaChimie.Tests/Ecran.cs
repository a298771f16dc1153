/*
 * Runs MainActivity for tests as the example host does and reads its screen. The constructor sets
 * the locale, sends standard output to Sortie and only then calls Create and Resume, so the
 * start's ad lines are caught. The other members find views by resource id through the activity
 * and read, tap or pick in them. Cases takes the element cells from three grids, and TaperCase
 * taps the single Button inside one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using LaChimie;
using LaChimie.Resources.layout;
using Xunit;

// Some tests read standard output, where the ads stand-in and the chooser write.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LaChimie.Tests
{
    /// <summary>Starts MainActivity in a locale as the example does, and reads its screen.</summary>
    public sealed class Ecran
    {
        public readonly MainActivity Activite = new MainActivity();
        public readonly StringWriter Sortie = new StringWriter();

        public Ecran(string locale)
        {
            // Only this thread's cultures are set, not the defaults that the example also sets.
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo(locale);
            Console.SetOut(Sortie);
            Activite.Create();
            Activite.Resume();
        }

        public T Vue<T>(int id) where T : View => Activite.FindViewById<T>(id);
        public string Texte(int id) => Vue<TextView>(id).Text;
        public string Url => Vue<WebView>(Resource.Id.MyWeb).Url;
        public bool Montre(int id) => Vue<View>(id).Visibility == ViewStates.Visible;
        public void Taper(int id) => Vue<View>(id).PerformClick();

        public static IEnumerable<View> Tout(View v) =>
            new[] { v }.Concat(v is ViewGroup g ? Enumerable.Range(0, g.ChildCount).SelectMany(i => Tout(g.GetChildAt(i))) : Enumerable.Empty<View>());

        public List<MyBtn> Cases() =>
            new[] { Resource.Id.GridGrandeTP, Resource.Id.GridPetiteTP, Resource.Id.GridPetiteTPbis }
                .Select(id => Vue<GridLayout>(id))
                .SelectMany(g => Enumerable.Range(0, g.ChildCount).Select(g.GetChildAt)).OfType<MyBtn>().ToList();

        /// <summary>Taps the cell's round button, as a user does.</summary>
        public void TaperCase(string symbole) => Tout(Cases().Single(c => c.Symbole == symbole)).OfType<Button>().Single().PerformClick();

        public void Choisir(int spinner, string debut)
        {
            var s = Vue<Spinner>(spinner);
            // First throws when no item starts with the text; picking the item already selected
            // raises nothing.
            s.SetSelection(Enumerable.Range(0, s.Adapter.Count).First(i => s.GetItemAtPosition(i).ToString().StartsWith(debut)));
        }

        /// <summary>
        /// Counts the lines of everything written since the start that contain the text.
        /// </summary>
        public int Lignes(string texte) => Sortie.ToString().Split('\n').Count(l => l.Contains(texte));

        public static string Asset(string url) => Path.Combine(AppContext.BaseDirectory, "Assets", url.Replace("file:///android_asset/", ""));
    }
}
