using System.IO;
using System.Linq;
using System.Threading;
using Android.Widget;
using Xunit;

namespace LaChimie.Tests
{
    /// <summary>One test a job of the app, through MainActivity on the stand-in.</summary>
    public class TravauxTests
    {
        /// <summary>
        /// A locale without its own language, ja-JP here, starts in English.
        /// </summary>
        [Theory]
        [InlineData("en-US", "English", "Information", "  Alkali metal", " - by name", false)]
        [InlineData("fr-FR", "Français", "Informations", "  Métaux Alcaline", " - par nom", true)]
        [InlineData("ja-JP", "English", "Information", "  Alkali metal", " - by name", false)]
        public void LeDemarrageMontreLeTableauDansLaLangueDeLAppareil(string locale, string langue, string titre, string legende, string entete, bool termiS)
        {
            var e = new Ecran(locale);
            var cases = e.Cases();
            // There must be 126 cells, numbered 1 to 126 once each.
            Assert.Equal(126, cases.Count);
            Assert.Equal(Enumerable.Range(1, 126), cases.Select(c => (int)c.MyId).OrderBy(z => z));
            var fer = cases.Single(c => c.Symbole == "Fe");
            // Iron's electron count is written with two leading spaces.
            Assert.Equal((26, "  26", Resource.Drawable.F21), (fer.MyId, fer.NbElectron, fer.BackgroundResource));
            var grand = Ecran.Tout(e.Vue<GridLayout>(Resource.Id.GridGrandeTP)).OfType<TextView>().Select(t => t.Text);
            Assert.Contains("57-71\nLa-Lu", grand);
            Assert.Contains("89-103\nAc-Lr", grand);
            Assert.Equal(16, e.Vue<GridLayout>(Resource.Id.GridRomain).ChildCount);
            Assert.Equal(18, e.Vue<GridLayout>(Resource.Id.GridGroupe).ChildCount);
            Assert.Equal(8, e.Vue<GridLayout>(Resource.Id.GridPeriode).ChildCount);
            Assert.Contains(legende, Ecran.Tout(e.Vue<GridLayout>(Resource.Id.GridLegend)).OfType<TextView>().Select(t => t.Text));
            Assert.Equal(titre, e.Texte(Resource.Id.tvTitreInfo));
            Assert.Equal(termiS, e.Montre(Resource.Id.BtnTermiS));
            var langues = e.Vue<Spinner>(Resource.Id.spinnerLangue);
            Assert.Equal(langue, langues.GetItemAtPosition(langues.SelectedItemPosition));
            var liste = e.Vue<Spinner>(Resource.Id.ListAtome);
            var noms = Enumerable.Range(0, liste.Adapter.Count).Select(i => (string)liste.GetItemAtPosition(i)).ToList();
            // The list must hold 127 items, the header first and then one name a cell, already in
            // sorted order.
            Assert.Equal(entete, noms[0]);
            Assert.Equal(127, noms.Count);
            Assert.Equal(noms.OrderBy(n => n).ToList(), noms);
            // The web view starts on the home page, whose file must be among the copied assets.
            Assert.Equal("file:///android_asset/Acceuil.html", e.Url);
            Assert.True(File.Exists(Ecran.Asset(e.Url)));
            Assert.True(e.Montre(Resource.Id.Page1));
            Assert.False(e.Montre(Resource.Id.Page2));
        }

        [Fact]
        public void UneCaseOuvreLaFicheDeLElement()
        {
            var e = new Ecran("en-US");
            e.TaperCase("Fe");
            // A cell opens the element page with its first grid, GridAffiche1.
            Assert.True(e.Montre(Resource.Id.Page2) && e.Montre(Resource.Id.GridAffiche1));
            Assert.False(e.Montre(Resource.Id.Page1) || e.Montre(Resource.Id.GridAffiche2));
            Assert.Equal(("Fe", "Iron", "56"), (e.Texte(Resource.Id.tvSymbole), e.Texte(Resource.Id.LeNom), e.Texte(Resource.Id.LaMasse)));
            var principal = e.Texte(Resource.Id.tvInfoPrincipale);
            Assert.Contains("Transition metal", principal);
            Assert.Contains("Z = 26", principal);
            // The numbers agree: mass 56 less Z 26 gives 30 neutrons.
            Assert.Contains("Neutron = 30", principal);
            Assert.Contains("55.845 g/mol", principal);
            Assert.Contains("1s2 2s2 2p6 3s2 3p6  3d6 4s2", e.Texte(Resource.Id.tvConfigElc));
            var detail = e.Texte(Resource.Id.tvDetail);
            Assert.Contains("Group : 8  (VIIIB)", detail);
            // 1538 °C gives 1538 × 1.8 + 32 = 2800.4 °F and 1538 + 273.15 = 1811.15 K.
            Assert.Contains("1538 °C  ( 2800.4 °F )  ( 1811.15 K)", detail);
            Assert.Contains("Year of discovery : Antiquity", detail);
            Assert.Contains("CAS Number : 7439-89-6", detail);
            Assert.Contains("Radioactive : No", detail);
            // The shells hold 2 + 8 + 14 + 2 = 26 electrons, one line each from K to N.
            Assert.StartsWith("\n ∙ 2 e⁻ ➠ K \n ∙ 8 e⁻ ➠ L\n ∙ 14 e⁻ ➠ M \n ∙ 2 e⁻ ➠ N", e.Texte(Resource.Id.tvElecCouche));
            var dessin = e.Vue<LinearLayout>(Resource.Id.Grapich).GetChildAt(0) as ImageView;
            // The drawing has four stroked circles, as many as the shells listed above, and the
            // symbol as text.
            Assert.Equal(4, dessin.Bitmap.Drawings.Count(d => d.EndsWith("stroke")));
            Assert.Contains(dessin.Bitmap.Drawings, d => d.StartsWith("text \"Fe\""));
        }

