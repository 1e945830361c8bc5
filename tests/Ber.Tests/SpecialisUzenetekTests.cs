/*
 * Checks the company-independent startup steps in SpecialisUzenetek against a database seeded with
 * rows that those steps rewrite. RegiAdatbazis builds that database, and Valaszol answers the
 * modal question a step raises. Each test then rebuilds the context, so its asserts read what was
 * stored and not cached entities. The first test accepts the question and checks every rewritten
 * table. The second declines it, adds rows a rerun could touch, and checks that the next run asks
 * nothing and leaves them unchanged.
 */
namespace Ber.Tests
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class SpecialisUzenetekTests
    {
        /// <summary>
        /// Alacsony számlálójú mintacég: a naptár 1. sora még nincs megjelölve, van mit átírni.
        /// </summary>
        static void RegiAdatbazis()
        {
            // Each call gets a new temporary database file, so the two tests share no rows.
            TesztAdatbazis.UjAdatbazis();
            var db = Adatbazis.DB.DbForintBer;
            // The sample company created with the database owns the counter and the calendar; its
            // first NAPTAR row with an empty MODNEV is what the first test expects to become "mk".
            var minta = db.VALLAL.Single(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon);
            var ceg = new VALLAL { VAzon = TesztAdatbazis.CegVAzon, VNEV = "Teszt Kft.", KKVnakMinosul = false };
            db.AddObject("VALLAL", ceg);
            minta.NAPTAR.Add(new NAPTAR { ID = 1, MODNEV = "" });
            // Maps previous-year row 57 to row 61: EGYEBJUT and NemRend point at 57 and are
            // expected to move to 61, while the Levonas row 12 has no mapping and must stay as it
            // is.
            db.AddObject("KilepoAdatlap", new KilepoAdatlap { Sor = "61", ElozoEviSor = "57" });
            db.AddObject("EGYEBJUT", new EGYEBJUT { VALLAL = ceg, ADLAPSOR = "57", LevonhatoFT = 105000 });
            db.AddObject("NemRend", new NemRend { VALLAL = ceg, ADLAPSOR = "57" });
            db.AddObject("Levonas", new Levonas { VALLAL = ceg, ADLAPSOR = "12" });
            var jogviszony = new JOGVISZONY();
            var szemely = new SZEMELY();
            ceg.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            // Both quarters hold 2.966 months, but only the first is expected to read 3
            // afterwards, so a step that rewrote every quarter would fail the test.
            jogviszony.MunkPJarulekNegyedevek.Add(new MunkPJarulekNegyedevek { Ev = 2015, Negyed = 1, HonapokSzama = 2.966M });
            jogviszony.MunkPJarulekNegyedevek.Add(new MunkPJarulekNegyedevek { Ev = 2015, Negyed = 2, HonapokSzama = 2.966M });
            db.AddObject("KontirElem", new KontirElem { Azonosito = "g_tbellat", AdonemKod = "105", KepernyoSorrend = "119" });
            db.AddObject("Nyomtatvany", new Nyomtatvany { Nyomtatvany1 = "1608M", Kod = "20830", Adoazon = "A569", AkcioAzon = "" });
            db.SaveChanges();
        }

        /// <summary>
        /// A következő kérdésre a megadott gombbal válaszol; visszaadja a kérdés szövegét, ha feltették.
        /// </summary>
        static Func<string> Valaszol(DialogResult valasz)
        {
            string kerdes = null;
            // A Windows Forms timer ticks only while a message loop runs, which here is the loop
            // of the modal message box, so the handler finds the box while the code under test
            // waits on it.
            var idozito = new Timer { Interval = 100 };
            idozito.Tick += (s, e) =>
            {
                var ablak = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "MsgBox");
                if (ablak != null)
                {
                    // If several boxes appear, kerdes keeps the text of the last one; if none
                    // appears it stays null.
                    kerdes = ablak.Controls.Find("uzenetLabel", false).Single().Text;
                    // Setting DialogResult on a modal form closes it and hands this value to the
                    // code that showed it.
                    ablak.DialogResult = valasz;
                }
            };
            idozito.Start();
            return () =>
            {
                // Disposing stops the timer, so it cannot answer a question raised later in
                // another test.
                idozito.Dispose();
                return kerdes;
            };
        }

        [Fact]
        public void InditaskorAzEsedekesLepesekLefutnakEsASzamlaloNo()
        {
            RegiAdatbazis();
            var kerdes = Valaszol(DialogResult.Yes);
            SpecialisUzenetek.CegfuggetlenUzenetek();
            Assert.Equal("Kilépő adatlap sorainak konvertálása?", kerdes());

            // Rebuilding the context discards tracked entities, so the asserts below read the
            // values the steps saved.
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            var db = Adatbazis.DB.DbForintBer;
            // 12 is the counter value expected once the steps have run.
            Assert.Equal(12, db.VALLAL.Single(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon).UtolsoLekezeltUzenetSzama);
            Assert.Equal("mk", db.NAPTAR.Single().MODNEV);
            var egyebjut = db.EGYEBJUT.Single();
            Assert.Equal("61", egyebjut.ADLAPSOR);
            // The deductible amount changes together with the row move, from 105000 to 111000.
            Assert.Equal(111000, egyebjut.LevonhatoFT);
            Assert.Equal("61", db.NemRend.Single().ADLAPSOR);
            Assert.Equal("12", db.Levonas.Single().ADLAPSOR);
            // Ordered by quarter: the first becomes exactly 3 and the second keeps 2.966.
            Assert.Equal(new[] { 3M, 2.966M }, db.MunkPJarulekNegyedevek.OrderBy(n => n.Negyed).Select(n => n.HonapokSzama));
            var ceg = db.VALLAL.Single(v => v.VAzon == TesztAdatbazis.CegVAzon);
            // The company created with KKVnakMinosul false and the other two flags unset ends with
            // false in all three, while the sample company is marked as qualifying.
            Assert.Equal(new bool?[] { false, false, false }, new[] { ceg.NemFotevGyakorlatiKepz, ceg.KKVnakMinosul, ceg.NonprofitTars });
            Assert.True(db.VALLAL.Single(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon).KKVnakMinosul);
            var kontir = db.KontirElem.Single();
            Assert.Equal("115", kontir.AdonemKod);
            Assert.Equal("119a", kontir.KepernyoSorrend);
            Assert.Equal(new[] { "NYILATX_Belepo_igazolasai.rtf", "NYILAT_egyedulallosag.rtf", "NYILAT_szabadsagigenyles.rtf" },
                db.Nyilatkozatok.OrderBy(n => n.ID).Select(n => n.FileNev));
            Assert.Equal("állami projektértékelői jogviszony", db.JOGCIM.Single(j => j.JOGCIMAZON == "1206").JOGCIMMEGN);
            Assert.Equal("közszolgálati, állami szolgálati jogviszony", db.JOGCIM.Single(j => j.JOGCIMAZON == "1103").JOGCIMMEGN);
            Assert.Equal("pbeli_egbizt_osszeg_09_elmarad_oka", db.Nyomtatvany.Single(n => n.Kod == "20830").AkcioAzon);
            var karrierHid = db.Nyomtatvany.Single(n => n.Kod == "24483");
            Assert.Equal(new object[] { "1608A", "1608A-02-02", 107, 3, "0E0001C50002A" },
                new object[] { karrierHid.Nyomtatvany1, karrierHid.Lap, karrierHid.Sor, karrierHid.Oszlop, karrierHid.EAzon });
        }

        [Fact]
        public void MasodikInditasNemValtoztatSemmit()
        {
            RegiAdatbazis();
            // Declines the question; the returned function is kept only to check that a question
            // was shown.
            var nem = Valaszol(DialogResult.No);
            SpecialisUzenetek.CegfuggetlenUzenetek();
            Assert.NotNull(nem());
            var db = Adatbazis.DB.DbForintBer;
            // With the answer No, the EGYEBJUT row keeps row number 57.
            Assert.Equal("57", db.EGYEBJUT.Single().ADLAPSOR);
            // Újra átírható sorok: a második futás egyiket sem érinti.
            db.AddObject("KontirElem", new KontirElem { Azonosito = "g_tb1ktg", AdonemKod = "105", KepernyoSorrend = "120" });
            // This company has no KKVnakMinosul value. The KontirElem row added just above carries
            // the same AdonemKod 105 as the row the first test saw rewritten. Together they give a
            // rerun something it could change.
            db.AddObject("VALLAL", new VALLAL { VAzon = TesztAdatbazis.MasikCegVAzon, VNEV = "Másik Bt." });
            db.SaveChanges();

            var kerdes = Valaszol(DialogResult.Yes);
            SpecialisUzenetek.CegfuggetlenUzenetek();
            // The second run shows no question at all, so a declined conversion is not offered
            // again.
            Assert.Null(kerdes());
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            db = Adatbazis.DB.DbForintBer;
            // The counter still reads 12 after two runs.
            Assert.Equal(12, db.VALLAL.Single(v => v.VAzon == Adatbazis.DB.PeldaCegVAzon).UtolsoLekezeltUzenetSzama);
            Assert.Equal("57", db.EGYEBJUT.Single().ADLAPSOR);
            var uj = db.KontirElem.Single(k => k.Azonosito == "g_tb1ktg");
            Assert.Equal(new[] { "105", "120" }, new[] { uj.AdonemKod, uj.KepernyoSorrend });
            // A null value shows that the flags set on the first run are not applied to a company
            // added afterwards.
            Assert.Null(db.VALLAL.Single(v => v.VAzon == TesztAdatbazis.MasikCegVAzon).KKVnakMinosul);
            // No statement, JOGCIM or Nyomtatvany row is inserted a second time.
            Assert.Equal(3, db.Nyilatkozatok.Count());
            Assert.Single(db.JOGCIM, j => j.JOGCIMAZON == "1206");
            Assert.Single(db.Nyomtatvany, n => n.Kod == "24483");
        }
    }
}
