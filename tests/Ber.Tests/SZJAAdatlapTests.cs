/*
 * Tests that build an employee's yearly tax statement data from monthly calculations and
 * carried-over amounts, and the statement window that edits and saves that data. Szemely fills one
 * person into the test database and returns the id. Betolt rebuilds the shared context before each
 * lookup. The form tests open the window through Megnyit, find controls by name, press OK and
 * reopen the window to check what was saved; failed validation keeps the window open.
 */
namespace Ber.Tests
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class SZJAAdatlapTests
    {
        /// <summary>
        /// Egész évben alkalmazott: januárban és februárban számfejtették (és januárban hóközi is volt), egy eltartottja van,
        /// februárban megosztja a családi kedvezményt, márciustól első házas; korábbi munkáltatótól hozott adata is van
        /// </summary>
        public static int Szemely()
        {
            // Everything below is added to the filled test database and saved at the end; the id
            // returned is the only link that the tests keep.
            TesztAdatbazis.Feltoltes();
            var db = Adatbazis.DB.DbForintBer;
            // This spouse tax id is accepted by the form; HibasAdatnalAzOKNemMent changes its last
            // digit to get one that is rejected.
            var sz = new SZEMELY { VEZNEV = "Nagy", UTONEV = "Péter", BANKSZ = "11773016-01234567", SzamlavezetoBankNeve = "OTP", HazasTTipus = "1",
                HazasTVezeteknev = "Nagy", HazasTUtonev = "Éva", HazasTAdoazonosito = "8123456786" };
            db.VALLAL.Single(v => v.VAzon == TesztAdatbazis.CegVAzon).SZEMELY.Add(sz);
            var jv = new JOGVISZONY { BELEPES = new DateTime(2015, 1, 1), FoglalkozasJellege = "2", JarHazasKedvezmeny = true, CsaladiKedvJarulekokbol = true,
                HazasKedvKezdete = new DateTime(2016, 3, 1), HazasKedvMaxOsszeg = 33335 };
            sz.JOGVISZONY.Add(jv);
            // Two regular months with equal amounts: bases of 300000 and tax of 30000 each.
            foreach (short honap in new short[] { 1, 2 })
            {
                jv.SZAMFEJT.Add(new SZAMFEJT { IDOSZAK = honap, AKTUALIS = true, OsszevontAdoAlap = 300000, SZJAMerteke = 30000, NyugdijJarulekAlap = 300000,
                    NyugdijjJarulekOsszeg = 30000, TermEgeszsegBiztJarulekOsszeg = 12000, PenzbeliEgeszsegBiztJarulekOsszeg = 9000,
                    CsaladiKedvNyugdijjarOsszeg = 5000, EltartottKedvezmenyErteke = 66670 });
            }
            // A mid-month January record with 999 amounts; the expected totals show that it is not
            // counted.
            jv.SZAMFEJT.Add(new SZAMFEJT { IDOSZAK = 1, AKTUALIS = true, HOKOZI = true, OsszevontAdoAlap = 999, NyugdijJarulekAlap = 999 });
            var eltartott = new ELTARTOTT { VNEV = "Nagy", KNEV = "Anna" };
            sz.ELTARTOTT.Add(eltartott);
            // The dependant is registered for all twelve months.
            for (int honap = 1; honap <= 12; honap++)
            {
                jv.JOGEltartott.Add(new JOGEltartott { Honap = honap, Tipus = "1", ELTARTOTT = eltartott });
            }
            // Only February marks the family discount as shared.
            jv.JOGEltartottKedvezmeny.Add(new JOGEltartottKedvezmeny { Honap = 2, KedvMegosztasMod = "2" });
            // Amounts carried from an earlier employer, which are added to the computed totals.
            jv.KilepoAdatlapAdat.Add(new KilepoAdatlapAdat { Cimke = "1-D", SzamErtek = 100000 });
            jv.KilepoAdatlapAdat.Add(new KilepoAdatlapAdat { Cimke = "IV_1-A", SzamErtek = 1000 });
            db.SaveChanges();
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            return sz.SZEMELYAZ;
        }

        /// <summary>
        /// Rebuilds the shared context before the lookup, so each load goes through a new context.
        /// </summary>
        static SZEMELY Betolt(int szemelyaz)
        {
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            return Adatbazis.DB.DbForintBer.SZEMELY.Single(s => s.SZEMELYAZ == szemelyaz);
        }

        /// <summary>
        /// Single throws if the label is missing or repeated, so each call also checks that the
        /// label has exactly one row.
        /// </summary>
        static decimal? Mezo(SZEMELY sz, string cimke)
        {
            return sz.SZJAAdatlapAdat.Single(a => a.Cimke == cimke).SzamErtek;
        }

        [Fact]
        public void LetrehozASzamfejtesekbolEsAHozottAdatbol()
        {
            int szemelyaz = Szemely();
            // Letrehoz builds the statement rows from the person's data, and SaveDB stores them
            // before the reload.
            new SZJAAdatok().Letrehoz(Betolt(szemelyaz));
            Adatbazis.DB.SaveDB(true, true);

            var sz = Betolt(szemelyaz);
            var adat = sz.SzemelySZJAAdat.Single();
            // 1-D is the two 300000 months plus the 100000 carried under that label; the 999
            // mid-month base is left out.
            Assert.Equal(700000m, Mezo(sz, "1-D"));
            Assert.Equal(700000m, Mezo(sz, "18-D"));
            // 65-B adds up the two monthly tax amounts of 30000.
            Assert.Equal(60000m, Mezo(sz, "65-B"));
            Assert.Equal(301000m, Mezo(sz, "IV_1-A"));
            Assert.Equal(56000m, Mezo(sz, "IV_1-B"));
            Assert.Equal(5000m, Mezo(sz, "IV_1-C"));
            // The expected IV_1-D equals IV_1-B minus IV_1-C: 56000 - 5000.
            Assert.Equal(51000m, Mezo(sz, "IV_1-D"));
            // IV_13-A is the two 300000 bases plus the 1000 carried under IV_1-A.
            Assert.Equal(601000m, Mezo(sz, "IV_13-A"));
            Assert.Equal("M", adat.IgazolasTipus);
            Assert.True(adat.VanHozottAdat);
            Assert.Equal(84999m, adat.N08EvesAdo);
            // The withheld advance is the sum of the two monthly tax amounts of 30000.
            Assert.Equal(60000m, adat.N08LevontAdoeloleg);
            // Sharing months form a twelve-character text with one position per month; the X in
            // the second position is February's shared discount.
            Assert.Equal(" X          ", adat.CSKedvMegosztasHo1);
            Assert.True(adat.CsKedvMegoszt1Koz);
            Assert.Equal("Nagy Éva", adat.CsKedvMegoszt1Nev);
            Assert.Equal("Nagy Éva", adat.HazasTarsNev);
            // The marriage discount starts in March, so the February flag is empty and the March
            // flag is 1.
            Assert.Equal("", adat.M29_EHKedv02);
            Assert.Equal("1", adat.M29_EHKedv03);
            Assert.Equal("11773016-01234567", adat.M29_nyugszerz_adozoSzmalaszam);
            Assert.Equal("1", sz.ELTARTOTT.Single().CsaladiKedv01);

            // Újraszámolásnál a megtartott adatlapon sem marad meg a már nem létező megosztás.
            sz.JOGVISZONY.Single().JOGEltartottKedvezmeny.Single().KedvMegosztasMod = "1";
            // Recalculating with the second argument set updates the existing statement object,
            // which is why adat, loaded earlier, now shows no shared month.
            new SZJAAdatok().Letrehoz(sz, true);
            Assert.Equal("            ", adat.CSKedvMegosztasHo1);
            Assert.False(adat.CsKedvMegoszt1Koz);
        }

        [Fact]
        public void AzEvKozbenMegszuntJogviszonyCsakKeresreSzamit()
        {
            int szemelyaz = Szemely();
            var sz = Betolt(szemelyaz);
            new SZJAAdatok().Letrehoz(sz);
            sz.JOGVISZONY.Single().KILEPES = new DateTime(2016, 6, 30);
            // After the leaving date is set, recalculation clears every amount but keeps type M.
            new SZJAAdatok().Letrehoz(sz, true);
            Assert.All(sz.SZJAAdatlapAdat, a => Assert.Null(a.SzamErtek));
            Assert.Equal("M", sz.SzemelySZJAAdat.Single().IgazolasTipus);

            // With the third argument the ended employment is counted again, which switches the
            // type to E and restores the totals.
            new SZJAAdatok().Letrehoz(sz, true, true);
            Assert.Equal("E", sz.SzemelySZJAAdat.Single().IgazolasTipus);
            Assert.Equal(700000m, Mezo(sz, "1-D"));
        }

        /// <summary>
        /// Show followed by DoEvents lets the window's load handling run before the test reads
        /// controls.
        /// </summary>
        static SZJAAdatszolgaltatasAdatlapForm Megnyit(int szemelyaz)
        {
            var ablak = new SZJAAdatszolgaltatasAdatlapForm(Betolt(szemelyaz));
            ablak.Show();
            Application.DoEvents();
            return ablak;
        }

        /// <summary>
        /// Searches child controls recursively; Single fails the test if the name is missing or
        /// found twice.
        /// </summary>
        static T Vezerlo<T>(Form ablak, string nev) where T : Control
        {
            return (T)ablak.Controls.Find(nev, true).Single();
        }

        /// <summary>
        /// Grid cells are found by their label tag, not by position.
        /// </summary>
        static DataGridViewCell Cella(Form ablak, string cimke)
        {
            return Vezerlo<GridViewControl>(ablak, "AdatokGridView").FindCellbyTag(cimke);
        }

        [Fact]
        public void AzAdatlapMentesEsUjraMegnyitas()
        {
            int szemelyaz = Szemely();
            var ablak = Megnyit(szemelyaz);
            // Totals computed when the window opens appear as text in the grid.
            Assert.Equal("700000", Cella(ablak, "1-D").Value);
            Assert.Equal("M", Vezerlo<ListaUserControl>(ablak, "TipusListaControl").KivalasztottAzon);
            Cella(ablak, "2-B").Value = "50000";
            Vezerlo<ChooseBox>(ablak, "VanOnkentesPenztarChBox").Text = "X";
            Vezerlo<CalcBox>(ablak, "M29_onk_befiz_20_CalcBox").ValueDecimal = 100000;
            Vezerlo<ChooseBox>(ablak, "ho3ChBox2").Text = "X";
            // A successful OK saves and disposes the window, which the next line checks.
            Vezerlo<Button>(ablak, "okButton").PerformClick();
            Assert.True(ablak.IsDisposed);

            ablak = Megnyit(szemelyaz);
            Assert.Equal("50000", Cella(ablak, "2-B").Value);
            Assert.Equal("700000", Cella(ablak, "1-D").Value);
            Assert.Equal(100000m, Vezerlo<CalcBox>(ablak, "M29_onk_befiz_20_CalcBox").ValueDecimal);
            Assert.Equal("X", Vezerlo<ChooseBox>(ablak, "ho3ChBox2").Text);
            Assert.Equal("X", Vezerlo<ChooseBox>(ablak, "VanOnkentesPenztarChBox").Text);
            var adat = Adatbazis.DB.DbForintBer.SZEMELY.Single(s => s.SZEMELYAZ == szemelyaz).SzemelySZJAAdat.Single();
            // Checking the third-month box sets the third position of the sharing text.
            Assert.Equal("  X         ", adat.CSKedvMegosztasHo2);
            ablak.Dispose();
        }

        [Fact]
        public void ATortSzamMentesUtanIsUgyanaz()
        {
            int szemelyaz = Szemely();
            // Changes a carried amount to a fractional value and saves it before the window opens.
            Betolt(szemelyaz).JOGVISZONY.Single().KilepoAdatlapAdat.Single(a => a.Cimke == "IV_1-A").SzamErtek = 70000.5m;
            Adatbazis.DB.DbForintBer.SaveChanges();
            var ablak = Megnyit(szemelyaz);
            // The grid shows 300000 + 70000.5 with a comma as the decimal separator. After saving
            // and reopening it stays the same, and IV_13-A shows 600000 + 70000.5.
            Assert.Equal("370000,5", Cella(ablak, "IV_1-A").Value);
            Cella(ablak, "2-B").Value = "1234,5";
            Vezerlo<Button>(ablak, "okButton").PerformClick();
            Assert.True(ablak.IsDisposed);

            ablak = Megnyit(szemelyaz);
            Assert.Equal("370000,5", Cella(ablak, "IV_1-A").Value);
            Assert.Equal("670000,5", Cella(ablak, "IV_13-A").Value);
            ablak.Dispose();
            // The text 1234,5 typed into the grid is stored as the decimal 1234.5.
            Assert.Equal(1234.5m, Mezo(Betolt(szemelyaz), "2-B"));
        }

        [Fact]
        public void AKiuritettCellaSoraTorlodikATobbiMentodik()
        {
            int szemelyaz = Szemely();
            var ablak = Megnyit(szemelyaz);
            // On save, clearing a cell deletes the row for that label, while the other edited
            // cells are saved.
            Cella(ablak, "1-D").Value = null;
            Cella(ablak, "2-B").Value = "50000";
            Vezerlo<Button>(ablak, "okButton").PerformClick();
            Assert.True(ablak.IsDisposed);

            var sz = Betolt(szemelyaz);
            Assert.DoesNotContain(sz.SZJAAdatlapAdat, a => a.Cimke == "1-D");
            Assert.Equal(50000m, Mezo(sz, "2-B"));
        }

        /// <summary>
        /// The error provider is a private field of the base form, so it is read through
        /// reflection; GetError returns the message set for the control.
        /// </summary>
        static string Hiba(Form ablak, string nev)
        {
            var hibajelzo = (ErrorProvider)typeof(OsForm).GetField("errorProviderAll", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ablak);
            return hibajelzo.GetError(Vezerlo<Control>(ablak, nev));
        }

        [Fact]
        public void HibasAdatnalAzOKNemMent()
        {
            int szemelyaz = Szemely();
            var ablak = Megnyit(szemelyaz);
            // This tax id differs from the accepted one only in its last digit and is rejected, so
            // OK leaves the window open.
            Vezerlo<MaskedTextBox>(ablak, "HTAdoazonTextBox").Text = "8123456789";
            Vezerlo<Button>(ablak, "okButton").PerformClick();
            Assert.False(ablak.IsDisposed);
            Assert.Equal("Hibás azonosító", Hiba(ablak, "HTAdoazonTextBox"));

            Vezerlo<MaskedTextBox>(ablak, "HTAdoazonTextBox").Text = "8123456786";
            Vezerlo<ChooseBox>(ablak, "VanOnkentesPenztarChBox").Text = "X";
            Vezerlo<CalcBox>(ablak, "M29_onk_befiz_20_CalcBox").ValueDecimal = 100000;
            Vezerlo<CalcBox>(ablak, "M29_onk_egbizt_befiz_20_CalcBox").ValueDecimal = 60000;
            // Validation recomputes the combined sum 100000 + 60000 = 160000 and flags it as over
            // the 150000 limit.
            ablak.ValidateControl(Vezerlo<CalcBox>(ablak, "M29_onk_egbizt_befiz_20_CalcBox"));
            Assert.Equal(160000m, Vezerlo<CalcBox>(ablak, "M29_onk_biztpenzt_egyut_osszeg_CalcBox").ValueDecimal);
            Assert.Equal("Max. 150 000 Ft!", Hiba(ablak, "M29_onk_biztpenzt_egyut_osszeg_CalcBox"));
            Vezerlo<ChooseBox>(ablak, "VanMegszuntNyugdijpChBox").Text = "X";
            // 350000 is over the 300000 limit, and the derived base stays 0.
            Vezerlo<CalcBox>(ablak, "M29_nyugmegsz_kifizeztes_CalcBox").ValueDecimal = 350000;
            ablak.ValidateControl(Vezerlo<CalcBox>(ablak, "M29_nyugmegsz_kifizeztes_CalcBox"));
            Assert.Equal("Max. 300 000 Ft", Hiba(ablak, "M29_nyugmegsz_kifizeztes_CalcBox"));
            Assert.Equal(0m, Vezerlo<CalcBox>(ablak, "M29_nyugmegsz_osszevont_adoalap_osszeg_CalcBox").ValueDecimal);
            // While errors are still shown OK does not close the window, and after it is disposed
            // the stored payment is still 0.
            Vezerlo<Button>(ablak, "okButton").PerformClick();
            Assert.False(ablak.IsDisposed);
            ablak.Dispose();
            Assert.Equal(0m, Betolt(szemelyaz).SzemelySZJAAdat.Single().M29_onk_befiz_20);
        }

        [Fact]
        public void AToroltHibasAdoazonositoMarNemAkadalyozza()
        {
            int szemelyaz = Szemely();
            var ablak = Megnyit(szemelyaz);
            var adoazon = Vezerlo<MaskedTextBox>(ablak, "HTAdoazonTextBox");
            adoazon.Text = "8123456789";
            Vezerlo<Button>(ablak, "okButton").PerformClick();
            Assert.False(ablak.IsDisposed);

            // Emptying the rejected id removes the block, so OK closes the window and saves an
            // empty id.
            adoazon.Text = "";
            Vezerlo<Button>(ablak, "okButton").PerformClick();
            Assert.True(ablak.IsDisposed);
            Assert.Equal("", Betolt(szemelyaz).SzemelySZJAAdat.Single().HazasTarsAdozaon);
        }

        [Fact]
        public void MunkaltatoiElszamolasnalAzAdoelszamolasLapSzamol()
        {
            int szemelyaz = Szemely();
            var ablak = Megnyit(szemelyaz);
            var lapok = Vezerlo<TabControl>(ablak, "tabControl");
            var adoelszamolas = Vezerlo<TabPage>(ablak, "AdoelszamolasPage");
            Assert.False(adoelszamolas.Enabled);
            Vezerlo<ChooseBox>(ablak, "MunkaltatoiElszamolasChBox").Text = "I";
            ablak.ValidateControl(Vezerlo<ChooseBox>(ablak, "MunkaltatoiElszamolasChBox"));
            Assert.True(adoelszamolas.Enabled && Vezerlo<TabPage>(ablak, "M29TabPage").Enabled);
            lapok.SelectedTab = adoelszamolas;
            Application.DoEvents();
            // The tab fills when it is selected: annual tax 84999, withheld 70000, and the
            // difference 84999 - 70000 = 14999, repeated in the box for the amount still to
            // withhold.
            Assert.Equal(84999m, Vezerlo<CalcBox>(ablak, "N08_491CalcBox").ValueDecimal);
            Assert.Equal(70000m, Vezerlo<CalcBox>(ablak, "N08_492CalcBox").ValueDecimal);
            Assert.Equal(14999m, Vezerlo<CalcBox>(ablak, "N08_493CalcBox").ValueDecimal);
            Assert.Equal(14999m, Vezerlo<CalcBox>(ablak, "N08_MegElszLevontCalcBox").ValueDecimal);
            ablak.Dispose();
            // After the window is disposed, the stored statement holds the employer settlement
            // flag and the withheld 70000.
            var adat = Betolt(szemelyaz).SzemelySZJAAdat.Single();
            Assert.True(adat.MunkaltatoiElszamolas);
            Assert.Equal(70000m, adat.N08LevontAdoeloleg);
        }
    }
}
