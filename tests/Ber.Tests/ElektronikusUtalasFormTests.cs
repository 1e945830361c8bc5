/*
 * Tests the monthly transfer list built from February 2016 payrolls and the path from the main
 * window's file menu to the electronic transfer dialog. Szamfejtesek builds one company with a
 * bank account and five payrolls, of which only some qualify. It then makes that company current
 * and sets year 2016, month 2. HaviAtutalasok is checked directly, and the menu test drives two
 * nested modal dialogs with a timer.
 */
namespace Ber.Tests
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Ber.CustomControls.AtutalasiMegbizasControl;
    using Xunit;

    public class ElektronikusUtalasFormTests
    {
        /// <summary>
        /// A teszt cég februári számfejtései: két átutalásos aktuális (az egyik jogviszonynak saját közleménye van), egy
        /// készpénzes, egy nem aktuális, és egy márciusi
        /// </summary>
        static void Szamfejtesek()
        {
            TesztAdatbazis.UjAdatbazis();
            var db = Adatbazis.DB.DbForintBer;
            var ceg = new VALLAL { VAzon = TesztAdatbazis.CegVAzon, VNEV = "Teszt Kft." };
            db.AddObject("VALLAL", ceg);
            // The company's 24-digit account, written below in three 8-digit groups with dashes.
            ceg.BANKSZAM.Add(new BANKSZAM { BANKSZ = "117730161234567800000000" });
            // Only Kiss and Kovács qualify: transfer method "2", month 2 and current. Nagy pays in
            // cash, Tóth is not current and Szabó is in March.
            var kiss = Szamfejtes(ceg, "Kiss", "Anna", "1160000600000000", "2", 2, 185000.5m, true);
            Szamfejtes(ceg, "Nagy", "Béla", "1160000600000001", "1", 2, 120000, true);
            Szamfejtes(ceg, "Tóth", "Cecil", "1160000600000002", "2", 2, 99000, false);
            Szamfejtes(ceg, "Szabó", "Dóra", "1160000600000003", "2", 3, 99000, true);
            // The returned payroll is used to give this employment its own transfer comment.
            Szamfejtes(ceg, "Kovács", "Éva", "1160000600000004", "2", 2, 50000, true).JOGVISZONY.UtalasKozlemeny = "Lakáscélú támogatás";
            db.SaveChanges();
            Adatbazis.DB.AktualisVallalatBeallitasa(TesztAdatbazis.CegVAzon, true);
            Globalis.SzamfejtesiEvInt = 2016;
            Globalis.AktualisHonapInt = 2;
        }

        [Fact]
        public void AHaviAtutalasokAzAtutalassalFizetettAktualisSzamfejtesekbol()
        {
            Szamfejtesek();
            var elemek = AtutalandoElem.HaviAtutalasok();
            // A jogviszony saját közleménye, ha van; különben a hónap munkabére.
            Assert.Equal(new[] { "Munkabér 2016.02", "Lakáscélú támogatás" }, elemek.Select(e => e.Kozlemeny));
            var elem = elemek[0];
            Assert.Equal("11773016-12345678-00000000", elem.FizetoSzamlaszamFormazott);
            // The 16-digit payee account is split into two 8-digit groups with a space.
            Assert.Equal("11600006 00000000", elem.KedvSzamlaszamFormazott);
            Assert.Equal("Kiss Anna", elem.Kedvezmenyezett);
            // The amount is kept unrounded here; rounding happens only in the bank files.
            Assert.Equal(185000.5m, elem.Osszeg);
        }

        /// <summary>
        /// Adds a person with one employment from 2015-01-01 and one payroll for the given month
        /// and company; it returns the payroll so callers can reach its employment.
        /// </summary>
        static SZAMFEJT Szamfejtes(VALLAL ceg, string vezNev, string utoNev, string bankSz, string berfizMod, short honap, decimal kifizetendo, bool aktualis)
        {
            var szemely = new SZEMELY { VEZNEV = vezNev, UTONEV = utoNev, BANKSZ = bankSz };
            var jogviszony = new JOGVISZONY { BELEPES = new DateTime(2015, 1, 1), FoglalkozasJellege = "2" };
            var szamfejtes = new SZAMFEJT { IDOSZAK = honap, GyorsVAzon = ceg.VAzon, BERFIZMOD = berfizMod, KifizetedoOsszeg = kifizetendo, AKTUALIS = aktualis };
            ceg.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            jogviszony.SZAMFEJT.Add(szamfejtes);
            return szamfejtes;
        }

        [Fact]
        public void AFoablakbolAzAtutalasokListajaUtanNyilikLicencNelkulCsakBezarhato()
        {
            Szamfejtesek();
            // Without the banking licence the dialog may be opened, but nothing in it can be
            // chosen.
            Assert.False(Globalis.Tulajdonos.BankiModul);
            using (var foForm = new FoForm())
            {
                ((ComboBox)foForm.Controls.Find("vallalatComboBox", true).Single()).SelectedValue = TesztAdatbazis.CegVAzon;
                bool[] engedelyezett = null;
                object[] kozlemenyek = null;
                // The timer handles two dialogs in turn: first the transfer list, then the
                // electronic transfer form, after which it stops.
                var idozito = new Timer { Interval = 100 };
                idozito.Tick += (s, e) =>
                {
                    var lista = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "atutalasokForm");
                    if (lista != null)
                    {
                        var racs = (DataGridView)lista.Controls.Find("atutalasokGridView", false).Single();
                        kozlemenyek = racs.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Kozlemeny"].Value).ToArray();
                        // Setting DialogResult closes the modal list, so the menu handler goes on
                        // to open the transfer dialog on the next ticks.
                        lista.DialogResult = DialogResult.OK;
                        return;
                    }
                    var utalas = Application.OpenForms.OfType<ElektronikusUtalasForm>().FirstOrDefault();
                    if (utalas == null)
                        return;
                    idozito.Stop();
                    // The bank-format radio buttons in the panel followed by the OK button; their
                    // Enabled flags are collected before cancelling.
                    engedelyezett = utalas.Controls.Find("panel", true).Single().Controls.OfType<RadioButton>()
                        .Concat<Control>(utalas.Controls.Find("OKButton", true)).Select(c => c.Enabled).ToArray();
                    ((Button)utalas.Controls.Find("MegseButton", true).Single()).PerformClick();
                };
                idozito.Start();
                var menu = foForm.Controls.OfType<MenuStrip>().Single();
                ((ToolStripMenuItem)menu.Items["fajlMenuItem"]).DropDownItems["elektronikusUtalasMenuItem"].PerformClick();
                idozito.Dispose();
                Assert.Equal(new object[] { "Munkabér 2016.02", "Lakáscélú támogatás" }, kozlemenyek);
                // A 15 bankformátum és az OK gomb.
                Assert.Equal(Enumerable.Repeat(false, 16), engedelyezett);
            }
        }
    }
}
