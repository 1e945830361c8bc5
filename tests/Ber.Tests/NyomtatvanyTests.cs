/*
 * Builds ÁNYK forms from hand-made payroll data and reads back the files they write. The
 * constructor creates a fresh database, adds one company and sets the current month to 3.
 * Jogviszony and Szamfejtes then attach people, employments and March 2016 payroll runs to that
 * company in memory. Keszit saves, selects the company, creates and writes the form, and
 * deserializes the file into nyomtatvanyok, which Mezo searches by form identifier, field code,
 * page and position. The tariff test writes its own XML and reads it with LINQ to XML instead.
 */
namespace Ber.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using Xunit;

    /// <summary>
    /// Az ÁNYK nyomtatványok egy új adatbázis cégének márciusi (a tarifánál májusi) adataiból, a megírt fájlt visszaolvasva
    /// </summary>
    public class NyomtatvanyTests
    {
        private const string CegVAzon = "11111111";
        private readonly VALLAL ceg;
        /// <summary>
        /// Each instance writes into its own GUID-named folder under the temp path.
        /// </summary>
        private readonly string mappa = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        /// <summary>
        /// Set only by Keszit, so Mezo must not be called before it.
        /// </summary>
        private List<nyomtatvany> nyomtatvanyok;

        public NyomtatvanyTests()
        {
            TesztAdatbazis.UjAdatbazis();
            // The company is only added to the context here; Keszit saves it.
            ceg = new VALLAL { VAzon = CegVAzon, VNEV = "Nyomtatvány Kft.", ADOSZAM = "11111111213", HELYSEG = "Szeged", VTIPUS = "1" };
            Adatbazis.DB.DbForintBer.AddObject("VALLAL", ceg);
            // This is the global current month used by the forms, and the April test sets it
            // again.
            Globalis.AktualisHonapInt = 3;
        }

        private JOGVISZONY Jogviszony(string adoazon, string jelleg, DateTime belepes, DateTime? kilepes = null)
        {
            // A person is reused by tax id, so calling this twice with one id gives one person
            // with two employments, as the 08 sequence-number test needs.
            var szemely = ceg.SZEMELY.FirstOrDefault(sz => sz.ADOAZON == adoazon);
            if (szemely == null)
            {
                szemely = new SZEMELY { ADOAZON = adoazon, VEZNEV = "Teszt", UTONEV = "Elek " + adoazon, TAJ = "123456789" };
                ceg.SZEMELY.Add(szemely);
            }
            // Every employment gets 40 weekly hours with MUNKATR T, FEOR 2512 and the same
            // JOGCIMAZON; tests change only what they check.
            var jogviszony = new JOGVISZONY { FoglalkozasJellege = jelleg, BELEPES = belepes, KILEPES = kilepes, MUNKATR = "T", HETIMIDO = 40, FEORSZAM = "2512", JOGCIMAZON = "1101" };
            szemely.JOGVISZONY.Add(jogviszony);
            return jogviszony;
        }

        private SZAMFEJT Szamfejtes(JOGVISZONY jogviszony, int nap, int napig, decimal szochoAlap)
        {
            // Creates a current payroll run for March 2016 of this company. The social
            // contribution is 27% of the base, so 100000 gives 27000 and 200000 gives 54000. The
            // day arguments must be valid March days.
            var sz = new SZAMFEJT
            {
                IDOSZAK = 3, GyorsVAzon = CegVAzon, AKTUALIS = true, FOGJEL = jogviszony.FoglalkozasJellege, Kilepes = jogviszony.KILEPES,
                SzamfejtesKezdet = new DateTime(2016, 3, nap), SzamfejtesVeg = new DateTime(2016, 3, napig), SzocHoAdoAlap = szochoAlap, SzocHoOsszeg = szochoAlap * 0.27m,
                EltartottKedvMegosztasMod = "1"
            };
            jogviszony.SZAMFEJT.Add(sz);
            return sz;
        }

        /// <summary>
        /// A cég kiválasztása után elkészíti, menti és visszaolvassa a nyomtatványt; hibára a hibák a kivétel szövegében
        /// </summary>
        private void Keszit(Func<NyomtatvanyAlap> uj)
        {
            // The test data is saved and the company selected before the delegate builds the form.
            Adatbazis.DB.DbForintBer.SaveChanges();
            Adatbazis.DB.AktualisVallalatBeallitasa(CegVAzon, true);
            var nyomtatvany = uj();
            // Letrehoz must return 0; otherwise the form's hibaLista is joined into the failure
            // message.
            Assert.True(nyomtatvany.Letrehoz() == 0, string.Join("; ", nyomtatvany.hibaLista));
            // Ment returns the path of the file it wrote into the folder, and that file is read
            // back into the page list.
            using (var stream = File.OpenRead(nyomtatvany.Ment(mappa)))
            {
                nyomtatvanyok = ((nyomtatvanyok)new XmlSerializer(typeof(nyomtatvanyok)).Deserialize(stream)).nyomtatvany;
            }
        }

        /// <summary>
        /// A mező értéke az azonosítójú nyomtatványok közül a sorszámúban (0-tól), a lapon
        /// </summary>
        private string Mezo(string azonosito, string kod, int lap = 1, int sorszam = 0)
        {
            var mezo = Adatbazis.DB.DbForintBer.Nyomtatvany.Single(n => n.Nyomtatvany1 == azonosito && n.AkcioAzon == kod);
            string eazon = NyomtatvanyElemDictionary.EAzon(mezo, lap);
            // ElementAt throws when fewer forms carry the identifier. SingleOrDefault gives null
            // for a missing field but throws on two fields with the same eazon.
            var ny = nyomtatvanyok.Where(n => n.nyomtatvanyinformacio.nyomtatvanyazonosito == azonosito).ElementAt(sorszam);
            return ny.mezok.Where(m => m.eazon == eazon).Select(m => m.Value).SingleOrDefault();
        }

        [Fact]
        public void T1042AzEgyszerusitettFoglalkoztatasokLapjai()
        {
            // All three are kind-6 employments: one lasting a single day, one from 9 to 11 March,
            // and an open one from 30 March.
            var jogviszonyok = new List<JOGVISZONY> { Jogviszony("8111111111", "6", new DateTime(2016, 3, 2), new DateTime(2016, 3, 2)), Jogviszony("8222222222", "6", new DateTime(2016, 3, 9), new DateTime(2016, 3, 11)),
                Jogviszony("8333333333", "6", new DateTime(2016, 3, 30)) };
            Keszit(() => new NyomtatvanyT1042 { jogviszonyok = jogviszonyok });

            // The three employments go onto one form with three pages.
            Assert.Equal("17T1042E", nyomtatvanyok.Single().nyomtatvanyinformacio.nyomtatvanyazonosito);
            Assert.Equal("3", Mezo("17T1042E", "lap26_szama"));
            Assert.Equal("8111111111", Mezo("17T1042E", "munkavallalo_adoazon", 1));
            Assert.Equal("8222222222", Mezo("17T1042E", "munkavallalo_adoazon", 2));
            Assert.Equal("20160309", Mezo("17T1042E", "fogl_kezdet", 2));
            // Both end dates count, so 9 to 11 March is 3 days. The open one gives 2 + 30 + 31 +
            // 30 + 31 + 31 + 30 + 31 + 30 + 31 = 277 days to 31 December.
            Assert.Equal("3", Mezo("17T1042E", "napok_szama", 2));
            // Kilépés nélkül az év végéig számol.
            Assert.Equal("277", Mezo("17T1042E", "napok_szama", 3));
        }

        [Fact]
        public void T1041BelepesEsKilepesAHonapban()
        {
            var uj = Jogviszony("8111111111", "2", new DateTime(2016, 3, 1));
            // The entrant has four qualifications, and only the first has an institution and a
            // certificate number.
            uj.SZEMELY.Vegzettseg.Add(new Vegzettseg { Megnevezes = "Programozó", IntezmenyNev = "SZTE", OkiratSzam = "A-1" });
            for (int i = 2; i <= 4; i++)
            {
                uj.SZEMELY.Vegzettseg.Add(new Vegzettseg { Megnevezes = "Tanfolyam " + i });
            }
            uj.SZEMELY.ALLAMPOLG = "348";
            // One employment ends on 15 March and the other on 15 April, outside month 3, so only
            // two changes are expected.
            Jogviszony("8222222222", "2", new DateTime(2015, 1, 1), new DateTime(2016, 3, 15));
            Jogviszony("8333333333", "2", new DateTime(2015, 1, 1), new DateTime(2016, 4, 15));
            Adatbazis.DB.DbForintBer.SaveChanges();
            // The data is saved first, and then Valtozasok collects the company's changes for
            // month 3.
            var valtozasok = BejelentesBiztositottakrol.Valtozasok(ceg, 3);
            Keszit(() => new NyomtatvanyT1041 { valtozasok = valtozasok });

            Assert.Equal("2", Mezo("17T1041", "potlapok_szama"));
            // Page 1 is the entrant (U) starting 1 March, and citizenship 348 becomes Magyarország
            // and HU.
            Assert.Equal("U", Mezo("17T1041", "bejelentes_jellege", 1));
            Assert.Equal("20160301", Mezo("17T1041", "jogv_kezdet_uj", 1));
            Assert.Equal("munkaviszony", Mezo("17T1041", "jogv_kod_nev_uj", 1));
            Assert.Equal(new[] { "Magyarország", "HU" }, new[] { Mezo("17T1041", "állampolgárságország", 1), Mezo("17T1041", "állampolgárságkód", 1) });
            // Page 2 is the leaver (V); the end of employment and the date of the change are both
            // 15 March.
            Assert.Equal("V", Mezo("17T1041", "bejelentes_jellege", 2));
            Assert.Equal("20160315", Mezo("17T1041", "jogv_vege_uj", 2));
            Assert.Equal("20160315", Mezo("17T1041", "hately_datum_uj", 2));
            // Csak a belépőnek van végzettségi (1301) lapja; négy végzettség egy lapon.
            Assert.Equal("1", Mezo("17T1041", "potlapszam"));
            Assert.Equal("Programozó", Mezo("17T1041", "vegz_nev1", 1));
            Assert.Equal("Tanfolyam 4", Mezo("17T1041", "vegz_nev4", 1));
        }

        [Fact]
        public void Bevallas08AzALapEsSzemelyenkentEgyMLap()
        {
            var jogviszony = Jogviszony("8111111111", "2", new DateTime(2015, 3, 1));
            // Két számfejtés egy jogviszonyban: az 05-ös lap összegei összeadódnak.
            Szamfejtes(jogviszony, 1, 15, 100000m);
            Szamfejtes(jogviszony, 16, 31, 50400m);
            // The second person has one run with a base of 200000.
            Szamfejtes(Jogviszony("8222222222", "2", new DateTime(2016, 1, 1)), 1, 31, 200000m);
            Keszit(() => new Nyomtatvany08(3));

            // Two people give two M pages, and the period ends on 31 March 2016.
            Assert.Equal("2", Mezo("1708A", "m_lapok_szama"));
            Assert.Equal("20160331", Mezo("1708A", "idoszak_ig"));
            Assert.Equal("8111111111", Mezo("1708M", "szemely_adoazon_jel"));
            // The two runs add up: 100000 + 50400 = 150400 and 27000 + 13608 = 40608. The second
            // 1708M form (position 1) holds 200000 × 0.27 = 54000.
            Assert.Equal("150400", Mezo("1708M", "szocho_adoalap"));
            Assert.Equal("40608", Mezo("1708M", "szocho_osszeg"));
            Assert.Equal("54000", Mezo("1708M", "szocho_osszeg", 1, 1));
            // Számfejtésenként egy 08-as lap, a jogviszony munkaidejével.
            Assert.Equal("001", Mezo("1708M", "jogviszony_sorszam8", 1));
            // Page 2 belongs to the run starting 16 March. It still shows the employment's 40
            // hours and its start date 2015-03-01 as 150301.
            Assert.Equal("20160316", Mezo("1708M", "biztositas_tol_fejlec8", 2));
            Assert.Equal("40", Mezo("1708M", "heti_munkaido_teljes", 2));
            Assert.Equal("150301", Mezo("1708M", "jogviszony_tol_rovid_fejlec8", 2));
        }

        [Fact]
        public void Lap0401HaromEltartottLaponkent()
        {
            var jogviszony = Jogviszony("8111111111", "2", new DateTime(2015, 3, 1));
            for (int i = 1; i <= 4; i++)
            {
                // Four dependants born from 2001 to 2004 are each linked to this employment for
                // months 2 and 3.
                var eltartott = new ELTARTOTT { VNEV = "Gyerek", KNEV = i.ToString(), SZULIDO = new DateTime(2000 + i, 1, 1) };
                jogviszony.SZEMELY.ELTARTOTT.Add(eltartott);
                foreach (int honap in new[] { 2, 3 })
                    eltartott.JOGEltartott.Add(new JOGEltartott { JOGVISZONY = jogviszony, Honap = honap, Tipus = "1" });
            }
            // The allowance value is 4 × 33000 = 132000.
            Szamfejtes(jogviszony, 1, 31, 100000m).EltartottKedvezmenyErteke = 33000m * 4;
            Keszit(() => new Nyomtatvany08(3));

            // Three dependants fit on a 0401 page, so four need two pages. Gyerek 1 to 3 fill
            // slots 1 to 3 of page 1, and Gyerek 4 takes slot 1 of page 2, leaving slot 2 empty.
            Assert.Equal("1", Mezo("1708M", "oldalszam_0401", 1));
            Assert.Equal("2", Mezo("1708M", "oldalszam_0401", 2));
            Assert.Equal("Gyerek 3", Mezo("1708M", "3_csaladik_gyer_nev", 1));
            Assert.Equal("Gyerek 4", Mezo("1708M", "1_csaladik_gyer_nev", 2));
            Assert.Null(Mezo("1708M", "2_csaladik_gyer_nev", 2));
            Assert.Equal("4", Mezo("1708M", "1_csaladik_gyer_jogcim", 2));
            // The sharing mode 1 from the payroll run is written to the first page.
            Assert.Equal("1", Mezo("1708M", "csaladi_kedvezemny_megosztas", 1));
        }

        [Fact]
        public void Lap07ElozoEviHatralekHonaponkent()
        {
            // April is used throughout: the run's IDOSZAK and the form's month are also set to 4.
            Globalis.AktualisHonapInt = 4;
            var jogviszony = Jogviszony("8111111111", "2", new DateTime(2015, 3, 1));
            var sze = jogviszony.SZEMELY;
            sze.MunkaltatoiAdomegallapitasValasztott = true;
            sze.ElozoEviSZJAOsszege = 120000m;
            sze.ElozoEviLevontSZJAOsszege = 100000m;
            sze.ElozoEviAdomegallapitasHonapja = 4;
            sze.ElozoEviSZJALevontHaviOsszeg02 = 5000m;
            sze.ElozoEviSZJALevontHaviOsszeg03 = 6000m;
            sze.ElozoEviSZJALevontHaviOsszeg04 = 4000m;
            Szamfejtes(jogviszony, 1, 30, 100000m).IDOSZAK = 4;
            Keszit(() => new Nyomtatvany08(4));

            // Last year's tax of 120000 less the 100000 withheld leaves 20000. After the February
            // and March deductions of 5000 and 6000, 9000 remains, and April's 4000 is reported as
            // paid.
            Assert.Equal("20000", Mezo("1708M", "elozoevi_fizetendo_ado_osszeg"));
            Assert.Equal("9000", Mezo("1708M", "elozoevi_meg_fizetendo_SZJA"));
            Assert.Equal("4000", Mezo("1708M", "elozoevi_befizetett_SZJA"));
            // No T29 arrears field is written.
            Assert.Null(Mezo("1708M", "elozoevi_T29_adohatralek_osszeg"));
        }

        [Fact]
        public void Lap08JogviszonyokSorszamaiEgymasUtan()
        {
            // A kilépés utáni hónap már nem a számfejtés időszaka: a 08-as lap a kilépésig külön sorszámot kap.
            var elso = Jogviszony("8111111111", "2", new DateTime(2015, 3, 1), new DateTime(2016, 5, 20));
            // The first employment's run covers all of March, its last working day is 31 March,
            // and the employment ends on 20 May.
            var sz = Szamfejtes(elso, 1, 31, 100000m);
            sz.UtolsoMunkanap = new DateTime(2016, 3, 31);
            var masodik = Jogviszony("8111111111", "2", new DateTime(2016, 3, 10));
            // Absence code 5 runs from 20 March to 30 April.
            masodik.HuzamosTavollet.Add(new HuzamosTavollet { DATUMTOL = new DateTime(2016, 3, 20), DATUMIG = new DateTime(2016, 4, 30), TAVOKAZ = 5 });
            Szamfejtes(masodik, 10, 31, 80000m);
            Keszit(() => new Nyomtatvany08(3));

            // Pages 1 and 2 carry 001 and 002 for the first employment, and page 2 shows its end
            // date of 20 May. Page 3 is the second employment, starting 10 March, as 003.
            Assert.Equal("001", Mezo("1708M", "jogviszony_sorszam8", 1));
            Assert.Equal("002", Mezo("1708M", "jogviszony_sorszam8", 2));
            Assert.Equal("20160520", Mezo("1708M", "biztositas_ig_fejlec8", 2));
            Assert.Equal("003", Mezo("1708M", "jogviszony_sorszam8", 3));
            Assert.Equal("20160310", Mezo("1708M", "biztositas_tol_fejlec8", 3));
            // The absence is reported only up to 31 March, the end of the payroll month, not to 30
            // April.
            Assert.Equal("5", Mezo("1708M", "nem_fizetett_kod_1", 3));
            Assert.Equal("20160331", Mezo("1708M", "nem_fizetett_ig_1", 3));
        }

        [Fact]
        public void TarifaAMajusiSzamfejtesekbol()
        {
            // A May run for a person employed since September 2014, with monthly wage and total
            // pay of 300000 and 21 days worked out of 21 company working days.
            var jogviszony = Jogviszony("8111111111", "2", new DateTime(2014, 9, 1));
            jogviszony.SZEMELY.NEME = true;
            jogviszony.SZEMELY.ISKVEGZ = "9";
            var sz = Szamfejtes(jogviszony, 1, 31, 300000m);
            sz.IDOSZAK = 5;
            sz.HETIMIDO = 40;
            sz.HaviBer = 300000m;
            sz.OsszesBer = 300000m;
            sz.LedolgozottNapokSzama = 21;
            sz.MunkaEsUnnepnapokSzamaCeges = 21;
            sz.SzuletesiIdo = new DateTime(1980, 6, 5);
            sz.Belepes = new DateTime(2014, 9, 1);
            // The expected Szakagazat 6201 is the ninth to twelfth characters of this code.
            ceg.KSHSZAM = "111111116201113";
            Adatbazis.DB.DbForintBer.SaveChanges();
            // The tariff form does not go through Keszit, so saving and company selection are done
            // here.
            Adatbazis.DB.AktualisVallalatBeallitasa(CegVAzon, true);
            var tarifa = new NyomtatvanyTarifaAdat();
            // The test requires Letrehoz to return true and LemezreMent to return an empty string.
            Assert.True(tarifa.Letrehoz("0101", false, false, true, "0", "100"));
            string fajl = Path.Combine(mappa, "tarifa.xml");
            Assert.Equal("", tarifa.LemezreMent(fajl));

            var xml = XDocument.Load(fajl);
            // Finds the one descendant whose name attribute equals the field name and returns its
            // text; finding none or several throws.
            Func<XElement, string, string> mezo = (adat, nev) => adat.Descendants().Single(f => (string)f.Attribute("name") == nev).Value;
            // The root must have exactly one child, and that child's first element holds the cover
            // fields.
            var borito = xml.Root.Elements().Single();
            Assert.Equal("1", mezo(borito.Elements().First(), "Teljes"));
            Assert.Equal("1", mezo(borito.Elements().First(), "TeljesSzellemi"));
            Assert.Equal("6201", mezo(borito.Elements().First(), "Szakagazat"));
            // Exactly one datarow is expected, for the single person.
            var sor = xml.Descendants().Single(e => e.Name.LocalName == "datarow");
            Assert.Equal("1", mezo(sor, "V03"));
            Assert.Equal("8006", mezo(sor, "V04"));
            Assert.Equal("0109", mezo(sor, "V06"));
            Assert.Equal("90", mezo(sor, "V13"));
            // V17 is the 300000 wage padded to seven digits.
            Assert.Equal("0300000", mezo(sor, "V17"));
        }
    }
}