        [Fact]
        public void LaListeOuvreLaFicheEtRevientASonEntete()
        {
            var e = new Ecran("fr-FR");
            var liste = e.Vue<Spinner>(Resource.Id.ListAtome);
            for (int fois = 0; fois < 2; fois++)
            {
                e.Taper(Resource.Id.btnRetour);
                // The trailing space keeps a longer name starting with those letters from
                // matching.
                e.Choisir(Resource.Id.ListAtome, "Fer ");
                Assert.True(e.Montre(Resource.Id.Page2));
                Assert.Equal("Fer", e.Texte(Resource.Id.LeNom));
                // The list is back on its header, so the second pass picks a changed position and
                // ItemSelected is raised again.
                Assert.Equal(0, liste.SelectedItemPosition);
            }
        }

        [Fact]
        public void ChangerDeLangueReconstruitLesListesEtLesLibelles()
        {
            var e = new Ecran("en-US");
            // A menu page is opened first, to check that a language change returns the web view to
            // the home page.
            e.Taper(Resource.Id.BtnConstant);
            e.Choisir(Resource.Id.spinnerLangue, "Deutsch");
            Assert.Equal(("Informationen", "Konstante"), (e.Texte(Resource.Id.tvTitreInfo), e.Texte(Resource.Id.BtnConstant)));
            Assert.Contains("  Alkalimetalle", Ecran.Tout(e.Vue<GridLayout>(Resource.Id.GridLegend)).OfType<TextView>().Select(t => t.Text));
            Assert.Equal(" - nach Namen", e.Vue<Spinner>(Resource.Id.ListAtome).GetItemAtPosition(0));
            Assert.Equal("file:///android_asset/Acceuil.html", e.Url);
            // The fifth menu button is hidden in German and shows again on going back to French.
            Assert.False(e.Montre(Resource.Id.BtnTermiS));
            e.Choisir(Resource.Id.spinnerLangue, "Français");
            Assert.True(e.Montre(Resource.Id.BtnTermiS));
            e.Choisir(Resource.Id.ListAtome, "Fer ");
            // The rebuilt list still opens the page.
            Assert.Equal("Fer", e.Texte(Resource.Id.LeNom));
        }

        [Fact]
        public void InformationPuisRetour()
        {
            var e = new Ecran("en-US");
            e.Taper(Resource.Id.BtnInfoA);
            Assert.True(e.Montre(Resource.Id.Page2) && e.Montre(Resource.Id.GridAffiche2));
            Assert.False(e.Montre(Resource.Id.Page1) || e.Montre(Resource.Id.GridAffiche1));
            // The information page leaves the web view on the home page.
            Assert.Equal("file:///android_asset/Acceuil.html", e.Url);
            e.Taper(Resource.Id.btnRetour);
            Assert.True(e.Montre(Resource.Id.Page1));
            Assert.False(e.Montre(Resource.Id.Page2));
        }

        [Fact]
        public void PartagerOuvreUnSelecteurDEnvoi()
        {
            var e = new Ecran("en-US");
            e.Taper(Resource.Id.BtnPartager);
            var ligne = e.Sortie.ToString().Split('\n').Single(l => l.StartsWith("startActivity: "));
            // Only the start of the line is checked, up to a carriage return: the shared text goes
            // on after it, on lines that Split cut off.
            Assert.StartsWith("startActivity: Intent { action=android.intent.action.CHOOSER, android.intent.extra.TITLE=Chimie, "
                + "android.intent.extra.INTENT=Intent { action=android.intent.action.SEND, type=text/plain, android.intent.extra.SUBJECT=Chimie, android.intent.extra.TEXT=Chimie  \r", ligne);
        }

        [Fact]
        public void LesPublicitesSontDemandeesAuDemarrageEtALaSixiemePage()
        {
            var e = new Ecran("en-US");
            // The start requests one banner and one interstitial.
            Assert.Equal(1, e.Lignes("ads: banner requested"));
            Assert.Equal(1, e.Lignes("ads: interstitial requested"));
            // The load completes after the start, and the ad is shown then.
            Assert.True(SpinWait.SpinUntil(() => { lock (e.Activite) return e.Lignes("ads: interstitial shown") == 1; }, 5000));
            // Five element pages request nothing more; the sixth, C, does.
            foreach (var s in new[] { "H", "He", "Li", "Be", "B" }) e.TaperCase(s);
            Assert.Equal(1, e.Lignes("ads: interstitial requested"));
            e.TaperCase("C");
            Assert.Equal(2, e.Lignes("ads: interstitial requested"));
            // Menu pages share the counter: C was the first page of the next six.
            foreach (var b in new[] { Resource.Id.BtnConstant, Resource.Id.BtnElectron, Resource.Id.BtnCation, Resource.Id.BtnFormulechimique })
                e.Taper(b);
            Assert.Equal(2, e.Lignes("ads: interstitial requested"));
            // Four menu pages after C request nothing; the fifth does.
            e.Taper(Resource.Id.BtnConstant);
            Assert.Equal(3, e.Lignes("ads: interstitial requested"));
            // A second Resume requests another interstitial.
            e.Activite.Resume();
            Assert.Equal(4, e.Lignes("ads: interstitial requested"));
        }
    }
}
