/*
 * Tests for taking over data from DOS-era files and from a year-end (ÉVZÁR) export. Each test
 * builds a one-company, three-person database with Adatbazis3Szemellyel and fills the import
 * form's fields. It clicks the form's button through Gombnyomas, which captures and closes any
 * message box, and reads the form's error grid with Hibak. Because the forms write through the
 * shared static Adatbazis.DB context, results are read only after that context is rebuilt, so they
 * come from the saved database. The last test checks the log file instead of the database.
 */
namespace Ber.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class AtvetelTests
    {
        /// <summary>
        /// Folder named "DOS" next to the test assembly; every import form here is pointed at it so
        /// its fixture files are read.
        /// </summary>
        static readonly string DosMappa = Path.Combine(Path.GetDirectoryName(typeof(AtvetelTests).Assembly.Location), "DOS");

        /// <summary>
        /// A teszt cég három személlyel (mindegyiknek egy jogviszonya), az elsőnek egy kedvezményezett eltartottja
        /// </summary>
        static void Adatbazis3Szemellyel()
        {
            // Starts from a fresh database, so rows left by earlier tests never affect the error
            // lists asserted below.
            TesztAdatbazis.UjAdatbazis();
            var db = Adatbazis.DB.DbForintBer;
            var ceg = new VALLAL { VAzon = TesztAdatbazis.CegVAzon, VNEV = "Teszt Kft." };
            db.AddObject("VALLAL", ceg);
            // Only these three tax ids exist, so fixture rows for 8123456789 or 8111111111 show up
            // in the error grid as not found.
            foreach (string adoazon in new[] { "8123456781", "8123456782", "8123456783" })
            {
                var szemely = new SZEMELY { ADOAZON = adoazon };
                ceg.SZEMELY.Add(szemely);
                szemely.JOGVISZONY.Add(new JOGVISZONY { BELEPES = new DateTime(2015, 6, 1) });
            }
            // Only the first person gets a dependant; the DOS import reports the other dependant
            // id it cannot match against this one.
            ceg.SZEMELY.First().ELTARTOTT.Add(new ELTARTOTT { ADOAZON = "8444444441", ELTKOD = "1" });
            db.SaveChanges();
            // Rebuilding after SaveChanges makes the forms start from a context that reads the
            // saved rows rather than the objects created above.
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
        }

        /// <summary>
        /// Megnyomja a gombot; a közben feldobott üzenetablakot bezárja, és visszaadja a szövegét
        /// </summary>
        static string Gombnyomas(Form form, string gomb)
        {
            // Stays null when no message box appears during the click; the zero-company case
            // relies on this.
            string uzenet = null;
            // A WinForms timer ticks on the UI thread, and the modal message box's own message
            // loop lets the tick run while PerformClick is blocked; without it the modal box would
            // never close and the test would hang.
            using (var idozito = new Timer { Interval = 100 })
            {
                idozito.Tick += (s, e) =>
                {
                    var ablak = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "MsgBox");
                    if (ablak != null)
                    {
                        // The text is read before Close, because the label is no longer reachable
                        // once the box is closed.
                        uzenet = ablak.Controls.Find("uzenetLabel", false).Single().Text;
                        ablak.Close();
                    }
                };
                idozito.Start();
                // The form must be shown first, since Button.PerformClick does nothing on a button
                // that cannot be selected, which includes an invisible one.
                form.Show();
                ((Button)form.Controls.Find(gomb, true).Single()).PerformClick();
            }
            return uzenet;
        }

        static string[] Hibak(Form form)
        {
            // Joins cells 1 and 2 of each grid row with ": ", for example "8123456789: A személy
            // nem található…"; a row with an empty first cell gives a line starting with ": ".
            return ((DataGridView)form.Controls.Find("HibaGridView", true).Single()).Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells[1].Value + ": " + r.Cells[2].Value).ToArray();
        }

        static SZEMELY Szemely(string adoazon)
        {
            // Single throws if the tax id is missing or appears twice, so a duplicated person
            // created by an import fails the test here.
            return Adatbazis.DB.DbForintBer.SZEMELY.Single(sz => sz.ADOAZON == adoazon);
        }

        [Fact]
        public void EvzarAtvetelAzElozoEviAdatokatAzEgyezoSzemelyekreIrja()
        {
            Adatbazis3Szemellyel();
            using (var form = new AtvetelEVZARbolForm())
            {
                form.Controls.Find("eleresiUtTextBox", true).Single().Text = DosMappa;
                // The import completes even though three fixture rows fail; each failure becomes a
                // grid row instead of stopping the run.
                Assert.Equal("Az átvétel befejeződött!", Gombnyomas(form, "atvetelButton"));
                Assert.Equal(new[] {
                    "8123456789: A személy nem található a  az adatbázisban!",
                    "8111111111: Nem található a 99999999 azonosítójú vállalat az adatbázisban!",
                    "8123456783: Nem konvertálható számérték! Mezőnév:adómegállapítás hónapja" }, Hibak(form));
            }
            // Rebuilt so that the values below come from what the form saved, not from entities
            // cached before the import.
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            var elso = Szemely("8123456781");
            Assert.True(elso.MunkaltatoiAdomegallapitasValasztott);
            Assert.Equal(5, elso.ElozoEviAdomegallapitasHonapja);
            Assert.Equal(250000, elso.ElozoEviSZJAOsszege);
            Assert.Equal(240000, elso.ElozoEviLevontSZJAOsszege);
            Assert.Equal(new decimal?[] { 2000, 8000, 200, 800 }, new[] { elso.ElozoEviSZJALevontHaviOsszeg02, elso.ElozoEviSZJALevontHaviOsszeg08,
                elso.ElozoEviSZJAMeghajtandoHaviOsszeg02, elso.ElozoEviSZJAMeghajtandoHaviOsszeg08 });
            // Üres M29HO mellett csak a választás kerül át.
            var masodik = Szemely("8123456782");
            Assert.False(masodik.MunkaltatoiAdomegallapitasValasztott);
            Assert.Null(masodik.ElozoEviSZJAOsszege);
            var harmadik = Szemely("8123456783");
            // The third person's month stays 0 because its month field failed conversion (the
            // third grid error), while the tax amount 1000 is still taken over.
            Assert.Equal(0, harmadik.ElozoEviAdomegallapitasHonapja);
            Assert.Equal(1000, harmadik.ElozoEviSZJAOsszege);
            // A successful import stores the path: a new form opens with DosMappa already filled
            // in.
            using (var form = new AtvetelEVZARbolForm())
                Assert.Equal(DosMappa, form.Controls.Find("eleresiUtTextBox", true).Single().Text);
        }

        [Fact]
        public void EvzarAtvetelHianyzoTablavalHibatJelezEsAzUtvonalatNemJegyziMeg()
        {
            Adatbazis3Szemellyel();
            using (var form = new AtvetelEVZARbolForm())
            {
                // The temp folder has none of the expected tables, so the message starts with the
                // error text.
                form.Controls.Find("eleresiUtTextBox", true).Single().Text = Path.GetTempPath();
                Assert.StartsWith("Hiba, az ÉVZÁR adatok átvétele közben!", Gombnyomas(form, "atvetelButton"));
            }
            using (var form = new AtvetelEVZARbolForm())
                Assert.NotEqual(Path.GetTempPath(), form.Controls.Find("eleresiUtTextBox", true).Single().Text);
        }

        /// <summary>
        /// Sets the fixture folder, target company 12345678 and deduction code 51, then clicks and
        /// checks the completion message; it returns the form so Hibak can be chained onto the
        /// call.
        /// </summary>
        static Form DosAtvetel(Form form)
        {
            form.Controls.Find("eleresiUtTextBox", true).Single().Text = DosMappa;
            ((CalcBox)form.Controls.Find("TesztUjVAzonTextBox", true).Single()).ValueDecimal = 12345678;
            form.Controls.Find("AtutalLevonasKodTextBox", true).Single().Text = "51";
            Assert.Equal("Az átvétel befejeződött!", Gombnyomas(form, "atvetelButton"));
            return form;
        }

        /// <summary>
        /// Az ALKTB és TAGTB táblák 2015-ös havi járulékalapjai, negyedévei és nettó keresetei az első személyen
        /// </summary>
        static JOGVISZONY ElozoEviAdatokEllenorzese()
        {
            // Reloads the context so the checks read saved rows; the results are sorted by month
            // or quarter because the collections come back in no fixed order.
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            var jogviszony = Szemely("8123456781").JOGVISZONY.Single();
            // Each entry reads month: non-regular/regular contribution base, so month 1 has 50000
            // non-regular and 341300 regular; month 3 is absent.
            Assert.Equal(new[] { "1: 50000/341300", "2: 0/300000", "4: 200000/0" },
                jogviszony.EGBiztJarulekElozoEv.OrderBy(e => e.Ho).Select(e => e.Ho + ": " + e.NemRendszeresJarulekAlap + "/" + e.RendszeresJarulekAlap));
            // The invariant culture keeps the month count as "1.75" whatever the machine's decimal
            // separator is.
            Assert.Equal(new[] { "2015/1: 600000 1.75", "2015/2: 0 0" }, jogviszony.MunkPJarulekNegyedevek.OrderBy(n => n.Negyed)
                .Select(n => n.Ev + "/" + n.Negyed + ": " + n.JarulekAlap + " " + n.HonapokSzama.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            Assert.Equal(new[] { "01: 300000", "02: 300000", "04: 200000" },
                jogviszony.TavolletAdatok.OrderBy(t => t.Idoszak).Select(t => t.Idoszak.ToString("MM") + ": " + t.NettoBerOsszeg));
            // Az 51-es kódú levonás átutalást jelöl, a számlaszám a személyre kerül.
            Assert.Equal(new[] { "2", "11773016-11111111" }, new[] { jogviszony.BERFIZMOD, jogviszony.SZEMELY.BANKSZ });
            // The second person has no code 51 deduction, so no payment method is set on that
            // person.
            Assert.Null(Szemely("8123456782").JOGVISZONY.Single().BERFIZMOD);
            return jogviszony;
        }

        [Fact]
        public void DosAtvetel2016AJaruelekokatKereseteketEsEltartottakatAtveszi()
        {
            Adatbazis3Szemellyel();
            using (var form = new UgyfelekAtveteleDosbol2016Form())
            {
                // Másodszorra is ugyanazt az eredményt adja: a korábban átvett sorok törlődnek.
                DosAtvetel(form);
                // The list has five entries: an invalid ALKTB month, an unknown dependant, a
                // failed fetus-count conversion, a warning that the start date was set to the
                // start of the year, and a person missing from the company.
                Assert.Equal(new[] {
                    "81234567811: Érvénytelen hónap a ALKTB táblában!",
                    "81234567811: Nem található a 8444444449 adóazonosítójú eltartott!",
                    "8123456782: Nem konvertálható számérték! Mezőnév:Magzatok száma(1)",
                    "8123456782: Ha a magzatok száma meg van adva, akkor kötelező kitölteni a kezdődátumot is! (Az év eleje lett beállítva)",
                    "8123456789: A személy nem található a vállalatnál!" }, Hibak(DosAtvetel(form)));
            }
            var jogviszony = ElozoEviAdatokEllenorzese();
            // In order: first fetus start and end, dependant declaration date and its submission
            // date, all in 2016.
            Assert.Equal(new DateTime?[] { new DateTime(2016, 3, 1), new DateTime(2016, 11, 30), new DateTime(2016, 1, 1), new DateTime(2016, 1, 5) },
                new[] { jogviszony.Magzat1Kezdet, jogviszony.Magzat1Veg, jogviszony.EltartottKedvNyilatDatum, jogviszony.EltartottKedvNyilatBekovDatum });
            Assert.Equal(1, jogviszony.Magzat1Szam);
            Assert.Null(jogviszony.Magzat2Szam);
            // One type character per month, sorted by month: "1" for January to June and "0" for
            // July to December.
            Assert.Equal("111111000000", string.Concat(jogviszony.JOGEltartott.OrderBy(j => j.Honap).Select(j => j.Tipus)));
            var kedvezmenyek = jogviszony.JOGEltartottKedvezmeny.OrderBy(j => j.Honap).ToList();
            // Sharing mode per month: "1" for January to June, "4" for July, "2" for August to
            // December; index 6 below is therefore July.
            Assert.Equal("111111422222", string.Concat(kedvezmenyek.Select(k => k.KedvMegosztasMod)));
            Assert.Equal(new[] { false, true }, new[] { kedvezmenyek[0].CsaladiKedvJarulekokbol, kedvezmenyek[1].CsaladiKedvJarulekokbol });
            Assert.Equal(10000, kedvezmenyek[6].KedvMegosztasErteke);
            var masodik = Szemely("8123456782").JOGVISZONY.Single();
            Assert.Null(masodik.Magzat1Szam);
            // The second person's missing start date was replaced by 1 January, matching the
            // warning in the error list.
            Assert.Equal(new DateTime(2016, 1, 1), masodik.Magzat2Kezdet);
        }

        [Fact]
        public void DosAtvetel2015AJaruelekokatKereseteketEsEltartottakatAtveszi()
        {
            Adatbazis3Szemellyel();
            using (var form = new UgyfelekAtveteleDosbol2015Form())
            {
                // The 2015 form reports the failed sharing-mode conversion and asks for the
                // detailed 2016 data instead of reading magzat fields.
                Assert.Equal(new[] {
                    "81234567811: Érvénytelen hónap a ALKTB táblában!",
                    "8123456782: Nem konvertálható számérték! Mezőnév:eltartott kedvezmény megosztás módja",
                    "8123456782: 2016-ban a bevallásokhoz részletesebb adatok kellenek. Kérjük, állítsa be a jogviszony 'Eltartott' fülön a családi kedvezményre vonatkozó részletes adatokat!",
                    "8123456789: A személy nem található a vállalatnál!" }, Hibak(DosAtvetel(form)));
                // A nulla azonosító (a mintacég) hibás, az átvétel el sem indul.
                ((CalcBox)form.Controls.Find("TesztUjVAzonTextBox", true).Single()).ValueDecimal = 0;
                // No message box appears when the start is refused, so Gombnyomas returns null.
                Assert.Null(Gombnyomas(form, "atvetelButton"));
                // The grid still holds the four rows of the previous run, so a refused start
                // leaves it unchanged.
                Assert.Equal(4, Hibak(form).Length);
                ((CalcBox)form.Controls.Find("TesztUjVAzonTextBox", true).Single()).ValueDecimal = 99999999;
                Gombnyomas(form, "atvetelButton");
                // An unknown company id replaces the grid with a single row whose id cell is
                // empty.
                Assert.Equal(new[] { ": Nem található a 99999999 azonosítójú vállalat az adatbázisban!" }, Hibak(form));
            }
            var jogviszony = ElozoEviAdatokEllenorzese();
            // The 2015 format gives type "1" for all twelve months and never sets
            // CsaladiKedvJarulekokbol.
            Assert.Equal(Enumerable.Repeat("1", 12), jogviszony.JOGEltartott.OrderBy(j => j.Honap).Select(j => j.Tipus));
            Assert.All(jogviszony.JOGEltartottKedvezmeny, k => Assert.False(k.CsaladiKedvJarulekokbol));
            Assert.Equal(12, jogviszony.JOGEltartottKedvezmeny.Count);
        }
    
        [Fact]
        public void DosAtvetelAHianyzoTablakatANaplobaIrja()
        {
            // Logging is set up before the import, because the test afterwards reads only what was
            // appended to Ber.log.
            Program.Naplozas();
            // A unique temp folder holding only ALK15.dbf, so the other tables the form looks for
            // are absent.
            string mappa = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(mappa);
            File.Copy(Path.Combine(DosMappa, "ALK15.dbf"), Path.Combine(mappa, "ALK15.dbf"));
            string naplo = Path.Combine(Segedeszkoz.ProgramMappa, "Ber.log");
            // Remembers the log length before the run (0 if there is no log yet), so only lines
            // written by this import are searched.
            long eleje = File.Exists(naplo) ? new FileInfo(naplo).Length : 0;
            Adatbazis3Szemellyel();
            using (var form = new UgyfelekAtveteleDosbol2015Form())
            {
                form.Controls.Find("eleresiUtTextBox", true).Single().Text = mappa;
                ((CalcBox)form.Controls.Find("TesztUjVAzonTextBox", true).Single()).ValueDecimal = 12345678;
                // A missing table does not stop the import or show an error box; it only goes to
                // the log.
                Assert.Equal("Az átvétel befejeződött!", Gombnyomas(form, "atvetelButton"));
            }
            // FileShare.ReadWrite lets the file be opened even if it is still held open for
            // writing.
            using (var olvaso = new FileStream(naplo, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                olvaso.Position = eleje;
                string uj = new StreamReader(olvaso).ReadToEnd();
                Assert.Contains("ERROR Ber.UgyfelekAtveteleDosForm - Nincs meg a ALKTB15 tabla", uj);
            }
        }
    }
}
