/*
 * Builds a landscape periodic-table screen. Element buttons are laid out in GridLayouts at
 * startup, and tapping one, or picking it in the name spinner, reads its record from the
 * tblAtomes.xml asset. The record is shown on a second page as HTML-styled text with a drawn shell
 * diagram. The char Langue (F, A, E, D or I) drives every visible string: it is set from the UI
 * culture at startup, changed through the language spinner, and each change rebuilds the name
 * list, button labels and legend. Info buttons load localized asset pages into a WebView, and an
 * interstitial ad loads on resume, after counted taps, or after 120 timer ticks.
 */
using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using Android.Content.PM;
using Android.Widget;
using Android.Graphics;
using Android.Views;
using System;
using Android.Text;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using System.Timers;
using System.Threading.Tasks;
using Android.Webkit;
using LaChimie.Resources.layout;

namespace LaChimie
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", MainLauncher = true,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
        ScreenOrientation = ScreenOrientation.Landscape)]
    public class MainActivity : AppCompatActivity
    {
        #region C) Variables locales

        /// <summary>
        /// Created in OnCreate; LanceLaPub loads it and EcouteurPub shows it once a load completes.
        /// </summary>
        public Android.Gms.Ads.InterstitialAd mInterstitialAd;
        private GridLayout GridRomain, GridGroupe, GridPeriode, GridAffiche1, GridAffiche2;
        private Button BtnConstant, BtnFormulechimique, BtnInfo;
        private GridLayout GridLegend;
        private GridLayout GrandGrid, PetitGrid, PetitGridBis;
        private FrameLayout frPage1;
        private LinearLayout frPage2;
        private TextView Nbelec, Symb, LeNom, LaMasse;
        private Button BtnRetour;
        private LinearLayout GridAtome;
        private TextView tvInfoPrincipale;
        private Spinner spinnerLangue, ListNomAtome;
        private ImageButton BtnPartager, BtnBibi;
        private TextView lblECouche, tvElecCouche, tvConfigElc;
        private ScrollView Scview1, Scview2;
        private WebView MyWebView;
        private TextView tvDetail, tvTitreInfo;
        private Button BtnElectron, BtnTermiS, BtnCations;
        private Bitmap bmp;
        private Canvas canvas;
        private ImageView CanvasGraphic;
        /// <summary>
        /// Zero until the first diagram is drawn; TracerCercles reads a non-zero value as meaning
        /// bmp, canvas and CanvasGraphic already exist.
        /// </summary>
        private int CompteurTrace;
        private LinearLayout Graphique;
        /// <summary>
        /// Language code behind every visible string: F, A, E, D or I. It starts as 'A' and keeps
        /// that value unless ChoixLangue finds a French, Spanish, German or Italian UI culture, or
        /// the language spinner changes it.
        /// </summary>
        private char Langue = 'A';
        /// <summary>
        /// Taps on info buttons and element buttons since the last ad load. Both ActionButon and
        /// CliquerSurElement read and raise it, and LanceLaPub sets it back to 0.
        /// </summary>
        private byte CompteurPub;
        /// <summary>
        /// Electron count per shell, K to R, for the element on screen. ElectronParCouche writes it
        /// and TracerCercles reads it, stopping at the first zero.
        /// </summary>
        private byte[] NbElectron = new byte[8];
        private System.Timers.Timer MyTimer;
        /// <summary>
        /// Timer ticks in the foreground since the last ad load. LanceLaPub resets it at 120, so it
        /// stays at 121 or below and fits in a byte.
        /// </summary>
        private byte compteurTime;

        #endregion

        #region A) Routine Main

        /// <summary>
        /// Binds every view and handler first, because ChoixLangue and the builders below write
        /// into those views. The interstitial must also exist before OnResume, which runs after
        /// OnCreate and calls LanceLaPub.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The layout must be inflated before any FindViewById call. Otherwise each lookup
            // returns null and the handler subscriptions below throw.
            SetContentView(Resource.Layout.activity_main);

            //Chargement des variables 
            GrandGrid = FindViewById<GridLayout>(Resource.Id.GridGrandeTP);
            PetitGrid = FindViewById<GridLayout>(Resource.Id.GridPetiteTP);
            PetitGridBis = FindViewById<GridLayout>(Resource.Id.GridPetiteTPbis);
            GridRomain = FindViewById<GridLayout>(Resource.Id.GridRomain);
            GridGroupe = FindViewById<GridLayout>(Resource.Id.GridGroupe);
            GridPeriode = FindViewById<GridLayout>(Resource.Id.GridPeriode);
            GridAffiche1 = FindViewById<GridLayout>(Resource.Id.GridAffiche1);
            GridAffiche2 = FindViewById<GridLayout>(Resource.Id.GridAffiche2);

            BtnInfo = FindViewById<Button>(Resource.Id.BtnInfoA);
            BtnInfo.Click += BtnInfo_Click;
            BtnTermiS = FindViewById<Button>(Resource.Id.BtnTermiS);
            BtnTermiS.Click += BtnTermiS_Click;

            GridLegend = FindViewById<GridLayout>(Resource.Id.GridLegend);
            frPage1 = FindViewById<FrameLayout>(Resource.Id.Page1);
            frPage2 = FindViewById<LinearLayout>(Resource.Id.Page2);
            BtnCations = FindViewById<Button>(Resource.Id.BtnCation);
            BtnCations.Click += BtnCations_Click;
            BtnFormulechimique = FindViewById<Button>(Resource.Id.BtnFormulechimique);
            BtnFormulechimique.Click += BtnFormulechimique_Click;
            Graphique = FindViewById<LinearLayout>(Resource.Id.Grapich);
            Scview1 = FindViewById<ScrollView>(Resource.Id.View1);
            Scview2 = FindViewById<ScrollView>(Resource.Id.View2);
            MyWebView = FindViewById<WebView>(Resource.Id.MyWeb);
            // JavaScript is enabled for every page later loaded into this WebView. In this file
            // every such page comes from the app's asset folder.
            MyWebView.Settings.JavaScriptEnabled = true;
            // Home page shown at start; ListLangue_ItemSelected reloads it whenever the language
            // changes.
            MyWebView.LoadUrl("file:///android_asset/Acceuil.html");
            tvTitreInfo = FindViewById<TextView>(Resource.Id.tvTitreInfo);
            Nbelec = FindViewById<TextView>(Resource.Id.Nbelec);
            Symb = FindViewById<TextView>(Resource.Id.tvSymbole);
            LeNom = FindViewById<TextView>(Resource.Id.LeNom);
            LaMasse = FindViewById<TextView>(Resource.Id.LaMasse);
            tvInfoPrincipale = FindViewById<TextView>(Resource.Id.tvInfoPrincipale);
            lblECouche = FindViewById<TextView>(Resource.Id.lblECouche);
            tvElecCouche = FindViewById<TextView>(Resource.Id.tvElecCouche);
            tvConfigElc = FindViewById<TextView>(Resource.Id.tvConfigElc);
            tvDetail = FindViewById<TextView>(Resource.Id.tvDetail);
            GridAtome = FindViewById<LinearLayout>(Resource.Id.GridAtome);
            BtnRetour = FindViewById<Button>(Resource.Id.btnRetour);
            BtnRetour.Click += BtnRetour_Click;
            BtnConstant = FindViewById<Button>(Resource.Id.BtnConstant);
            BtnConstant.Click += BtnConstant_Click;
            BtnElectron = FindViewById<Button>(Resource.Id.BtnElectron);
            BtnElectron.Click += BtnElectron_Click;
            BtnPartager = FindViewById<ImageButton>(Resource.Id.BtnPartager);
            BtnPartager.Click += BtnPartager_Click;
            BtnBibi = FindViewById<ImageButton>(Resource.Id.BtnBibi);
            BtnBibi.Click += BtnBibi_Click;
            spinnerLangue = FindViewById<Spinner>(Resource.Id.spinnerLangue);
            ListNomAtome = FindViewById<Spinner>(Resource.Id.ListAtome);

            #region Pub mInterstitialAd
            // Built here so that OnResume, which runs right after OnCreate and calls LanceLaPub,
            // has an interstitial to load.
            mInterstitialAd = new Android.Gms.Ads.InterstitialAd(this);
            mInterstitialAd.AdUnitId = "ca-app-pub-0000000000000000/0000000000";
            // The listener shows the ad as soon as a load completes, so each LanceLaPub call leads
            // to a display once its ad arrives.
            mInterstitialAd.AdListener = new EcouteurPub(mInterstitialAd);
            #endregion

            // Runs first because it sets Langue, which RemplirListNomAtome, NomDuControle and
            // Legende read inside AffichageTenantCompteLangue.
            ChoixLangue();
            // Fills the language spinner in the fixed order that the SetSelection indexes below
            // rely on.
            ListDesLangue();
            AffichageTenantCompteLangue();
            // The header rows and element grid are built once. Only the name list, labels and
            // legend are rebuilt on a language change, since these rows hold no language-dependent
            // text.
            AffecteNuRomain();
            AffecteGroupe();
            AffectePeriode();
            // Builds the buttons for atomic numbers 1 to 126 across GrandGrid, PetitGrid and
            // PetitGridBis. Each symbol comes from ChercheSymbole, which opens and parses
            // tblSymbole.xml anew for every button.
            AffectElement();
            TailleControl();

            #region B) Application des codes de langue aux index du menu

            // Indexes follow the ListDesLangue order: 0 Français, 1 English, 2 Español, 3 Deutsch,
            // 4 Italiano. When the spinner reports this selection, ListLangue_ItemSelected finds
            // the same code already in Langue and rebuilds nothing.
            if (Langue == 'F') { spinnerLangue.SetSelection(0); }
            if (Langue == 'A') { spinnerLangue.SetSelection(1); }
            if (Langue == 'E') { spinnerLangue.SetSelection(2); }
            if (Langue == 'D') { spinnerLangue.SetSelection(3); }
            if (Langue == 'I') { spinnerLangue.SetSelection(4); }

            #endregion

            PubBanner();

            #region D) Timer chargé de la publicité

            // Ticks every 1000 ms on a thread-pool thread. MyTimer_Elapsed counts the ticks in
            // compteurTime and loads an ad once 120 are reached.
            MyTimer = new System.Timers.Timer { Interval = 1000 };
            MyTimer.Elapsed += MyTimer_Elapsed;
            MyTimer.Start();

            #endregion
        }
        /// <summary>
        /// Restarts the timer stopped in OnPause. LanceLaPub here loads an ad on each return to the
        /// foreground, including the first start after OnCreate.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            MyTimer.Start();
            LanceLaPub();
        }
        /// <summary>
        /// The ad timer stops while the app is in the background; OnResume starts it again.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            MyTimer.Stop();
        }

        #endregion

        #region 1) Routine de construction des différents éléments

        /// <summary>
        /// Rebuilds everything whose text depends on Langue: the element-name spinner, the title
        /// and info-button labels, and the legend. Called at startup and after each language
        /// change.
        /// </summary>
        private void AffichageTenantCompteLangue()
        {
            RemplirListNomAtome();
            NomDuControle(Langue);
            Legende();
        }
        /// <summary>
        /// Creates a standard-size banner AdView at run time, adds it to the PubLin container and
        /// requests its first ad. OnCreate is the only caller.
        /// </summary>
        private void PubBanner()
        {
            var MonLinear = FindViewById<LinearLayout>(Resource.Id.PubLin);
            Android.Gms.Ads.AdView adView = new Android.Gms.Ads.AdView(this)
            {
                AdUnitId = "ca-app-pub-0000000000000000/1111111111",
                AdSize = Android.Gms.Ads.AdSize.Banner
            };
            MonLinear.AddView(adView);
            Android.Gms.Ads.AdRequest.Builder ajout = new Android.Gms.Ads.AdRequest.Builder();
            adView.LoadAd(ajout.Build());
        }
        /// <summary>
        /// Loads the interstitial, which EcouteurPub shows once loaded, then resets both counters.
        /// This also runs on every OnResume, so each return to the app starts a new two-minute
        /// count.
        /// </summary>
        private void LanceLaPub()
        {
            Android.Gms.Ads.AdRequest AdRequest = new Android.Gms.Ads.AdRequest.Builder().Build();
            mInterstitialAd.LoadAd(AdRequest);
            CompteurPub = 0;
            compteurTime = 0;
        }
        /// <summary>
        /// Shows the interstitial when its ad has loaded: Show before that shows nothing.
        /// </summary>
        private class EcouteurPub : Android.Gms.Ads.AdListener
        {
            private readonly Android.Gms.Ads.InterstitialAd Pub;
            public EcouteurPub(Android.Gms.Ads.InterstitialAd pub) { Pub = pub; }
            public override void OnAdLoaded() { Pub.Show(); }
        }

        #endregion

        #region 2) Routine des boutton de la page de acceuil

        /// <summary>
        /// Loads the page for the current language into the WebView and swaps GridAffiche1 for
        /// GridAffiche2 without changing which page is shown. ActionButon with false turns no
        /// button green, but still resets all five and counts a tap toward the next ad.
        /// </summary>
        private void BtnBibi_Click(object sender, EventArgs e)
        {
            try
            {
                if (Langue == 'F')
                {
                    MyWebView.LoadUrl("file:///android_asset/Bibi/PageFr.html");
                }
                else if (Langue == 'A')
                {
                    MyWebView.LoadUrl("file:///android_asset/Bibi/PageEn.html");
                }
                else if (Langue == 'E')
                {
                    MyWebView.LoadUrl("file:///android_asset/Bibi/PageEs.html");
                }
                else if (Langue == 'D')
                {
                    MyWebView.LoadUrl("file:///android_asset/Bibi/PageAl.html");
                }
                else if (Langue == 'I')
                {
                    MyWebView.LoadUrl("file:///android_asset/Bibi/PageIt.html");
                }

                ActionButon(BtnInfo, false);
                GridAffiche1.Visibility = ViewStates.Invisible;
                GridAffiche2.Visibility = ViewStates.Visible;
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Its page is a single file that does not depend on Langue. NomDuControle makes this
        /// button visible only when Langue is 'F'.
        /// </summary>
        private void BtnTermiS_Click(object sender, EventArgs e)
        {
            try // N'importe quoi sinon crash!
            {
                MyWebView.LoadUrl("file:///android_asset/PageMemoTS.html");
                ActionButon(BtnTermiS, true);
            }
            catch
            { }
        }
        /// <summary>
        /// Shares a plain-text message holding the app name and its store address through the
        /// system chooser. Any failure to start the chooser is swallowed.
        /// </summary>
        private void BtnPartager_Click(object sender, EventArgs e)
        {
            try
            {
                Intent myIntent = new Intent(Intent.ActionSend);
                myIntent.PutExtra(Intent.ExtraSubject, "Chimie");
                myIntent.PutExtra(Intent.ExtraText, "Chimie  \rhttps://play.google.com/store/apps/details?id=com.TorveLix.lachimie");
                myIntent.PutExtra(Intent.ExtraHtmlText, true);
                myIntent.SetType("text/plain");
                StartActivity(Intent.CreateChooser(myIntent, "Chimie"));
            }
            catch
            { }
        }
        /// <summary>
        /// First picks the page for Langue, then ActionButon turns this button green and
        /// unclickable until another info button is chosen.
        /// </summary>
        private void BtnCations_Click(object sender, EventArgs e)
        {
            try
            {
                if (Langue == 'F')
                {
                    MyWebView.LoadUrl("file:///android_asset/CG/CatioAnion_Fr.html");
                }
                else if (Langue == 'A')
                {
                    MyWebView.LoadUrl("file:///android_asset/CG/CatioAnion_En.html");
                }
                else if (Langue == 'E')
                {
                    MyWebView.LoadUrl("file:///android_asset/CG/CatioAnion_Es.html");
                }
                else if (Langue == 'D')
                {
                    MyWebView.LoadUrl("file:///android_asset/CG/CatioAnion_Al.html");
                }
                else if (Langue == 'I')
                {
                    MyWebView.LoadUrl("file:///android_asset/CG/CatioAnion_It.html");
                }
                ActionButon(BtnCations, true);
            }
            catch
            { }
        }
        /// <summary>
        /// Page files use the suffixes Fr, En, Es, Al and It for the codes F, A, E, D and I. Langue
        /// only ever holds one of these five codes, so exactly one branch loads a page.
        /// </summary>
        private void BtnFormulechimique_Click(object sender, EventArgs e)
        {
            try
            {
                if (Langue == 'F') { MyWebView.LoadUrl("file:///android_asset/CG/Molecule_Fr.html"); }
                else if (Langue == 'A') { MyWebView.LoadUrl("file:///android_asset/CG/Molecule_En.html"); }
                else if (Langue == 'E') { MyWebView.LoadUrl("file:///android_asset/CG/Molecule_Es.html"); }
                else if (Langue == 'D') { MyWebView.LoadUrl("file:///android_asset/CG/Molecule_Al.html"); }
                else if (Langue == 'I') { MyWebView.LoadUrl("file:///android_asset/CG/Molecule_It.html"); }
                ActionButon(BtnFormulechimique, true);
            }
            catch
            { }
        }

        #endregion

        #region 3) Actions sur les SPINNERS

        /// <summary>
        /// Each item is the language name written in that language. ListLangue_ItemSelected maps
        /// items back to codes by comparing these exact strings, so renaming an item here means
        /// changing it there too.
        /// </summary>
        private void ListDesLangue()
        {
            List<string> items = new List<string>();
            items.Add("Français");
            items.Add("English");
            items.Add("Español");
            items.Add("Deutsch");
            items.Add("Italiano");

            var adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, items);
            spinnerLangue.Adapter = adapter;
            spinnerLangue.ItemSelected += ListLangue_ItemSelected;
        }
        private void ListLangue_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var spinner = (Spinner)sender;
            char Ltemp = 'A';
            // A label that matches none of the five names keeps the default 'A'.
            if (Convert.ToString(spinner.GetItemAtPosition(e.Position)) == "Français") { Ltemp = 'F'; }
            else if (Convert.ToString(spinner.GetItemAtPosition(e.Position)) == "English") { Ltemp = 'A'; }
            else if (Convert.ToString(spinner.GetItemAtPosition(e.Position)) == "Español") { Ltemp = 'E'; }
            else if (Convert.ToString(spinner.GetItemAtPosition(e.Position)) == "Deutsch") { Ltemp = 'D'; }
            else if (Convert.ToString(spinner.GetItemAtPosition(e.Position)) == "Italiano") { Ltemp = 'I'; }

            // Only a real change rebuilds anything, so the event fired for the startup
            // SetSelection, or picking the current language again, leaves the screen as it is. A
            // change rebuilds the texts, resets the info buttons and returns the WebView to the
            // home page.
            if (Langue != Ltemp)
            {
                Langue = Ltemp;
                AffichageTenantCompteLangue();
                ActionButon(BtnInfo, false);
                MyWebView.LoadUrl("file:///android_asset/Acceuil.html");
            }
        }
        /// <summary>
        /// Builds the name spinner: a header entry plus one 'Name (Z e⁻)' entry per Atome record in
        /// tblAtomes.xml, using the name element for Langue. The whole list, header included, is
        /// then sorted.
        /// </summary>
        private void RemplirListNomAtome()
        {
            List<string> itemsC = new List<string>();
            string TypeDesNom = "", TypeClasement = "";

            // TypeDesNom names the XML child element holding the name in the chosen language.
            // TypeClasement is the header text; it holds no parenthesis, so ListAtome_ItemSelected
            // ignores it.
            if (Langue == 'A') { TypeDesNom = "NomEn"; TypeClasement = " - by name"; }
            else if (Langue == 'F') { TypeDesNom = "NomFr"; TypeClasement = " - par nom"; }
            else if (Langue == 'E') { TypeDesNom = "NomEs"; TypeClasement = " - por su nombre"; }
            else if (Langue == 'D') { TypeDesNom = "NomAl"; TypeClasement = " - nach Namen"; }
            else if (Langue == 'I') { TypeDesNom = "NomIt"; TypeClasement = " - per nome"; }

            AssetManager assetManager = Assets;
            itemsC.Add(TypeClasement);

            using var flux = assetManager.Open("tblAtomes.xml");
            XElement xmlDesAtomes = XElement.Load(flux);
            IEnumerable<XElement> childElementDesAtomes = from item in xmlDesAtomes.Elements("Atome") select item;
            foreach (XElement item in childElementDesAtomes)
            {
                // The Id sits between '(' and ' e⁻)', for example 'Sodium (11 e⁻)'.
                // ListAtome_ItemSelected relies on exactly this shape to pull the number back out.
                itemsC.Add(item.Element(TypeDesNom).Value + " (" + item.Element("Id").Value + " e⁻)");
            }
            // List.Sort with no comparer uses the current culture's string comparison, so the
            // order follows the device's language rules.
            itemsC.Sort();

            var adapterC = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, itemsC);
            ListNomAtome.Adapter = adapterC;
            ListNomAtome.ItemSelected += ListAtome_ItemSelected;
        }
        private void ListAtome_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            var spinner = (Spinner)sender;
            string text = Convert.ToString(spinner.GetItemAtPosition(e.Position));
            int i = text.IndexOf('(');
            // The number runs from just after '(' to before the four final characters ' e⁻)'. For
            // 'Sodium (11 e⁻)', length 14 and i = 7, so Substring(8, 14 - 5 - 7) gives '11'. The
            // header has no '(', so i is -1 and the substring is computed but never used.
            text = text.Substring(i + 1, text.Length - 5 - i);
            // i > 0 rejects the header entry, including the selection event caused by
            // SetSelection(0) just below.
            if (i > 0)
            {
                ChercheInfoElement(text);
                // Going back to the header lets the same element be picked again, since the
                // spinner reports only a change of selection.
                ListNomAtome.SetSelection(0);
            }
        }

        #endregion

        #region 4) Actions et calcule sur la taille pour affichage correct des boutons

        /// <summary>
        /// Sizes the four square toolbar buttons (info, back, share, Bibi) from the table's cell
        /// width, a quarter larger than one cell.
        /// </summary>
        private void TailleControl()
        {
            // The table has 18 columns sharing 99% of the screen width. On a 1920 px wide screen,
            // (1920 - 19) / 18 = 105 px per cell, so these buttons come out 105 + 26 = 131 px
            // square.
            int LargeurCase = (Resources.DisplayMetrics.WidthPixels - Resources.DisplayMetrics.WidthPixels / 100) / 18;
            GridLayout.LayoutParams param = new GridLayout.LayoutParams();
            param.Width = LargeurCase + LargeurCase / 4; param.Height = LargeurCase + LargeurCase / 4;
            param.SetGravity(GravityFlags.Center);
            BtnInfo.LayoutParameters = param; BtnRetour.LayoutParameters = param; BtnPartager.LayoutParameters = param; BtnBibi.LayoutParameters = param;
        }
        /// <summary>
        /// Both scroll views are reset through Post, so the scroll is queued behind the layout of
        /// the new element text rather than running before it.
        /// </summary>
        protected void ScrollToZero()
        {
            // scroll to top with delay
            RunOnUiThread(() =>
            {
                Scview1.Post(new Java.Lang.Runnable(() => Scrollit()));
                Scview2.Post(new Java.Lang.Runnable(() => Scrollit()));
            });
        }
        private void Scrollit()
        {
            Scview1.ScrollTo(0, 0);
            Scview2.ScrollTo(0, 0);
        }
        /// <summary>
        /// Turns a Celsius value from the XML into an HTML line giving Celsius, Fahrenheit and
        /// kelvin, each unit in its own color. A value without '°' yields an empty string.
        /// </summary>
        private string ConversionTemperature(string str)
        {
            string ConvertiT = ""; char c = ' '; float F;
            float G = 0; float K = 0;
            // A '~' marks an approximate value. It is blanked out for parsing, and c puts it back
            // in front of each of the three numbers; without it each number gets a leading space.
            if (str.IndexOf('~') != -1)
            { c = '~'; str = str.Replace('~', ' '); }

            int i = str.IndexOf('°');

            if (i != -1)
            {
                // The data is written in the invariant culture (a dot, a plain minus), whatever the
                // device's culture; the result is shown in the device's culture.
                G = Convert.ToSingle(str.Substring(0, str.Length - 2), System.Globalization.CultureInfo.InvariantCulture);
                // For an input such as '-38.83°C', the last two characters (the unit) are dropped,
                // so G = -38.83, F = 9 x -38.83 / 5 + 32 = about -37.89, and K = -38.83 + 273.15 =
                // 234.32.
                F = 9 * G / 5 + 32;
                // G is widened to double for the addition with 273.15, then narrowed back to
                // float.
                K = Convert.ToSingle(G + 273.15);

                ConvertiT = c + G.ToString() + "<FONT COLOR = '#0000FF'> °C </FONT> (" +
                    c + F.ToString() + "<FONT COLOR = '#268800'> °F </FONT>)  (" + c + K.ToString() + "<FONT COLOR = '#FF0000'> K</FONT>) ";
            }
            return ConvertiT;
        }
        /// <summary>
        /// Returns from the detail page to the table. Page 2 keeps its content and is shown again
        /// by the next info or element tap.
        /// </summary>
        private void BtnRetour_Click(object sender, EventArgs e)
        {
            frPage2.Visibility = ViewStates.Invisible;
            frPage1.Visibility = ViewStates.Visible; 
        }
        private void BtnElectron_Click(object sender, EventArgs e)
        {
            try
            {
                if (Langue == 'F') { MyWebView.LoadUrl("file:///android_asset/CG/ElecProtNeur_Fr.html"); }
                else if (Langue == 'A') { MyWebView.LoadUrl("file:///android_asset/CG/ElecProtNeur_En.html"); }
                else if (Langue == 'E') { MyWebView.LoadUrl("file:///android_asset/CG/ElecProtNeur_Es.html"); }
                else if (Langue == 'D') { MyWebView.LoadUrl("file:///android_asset/CG/ElecProtNeur_Al.html"); }
                else if (Langue == 'I') { MyWebView.LoadUrl("file:///android_asset/CG/ElecProtNeur_It.html"); }
                ActionButon(BtnElectron, true);
            }
            catch
            { }
        }
        /// <summary>
        /// Resets all five info buttons to yellow and clickable. When click is true, btn is then
        /// turned green and unclickable, so the open page can't be reloaded by the same button.
        /// Each call also counts one tap toward the interstitial.
        /// </summary>
        private void ActionButon(Button btn, bool click)
        {
            BtnConstant.SetBackgroundResource(Resource.Drawable.MonBtnJaune);
            BtnElectron.SetBackgroundResource(Resource.Drawable.MonBtnJaune);
            BtnCations.SetBackgroundResource(Resource.Drawable.MonBtnJaune);
            BtnFormulechimique.SetBackgroundResource(Resource.Drawable.MonBtnJaune);
            BtnTermiS.SetBackgroundResource(Resource.Drawable.MonBtnJaune);
            BtnConstant.Clickable = true; BtnElectron.Clickable = true; BtnCations.Clickable = true; BtnFormulechimique.Clickable = true; BtnTermiS.Clickable = true;
            if (click)
            {
                btn.Clickable = false;
                btn.SetBackgroundResource(Resource.Drawable.MonBtnVert);
            }
            // Starting from 0, the sixth call finds 5, loads an ad and resets the counter, which
            // the next line raises to 1. After that an ad loads every fifth call, unless OnResume
            // or the timer resets the counter first. Element taps in CliquerSurElement share the
            // same counter.
            if (CompteurPub >= 5)
            {
                LanceLaPub();
            }
            CompteurPub = Convert.ToByte(CompteurPub + 1);
        }

        #endregion

        #region 5) Tous les Btn

        /// <summary>
        /// Every styled block on this screen goes through here. Html.FromHtml turns the FONT, BR,
        /// SUP, U, I, BIG and SMALL tags built elsewhere into styled spans on the TextView.
        /// </summary>
        private void AfficheHTML(TextView txt, string str)
        {
            txt.SetText(Html.FromHtml(str), null);
        }
        private void BtnConstant_Click(object sender, EventArgs e)
        {
            try
            {
                if (Langue == 'F') { MyWebView.LoadUrl("file:///android_asset/CG/Constant_Fr.html"); }
                else if (Langue == 'A') { MyWebView.LoadUrl("file:///android_asset/CG/Constant_En.html"); }
                else if (Langue == 'E') { MyWebView.LoadUrl("file:///android_asset/CG/Constant_Es.html"); }
                else if (Langue == 'D') { MyWebView.LoadUrl("file:///android_asset/CG/Constant_Al.html"); }
                else if (Langue == 'I') { MyWebView.LoadUrl("file:///android_asset/CG/Constant_It.html"); }
                ActionButon(BtnConstant, true);
            }
            catch
            { }
        }

        #endregion

        #region 6) Traçage de L'orbital atomique

        /// <summary>
        /// Draws the shell diagram: q colored rings around a black nucleus disk holding the symbol,
        /// then NbElectron[k] dots on ring k + 1. It reads Symb.Text and NbElectron, so InfoElement
        /// and ElectronParCouche must have set both before this runs.
        /// </summary>
        private void TracerCercles(byte q)
        {
            // H matches the element buttons' row height (screen height / 11), and ring spacing is
            // a quarter of it. On a 1080 px tall screen H = 98 and the spacing is 24 px.
            int H = Resources.DisplayMetrics.HeightPixels / 11;
            Graphique.RemoveAllViewsInLayout();
            // CompteurTrace counts drawings. From the second call on, the previous bitmap, canvas
            // and image view are released before new ones are made.
            if (CompteurTrace != 0)
            {
                bmp.Dispose();
                canvas.Dispose();
                CanvasGraphic.Dispose();
            }
            CompteurTrace++;
            CanvasGraphic = new ImageView(this);
            int P = Resources.DisplayMetrics.WidthPixels / 2;
            // On a 1920 px wide screen P = 960, so the ImageView is Px = 480 px square. The bitmap
            // is 960 / 1.7, rounded to 565 px, and the view's default scaling fits it into the
            // smaller view.
            short Px = Convert.ToInt16(P / 2);
            CanvasGraphic.LayoutParameters = new Android.App.ActionBar.LayoutParams(Px, Px);
            bmp = Bitmap.CreateBitmap(Convert.ToInt16(P / 1.7), Convert.ToInt16(P / 1.7), Bitmap.Config.Argb8888);
            canvas = new Canvas(bmp);
            // P becomes the center's y coordinate, 960 / 4 + 35 = 275, and every circle uses x = P
            // + 20 = 295.
            P = P / 4 + 35;
            Paint cr = new Paint();
            cr.StrokeWidth = 8;
            cr.SetStyle(Paint.Style.Stroke);
            // Ring r has radius (r + 2) x (H / 4) + 5. With H = 98, ring 1 is 77 px and ring 8 is
            // 245 px, reaching x = 540 inside the 565 px bitmap. Ring colors for shells 2 to 8
            // match the shell labels in ElectronParCouche and the subshell colors in
            // ConfigEleRemplace.
            for (byte r = 1; r <= q; r++)
            {
                if (r == 1) cr.Color = Color.ParseColor("#007AFF");
                else if (r == 2) cr.Color = Color.ParseColor("#FF0018");
                else if (r == 3) cr.Color = Color.ParseColor("#268800");
                else if (r == 4) cr.Color = Color.ParseColor("#990042");
                else if (r == 5) cr.Color = Color.ParseColor("#B29400");
                else if (r == 6) cr.Color = Color.ParseColor("#5B7F00");
                else if (r == 7) cr.Color = Color.ParseColor("#686868");
                else if (r == 8) cr.Color = Color.ParseColor("#FF8731");
                canvas.DrawCircle(P + 20, P, (r + 2) * (H / 4) + 5, cr);
            }
            Paint bg = new Paint();
            bg.Color = Color.ParseColor("#000000");
            bg.StrokeWidth = 3;
            // This paint keeps the default fill style, so it draws a solid disk of radius H / 3 at
            // the common center, over which the symbol is written.
            canvas.DrawCircle(P + 20, P, H / 3, bg);
            Paint tr = new Paint();
            tr.Color = Color.ParseColor("#FFFFFF");
            tr.TextSize = 30;
            // The x offset shrinks as the symbol gets longer, keeping one to three characters
            // roughly centered in the disk. A longer symbol is not drawn.
            if (Symb.Text.Length == 1) { canvas.DrawText(Symb.Text, P + 10, P + 7, tr); }
            else if (Symb.Text.Length == 2) { canvas.DrawText(Symb.Text, P + 3, P + 7, tr); }
            else if (Symb.Text.Length == 3) { canvas.DrawText(Symb.Text, P - 1, P + 7, tr); }

            Paint electron = new Paint();
            electron.Color = Color.Black;
            electron.StrokeWidth = 5;
            // j numbers the rings from 1 alongside ii. Dots use (j + 2) x H / 4 without the extra
            // 5 px, so they sit a few pixels inside the ring: 73 px against 77 px for ring 1 when
            // H = 98.
            double B = 18; byte j = 1; float Ta = 0;
            for (byte ii = 0; ii <= 7; ii++)
            {
                B = NbElectron[ii];
                // A zero count ends the drawing. ElectronParCouche clears all eight entries first,
                // so the first unused shell marks the end.
                if (B == 0) break;
                // Ta is half the count, so the angle pi x a / Ta equals 2 pi x a / B and spreads B
                // dots evenly; for B = 8 the step is 45 degrees. The loop runs a = 0 to B, and a =
                // B lands on the same point as a = 0.
                Ta = Convert.ToSingle(B / 2);
                for (int a = 0; a <= B; a++)
                {
                    canvas.DrawCircle(
                            Convert.ToInt16(P + 20 + (j + 2) * H / 4 * Math.Cos(Math.PI * a / Ta)), Convert.ToInt16(P + (j + 2) * H / 4 * Math.Sin(Math.PI * a / Ta)), 8, electron);
                }
                j = Convert.ToByte(j + 1);
            }
            CanvasGraphic.SetImageBitmap(bmp);
            Graphique.AddView(CanvasGraphic);
        }

        #endregion

        #region 7) Affection des cases de la classification

        /// <summary>
        /// Builds the header row of group labels in the older A/B naming. There are 16 labels for
        /// 18 groups: 'VIIIB' at index 7 is three cells wide to span groups 8 to 10, so by width
        /// the labels after it sit above groups 11 to 18.
        /// </summary>
        private void AffecteNuRomain()
        {
            int LargeurCase = (Resources.DisplayMetrics.WidthPixels - Resources.DisplayMetrics.WidthPixels / 100) / 18;
            for (byte i = 0; i <= 15; i++)
            {
                GridLayout.LayoutParams param = new GridLayout.LayoutParams();
                if (i == 7) param.Width = 3 * LargeurCase; else param.Width = LargeurCase;
                param.Height = LargeurCase / 3;
                TextView tv = new TextView(this);
                tv.SetBackgroundResource(Resource.Drawable.MaBordure);
                tv.Gravity = GravityFlags.Center;
                tv.TextSize = 8;
                tv.SetTextColor(Android.Graphics.Color.ParseColor("#000000"));
                if (i == 0) tv.Text = "IA";
                else if (i == 1) tv.Text = "IIA";
                else if (i == 2) tv.Text = "IIIB";
                else if (i == 3) tv.Text = "IVB";
                else if (i == 4) tv.Text = "VB";
                else if (i == 5) tv.Text = "VIB";
                else if (i == 6) tv.Text = "VIIB";
                else if (i == 7) tv.Text = "VIIIB";
                else if (i == 8) tv.Text = "IB";
                else if (i == 9) tv.Text = "IIB";
                else if (i == 10) tv.Text = "IIIA";
                else if (i == 11) tv.Text = "IVA";
                else if (i == 12) tv.Text = "VA";
                else if (i == 13) tv.Text = "VIA";
                else if (i == 14) tv.Text = "VIIA";
                else if (i == 15) tv.Text = "VIIIA";
                param.ColumnSpec = GridLayout.InvokeSpec(i);
                param.RowSpec = GridLayout.InvokeSpec(0);
                tv.LayoutParameters = param;
                GridRomain.AddView(tv);
            }
        }
        /// <summary>
        /// Numbers the columns 1 to 18 above the table, each label one cell wide and a third of a
        /// cell tall.
        /// </summary>
        private void AffecteGroupe()
        {
            int LargeurCase = (Resources.DisplayMetrics.WidthPixels - Resources.DisplayMetrics.WidthPixels / 100) / 18;
            for (byte i = 0; i <= 17; i++)
            {
                GridLayout.LayoutParams param = new GridLayout.LayoutParams();
                param.Width = LargeurCase; param.Height = LargeurCase / 3;
                TextView tv = new TextView(this);
                tv.Gravity = GravityFlags.Center;
                tv.TextSize = 8;
                tv.SetTextColor(Android.Graphics.Color.ParseColor("#000000"));
                tv.Text = Convert.ToString(i + 1);
                param.ColumnSpec = GridLayout.InvokeSpec(i);
                param.RowSpec = GridLayout.InvokeSpec(0);
                tv.LayoutParameters = param;
                GridGroupe.AddView(tv);
            }
        }
        /// <summary>
        /// Formats a group number as 'n  (label)', so 14 gives '14  (IVA)'; groups 8, 9 and 10
        /// share 'VIIIB'. The value 99 gives ' -', and any other number outside 1 to 18 gives 'n
        /// ()'.
        /// </summary>
        private string FonctionGroupe(byte i)
        {
            string iAlpha = "";
            if (i == 1) iAlpha = "IA";
            else if (i == 2) iAlpha = "IIA";
            else if (i == 3) iAlpha = "IIIB";
            else if (i == 4) iAlpha = "IVB";
            else if (i == 5) iAlpha = "VB";
            else if (i == 6) iAlpha = "VIB";
            else if (i == 7) iAlpha = "VIIB";
            else if (i == 8) iAlpha = "VIIIB";
            else if (i == 9) iAlpha = "VIIIB";
            else if (i == 10) iAlpha = "VIIIB";
            else if (i == 11) iAlpha = "IB";
            else if (i == 12) iAlpha = "IIB";
            else if (i == 13) iAlpha = "IIIA";
            else if (i == 14) iAlpha = "IVA";
            else if (i == 15) iAlpha = "VA";
            else if (i == 16) iAlpha = "VIA";
            else if (i == 17) iAlpha = "VIIA";
            else if (i == 18) iAlpha = "VIIIA";
            iAlpha = i + "  (" + iAlpha + ")";
            if (i == 99) iAlpha = " -";
            return iAlpha;
        }
        /// <summary>
        /// Numbers the rows 1 to 8 in a narrow column, a fifth of a cell wide and one cell tall.
        /// </summary>
        private void AffectePeriode()
        {
            int LargeurCase = (Resources.DisplayMetrics.WidthPixels - Resources.DisplayMetrics.WidthPixels / 100) / 18;
            for (byte i = 0; i <= 7; i++)
            {
                GridLayout.LayoutParams param = new GridLayout.LayoutParams();
                param.Height = LargeurCase; param.Width = LargeurCase / 5;
                TextView tv = new TextView(this);
                tv.Gravity = GravityFlags.Center;
                tv.TextSize = 8;
                tv.SetTextColor(Android.Graphics.Color.ParseColor("#000000"));
                tv.Text = Convert.ToString(i + 1);
                param.ColumnSpec = GridLayout.InvokeSpec(0);
                param.RowSpec = GridLayout.InvokeSpec(i);
                tv.LayoutParameters = param;
                GridPeriode.AddView(tv);
            }
        }
        private string FamilleMultilangue(string str)
        {
            string Resulta = "";
            //_______________________Statisration des élément dans les tableaux
            // les Metaluax alcaline
            string Rmetaux_alcaline = "  Alkali metal";
            //les metaux pauvres
            string Rmetaux_pauvre = " Post-transition metal";
            //Halogene
            string RHalogene = " halogens";
            //Gazreaux
            string RGazRares = " Noble gas";
            // les Metaluax alcalinotereaux
            string Rmetaux_alcalino_terreaux = " Alkaline earth metal";
            // les non métaux
            string RnonMetaux = " Reactive nonmetal";
            //Les métaux de transition
            string RMétaux_transition = " Transition metal";
            // Metalloides semi métaux
            string RMetalloides_semi_metaux = " Metalloid";
            // Lanthanide
            string RLanthanide = "  Lanthanide";
            // Actinide
            string RActinide = " Actinide";
            // New item
            string RNewItems = " New items";

            if (Langue == 'F')
            {
                Rmetaux_alcaline = "  Métaux Alcaline";
                Rmetaux_pauvre = " Métaux pauvres";
                RHalogene = " Halogènes";
                RGazRares = " Gaz rares (gaz nobles)";
                Rmetaux_alcalino_terreaux = " Métaux Alcalino-Terreux";
                RnonMetaux = " Nom métaux";
                RMétaux_transition = " Metaux de Transition";
                RMetalloides_semi_metaux = " Métalloïdes";
                RLanthanide = " Lanthanides";
                RActinide = " Actinides";
                RNewItems = " Nouveaux élèments";
            }
            else if (Langue == 'D')
            {
                Rmetaux_alcaline = "  Alkalimetalle";
                Rmetaux_pauvre = " Metalle";
                RHalogene = " Halogene";
                RGazRares = " Edelgase ";
                Rmetaux_alcalino_terreaux = " Erdalkalimetalle";
                RnonMetaux = " Nichtmetalle";
                RMétaux_transition = " Übergangsmetalle";
                RMetalloides_semi_metaux = " Halbmetalle";
                RLanthanide = " Lanthanoide";
                RActinide = " Actinoide";
                RNewItems = " New items";
            }
            else if (Langue == 'E')
            {
                Rmetaux_alcaline = "  Metales alcalinos";
                Rmetaux_pauvre = " Metales del bloque p";
                RHalogene = " Halógenos";
                RGazRares = " Gases nobles";
                Rmetaux_alcalino_terreaux = " Metales alcalinotérreos";
                RnonMetaux = " No metales";
                RMétaux_transition = " Metales de transición";
                RMetalloides_semi_metaux = " Metaloides";
                RLanthanide = " Lantánidos";
                RActinide = " Actínidos";
                RNewItems = " Nuevos elementos";
            }
            else if (Langue == 'I')
            {
                Rmetaux_alcaline = "  Metalli alcalini";
                Rmetaux_pauvre = " Metalli del blocco p";
                RHalogene = " Alogeni";
                RGazRares = " Gas nobili";
                Rmetaux_alcalino_terreaux = " Metalli alcalino terrosi";
                RnonMetaux = " Non metalli";
                RMétaux_transition = " Metalli di transizione";
                RMetalloides_semi_metaux = "Semimetalli (metalloidi)";
                RLanthanide = " Lantanidi";
                RActinide = " Attinoidi";
                RNewItems = " Nuovi elementi";
            }

            if (str == "MetauxAlcaline") { Resulta = Rmetaux_alcaline; }
            else if (str == "MetauxPauvre") { Resulta = Rmetaux_pauvre; }
            else if (str == "Halogene") { Resulta = RHalogene; }
            else if (str == "GazRares") { Resulta = RGazRares; }
            else if (str == "MetauxAlcalinoTerreaux") { Resulta = Rmetaux_alcalino_terreaux; }
            else if (str == "NonMetaux") { Resulta = RnonMetaux; }
            else if (str == "MetauxTransition") { Resulta = RMétaux_transition; }
            else if (str == "Metalloides") { Resulta = RMetalloides_semi_metaux; }
            else if (str == "Lanthanides") { Resulta = RLanthanide; }
            else if (str == "Actinides") { Resulta = RActinide; }
            else if (str == "NouveauxElelemts") { Resulta = RNewItems; }

            return Resulta;
        }
        /// <summary>
        /// Rebuilds the color legend. The first column holds five families; the second holds five
        /// more at half a cell narrower; the new-elements entry sits alone at column 2, row 0. Each
        /// entry pairs a family name with the drawable ColorElement gives that family's cells.
        /// </summary>
        private void Legende()
        {
            // Clearing first matters because this runs on every language change; without it the
            // entries would be added again.
            GridLegend.RemoveAllViewsInLayout();
            // Unlike the table, the width here is the screen width / 18 with no 1% margin. For
            // 1920 px that is 106 px, giving entries 424 px wide in the first column and 371 px in
            // the others.
            int LargeurCase = Resources.DisplayMetrics.WidthPixels / 18;
            for (byte i = 0; i <= 4; i++)
            {
                MyLegende t = new MyLegende(this);
                GridLayout.LayoutParams p = new GridLayout.LayoutParams();
                p.Width = 4 * LargeurCase; p.Height = LargeurCase / 2;
                if (i == 0) { t.LeText = FamilleMultilangue("MetauxAlcaline"); t.ColorBtn = Resource.Drawable.F1; }
                if (i == 1) { t.LeText = FamilleMultilangue("MetauxPauvre"); t.ColorBtn = Resource.Drawable.F5; }
                if (i == 2) { t.LeText = FamilleMultilangue("Halogene"); t.ColorBtn = Resource.Drawable.F11; }
                if (i == 3) { t.LeText = FamilleMultilangue("GazRares"); t.ColorBtn = Resource.Drawable.F15; }
                if (i == 4) { t.LeText = FamilleMultilangue("MetauxAlcalinoTerreaux"); t.ColorBtn = Resource.Drawable.F2; }
                p.ColumnSpec = GridLayout.InvokeSpec(0); p.RowSpec = GridLayout.InvokeSpec(i);
                t.LayoutParameters = p;
                GridLegend.AddView(t);
            }

            for (byte i = 0; i <= 5; i++)
            {
                MyLegende t = new MyLegende(this);
                GridLayout.LayoutParams p = new GridLayout.LayoutParams();
                p.Width = 4 * LargeurCase - (LargeurCase / 2);
                p.Height = LargeurCase / 2;
                if (i == 0) { t.LeText = FamilleMultilangue("NonMetaux"); t.ColorBtn = Resource.Drawable.F20; }
                else if (i == 1) { t.LeText = FamilleMultilangue("MetauxTransition"); t.ColorBtn = Resource.Drawable.F21; }
                else if (i == 2) { t.LeText = FamilleMultilangue("Metalloides"); t.ColorBtn = Resource.Drawable.F22; }
                else if (i == 3) { t.LeText = FamilleMultilangue("Lanthanides"); t.ColorBtn = Resource.Drawable.F18; }
                else if (i == 4) { t.LeText = FamilleMultilangue("Actinides"); t.ColorBtn = Resource.Drawable.F6; }
                else if (i == 5) { t.LeText = FamilleMultilangue("NouveauxElelemts"); t.ColorBtn = Resource.Drawable.F4; }
                if (i == 5) { p.ColumnSpec = GridLayout.InvokeSpec(2); p.RowSpec = GridLayout.InvokeSpec(0); }
                else { p.ColumnSpec = GridLayout.InvokeSpec(1); p.RowSpec = GridLayout.InvokeSpec(i); }
                t.LayoutParameters = p;
                GridLegend.AddView(t);
            }
        }
        /// <summary>
        /// Maps an atomic number to its localized family name. The number lists must stay in step
        /// with ColorElement, which uses the same partition for cell colors. Tests run in order and
        /// the first match wins; a number in no list, such as 21 to 30, falls to transition metals.
        /// </summary>
        private string Famille(int Id)
        {
            string Ch = "";
            if (Id == 2 || Id == 10 || Id == 18 || Id == 36 || Id == 54 || Id == 86 || Id == 118) { Ch = FamilleMultilangue("GazRares"); }
            else if (Id == 1 || Id == 6 || Id == 7 || Id == 8 || Id == 15 || Id == 16 || Id == 34) { Ch = FamilleMultilangue("NonMetaux"); }
            else if (Id == 9 || Id == 17 || Id == 35 || Id == 53 || Id == 85 || Id == 117) { Ch = FamilleMultilangue("Halogene"); }
            else if (Id == 3 || Id == 11 || Id == 19 || Id == 37 || Id == 55 || Id == 87) { Ch = FamilleMultilangue("MetauxAlcaline"); }
            else if (Id == 4 || Id == 12 || Id == 20 || Id == 38 || Id == 56 || Id == 88) { Ch = FamilleMultilangue("MetauxAlcalinoTerreaux"); }
            else if (Id == 5 || Id == 14 || Id == 32 || Id == 33 || Id == 51 || Id == 52 || Id == 84) { Ch = FamilleMultilangue("Metalloides"); }
            else if (Id == 13 || Id == 31 || Id == 49 || Id == 50 || Id == 81 || Id == 82 || Id == 83 || Id == 113 || Id == 114 || Id == 115 || Id == 116) { Ch = FamilleMultilangue("MetauxPauvre"); }
            else if (Id >= 57 & Id <= 71) { Ch = FamilleMultilangue("Lanthanides"); }
            else if (Id >= 89 & Id <= 103) { Ch = FamilleMultilangue("Actinides"); }
            else if (Id == 119 || Id == 120) { Ch = FamilleMultilangue("NouveauxElelemts"); }
            else if (Id >= 121 & Id <= 126) { Ch = FamilleMultilangue("NouveauxElelemts"); }
            else { Ch = FamilleMultilangue("MetauxTransition"); }
            return Ch;
        }

        #endregion

        #region 8) Montage de la configuration electronique

        /// <summary>
        /// Wraps the electron count after each subshell letter c in SUP tags. Each letter is
        /// replaced by an uppercase placeholder ('SS' for s, then 'P', 'D', 'F'), so the next
        /// search for the lowercase letter skips subshells already handled. ConfigElectronique
        /// lowers the placeholders afterwards.
        /// </summary>
        private string TraitementExposant(string str, char c)
        {
            int j = 0; int i = 0; string Exposant = ""; string R = str; int LS = str.Length;
            bool PasFini = false;
            while (PasFini == false)
            {
                j = R.IndexOf(c);
                if (j != -1)
                {
                    PasFini = false;
                    i = R.IndexOf(' ', j);
                    // Without a following space, the count runs to the end of the string. For
                    // '[He] 2s1' with c = 's', j = 6 and Substring(7, 8 - 1 - 6) gives '1'.
                    if (i != -1)
                    { Exposant = str.Substring(j + 1, i - j); }
                    else
                    { Exposant = str.Substring(j + 1, LS - 1 - j); }
                    // With c = 's' on '1s2 2s2 2p6 ', j = 1 and the next space is at 3, so
                    // Exposant = '2 ' including its space. Replace changes every 's2 ' at once,
                    // giving '1SS<SUP>2 </SUP>2SS<SUP>2 </SUP>2p6 '. No lowercase 's' is left, so
                    // the next pass ends the loop.
                    if (c == 's') { R = R.Replace("s" + Exposant, "SS<SUP>" + Exposant + "</SUP>"); }
                    else if (c == 'p') { R = R.Replace("p" + Exposant, "P<SUP>" + Exposant + "</SUP>"); }
                    else if (c == 'd') { R = R.Replace("d" + Exposant, "D<SUP>" + Exposant + "</SUP>"); }
                    else if (c == 'f') { R = R.Replace("f" + Exposant, "F<SUP>" + Exposant + "</SUP>"); }
                }
                else
                    PasFini = true;
            }
            return R;
        }
        /// <summary>
        /// Expands the noble-gas core of an already formatted configuration into its full subshell
        /// list, then colors each subshell by shell number. Only the first core found is replaced,
        /// checked in the order He, Ne, Ar, Kr, Xe, Rn, Og. With no core at all, L stays empty and
        /// the method returns an empty string.
        /// </summary>
        private string ConfigEleRemplace(string str)
        {
            string L = "";
            // Each core goes through ConfigElectronique so its counts get SUP tags like the rest.
            // For example, '[He] 2s<SUP>1</SUP>' becomes '1s<SUP>2 </SUP> 2s<SUP>1</SUP>'.
            if (str.IndexOf("[He]") != -1) { L = str.Replace("[He]", ConfigElectronique("1s2 ")); }
            else if (str.IndexOf("[Ne]") != -1) { L = str.Replace("[Ne]", ConfigElectronique("1s2 2s2 2p6 ")); }
            else if (str.IndexOf("[Ar]") != -1) { L = str.Replace("[Ar]", ConfigElectronique("1s2 2s2 2p6 3s2 3p6 ")); }
            else if (str.IndexOf("[Kr]") != -1) { L = str.Replace("[Kr]", ConfigElectronique("1s2 2s2 2p6 3s2 3p6 3d10 4s2 4p6 ")); }
            else if (str.IndexOf("[Xe]") != -1) { L = str.Replace("[Xe]", ConfigElectronique("1s2 2s2 2p6 3s2 3p6 3d10 4s2 4p6 4d10 5s2 5p6 ")); }
            else if (str.IndexOf("[Rn]") != -1) { L = str.Replace("[Rn]", ConfigElectronique("1s2 2s2 2p6 3s2 3p6 3d10 4s2 4p6 4d10 5s2 5p6 4f14 5d10 6s2 6p6 ")); }
            else if (str.IndexOf("[Og]") != -1) { L = str.Replace("[Og]", ConfigElectronique("1s2 2s2 2p6 3s2 3p6 3d10 4s2 4p6 4d10 5s2 5p6 4f14 5d10 6s2 6p6 5f14 6d10 7s2 7p6 ")); }
            // Changement de couleur :
            L = L.Replace("1s", "<FONT COLOR ='#0018A5'>1s</FONT>");
            // From shell 2 on, the colors match the rings in TracerCercles; '1s' uses the K color
            // from ElectronParCouche instead.
            L = L.Replace("2s", "<FONT COLOR ='#FF0018'>2s</FONT>"); L = L.Replace("2p", "<FONT COLOR ='#FF0018'>2p</FONT>");
            L = L.Replace("3s", "<FONT COLOR ='#268800'>3s</FONT>"); L = L.Replace("3p", "<FONT COLOR ='#268800'>3p</FONT>"); L = L.Replace("3d", "<FONT COLOR ='#268800'>3d</FONT>");
            L = L.Replace("4s", "<FONT COLOR ='#990042'>4s</FONT>"); L = L.Replace("4p", "<FONT COLOR ='#990042'>4p</FONT>"); L = L.Replace("4d", "<FONT COLOR ='#990042'>4d</FONT>"); L = L.Replace("4f", "<FONT COLOR ='#990042'>4f</FONT>");
            L = L.Replace("5s", "<FONT COLOR ='#B29400'>5s</FONT>"); L = L.Replace("5p", "<FONT COLOR ='#B29400'>5p</FONT>"); L = L.Replace("5d", "<FONT COLOR ='#B29400'>5d</FONT>"); L = L.Replace("5f", "<FONT COLOR ='#B29400'>5f</FONT>"); L = L.Replace("5g", "<FONT COLOR ='#B29400'>5g</FONT>");
            L = L.Replace("6s", "<FONT COLOR ='#5B7F00'>6s</FONT>"); L = L.Replace("6p", "<FONT COLOR ='#5B7F00'>6p</FONT>"); L = L.Replace("6d", "<FONT COLOR ='#5B7F00'>6d</FONT>"); L = L.Replace("6f", "<FONT COLOR ='#5B7F00'>6f</FONT>");
            L = L.Replace("7s", "<FONT COLOR ='#686868'>7s</FONT>"); L = L.Replace("7p", "<FONT COLOR ='#686868'>7p</FONT>");
            L = L.Replace("8s", "<FONT COLOR ='#FF8731'>8s</FONT>"); L = L.Replace("8p", "<FONT COLOR ='#FF8731'>8p</FONT>");
            return L;
        }
        /// <summary>
        /// Turns a configuration such as '[He] 2s1' into '[He] 2s&lt;SUP&gt;1&lt;/SUP&gt;' by
        /// running TraitementExposant for s, p, d and f in turn, then lowering the placeholders.
        /// </summary>
        private string ConfigElectronique(string str)
        {
            string retour = str;
            if (str.IndexOf('s') != -1) { retour = TraitementExposant(retour, 's'); }
            if (str.IndexOf('p') != -1) { retour = TraitementExposant(retour, 'p'); }
            if (str.IndexOf('d') != -1) { retour = TraitementExposant(retour, 'd'); }
            if (str.IndexOf('f') != -1) { retour = TraitementExposant(retour, 'f'); }
            // Because the s placeholder is 'SS' rather than a single 'S', lowering it leaves the S
            // of each SUP tag alone. Lowering 'P' does turn each '<SUP>' into '<SUp>';
            // Html.FromHtml matches tag names without regard to case, so the superscripts still
            // render.
            retour = retour.Replace("SS", "s"); retour = retour.Replace("P", "p"); retour = retour.Replace("D", "d"); retour = retour.Replace("F", "f");
            return retour;
        }

        #endregion

        #region 9) Affectation des cases de l'element

        /// <summary>
        /// Returns the background drawable for an atomic number's family. It uses the same number
        /// lists, in the same order, as Famille, and Legende pairs each drawable with its family
        /// name.
        /// </summary>
        private int ColorElement(int Id)
        {
            int ResColor = 0;
            if (Id == 2 || Id == 10 || Id == 18 || Id == 36 || Id == 54 || Id == 86 || Id == 118) { ResColor = Resource.Drawable.F15; }
            else if (Id == 1 || Id == 6 || Id == 7 || Id == 8 || Id == 15 || Id == 16 || Id == 34) { ResColor = Resource.Drawable.F20; }
            else if (Id == 9 || Id == 17 || Id == 35 || Id == 53 || Id == 85 || Id == 117) { ResColor = Resource.Drawable.F11; }
            else if (Id == 3 || Id == 11 || Id == 19 || Id == 37 || Id == 55 || Id == 87) { ResColor = Resource.Drawable.F1; }
            else if (Id == 4 || Id == 12 || Id == 20 || Id == 38 || Id == 56 || Id == 88) { ResColor = Resource.Drawable.F2; }
            else if (Id == 5 || Id == 14 || Id == 32 || Id == 33 || Id == 51 || Id == 52 || Id == 84) { ResColor = Resource.Drawable.F22; }
            else if (Id == 13 || Id == 31 || Id == 49 || Id == 50 || Id == 81 || Id == 82 || Id == 83 || Id == 113 || Id == 114 || Id == 115 || Id == 116) { ResColor = Resource.Drawable.F5; }
            else if (Id >= 57 & Id <= 71) { ResColor = Resource.Drawable.F18; }
            else if (Id >= 89 & Id <= 103) { ResColor = Resource.Drawable.F6; }
            else if (Id == 119 || Id == 120) { ResColor = Resource.Drawable.F4; }
            else if (Id >= 121 & Id <= 126) { ResColor = Resource.Drawable.F4; }
            else { ResColor = Resource.Drawable.F21; }
            return ResColor;
        }
        /// <summary>
        /// Places one MyBtn per element in an 18-column grid, each cell LargeurCase wide and
        /// Hauteur (screen height / 11) tall. Each button gets its atomic number as MyId and its
        /// symbol from ChercheSymbole, and every one is wired to CliquerSurElement. Rows 5 and 6
        /// keep column 2 for a series placeholder, and the series themselves go into PetitGrid.
        /// </summary>
        private void AffectElement()
        {
            int LargeurCase = (Resources.DisplayMetrics.WidthPixels - Resources.DisplayMetrics.WidthPixels / 100) / 18;
            int Hauteur = Resources.DisplayMetrics.HeightPixels / 11;

            MyBtn lbtn;
            GridLayout.LayoutParams param;
            string E;
            // ligne1
            for (byte i = 1; i <= 2; i++)
            {
                param = new GridLayout.LayoutParams();
                param.Width = LargeurCase; param.Height = Hauteur;
                lbtn = new MyBtn(this);
                lbtn.NbElectron = "  " + Convert.ToString(i);
                lbtn.MyId = i;
                // Row 0 holds only atomic number 1 in column 0 and 2 in column 17.
                if (i == 1) { lbtn.Symbole = "H"; param.ColumnSpec = GridLayout.InvokeSpec(0); }
                else { lbtn.Symbole = "He"; param.ColumnSpec = GridLayout.InvokeSpec(17); }
                lbtn.LayoutParameters = param;
                lbtn.SetBackgroundResource(ColorElement(lbtn.MyId));
                lbtn.Cliquer += CliquerSurElement;
                GrandGrid.AddView(lbtn);
            }

            // ligne 2
            E = "";
            for (byte i = 3; i <= 10; i++)
            {
                E = ChercheSymbole(Convert.ToString(i));
                param = new GridLayout.LayoutParams();
                param.Width = LargeurCase; param.Height = Hauteur;
                lbtn = new MyBtn(this);
                lbtn.NbElectron = "  " + Convert.ToString(i);
                lbtn.MyId = i;
                lbtn.Symbole = E;
                // Row 1: atomic numbers 3 and 4 take columns 0 and 1, and 5 to 10 jump to columns
                // 12 to 17 (i + 7).
                if (i == 3 || i == 4) { param.ColumnSpec = GridLayout.InvokeSpec((i - 3)); }
                else { param.ColumnSpec = GridLayout.InvokeSpec(i + 7); }
                param.RowSpec = GridLayout.InvokeSpec(1);
                lbtn.LayoutParameters = param;
                lbtn.SetBackgroundResource(ColorElement(lbtn.MyId));
                lbtn.Cliquer += CliquerSurElement;
                GrandGrid.AddView(lbtn);
            }

            // ligne 3
            for (byte i = 11; i <= 18; i++)
            {
                E = ChercheSymbole(Convert.ToString(i));
                param = new GridLayout.LayoutParams();
                param.Width = LargeurCase; param.Height = Hauteur;
                lbtn = new MyBtn(this);
                lbtn.NbElectron = "  " + Convert.ToString(i);
                lbtn.MyId = i;
                lbtn.Symbole = E;
                // Row 2 keeps the same gap: 11 and 12 take columns 0 and 1, and 13 to 18 land in
                // columns 12 to 17 (i - 1).
                if (i == 11 || i == 12) { param.ColumnSpec = GridLayout.InvokeSpec((i - 11)); }
                else { param.ColumnSpec = GridLayout.InvokeSpec(i - 1); }
                param.RowSpec = GridLayout.InvokeSpec(2);
                lbtn.LayoutParameters = param;
                lbtn.SetBackgroundResource(ColorElement(lbtn.MyId));
                lbtn.Cliquer += CliquerSurElement;
                GrandGrid.AddView(lbtn);
            }

            // ligne 4
            for (byte i = 19; i <= 36; i++)
            {
                E = ChercheSymbole(Convert.ToString(i));
                param = new GridLayout.LayoutParams();
                param.Width = LargeurCase; param.Height = Hauteur;
                lbtn = new MyBtn(this);
                lbtn.NbElectron = "  " + Convert.ToString(i);
                lbtn.MyId = i;
                lbtn.Symbole = E;
                // Rows 3 and 4 are full: atomic numbers 19 to 36 and 37 to 54 fill columns 0 to 17
                // in order.
                param.ColumnSpec = GridLayout.InvokeSpec(i - 19);
                param.RowSpec = GridLayout.InvokeSpec(3);
                lbtn.LayoutParameters = param;
                lbtn.SetBackgroundResource(ColorElement(lbtn.MyId));
                lbtn.Cliquer += CliquerSurElement;
                GrandGrid.AddView(lbtn);
            }
            // ligne 5
            for (byte i = 37; i <= 54; i++)
            {
                E = ChercheSymbole(Convert.ToString(i));
                param = new GridLayout.LayoutParams();
                param.Width = LargeurCase; param.Height = Hauteur;
                lbtn = new MyBtn(this);
                lbtn.NbElectron = "  " + Convert.ToString(i);
                lbtn.MyId = i;
                lbtn.Symbole = E;
                param.ColumnSpec = GridLayout.InvokeSpec(i - 37);
                param.RowSpec = GridLayout.InvokeSpec(4);
                lbtn.LayoutParameters = param;
                lbtn.SetBackgroundResource(ColorElement(lbtn.MyId));
                lbtn.Cliquer += CliquerSurElement;
                GrandGrid.AddView(lbtn);
            }
            // ligne 6
            for (byte i = 55; i <= 57; i++)
            {
                E = ChercheSymbole(Convert.ToString(i));
                param = new GridLayout.LayoutParams();
                param.Width = LargeurCase; param.Height = Hauteur;
                lbtn = new MyBtn(this);
                // Column 2 of row 5 holds no element: i = 57 makes the 'La-Lu' placeholder, and
                // atomic number 57 itself is placed in PetitGrid.
                if (i == 55 || i == 56)
                {
                    lbtn.NbElectron = "  " + Convert.ToString(i);
                    lbtn.MyId = i;
                    lbtn.Symbole = E;
                    lbtn.SetBackgroundResource(ColorElement(lbtn.MyId));
                    lbtn.Cliquer += CliquerSurElement;
                    param.ColumnSpec = GridLayout.InvokeSpec(i - 55);
                    param.RowSpec = GridLayout.InvokeSpec(5);
                    lbtn.LayoutParameters = param;
                    GrandGrid.AddView(lbtn);
                }
                else
                {
                    TextView lS = new TextView(this);
                    lS.Text = "57-71\nLa-Lu"; lS.TextSize = 10; lS.SetTextColor(Android.Graphics.Color.Black); lS.Gravity = GravityFlags.Center;
                    lS.SetBackgroundResource(Resource.Drawable.F18);
                    param.ColumnSpec = GridLayout.InvokeSpec(i - 55); param.RowSpec = GridLayout.InvokeSpec(5);
                    lS.LayoutParameters = param;
                    GrandGrid.AddView(lS);
                }
            }

            for (byte i = 58; i <= 72; i++)
            {
                // Here i is the column plus 55 and the atomic number is i + 14. So i = 58 puts 72
                // in column 3, and i = 72 puts 86 in column 17.
                E = ChercheSymbole(Convert.ToString(i + 14));
                param = new GridLayout.LayoutParams();
                param.Width = LargeurCase; param.Height = Hauteur;
                lbtn = new MyBtn(this);
                lbtn.NbElectron = "  " + Convert.ToString(i + 14);
                lbtn.MyId = Convert.ToByte(i + 14);
                lbtn.Symbole = E;
                param.ColumnSpec = GridLayout.InvokeSpec(i - 55); param.RowSpec = GridLayout.InvokeSpec(5);
                lbtn.LayoutParameters = param;
                lbtn.SetBackgroundResource(ColorElement(lbtn.MyId));
                lbtn.Cliquer += CliquerSurElement;
                GrandGrid.AddView(lbtn);
            }

            // ligne 7
            for (byte i = 73; i <= 75; i++)
            {
                E = ChercheSymbole(Convert.ToString(i + 14));
                param = new GridLayout.LayoutParams();
                param.Width = LargeurCase; param.Height = Hauteur;
                lbtn = new MyBtn(this);
                // Row 6 repeats the pattern: 87 and 88 take columns 0 and 1, and i = 75 makes the
                // 'Ac-Lr' placeholder in column 2.
                if (i == 73 || i == 74)
                {
                    lbtn.NbElectron = "  " + Convert.ToString(i + 14);
                    lbtn.MyId = Convert.ToByte(i + 14);
                    lbtn.Symbole = E;
                    lbtn.SetBackgroundResource(ColorElement(lbtn.MyId));
                    lbtn.Cliquer += CliquerSurElement;
                    param.ColumnSpec = GridLayout.InvokeSpec(i - 73); param.RowSpec = GridLayout.InvokeSpec(6);
                    lbtn.LayoutParameters = param;
                    GrandGrid.AddView(lbtn);
                }
                else
                {
                    TextView lS = new TextView(this);
                    lS.Text = "89-103\nAc-Lr"; lS.TextSize = 10; lS.SetTextColor(Android.Graphics.Color.Black); lS.Gravity = GravityFlags.Center;
                    lS.SetBackgroundResource(Resource.Drawable.F6);
                    param.ColumnSpec = GridLayout.InvokeSpec(i - 73); param.RowSpec = GridLayout.InvokeSpec(6);
                    lS.LayoutParameters = param; GrandGrid.AddView(lS);
                }
            }

            for (byte i = 76; i <= 90; i++)
            {
                // Row 6 continues with atomic number i + 28 at column i - 73. So i = 76 puts 104
                // in column 3, and i = 90 puts 118 in column 17.
                E = ChercheSymbole(Convert.ToString(i + 28));
                param = new GridLayout.LayoutParams();
                param.Width = LargeurCase; param.Height = Hauteur;
                lbtn = new MyBtn(this);
                lbtn.NbElectron = "  " + Convert.ToString(i + 28);
                lbtn.MyId = Convert.ToByte(i + 28);
                lbtn.Symbole = E;
                param.ColumnSpec = GridLayout.InvokeSpec(i - 73); param.RowSpec = GridLayout.InvokeSpec(6);
                lbtn.LayoutParameters = param;
                lbtn.SetBackgroundResource(ColorElement(lbtn.MyId));
                lbtn.Cliquer += CliquerSurElement;
                GrandGrid.AddView(lbtn);
            }

            // An arrow, half a cell wide, in column 0 of each PetitGrid row points from the
            // placeholders to the series.
            TextView tvCase = new TextView(this);
            tvCase.Text = "↳"; tvCase.TextSize = 16;
            param = new GridLayout.LayoutParams();
            param.Width = LargeurCase / 2; param.Height = Hauteur;
            tvCase.Gravity = GravityFlags.CenterVertical;
            param.ColumnSpec = GridLayout.InvokeSpec(0); param.RowSpec = GridLayout.InvokeSpec(0);
            tvCase.LayoutParameters = param;
            PetitGrid.AddView(tvCase);

            // Atomic numbers 57 to 71 fill columns 1 to 15 of PetitGrid row 0. The drawable is set
            // directly, and it is the one ColorElement gives to that range.
            for (byte i = 0; i <= 14; i++)
            {
                E = ChercheSymbole(Convert.ToString(i + 57));
                param = new GridLayout.LayoutParams();
                param.Width = LargeurCase; param.Height = Hauteur;
                lbtn = new MyBtn(this);
                lbtn.NbElectron = "  " + Convert.ToString(i + 57);
                lbtn.MyId = Convert.ToByte(i + 57);
                lbtn.Symbole = E;
                param.ColumnSpec = GridLayout.InvokeSpec(i + 1); param.RowSpec = GridLayout.InvokeSpec(0);
                lbtn.LayoutParameters = param;
                lbtn.SetBackgroundResource(Resource.Drawable.F18);
                lbtn.Cliquer += CliquerSurElement;
                PetitGrid.AddView(lbtn);
            }

            TextView tvCase2 = new TextView(this);
            tvCase2.Text = "↳"; tvCase2.TextSize = 16;
            param = new GridLayout.LayoutParams();
            param.Width = LargeurCase / 2; param.Height = Hauteur;
            tvCase2.Gravity = GravityFlags.CenterVertical;
            param.ColumnSpec = GridLayout.InvokeSpec(0); param.RowSpec = GridLayout.InvokeSpec(1);
            tvCase2.LayoutParameters = param;
            PetitGrid.AddView(tvCase2);

            // Atomic numbers 89 to 103 fill columns 1 to 15 of PetitGrid row 1, with the drawable
            // ColorElement gives to that range.
            for (byte i = 0; i <= 14; i++)
            {
                E = ChercheSymbole(Convert.ToString(i + 89));
                param = new GridLayout.LayoutParams();
                param.Width = LargeurCase; param.Height = Hauteur;
                lbtn = new MyBtn(this);
                lbtn.NbElectron = "  " + Convert.ToString(i + 89);
                lbtn.MyId = Convert.ToByte(i + 89);
                lbtn.Symbole = E;
                param.ColumnSpec = GridLayout.InvokeSpec(i + 1); param.RowSpec = GridLayout.InvokeSpec(1);
                lbtn.LayoutParameters = param;
                lbtn.SetBackgroundResource(Resource.Drawable.F6);
                lbtn.Cliquer += CliquerSurElement;
                PetitGrid.AddView(lbtn);
            }
            // Atomic numbers 119 and 120 go to row 7 of the main grid, in columns 0 and 1.
            for (byte i = 0; i <= 1; i++)
            {
                E = ChercheSymbole(Convert.ToString(i + 119));
                param = new GridLayout.LayoutParams();
                param.Width = LargeurCase; param.Height = Hauteur;
                lbtn = new MyBtn(this);
                lbtn.NbElectron = "  " + Convert.ToString(i + 119);
                lbtn.MyId = Convert.ToByte(i + 119);
                lbtn.Symbole = E;
                param.ColumnSpec = GridLayout.InvokeSpec(i); param.RowSpec = GridLayout.InvokeSpec(7);
                lbtn.LayoutParameters = param;
                lbtn.SetBackgroundResource(Resource.Drawable.F4);
                lbtn.Cliquer += CliquerSurElement;
                GrandGrid.AddView(lbtn);
            }

            // An empty half-cell in column 0 keeps 121 to 126 in line with the series rows of
            // PetitGrid.
            TextView tvCase3 = new TextView(this);
            param = new GridLayout.LayoutParams();
            param.Width = LargeurCase / 2; param.Height = Hauteur;
            tvCase3.Gravity = GravityFlags.CenterVertical;
            param.ColumnSpec = GridLayout.InvokeSpec(0); param.RowSpec = GridLayout.InvokeSpec(0);
            tvCase3.LayoutParameters = param;
            PetitGridBis.AddView(tvCase3);

            for (byte i = 0; i <= 5; i++)
            {
                E = ChercheSymbole(Convert.ToString(i + 121));
                param = new GridLayout.LayoutParams();
                param.Width = LargeurCase; param.Height = Hauteur;
                lbtn = new MyBtn(this);
                lbtn.NbElectron = "  " + Convert.ToString(i + 121);
                lbtn.MyId = Convert.ToByte(i + 121);
                lbtn.Symbole = E;
                param.ColumnSpec = GridLayout.InvokeSpec(i + 1); param.RowSpec = GridLayout.InvokeSpec(0);
                lbtn.LayoutParameters = param;
                lbtn.SetBackgroundResource(Resource.Drawable.F4);
                lbtn.Cliquer += CliquerSurElement;
                PetitGridBis.AddView(lbtn);
            }
        }

        #endregion

        #region 10) Affichage de l'element choisis

        /// <summary>
        /// Fills the detail page for the record whose Id text equals id. It writes three HTML
        /// blocks (summary, electron configuration, detailed properties), sets the name, symbol,
        /// number and mass fields, and finally calls ElectronParCouche, which also draws the
        /// diagram. If no record matches, only the background color changes.
        /// </summary>
        private void InfoElement(string id)
        {
            // Phrase de présentation :
            string Id1 = "Electronic configuration";
            // Labels default to English, and each language branch below replaces them. The French
            // and German branches leave Proton and Neutron at these English values.
            string Id2 = "Number of electrons";
            string Id3 = "symbol";
            string Id4 = "Name";
            string Id5 = "Proton";
            string Id6 = "Neutron";
            string Id7 = "Atomic mass";
            string Id8 = "Group";
            string Id9 = "Period";
            string Id10 = "Block";
            string Id11 = "Density";
            string Id12 = "Atomic radius";
            string Id13 = "Covalent radius";
            string Id14 = "Van der Waals radius";
            string Id15 = "Oxidation states";
            string Id16 = "Electronegativity";
            string Id17 = "Melting point";
            string Id18 = "Boiling point";
            string Id19 = "Year of discovery";
            string Id20 = "Discovered by";
            string Id21 = "Country of discovery";
            string Id22 = "CAS Number";
            string Id23 = "Radioactive";

            string L = "";
            GridAtome.SetBackgroundResource(ColorElement(Convert.ToInt16(id)));
            AssetManager assetManager = Assets;
            // The file is opened and parsed on every call, and records are scanned in order until
            // the Id matches. A missing child element throws, and ChercheInfoElement catches it.
            using var flux = assetManager.Open("tblAtomes.xml");
            XElement xmlDesAtomes = XElement.Load(flux);
            IEnumerable<XElement> childElementDesAtomes = from item in xmlDesAtomes.Elements("Atome") select item;
            foreach (XElement item in childElementDesAtomes)
            {
                if (item.Element("Id").Value == id)
                {
                    Nbelec.Text = " " + id;
                    Symb.Text = item.Element("symbole").Value;
                    if (Langue == 'F')
                    {
                        //Phrase de présentation :
                        LeNom.Text = item.Element("NomFr").Value;
                        Id1 = "Configuration électronique";
                        Id2 = "Nombre d'électron";
                        Id3 = "Symbole";
                        Id4 = "Nom";
                        Id7 = "Masse atomique";
                        Id9 = "Période";
                        Id10 = "Bloc";
                        Id11 = "Masse volumique";
                        Id12 = "Rayon atomique";
                        Id13 = "Rayon de covalence";
                        Id14 = "Rayon de Van Der Waals";
                        Id15 = "Etat d'oxydation";
                        Id16 = "Électronégativité";
                        Id17 = "Point de fusion";
                        Id18 = "Point d'ébullition";
                        Id19 = "Année de découverte";
                        Id20 = "Découvert par";
                        Id21 = "Pays de découverte";
                        Id22 = "N° CAS";
                        Id8 = "Groupe";
                        Id23 = "Radioactif";
                    }
                    else if (Langue == 'D')
                    {
                        //Phrase de présentation :
                        LeNom.Text = item.Element("NomAl").Value;
                        Id1 = "Elektronische Konfiguration";
                        Id2 = "Anzahl der Elektronen";
                        Id3 = "Symbol";
                        Id4 = "Name";
                        Id7 = "Atommasse";
                        Id9 = "Periode";
                        Id10 = "Block";
                        Id11 = "Dichte";
                        Id12 = "Atomradius";
                        Id13 = "Kovalenter Radius";
                        Id14 = "Van-der-Waals-Radius";
                        Id15 = "Oxidationszustände";
                        Id16 = "Elektronegativität";
                        Id17 = "Schmelzpunkt";
                        Id18 = "Siedepunkt";
                        Id19 = "Jahr der Entdeckung";
                        Id20 = "Entdeckt von";
                        Id21 = "Land der Entdeckung";
                        Id22 = "CAS-Nummer";
                        Id8 = "Gruppe";
                        Id23 = "Radioaktiv";
                    }
                    else if (Langue == 'E')
                    {
                        //Phrase de présentation :
                        LeNom.Text = item.Element("NomEs").Value;
                        Id1 = "Configuración electrónica";
                        Id2 = "Número de electrones";
                        Id3 = "símbolo";
                        Id4 = "Nombre";
                        Id5 = "Protón";
                        Id6 = "Neutrón";
                        Id7 = "Masa atómica";
                        Id9 = "período";
                        Id10 = "bloque";
                        Id11 = "Densidad";
                        Id12 = "Radio atómico";
                        Id13 = "Radio covalente";
                        Id14 = "Radio de van der Waals";
                        Id15 = "Estado(s) de oxidación";
                        Id16 = "Electronegatividad";
                        Id17 = "Punto de fusión";
                        Id18 = "Punto de ebullición";
                        Id19 = "Año de descubrimiento";
                        Id20 = "Descubierto por";
                        Id21 = "País de descubrimiento";
                        Id22 = "N° CAS";
                        Id8 = "Grupo";
                        Id23 = "Radioactivo";
                    }
                    else if (Langue == 'I')
                    {
                        //Phrase de présentation :
                        LeNom.Text = item.Element("NomIt").Value;
                        Id1 = "Configurazione elettronica";
                        Id2 = "Numero di elettroni";
                        Id3 = " simbolo";
                        Id4 = "Nome";
                        Id5 = "Protone";
                        Id6 = "Neutrone";
                        Id7 = "Massa atomica";
                        Id9 = "periodo";
                        Id10 = "blocco";
                        Id11 = "Densità";
                        Id12 = "Raggio atomico";
                        Id13 = "Raggio covalente";
                        Id14 = "Raggio di van der Waals";
                        Id15 = "Stati di ossidazione";
                        Id16 = "Elettronegatività";
                        Id17 = "Punto di fusione";
                        Id18 = "Punto di ebollizione";
                        Id19 = "Anno di scoperta";
                        Id20 = "Scoperto da";
                        Id21 = "Paese di scoperta";
                        Id22 = "Numero CAS";
                        Id8 = "Gruppo";
                        Id23 = "Radioattivo";
                    }
                    else { LeNom.Text = item.Element("NomEn").Value; }

                    // LaMasse shows the mass number Z + N, not the value of mas_atomique. For id
                    // '6' with a Neutron value of '6', it shows 12.
                    LaMasse.Text = Convert.ToString(Convert.ToInt16(id) + Convert.ToInt16(item.Element("Neutron").Value));
                    L = "<BIG>" + Famille(Convert.ToInt16(id)) + "</BIG><BR>";
                    L = L + "<FONT COLOR = '#000000'><SMALL>" + Id2 + ": <Big>Z</BIG> = </SMALL>" + id + "</FONT><BR>";
                    L = L + "<FONT COLOR = '#000000'><SMALL>" + Id3 + ": </SMALL>" + item.Element("symbole").Value + "</FONT></FONT ><FONT COLOR = '#FFFFFF'>******</FONT>";
                    L = L + "<FONT COLOR = '#000000'><SMALL>" + Id4 + ": </SMALL>" + LeNom.Text + "</FONT><BR>";
                    L = L + "<SMALL><FONT COLOR = '#00178E'>" + Id5 + "= " + id + "</FONT ><FONT COLOR = '#FFFFFF'>******</FONT><FONT COLOR = '#7F0000'>" + Id6 + " = " + item.Element("Neutron").Value + "</FONT></SMALL></FONT></FONT ><FONT COLOR = '#FFFFFF'>******</FONT>";
                    L = L + "<SMALL><FONT COLOR = '#000000'>" + Id7 + ": " + item.Element("mas_atomique").Value + " g/mol</FONT></SMALL><BR>";

                    AfficheHTML(tvInfoPrincipale, L); L = string.Empty;  Id2 = string.Empty;   Id3 = string.Empty;   Id4 = string.Empty;  Id5 = string.Empty;    Id7 = string.Empty;
                    // C keeps the short form with the noble-gas core. ConfigEleRemplace then
                    // builds the expanded, colored line shown under it in italics.
                    string C = ConfigElectronique(item.Element("config_Electronique").Value);
                    L = "<U>" + Id1 + "</U>  : " + C + "<BR><BR>";
                    L = L + "<I>" + ConfigEleRemplace(C) + "</I><BR>";
                    AfficheHTML(tvConfigElc, L); L = string.Empty;

                    // The group line is left out when groupe is empty. Otherwise the value must
                    // parse as a byte, and 99 shows ' -'.
                    if (item.Element("groupe").Value != "") { L = " - " + Id8 + " : " + FonctionGroupe(Convert.ToByte(item.Element("groupe").Value)) + "<BR> "; }
                    L = L + " - " + Id9 + " : " + item.Element("periode").Value + "<BR> ";
                    L = L + " - " + Id10 + " : " + item.Element("bloc").Value + " <BR><BR>";

                    // Each optional property appears only when its XML value is non-empty, while
                    // the CAS line below is written even when its value is empty.
                    if (item.Element("mas_vol").Value != "")
                    { L = L + Id11 + " : " + item.Element("mas_vol").Value + "<BR><BR>"; }
                    if (item.Element("ray_atomique").Value != "")
                    { L = L + Id12 + " : " + item.Element("ray_atomique").Value + "<BR><BR>"; }
                    if (item.Element("ray_covalence").Value != "")
                    { L = L + Id13 + " : " + item.Element("ray_covalence").Value + "<BR><BR>"; }
                    if (item.Element("ray_van_der_waals").Value != "")
                    { L = L + Id14 + " : " + item.Element("ray_van_der_waals").Value + "<BR><BR>"; }
                    if (item.Element("etat_oxydation").Value != "")
                    { L = L + Id15 + " : " + item.Element("etat_oxydation").Value + "<BR><BR>"; }
                    if (item.Element("ENegativite").Value != "")
                    { L = L + Id16 + " : " + item.Element("ENegativite").Value + "<BR><BR>"; }
                    Id8 = string.Empty;  Id9 = string.Empty; Id10 = string.Empty; Id11 = string.Empty; Id12 = string.Empty; Id13 = string.Empty; Id14 = string.Empty; Id15 = string.Empty; Id16 = string.Empty;

                    // Melting and boiling points go through ConversionTemperature to gain their
                    // Fahrenheit and kelvin equivalents.
                    if (item.Element("point_fusion").Value != "")
                    { L = L + Id17 + " : " + ConversionTemperature(item.Element("point_fusion").Value) + "<BR><BR>"; }
                    if (item.Element("point_ebullition").Value != "")
                    { L = L + Id18 + " : " + ConversionTemperature(item.Element("point_ebullition").Value) + "<BR><BR>"; }
                    if (item.Element("decou_annee").Value != "")
                    {
                        // 'Antiquité' is stored as a French word and replaced by its translation;
                        // any other year is shown as stored.
                        if (item.Element("decou_annee").Value == "Antiquité") { L = L + Id19 + " : " + TraduitAntiquite() + "<BR><BR>"; }
                        else { L = L + Id19 + " : " + item.Element("decou_annee").Value + "<BR><BR>"; }
                    }
                    if (item.Element("decou_Noms").Value != "")
                    { L = L + Id20 + " : " + item.Element("decou_Noms").Value + "<BR><BR>"; }
                    if (item.Element("decou_pays").Value != "")
                    {
                        // Country names are stored in French, so only the other languages go
                        // through TraduitPays.
                        if (Langue != 'F') { L = L + Id21 + " : " + TraduitPays(item.Element("decou_pays").Value) + "<BR><BR>"; }
                        else { L = L + Id21 + " : " + item.Element("decou_pays").Value + "<BR><BR>"; }
                    }
                    L = L + Id22 + " : " + item.Element("cas").Value + "<BR><BR>";
                    // radioactif must hold exactly one character for Convert.ToChar.
                    // FonctionRadioactivite translates '0' and '1', and any other character gives
                    // an empty answer.
                    if (item.Element("radioactif").Value != "")
                    { L = L + Id23 + " : " + FonctionRadioactivite(Convert.ToChar(item.Element("radioactif").Value)) + "<BR><BR>"; }
                    Id17 = string.Empty; Id18 = string.Empty; Id19 = string.Empty; Id20 = string.Empty; Id21 = string.Empty; Id22 = string.Empty; Id23 = string.Empty;

                    AfficheHTML(tvDetail, L); L = string.Empty;
                    // Runs last, after Symb.Text is set above, because TracerCercles draws that
                    // symbol in the nucleus.
                    ElectronParCouche(item.Element("electron").Value);
                    // Stops at the first matching record, so a later record with the same Id is
                    // never read.
                    break;
                }
            }
        }
        private string FonctionRadioactivite(char c)
        {
            string retour = "";
            if (c == '0')
            {
                if (Langue == 'A') { retour = "No"; }
                else if (Langue == 'F') { retour = "Non"; }
                else if (Langue == 'E') { retour = "No"; }
                else if (Langue == 'D') { retour = "Nicht"; }
                else if (Langue == 'I') { retour = "Non"; }
            }
            if (c == '1')
            {
                if (Langue == 'A') { retour = "Yes"; }
                else if (Langue == 'F') { retour = "Oui"; }
                else if (Langue == 'E') { retour = "Sí"; }
                else if (Langue == 'D') { retour = "Ja"; }
                else if (Langue == 'I') { retour = "Sì"; }
                // Only the yes answer gets the radiation sign.
                retour += "  ☢";
            }
            return retour;
        }
        /// <summary>
        /// Replaces each known French country name inside the string, so a field naming several
        /// countries is translated name by name. Names not in the list stay in French.
        /// </summary>
        private string TraduitPays(string str)
        {
            if (Langue == 'A')
            {
                str = str.Replace("Grande-Bretagne", "Great Britain"); str = str.Replace("Suède", "Sweden"); str = str.Replace("France", "France");
                str = str.Replace("Écosse", "Scotland"); str = str.Replace("Danemark", "Denmark"); str = str.Replace("Allemagne", "Germany");
                str = str.Replace("Finlande", "Finland"); str = str.Replace("Italie", "Italy"); str = str.Replace("Russie", "Russia");
                str = str.Replace("Roumanie", "Romania"); str = str.Replace("Autruche", "Ostrich"); str = str.Replace("États-Unis", "United States");
                str = str.Replace("Suisse", "Swiss"); str = str.Replace("Espagne", "Spain");
            }
            else if (Langue == 'E')
            {
                str = str.Replace("Grande-Bretagne", "Gran Bretaña"); str = str.Replace("Suède", "Suecia"); str = str.Replace("France", "Francia");
                str = str.Replace("Écosse", "Escocia"); str = str.Replace("Danemark", "Dinamarca"); str = str.Replace("Allemagne", "Alemania");
                str = str.Replace("Finlande", "Finlandia"); str = str.Replace("Italie", "Italia"); str = str.Replace("Russie", "Rusia");
                str = str.Replace("Roumanie", "Rumania"); str = str.Replace("Autruche", "avestruz"); str = str.Replace("États-Unis", "Estados Unidos");
                str = str.Replace("Suisse", "Suiza"); str = str.Replace("Espagne", "España");
            }
            else if (Langue == 'D')
            {
                str = str.Replace("Grande-Bretagne", "Großbritannien"); str = str.Replace("Suède", "Schweden"); str = str.Replace("France", "Frankreich");
                str = str.Replace("Écosse", "Schottland"); str = str.Replace("Danemark", "Dänemark"); str = str.Replace("Allemagne", "Deutschland");
                str = str.Replace("Finlande", "Finnland"); str = str.Replace("Italie", "Italien"); str = str.Replace("Russie", "Russland");
                str = str.Replace("Roumanie", "Rumänien"); str = str.Replace("Autruche", "Strauß"); str = str.Replace("États-Unis", "US");
                str = str.Replace("Suisse", "Schweiz"); str = str.Replace("Espagne", "Spanien");
            }
            else if (Langue == 'I')
            {
                str = str.Replace("Grande-Bretagne", "Gran Bretagna"); str = str.Replace("Suède", "Svezia"); str = str.Replace("France", "Francia");
                str = str.Replace("Écosse", "Scozia"); str = str.Replace("Danemark", "Danimarca"); str = str.Replace("Allemagne", "Germania");
                str = str.Replace("Finlande", "Finlandia"); str = str.Replace("Italie", "Italia"); str = str.Replace("Russie", "Russia");
                str = str.Replace("Roumanie", "Romania"); str = str.Replace("Autruche", "struzzo"); str = str.Replace("États-Unis", "Stati Uniti");
                str = str.Replace("Suisse", "svizzero"); str = str.Replace("Espagne", "Spagna");
            }
            return str;
        }
        /// <summary>
        /// Returns the word for antiquity in the current language, used in place of the stored
        /// French value.
        /// </summary>
        private string TraduitAntiquite()
        {
            string antique = "";
            if (Langue == 'A') { antique = "Antiquity"; }
            else if (Langue == 'F') { antique = "Antiquité"; }
            else if (Langue == 'E') { antique = "Antigüedad"; }
            else if (Langue == 'D') { antique = "Antike"; }
            else if (Langue == 'I') { antique = "Antichità"; }
            return antique;
        }
        /// <summary>
        /// Parses a '|'-separated list of electrons per shell, such as '2|8|1'. It shows one line
        /// per shell labeled K to R, fills NbElectron and draws the diagram.
        /// </summary>
        private void ElectronParCouche(string str)
        {
            string TexteET = "<U>Electron per shell</U> : ";
            if (Langue == 'F') { TexteET = "<U> Eléctron par couche</U> : "; }
            else if (Langue == 'E') { TexteET = "<U> Electrón por capa</U> : "; }
            else if (Langue == 'D') { TexteET = "<U> Elektronen pro Schicht</U> : "; }
            else if (Langue == 'I') { TexteET = "<U> Elettrone per strato</U> : "; }
            AfficheHTML(lblECouche, TexteET); TexteET = "<Br>";
            // Clearing all eight entries first matters: TracerCercles stops at the first zero, so
            // counts left over from a heavier element would otherwise be drawn again.
            for (byte x = 0; x <= 7; x++) { NbElectron[x] = 0; }
            // The appended '|' makes the last count end like the others. len only caps the loop,
            // which returns as soon as no '|' is left.
            byte k = 0; int j = 0; string ElecCouche = ""; str = str + "|"; int len = str.Length + 2;
            for (byte x = 0; x <= len; x++)
            {
                // For '2|8|1|', k = 0 takes '2' as K, k = 1 takes '8' as L, and k = 2 takes '1' as
                // M, leaving an empty string. The fourth pass finds no '|', shows the text and
                // calls TracerCercles(3).
                j = str.IndexOf("|");
                if (j == -1)
                {
                    AfficheHTML(tvElecCouche, TexteET);
                    TracerCercles(k);
                    return;
                }
                else
                {
                    ElecCouche = str.Substring(0, j);
                    // Each count must parse as a byte, and NbElectron has room for eight shells.
                    NbElectron[k] = Convert.ToByte(ElecCouche);
                    if (k == 0) TexteET = TexteET + " ∙ " + ElecCouche + " e⁻ ➠ <FONT COLOR = '#0018A5'><B>K</B></FONT>";
                    else if (k == 1) TexteET = TexteET + " <BR> ∙ " + ElecCouche + " e⁻ ➠ <FONT COLOR = '#FF0018'><B>L</B></FONT>";
                    else if (k == 2) TexteET = TexteET + "<BR> ∙ " + ElecCouche + " e⁻ ➠ <FONT COLOR = '#268800'><B>M</B></FONT>";
                    else if (k == 3) TexteET = TexteET + " <BR> ∙ " + ElecCouche + " e⁻ ➠ <FONT COLOR = '#990042'><B>N</B></FONT>";
                    else if (k == 4) TexteET = TexteET + "<BR> ∙ " + ElecCouche + " e⁻ ➠ <FONT COLOR = '#B29400'><B>O</B></FONT>";
                    else if (k == 5) TexteET = TexteET + "<BR> ∙ " + ElecCouche + " e⁻ ➠ <FONT COLOR = '#5B7F00'><B>P</B></FONT>";
                    else if (k == 6) TexteET = TexteET + "<BR> ∙ " + ElecCouche + " e⁻ ➠ <FONT COLOR = '#686868'><B>Q</B></FONT>";
                    else if (k == 7) TexteET = TexteET + "<BR> ∙ " + ElecCouche + " e⁻ ➠ <FONT COLOR = '#FF8731'><B>R</B></FONT>";
                }
                str = str.Substring(j + 1);
                k = Convert.ToByte(k + 1);
            }
        }
        /// <summary>
        /// Sets the title and info-button labels for language code L. BtnTermiS is visible only for
        /// 'F', since its page is a single file not chosen by language.
        /// </summary>
        private void NomDuControle(char L)
        {
            // pour affecter le nom que contient les elements à chaque bouton en fonction de la langue.
            if (L == 'A')   // Anglais
            {
                tvTitreInfo.Text = "Information";
                BtnConstant.Text = "Constant";
                BtnElectron.Text = "Electron-Proton-Neutron";
                BtnCations.Text = "Cations-Anions";
                BtnFormulechimique.Text = "Chemical formulas";
                BtnTermiS.Visibility = ViewStates.Invisible;
            }
            else if (L == 'F')   // Français 
            {
                tvTitreInfo.Text = "Informations";
                BtnConstant.Text = "Constant";
                BtnElectron.Text = "Électron-Proton-Neutron";
                BtnCations.Text = "Cations-Anions";
                BtnFormulechimique.Text = "Formules chimiques";
                BtnTermiS.Visibility = ViewStates.Visible;
            }
            else if (L == 'E')     // Espagnot
            {
                tvTitreInfo.Text = "Información";
                BtnConstant.Text = "constante";
                BtnElectron.Text = "Electrón-Protón-Neutrón";
                BtnCations.Text = "Catión-Anión";
                BtnFormulechimique.Text = "Fórmulas químicas";
                BtnTermiS.Visibility = ViewStates.Invisible;
            }
            else if (L == 'D')     // allemand
            {
                tvTitreInfo.Text = "Informationen";
                BtnConstant.Text = "Konstante";
                BtnElectron.Text = "Elektron-Proton-Neutron";
                BtnCations.Text = "Kation-Anion";
                BtnFormulechimique.Text = "Chemische Formeln";
                BtnTermiS.Visibility = ViewStates.Invisible;
            }
            else if (L == 'I')     // Italien
            {
                tvTitreInfo.Text = "Informazioni";
                BtnConstant.Text = "costante";
                BtnElectron.Text = "Elettrone-Protone-Neutrone";
                BtnCations.Text = "Catione-Anione";
                BtnFormulechimique.Text = "Formule chimiche";
                BtnTermiS.Visibility = ViewStates.Invisible;
            }
        }
        /// <summary>
        /// Takes the first two letters of the UI culture name, for example 'fr' from 'fr-FR', and
        /// maps fr, es, de and it to F, E, D and I. Any other culture keeps the default 'A'.
        /// </summary>
        private void ChoixLangue() // au démarage de l'application 
        {
            if (Convert.ToString(System.Threading.Thread.CurrentThread.CurrentUICulture).Substring(0, 2) == "fr")
            { Langue = 'F'; }
            else if (Convert.ToString(System.Threading.Thread.CurrentThread.CurrentUICulture).Substring(0, 2) == "es")
            { Langue = 'E'; }
            else if (Convert.ToString(System.Threading.Thread.CurrentThread.CurrentUICulture).Substring(0, 2) == "de")
            { Langue = 'D'; }
            else if (Convert.ToString(System.Threading.Thread.CurrentThread.CurrentUICulture).Substring(0, 2) == "it")
            { Langue = 'I'; }
            // NomDuControle runs here and again in AffichageTenantCompteLangue; both calls set the
            // same labels.
            NomDuControle(Langue);
        }

        #endregion

        #region 11) Action sur les Btn de classification périodic ou menu

        /// <summary>
        /// Opens page 2 with GridAffiche2 in front. Element taps show GridAffiche1 there instead,
        /// so the two panels share page 2.
        /// </summary>
        private void BtnInfo_Click(object sender, EventArgs e)
        {
            frPage2.Visibility = ViewStates.Visible; frPage1.Visibility = ViewStates.Invisible;
            GridAffiche1.Visibility = ViewStates.Invisible; GridAffiche2.Visibility = ViewStates.Visible;
        }
        /// <summary>
        /// Shows the element's details on page 2 with GridAffiche1 in front. Every exception is
        /// swallowed: if InfoElement throws, the page switch and scroll reset are skipped, though
        /// fields it had already written keep their new text.
        /// </summary>
        private void ChercheInfoElement(string Id)
        {
            try
            {
                InfoElement(Id);
                frPage2.Visibility = ViewStates.Visible; frPage1.Visibility = ViewStates.Invisible;
                GridAffiche2.Visibility = ViewStates.Invisible; GridAffiche1.Visibility = ViewStates.Visible;
                // Scrolls both views back to the top, so a new element does not open at the
                // previous element's scroll position.
                ScrollToZero();
            }
            catch
            { }
        }
        /// <summary>
        /// Elapsed runs on a thread-pool thread, so the counter work is posted to the UI thread,
        /// where every other reader and writer of compteurTime and CompteurPub runs. At 120 ticks
        /// LanceLaPub loads an ad and resets compteurTime, which this same tick then raises to 1.
        /// </summary>
        private async void MyTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                await Task.Run(async () =>
                {
                    RunOnUiThread(() =>
                    {
                        if (compteurTime >= 120) { LanceLaPub(); }
                        compteurTime = Convert.ToByte(compteurTime + 1);
                    });
                });
            }
            catch
            { }
        }
        /// <summary>
        /// Handles every element button; MyId holds the atomic number used as the XML Id.
        /// </summary>
        private void CliquerSurElement(object sender, EventArgs e)
        {
            try
            {
                MyBtn b = (MyBtn)sender;
                ChercheInfoElement(Convert.ToString(b.MyId));
                // This test uses == 5 where ActionButon uses >= 5. Both paths reset at 5 and add
                // one at a time, so the shared counter never passes 5 and the two tests behave
                // alike.
                if (CompteurPub == 5) { LanceLaPub(); }
                CompteurPub = Convert.ToByte(CompteurPub + 1);
            }
            catch
            { }
        }
        /// <summary>
        /// Returns the Symbole for the given Id text from tblSymbole.xml, or an empty string when
        /// no record matches. The file is opened and parsed again on each call.
        /// </summary>
        private string ChercheSymbole(string id)
        {
            string str = "";
            AssetManager assetManager = Assets;
            using var flux = assetManager.Open("tblSymbole.xml");
            XElement xmlDesAtomes = XElement.Load(flux);
            IEnumerable<XElement> childElementDesAtomes = from item in xmlDesAtomes.Elements("Atome") select item;
            foreach (XElement item in childElementDesAtomes)
            {
                if (item.Element("Id").Value == id) { str = item.Element("Symbole").Value; break; }
            }
            return str;
        }

        #endregion
    }
}
