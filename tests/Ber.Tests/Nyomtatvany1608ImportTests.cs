/*
 * Round-trips ÁNYK 1608 forms. Each test serializes one A page and M pages into a temporary XML
 * file with XmlSerializer, opens it with Nyomtatvany1608Import, and checks what Megnyit,
 * AdozoLista and Atvesz produce. Lap turns (code, value, page) triples into field entries whose
 * eazon is looked up in the Nyomtatvany table of the test database, so that database must exist
 * before any page is built. Atvesz writes a company and its people into the context under a given
 * identifier, and the tests then save and query it.
 */
namespace Ber.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using Xunit;

    public class Nyomtatvany1608ImportTests : IDisposable
    {
        /// <summary>
        /// Each instance gets a fresh GUID-named path, and xUnit creates a new instance for every
        /// test, so tests never share the file.
        /// </summary>
        readonly string fileNev = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public Nyomtatvany1608ImportTests()
        {
            // Lap and the import both read the Nyomtatvany table, so the database is rebuilt
            // before any test step.
            TesztAdatbazis.UjAdatbazis();
            Program.foForm = new FoForm();
        }

        public void Dispose()
        {
            Program.foForm.Dispose();
            // File.Delete does not throw when the file was never written, for example if a test
            // failed before Ment.
            File.Delete(fileNev);
        }

        /// <summary>
        /// Egy lap az ÁNYK import formában; a mezők (kód, érték, dinamikus lap sorszáma) azonosítója a Nyomtatvany táblából
        /// </summary>
        static nyomtatvany Lap(string azonosito, params object[] mezok)
        {
            // Every page carries the same taxpayer name and tax number, whatever its form
            // identifier.
            var lap = new nyomtatvany { nyomtatvanyinformacio = new nyomtatvanyinformacio { nyomtatvanyazonosito = azonosito, adozo = new adozo { nev = "Import Kft.", adoszam = "12345678-2-41" } } };
            // Arguments are read in steps of three: code as string, value as string, page number
            // as int. A length that is not a multiple of three runs past the array, and a wrong
            // type fails the cast.
            for (int i = 0; i < mezok.Length; i += 3)
            {
                // Single throws unless exactly one definition row matches the form identifier and
                // code, so an unknown or duplicated code stops the test here.
                var mezo = Adatbazis.DB.DbForintBer.Nyomtatvany.Single(n => n.Nyomtatvany1 == azonosito && n.AkcioAzon == (string)mezok[i]);
                lap.mezok.Add(new mezo { eazon = NyomtatvanyElemDictionary.EAzon(mezo, (int)mezok[i + 2]), Value = (string)mezok[i + 1] });
            }
            return lap;
        }

        void Ment(params nyomtatvany[] lapok)
        {
            using (var stream = File.Create(fileNev))
            {
                // All pages go under one nyomtatvanyok root in the order given, and File.Create
                // overwrites any earlier file.
                new XmlSerializer(typeof(nyomtatvanyok)).Serialize(stream, new nyomtatvanyok { nyomtatvany = lapok.ToList() });
            }
        }

        static nyomtatvany Dolgozo(string adoazon, string vnev, string knev, params object[] mezok)
        {
            // The person's tax id, family name and given name are prepended as page-1 triples of
            // form 1608M, before the caller's extra fields.
            return Lap("1608M", new object[] { "szemely_adoazon_jel", adoazon, 1, "csaladi_vnev", vnev, 1, "csaladi_knev", knev, 1 }.Concat(mezok).ToArray());
        }

        [Fact]
        public void AValasztottSzemelyekkelUjCegetHozLetre()
        {
            Ment(Lap("1608A", "vallalat_nev", "Import Kft.", 1, "adoszam", "12345678-2-41", 1, "szekhely_iranyitoszam", "1111", 1, "szekhely_varos", "Budapest", 1),
                Dolgozo("8123456789", "Kovács", "Anna", "tajszam", "123456789", 1, "szuletesi_ido", "19800115", 1, "allampolgarsag", "DE", 1,
                    "alk_minosege_azonosito8", "20", 2, "nyugdijkod8", "0", 2, "jogviszony_tol_rovid_fejlec8", "150301", 2, "FEOR3kod", "2512", 2,
                    "osszevont_adoalap_berjovedelem", "250000", 2, "1_csaladik_gyer_eltkod", "1", 1, "1_csaladik_gyer_jogcim", "4", 1,
                    "1_csaladik_gyer_nev", "Kovács Bence", 1, "1_csaladik_gyer_szulido", "20100505", 1),
                Dolgozo("8111111111", "Szabó", "Péter"));
            var import = new Nyomtatvany1608Import(fileNev);
            string cegNev, azonosito;
            Assert.True(import.Megnyit(out cegNev, out azonosito));
            // The expected identifier keeps a trailing space after the tax number, as Megnyit
            // returns it.
            Assert.Equal(new[] { "Import Kft.", "12345678-2-41 " }, new[] { cegNev, azonosito });
            var lista = import.AdozoLista();
            // Names are family name then given name, in the order of the M pages; the file's birth
            // date 19800115 comes back as 1980.01.15.
            Assert.Equal(new[] { "Kovács Anna", "Szabó Péter" }, lista.Select(a => a.Nev));
            Assert.Equal("1980.01.15.", lista[0].SzuletesiIdo);

            import.Atvesz(new List<string> { "8123456789", "8111111111" }, "55555555");
            // Atvesz only changes the context, and SaveDB stores it before the checks. Only Kovács
            // Anna, who has a dependant, gets a message in hibaLista.
            Adatbazis.DB.SaveDB(true, true);
            Assert.Equal(new[] { "Kovács Anna (8123456789): Ellenőrizze a családi kedvezmény beállításait(eltartottak, magzatok, megosztás)!" }, import.hibaLista);

            // The context is rebuilt after the save, so the queries below go through the new
            // context.
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            var ceg = Adatbazis.DB.DbForintBer.VALLAL.Single(v => v.VAzon == "55555555");
            Assert.Equal(new[] { "Import Kft.", "1111", "Budapest", "12345678-2-41" }, new[] { ceg.VNEV, ceg.IRSZAM, ceg.HELYSEG, ceg.ADOSZAM });
            // Az állampolgárság az ORSZAG tábla kódja; ha az állomány nem adja meg, magyar (348).
            Assert.Equal(new[] { "Kovács 276", "Szabó 348" }, ceg.SZEMELY.Select(sz => sz.VEZNEV + " " + sz.ALLAMPOLG).OrderBy(n => n));
            var szemely = ceg.SZEMELY.Single(sz => sz.VEZNEV == "Kovács");
            Assert.Equal(new object[] { "Kovács", "123456789", new DateTime(1980, 1, 15) }, new object[] { szemely.VEZNEV, szemely.TAJ, szemely.SZULIDO });
            var jogviszony = szemely.JOGVISZONY.Single();
            // The page-2 fields feed the employment. 150301 is read as 2015-03-01, FEOR 2512 comes
            // back with the title Szoftverfejlesztő, and 250000 becomes HAVIBER.
            Assert.Equal(new object[] { "2", "1", new DateTime(2015, 3, 1), "2512", "Szoftverfejlesztő", 250000m, (short)25 },
                new object[] { jogviszony.FoglalkozasJellege, jogviszony.FOGMOD, jogviszony.BELEPES, jogviszony.FEORSZAM, jogviszony.MUNKAKOR, jogviszony.HAVIBER, jogviszony.SZABTENYL });
            var gyerek = szemely.ELTARTOTT.Single();
            Assert.Equal(new object[] { "Kovács", "Bence", new DateTime(2010, 5, 5), "1" }, new object[] { gyerek.VNEV, gyerek.KNEV, gyerek.SZULIDO, gyerek.ELTKOD });
            // The dependant from the page-1 family fields is linked to every month from 1 to 12,
            // with twelve allowance rows.
            Assert.Equal(Enumerable.Range(1, 12), jogviszony.JOGEltartott.Where(j => j.ELTARTAZ == gyerek.ELTARTAZ).Select(j => j.Honap).OrderBy(h => h));
            Assert.Equal(12, jogviszony.JOGEltartottKedvezmeny.Count);
        }

        [Fact]
        public void KetLaponSzereploSzemelyEsKetJogviszonyEltartottjaEgyszer()
        {
            // The same person appears on two M pages, and the first one declares employment codes
            // on pages 2 and 3.
            Ment(Lap("1608A", "vallalat_nev", "Import Kft.", 1),
                Dolgozo("8123456789", "Kovács", "Anna", "alk_minosege_azonosito8", "20", 2, "alk_minosege_azonosito8", "20", 3,
                    "1_csaladik_gyer_eltkod", "1", 1, "1_csaladik_gyer_jogcim", "4", 1, "1_csaladik_gyer_nev", "Kovács Bence", 1),
                Dolgozo("8123456789", "Kovács", "Anna"));
            var import = new Nyomtatvany1608Import(fileNev);
            string cegNev, azonosito;
            Assert.True(import.Megnyit(out cegNev, out azonosito));
            import.Atvesz(new List<string> { "8123456789" }, "55555555");
            Adatbazis.DB.SaveDB(true, true);

            // Two pages with one tax id give a single SZEMELY, and its one dependant is stored
            // once.
            var szemely = Adatbazis.DB.DbForintBer.VALLAL.Single(v => v.VAzon == "55555555").SZEMELY.Single();
            var gyerek = szemely.ELTARTOTT.Single();
            Assert.Equal(2, szemely.JOGVISZONY.Count);
            // Each of the two employments still gets its own 12 monthly links to that one
            // dependant.
            Assert.All(szemely.JOGVISZONY, j => Assert.Equal(12, j.JOGEltartott.Count(e => e.ELTARTOTT == gyerek)));
        }

        [Fact]
        public void CeglapNelkulAzAllomanytElutasitja()
        {
            // Only an M page is written, so the file lacks the A page that Megnyit requires.
            Ment(Dolgozo("8111111111", "Szabó", "Péter"));
            string uzenet = null;
            // The error appears as a modal box that blocks Megnyit. A WinForms timer ticks on the
            // UI thread while that box's message loop runs, finds the form named MsgBox, copies
            // its label text and closes it by setting DialogResult.
            var idozito = new Timer { Interval = 100 };
            idozito.Tick += (s, e) =>
            {
                var ablak = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "MsgBox");
                if (ablak != null)
                {
                    uzenet = ablak.Controls.Find("uzenetLabel", false).Single().Text;
                    ablak.DialogResult = DialogResult.OK;
                }
            };
            idozito.Start();
            string cegNev, azonosito;
            Assert.False(new Nyomtatvany1608Import(fileNev).Megnyit(out cegNev, out azonosito));
            idozito.Dispose();
            Assert.Equal("Hiba a nyomtatvány betöltése közben!: Az állomány nem tartalmaz A-s lapot!()", uzenet);
            // On rejection both out values are empty strings, not null.
            Assert.Equal(new[] { "", "" }, new[] { cegNev, azonosito });
        }
    }
}
