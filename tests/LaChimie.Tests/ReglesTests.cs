/*
 * Theories that each start a fresh Ecran in a locale, tap a cell or a menu button, and check the
 * page against fixed rules. Every cell must open a complete element page, and the detail text must
 * hold given lines. The configuration line must spell out the noble-gas core. Each menu button
 * must load its page in the right language while switching button colours.
 */
using System.IO;
using System.Linq;
using Android.Views;
using Android.Widget;
using Xunit;

namespace LaChimie.Tests
{
    /// <summary>The rules that the element page and the menu pages rest on.</summary>
    public class ReglesTests
    {
        [Theory]
        [InlineData("fr-FR")]
        [InlineData("en-US")]
        [InlineData("es-ES")]
        [InlineData("de-DE")]
        [InlineData("it-IT")]
        public void ChaqueCaseOuvreSaFichePleine(string locale)
        {
            var e = new Ecran(locale);
            foreach (var c in e.Cases())
            {
                // Going back first makes each cell get tapped from the table page.
                e.Taper(Resource.Id.btnRetour);
                e.TaperCase(c.Symbole);
                Assert.True(e.Montre(Resource.Id.Page2), c.Symbole);
                // The electron count reads as a space followed by the cell's MyId.
                Assert.Equal(" " + c.MyId, e.Texte(Resource.Id.Nbelec));
                Assert.Equal(c.Symbole, e.Texte(Resource.Id.tvSymbole));
                Assert.NotEqual("", e.Texte(Resource.Id.LeNom));
                Assert.Equal(c.BackgroundResource, e.Vue<View>(Resource.Id.GridAtome).BackgroundResource);
                // The detail may hold neither a dash right before pm after a space or digit, nor
                // n/a.
                Assert.DoesNotMatch(@"[ \d]- pm|n/a", e.Texte(Resource.Id.tvDetail));
            }
        }

        /// <summary>
        /// Temperatures read °C, then °F = °C × 1.8 + 32 and K = °C + 273.15. For H, −259 × 1.8 +
        /// 32 = −434.2 and −259 + 273.15 = 14.15. Fm's ~1527 gives 2780.6 and 1800.15, keeping the
        /// ~.
        /// </summary>
        [Theory]
        [InlineData("en-US", "H", "-259 °C  ( -434.2 °F )  ( 14.15 K)")]
        [InlineData("en-US", "Fm", "~1527 °C  (~2780.6 °F )  (~1800.15 K)")]
        // A device whose culture writes its minus sign otherwise reads the data the same way.
        [InlineData("he-IL", "H", "-259 °C")]
        [InlineData("en-US", "Co", "Group : 9  (VIIIB)")]
        [InlineData("en-US", "Ni", "Group : 10  (VIIIB)")]
        [InlineData("en-US", "Ce", "Group :  -")]
        [InlineData("en-US", "U", "Radioactive : Yes  ☢")]
        [InlineData("en-US", "Fe", "Radioactive : No")]
        [InlineData("de-DE", "H", "Land der Entdeckung : Großbritannien")]
        [InlineData("it-IT", "Pr", "Paese di scoperta : Autriche")]
        [InlineData("fr-FR", "Na", "Pays de découverte : Grande-Bretagne")]
        [InlineData("es-ES", "Au", "Año de descubrimiento : Antigüedad")]
        public void LaFicheAppliqueSesRegles(string locale, string symbole, string attendu)
        {
            var e = new Ecran(locale);
            e.TaperCase(symbole);
            Assert.Contains(attendu, e.Texte(Resource.Id.tvDetail));
        }

