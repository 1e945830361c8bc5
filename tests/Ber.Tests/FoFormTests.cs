/*
 * Tests the main window's start-up and company switch. A new database must open with the constant
 * lookup tables filled and the sample company selected. Opening the file again must not refill
 * them. Switching companies in the combo box must reload and redraw the head-count chart.
 */
namespace Ber.Tests
{
    using System.Linq;
    using System.Windows.Forms;
    using Ber.Grafikon;
    using Xunit;

    public class FoFormTests
    {
        [Fact]
        public void UjAdatbazisKonstansTablakkalEsMintaceggelIndul()
        {
            TesztAdatbazis.UjAdatbazis();
            using (var foForm = new FoForm())
            {
                var vallalatok = (ComboBox)foForm.Controls.Find("vallalatComboBox", true).Single();
                Assert.Equal("Mintacég Kft.", vallalatok.Text);
                // Opening the main window makes the sample company both the global current company
                // and the one loaded in Adatbazis.DB.
                Assert.Equal(Adatbazis.DB.PeldaCegVAzon, Globalis.AktualisVAzon);
                Assert.Equal("Mintacég Kft.", Adatbazis.DB.vallalat.VNEV);
            }
            var db = Adatbazis.DB.DbForintBer;
            Assert.Equal("Szoftverfejlesztő", db.FEOR.Single(f => f.FEORSZAM == "2512").FEORNEV);
            Assert.Equal("Magyarország", db.ORSZAG.Single(o => o.ORSZAGAZON == "348").ALLAMMEGN);
            Assert.Equal("munkaviszony", db.JOGCIM.Single(j => j.JOGCIMAZON == "1101").JOGCIMMEGN);
            Assert.Contains(db.KOZTERULET, k => k.Nev == "utca");
            Assert.Equal(6, db.IRSZAM.Single(i => i.Szam == "6720").MegyeKod);
            // Egy meglévő fájl megnyitása nem tölti fel újra.
            int feorSzam = db.FEOR.Count();
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            Assert.Equal(feorSzam, Adatbazis.DB.DbForintBer.FEOR.Count());
            // Still one company: the reopen added no second sample company.
            Assert.Single(Adatbazis.DB.DbForintBer.VALLAL);
        }

        [Fact]
        public void CegValtasraAGrafikonokUjraToltodnek()
        {
            TesztAdatbazis.Feltoltes();
            using (var foForm = new FoForm())
            {
                var vallalatok = (ComboBox)foForm.Controls.Find("vallalatComboBox", true).Single();
                var letszam = foForm.Controls.Find("grafikonPanel", true).Single().Controls.OfType<GrafikonSzamfejtettLetszam>().Single();
                vallalatok.SelectedValue = TesztAdatbazis.CegVAzon;
                // Monthly head counts of the first test company: 2, 2 and 1 in the first quarter.
                Assert.Equal(new double[] { 2, 2, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, TesztAdatbazis.Ertekek(letszam));
                var chart = letszam.Controls.OfType<System.Windows.Forms.DataVisualization.Charting.Chart>().Single();
                // Reading Handle creates the chart's window; without a handle Invalidate does
                // nothing and Invalidated would never be raised.
                var handle = chart.Handle;
                bool ujrarajzol = false;
                chart.Invalidated += (s, e) => ujrarajzol = true;
                vallalatok.SelectedValue = TesztAdatbazis.MasikCegVAzon;
                Assert.True(ujrarajzol);
                Assert.Equal(TesztAdatbazis.MasikCegVAzon, Adatbazis.DB.vallalat.VAzon);
                // After the switch the values belong to the other company, May to July.
                Assert.Equal(new double[] { 0, 0, 0, 0, 1, 1, 1, 0, 0, 0, 0, 0 }, TesztAdatbazis.Ertekek(letszam));
            }
        }
    }
}