        [Theory]
        [InlineData("Li", "1s2 2s1")]
        [InlineData("Na", "1s2 2s2 2p6 3s1")]
        [InlineData("K", "1s2 2s2 2p6 3s2 3p6 4s1")]
        [InlineData("Rb", "1s2 2s2 2p6 3s2 3p6 3d10 4s2 4p6 5s1")]
        [InlineData("Cs", "1s2 2s2 2p6 3s2 3p6 3d10 4s2 4p6 4d10 5s2 5p6 6s1")]
        [InlineData("Fr", "1s2 2s2 2p6 3s2 3p6 3d10 4s2 4p6 4d10 5s2 5p6 4f14 5d10 6s2 6p6 7s1")]
        [InlineData("Uue", "1s2 2s2 2p6 3s2 3p6 3d10 4s2 4p6 4d10 5s2 5p6 4f14 5d10 6s2 6p6 5f14 6d10 7s2 7p6 8s1")]
        public void LeCoeurDeGazNobleEstDeveloppe(string symbole, string config)
        {
            var e = new Ecran("en-US");
            e.TaperCase(symbole);
            var lignes = e.Texte(Resource.Id.tvConfigElc).Split('\n');
            // The third line of the configuration, with runs of spaces made single, must list
            // every shell, e.g. Li as 1s2 2s1.
            Assert.Equal(config, string.Join(" ", lignes[2].Split(' ', System.StringSplitOptions.RemoveEmptyEntries)));
        }

        [Theory]
        [InlineData("fr-FR", "_Fr", "fr")]
        [InlineData("en-US", "_En", "en")]
        [InlineData("es-ES", "_Es", "es")]
        [InlineData("de-DE", "_Al", "de")]
        [InlineData("it-IT", "_It", "it")]
        public void LesBoutonsDuMenuChargentLeurPageDansLaLangue(string locale, string suffixe, string lang)
        {
            var e = new Ecran(locale);
            var boutons = new[] { Resource.Id.BtnConstant, Resource.Id.BtnElectron, Resource.Id.BtnCation, Resource.Id.BtnFormulechimique, Resource.Id.BtnTermiS };
            // Index i of pages belongs to button i: four CG pages with the locale's suffix, then
            // PageMemoTS for BtnTermiS.
            var pages = new[] { "Constant", "ElecProtNeur", "CatioAnion", "Molecule" }.Select(p => "CG/" + p + suffixe).Append("PageMemoTS").ToArray();
            for (int i = 0; i < boutons.Length; i++)
            {
                // A hidden button passes only outside French.
                if (!e.Montre(boutons[i])) { Assert.NotEqual("fr", lang); continue; }
                e.Taper(boutons[i]);
                Assert.Equal("file:///android_asset/" + pages[i] + ".html", e.Url);
                // The page of the fifth button is written in French whatever the locale.
                Assert.Contains($"lang=\"{(i == 4 ? "fr" : lang)}\"", File.ReadAllText(Ecran.Asset(e.Url)));
                foreach (var b in boutons.Select(e.Vue<Button>))
                {
                    bool choisi = b.Id == boutons[i];
                    // The shown page's button is green and can't be tapped again; each other is
                    // yellow and clickable.
                    Assert.Equal((!choisi, choisi ? Resource.Drawable.MonBtnVert : Resource.Drawable.MonBtnJaune), (b.Clickable, b.BackgroundResource));
                }
            }

            e.Taper(Resource.Id.BtnBibi);
            // The suffix without its underscore names the page, e.g. "_En" gives Bibi/PageEn.html.
            // Afterwards every menu button is yellow and clickable, and GridAffiche2 replaces
            // GridAffiche1.
            Assert.Equal($"file:///android_asset/Bibi/Page{suffixe.Substring(1)}.html", e.Url);
            Assert.Contains($"lang=\"{lang}\"", File.ReadAllText(Ecran.Asset(e.Url)));
            Assert.All(boutons.Select(e.Vue<Button>), b => Assert.Equal((true, Resource.Drawable.MonBtnJaune), (b.Clickable, b.BackgroundResource)));
            Assert.True(e.Montre(Resource.Id.GridAffiche2));
            Assert.False(e.Montre(Resource.Id.GridAffiche1));
        }
    }
}
