/*
 * Builds a new test database for each test, adds one company with one code of each kind, and
 * checks the data sources that each report class hands to its report definition. Each test first
 * creates employments and monthly calculation records in memory through Jogviszony and Szamfejtes.
 * It then calls Mentes, which has to come before any report is built so the report reads saved
 * rows through a rebuilt context. Rows are read back by property name through Sorok and E, so the
 * tests never name the report row types. The current month is global state: the constructor sets
 * it to 2, and some tests change it mid-test.
 */
namespace Ber.Tests
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.Reporting.WinForms;
    using Velsavex;
    using Xunit;

    /// <summary>
    /// A riportok adatforrásai egy cég januári és februári számfejtéseiből, a program környezetén át írva
    /// </summary>
    public class RiportTests
    {
        /// <summary>
        /// Company id taken from the test database helper; every code object and calculation record
        /// in this class is tied to it.
        /// </summary>
        const string Ceg = TesztAdatbazis.CegVAzon;
        readonly DBForintBerEntities db;
        /// <summary>
        /// The one company under test; people are attached to its SZEMELY collection, so they reach
        /// the context through this object graph.
        /// </summary>
        readonly VALLAL ceg = new VALLAL { VAzon = Ceg, VNEV = "Teszt Kft.", HELYSEG = "Szeged", VTIPUS = Allando.VallalkozasTipusa.Tarsas1 };
        readonly POTLEK potlek = new POTLEK { POTAZON = 1, VAzon = Ceg, POTNEV = "Éjszakai pótlék" };
        readonly EGYEBJUT juttatas = new EGYEBJUT { EGYEBAZ = 1, VAzon = Ceg, EGYEBNEV = "Étkezési utalvány" };
        readonly Levonas levonas = new Levonas { LEVAZON = 1, VAzon = Ceg, LEVNEV = "Letiltás" };
        readonly NemRend jutalom = new NemRend { NEMRAZ = 1, VAzon = Ceg, NEMRNEV = "Jutalom" };
        /// <summary>
        /// The absence, benefit and cost center codes carry no company id, unlike the four codes
        /// above.
        /// </summary>
        readonly TAVOK szabadsag = new TAVOK { TAVOKAZ = 17, NEV = "Fizetett szabadság" };
        readonly TBELLATAS tappenz = new TBELLATAS { BEVKOD = "601003", ELLNEV = "Táppénz" };
        readonly KTGHELY iroda = new KTGHELY { Kod = "K1", KTGNEV = "Iroda" };

        /// <summary>
        /// xUnit runs this before every test, so each test starts from a new database holding only
        /// these fixed codes, with month 2 as the current month and this company selected.
        /// </summary>
        public RiportTests()
        {
            TesztAdatbazis.UjAdatbazis();
            db = Adatbazis.DB.DbForintBer;
            db.AddObject("VALLAL", ceg);
            // The list type lets codes of different entity types share one initializer, and each
            // code is added to the entity set named after its type.
            foreach (var kod in new EntityObjectLista { potlek, juttatas, levonas, jutalom, szabadsag, tappenz, iroda })
            {
                db.AddObject(kod.GetType().Name, kod);
            }
            // Reports built later use this as the current period unless a test changes it.
            Globalis.AktualisHonapInt = 2;
            Adatbazis.DB.AktualisVallalatBeallitasa(Ceg, true);
        }

        /// <summary>
        /// Exists only so that the mixed code objects above can be written as one collection
        /// initializer of EntityObject.
        /// </summary>
        class EntityObjectLista : List<System.Data.Objects.DataClasses.EntityObject>
        {
        }

        /// <summary>
        /// Creates a person with fixed personal and bank data, and an employment starting on the
        /// given date with a monthly wage of 300000, paid by transfer and booked to cost center K1.
        /// Both are linked into the company graph but stay unsaved until Mentes.
        /// </summary>
        JOGVISZONY Jogviszony(string vezetek, string jelleg, DateTime belepes)
        {
            var szemely = new SZEMELY { VEZNEV = vezetek, UTONEV = "Anna", TAJ = "123456789", IRSZAM = "6720", HELYSEG = "Szeged", KOZTNEV = "Fő", KOZTER = "utca", HAZSZAM = "1.", BANKSZ = "1177300512345678" };
            var jogviszony = new JOGVISZONY { BELEPES = belepes, FoglalkozasJellege = jelleg, HAVIBER = 300000, BERFIZMOD = Allando.BerfizetesModja.Atutalas2, KTGHELY1 = iroda, ALAPSZAB = 20, SZABGYER = 4, SZABELEV = 3 };
            ceg.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            return jogviszony;
        }

        /// <summary>
        /// Adds an active calculation record for the given month, running from the first to the
        /// last day of that month. Calling it twice for one month, or with hokozi set, gives
        /// several records for the same period, which the tests use to check which records a report
        /// counts.
        /// </summary>
        SZAMFEJT Szamfejtes(JOGVISZONY jogviszony, short honap, string fogjel = "2", bool hokozi = false)
        {
            var sz = new SZAMFEJT
            {
                IDOSZAK = honap, GyorsVAzon = Ceg, AKTUALIS = true, HOKOZI = hokozi, FOGJEL = fogjel, KTGHELY = iroda,
                NevVezeteknev = jogviszony.SZEMELY.VEZNEV, NevUtonev = "Anna", Adoazonosito = "8123456789",
                SzamfejtesKezdet = Segedeszkoz.HonapEleje(honap), SzamfejtesVeg = Segedeszkoz.HonapVege(honap)
            };
            jogviszony.SZAMFEJT.Add(sz);
            return sz;
        }

        /// <summary>
        /// ReportDataSource.Value is typed as object, so the rows are enumerated non-generically
        /// and copied into a list.
        /// </summary>
        static List<object> Sorok(ReportDataSource forras)
        {
            return ((IEnumerable)forras.Value).Cast<object>().ToList();
        }

        static object E(object sor, string nev)
        {
            // Reads a row property by name through reflection; with a misspelled name GetProperty
            // returns null and the call throws, which fails the test.
            return sor.GetType().GetProperty(nev).GetValue(sor, null);
        }

        /// <summary>
        /// Saves the data, rebuilds the shared context so that reports query stored rows rather
        /// than the in-memory graph, and selects the company again on the new context.
        /// </summary>
        void Mentes()
        {
            db.SaveChanges();
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            Adatbazis.DB.AktualisVallalatBeallitasa(Ceg, true);
        }

        /// <summary>
        /// Two months for one employee. January has 2 paid leave days. February has 3 leave days
        /// with a manual amount, a pay supplement, a sickness benefit and a deduction, and it is
        /// paid in cash. The wage history switches from 280000 to 300000 in mid-February.
        /// </summary>
        [Fact]
        public void BerlapKeszpenzesKerekitesselEsGyujtottSzabadsaggal()
        {
            var jogviszony = Jogviszony("Kiss", "2", new DateTime(2015, 1, 1));
            jogviszony.EHAVIBER.Add(new EHAVIBER { DATUMIG = new DateTime(2016, 2, 14), HAVIBER = 280000 });
            Szamfejtes(jogviszony, 1).SZTAVOL.Add(new SZTAVOL { TAVOK = szabadsag, TAVOKAZ = 17, NapokSzama = 2, OrakSzama = 16, FIZETETT = true, OSSZEG = 30000, TOL = 5, IG = 6 });
            var feb = Szamfejtes(jogviszony, 2);
            feb.BERFIZMOD = Allando.BerfizetesModja.Keszpenz1;
            feb.KifizetedoOsszeg = 123457;
            feb.OsszesLehetsegesSzabadsag = 27;
            feb.HaviBer = 300000;
            feb.SzocHoAdoAlap = 100000;
            feb.SZTAVOL.Add(new SZTAVOL { TAVOK = szabadsag, TAVOKAZ = 17, NapokSzama = 3, OrakSzama = 24, FIZETETT = true, OSSZEG = 45000, KeziOsszeg = 44000, TOL = 10, IG = 12 });
            feb.SZBERPOT.Add(new SZBERPOT { POTLEK = potlek, ORA = 10, ORABER = 500, Osszeg = 5000 });
            feb.SZTBEL.Add(new SZTBEL { TBELLATAS = tappenz, ELLATAS = 9000 });
            feb.SZLEVON.Add(new SZLEVON { Levonas = levonas, TENYLEV = 7000 });
            Mentes();
            int azon = db.SZAMFEJT.Single(s => s.IDOSZAK == 2).SZAMFAZON;

            // Only the February record is reported; LatszikSzocho adds the employer tax rows that
            // are counted at the end.
            var forrasok = new BerlapRiport(azon, Ber.Szamfejtes.Tipus.Alkalmazott) { LatszikSzocho = true }.AdatForras();

            // Later asserts pick sources by index, so this fixed order is checked first.
            Assert.Equal(new[] { "DataSet", "Reszletek", "MunkaNapOra", "Tavollet", "Berpotlek", "Nemrendszeres", "Egyebjuttatas", "Levonas", "Egyenijarulek", "Munkaltatoi", "EgyebSpecialis", "Egyszerusitett", "TBellatas" }, forrasok.Select(f => f.Name));
            var adat = Sorok(forrasok[0]).Single();
            // Cash payment turns the payable 123457 into 123455, and the difference of -2 is
            // reported separately.
            Assert.Equal(123455m, E(adat, "Kifizetendo"));
            Assert.Equal(-2m, E(adat, "KerekitesiKulonbozet"));
            // Taken leave adds January's 2 days to February's 3; the available 22 is the 27 total
            // minus those 5.
            Assert.Equal(5m, E(adat, "KivettSzabadsag"));
            Assert.Equal(22m, E(adat, "KivehetoSzabadsag"));
            // The 16-digit account number is shown as two groups of eight digits.
            Assert.Equal("11773005-12345678", E(adat, "Beszamla"));
            // The expected 9000 matches the sickness benefit amount on the February record.
            Assert.Equal(9000m, E(adat, "MunkaberBerOssz"));
            Assert.Equal("Szeged, 2016.02.29.", E(adat, "Kelt"));
            // The wage text joins the history entry that ends on the 14th with the current 300000
            // wage.
            Assert.Equal("Alapbér: 2016.02.14.-ig 280000 Ft/hó, utána 300000 Ft/hó ", E(adat, "AlapberezesTeljerezes"));
            var szab = (BerlapRiport.MunkaNapOra)Sorok(forrasok[2]).Single();
            // The manual 44000 is reported instead of the computed 45000 leave amount.
            Assert.Equal(44000m, szab.Ertek);
            // Only February's absence row appears, with its own from and to days.
            Assert.Equal(new object[] { (short)10, (short)12 }, new[] { E(Sorok(forrasok[3]).Single(), "Tol"), E(Sorok(forrasok[3]).Single(), "Ig") });
            Assert.Equal(7000m, E(Sorok(forrasok[7]).Single(), "Osszeg"));
            // 27000 is 27 percent of the 100000 base set on the February record.
            Assert.Equal(27000m, E(Sorok(forrasok[9]).First(), "MSzocHoAdoOsszeg"));
            // Szocho nélkül a munkáltatói sorok első négy sora elmarad; átutalásnál nincs kerekítés.
            Assert.Equal(Sorok(forrasok[9]).Count - 4, Sorok(new BerlapRiport(azon, Ber.Szamfejtes.Tipus.Alkalmazott).AdatForras()[9]).Count);
        }

        /// <summary>
        /// January has 4 hours of the supplement. February has two rows of the same code, one of
        /// them with a manual hourly rate and a manual amount.
        /// </summary>
        [Fact]
        public void BerpotlekHavontaOraberenkentEvesenEgyutt()
        {
            var jogviszony = Jogviszony("Kiss", "2", new DateTime(2015, 1, 1));
            Szamfejtes(jogviszony, 1).SZBERPOT.Add(new SZBERPOT { POTLEK = potlek, ORA = 4, ORABER = 1500, Osszeg = 6000 });
            var feb = Szamfejtes(jogviszony, 2);
            feb.SZBERPOT.Add(new SZBERPOT { POTLEK = potlek, ORA = 2, ORABER = 1500, Osszeg = 3000 });
            feb.SZBERPOT.Add(new SZBERPOT { POTLEK = potlek, ORA = 1, ORABER = 1500, KeziOraber = 1800, Osszeg = 1500, KeziOsszeg = 1800 });
            Mentes();
            var kodok = new List<int> { 1 };

            // The monthly view keeps rows apart by hourly rate, so the manual 1800 row stands next
            // to the 1500 row.
            var havi = Sorok(new KimutatasBerpotlekRiport(2, kodok, false, false, null).AdatForras().Single());
            Assert.Equal(new[] { 1500m, 1800m }, havi.Select(s => (decimal)E(s, "Oraber")).OrderBy(o => o));
            // The rows at 1500 sum to February's 3000 only, because January falls outside the
            // month.
            Assert.Equal(3000m, havi.Where(s => (decimal?)E(s, "Oraber") == 1500).Sum(s => (decimal?)E(s, "Osszeg")));
            // The yearly view with a K1 filter merges all three rows into one: rate 0, hours 4 + 2
            // + 1 = 7, and amount 6000 + 3000 + 1800, where the manual 1800 replaces 1500.
            var eves = new KimutatasBerpotlekRiport(2, kodok, true, true, new List<string> { "K1" }) { Idoszak = RiportAlap.RiportIdoszak.Eves };
            var sor = Sorok(eves.AdatForras().Single()).Single();
            Assert.Equal(new object[] { 0m, 7m, 10800m, "K1" }, new[] { E(sor, "Oraber"), E(sor, "Ora"), E(sor, "Osszeg"), E(sor, "KoltseghelyKod") });
            // Filtering on a cost center that no row belongs to gives an empty source.
            Assert.Empty(Sorok(new KimutatasBerpotlekRiport(2, kodok, true, true, new List<string> { "K2" }).AdatForras().Single()));
        }

        /// <summary>
        /// February has a non-monetary item and a monetary item with a manual amount; a separate
        /// mid-month record holds a third item.
        /// </summary>
        [Fact]
        public void EgyebJuttatasHokoziNelkulCsakNemPenzbeni()
        {
            var jogviszony = Jogviszony("Kiss", "2", new DateTime(2015, 1, 1));
            var feb = Szamfejtes(jogviszony, 2);
            feb.SZEJUT.Add(new SZEJUT { EGYEBJUT = juttatas, OSSZEG = 8000, SzamitasiMod = Allando.EgyebjutSzamitasiMod.NemPenzbeni3 });
            feb.SZEJUT.Add(new SZEJUT { EGYEBJUT = juttatas, OSSZEG = 2000, KeziOsszeg = 2500 });
            Szamfejtes(jogviszony, 2, hokozi: true).SZEJUT.Add(new SZEJUT { EGYEBJUT = juttatas, OSSZEG = 1000 });
            Mentes();

            // The monthly total is 8000 + 2500, with the manual amount replacing 2000, and the
            // mid-month record's 1000 left out. Name and address come from the person.
            var sor = Sorok(new KimutatasEgyebJuttatasRiport(2, new List<int> { 1 }, false, false, false, false, null, false).AdatForras().Single()).Single();
            Assert.Equal(new object[] { "Kiss Anna", "6720 Szeged", "Fő utca 1.", 10500m, true }, new[] { E(sor, "SzemelyNev"), E(sor, "Helyseg"), E(sor, "Utca_hazszam"), E(sor, "Osszeg"), E(sor, "alairasHely_") });
            // With these flags the report switches to another definition file and keeps only the
            // non-monetary 8000.
            var csakNemPenzbeni = new KimutatasEgyebJuttatasRiport(2, new List<int> { 1 }, true, true, true, false, null, true);
            Assert.Equal("KimutatasEgyebJuttatasKoltsReportUJLAP.rdlc", csakNemPenzbeni.DefinicioNev);
            Assert.Equal(8000m, E(Sorok(csakNemPenzbeni.AdatForras().Single()).Single(), "Osszeg"));
        }

        /// <summary>
        /// Three February deductions, two of them to the same beneficiary with an account number,
        /// plus one deduction in January.
        /// </summary>
        [Fact]
        public void LevonasKedvezmenyezettenkentSzamlaszamFormazva()
        {
            var jogviszony = Jogviszony("Kiss", "2", new DateTime(2015, 1, 1));
            var feb = Szamfejtes(jogviszony, 2);
            feb.SZLEVON.Add(new SZLEVON { Levonas = levonas, TENYLEV = 5000, KedvBankSzamlaszam = "117730051234567800000000", Kedvezmenyezett = "Bíróság" });
            feb.SZLEVON.Add(new SZLEVON { Levonas = levonas, TENYLEV = 3000, KedvBankSzamlaszam = "117730051234567800000000", Kedvezmenyezett = "Bíróság" });
            feb.SZLEVON.Add(new SZLEVON { Levonas = levonas, TENYLEV = 1000, Kedvezmenyezett = "Egyesület" });
            Szamfejtes(jogviszony, 1).SZLEVON.Add(new SZLEVON { Levonas = levonas, TENYLEV = 400 });
            Mentes();

            // Monthly rows are grouped by beneficiary name, giving 5000 + 3000 for one and 1000
            // for the other.
            var sorok = Sorok(new KimutatasLevonasRiport(2, new List<int> { 1 }, false, false, null).AdatForras().Single());
            Assert.Equal(2, sorok.Count);
            var birosag = sorok.Single(s => (string)E(s, "KedvNeve") == "Bíróság");
            Assert.Equal(8000m, E(birosag, "Osszeg"));
            // The 24-digit account is split into three groups of eight digits; a missing account
            // is expected as a single space.
            Assert.Equal("11773005-12345678-00000000", E(birosag, "KedvSzamlaszam"));
            Assert.Equal(" ", E(sorok.Single(s => (string)E(s, "KedvNeve") == "Egyesület"), "KedvSzamlaszam"));
            var eves = new KimutatasLevonasRiport(2, new List<int> { 1 }, false, false, null) { Idoszak = RiportAlap.RiportIdoszak.Eves };
            // The yearly total adds January's 400 to February's 9000.
            Assert.Equal(9400m, Sorok(eves.AdatForras().Single()).Sum(s => (decimal)E(s, "Osszeg")));
        }

        /// <summary>
        /// One bonus code used in January, in February with a manual amount, and on a mid-month
        /// February record.
        /// </summary>
        [Fact]
        public void NemRendszeresHokoziNelkulEvesOsszeg()
        {
            var jogviszony = Jogviszony("Kiss", "2", new DateTime(2015, 1, 1));
            Szamfejtes(jogviszony, 1).SZNEMREND.Add(new SZNEMREND { NemRend = jutalom, OSSZEG = 50000 });
            Szamfejtes(jogviszony, 2).SZNEMREND.Add(new SZNEMREND { NemRend = jutalom, OSSZEG = 20000, KeziOsszeg = 25000 });
            Szamfejtes(jogviszony, 2, hokozi: true).SZNEMREND.Add(new SZNEMREND { NemRend = jutalom, OSSZEG = 9000 });
            Mentes();

            // The monthly amount uses the manual 25000 in place of 20000 and skips the 9000 on the
            // mid-month record.
            Assert.Equal(25000m, E(Sorok(new KimutatasNemRendszRiport(2, new List<int> { 1 }, false, false, null).AdatForras().Single()).Single(), "Osszeg"));
            // The yearly sum is January's 50000 plus February's 25000, shown with the code's name
            // and the cost center.
            var eves = new KimutatasNemRendszRiport(2, new List<int> { 1 }, true, false, null) { Idoszak = RiportAlap.RiportIdoszak.Eves };
            var sor = Sorok(eves.AdatForras().Single()).Single();
            Assert.Equal(new object[] { 75000m, "Jutalom", "K1" }, new[] { E(sor, "Osszeg"), E(sor, "Megnevezes"), E(sor, "KoltseghelyKod") });
        }

        /// <summary>
        /// One employee has an allowance base and three discount amounts; a second employee has a
        /// bare February record.
        /// </summary>
        [Fact]
        public void KIVAAdoalapSzazalekaEsUtolsoKedvezmeny()
        {
            var jogviszony = Jogviszony("Kiss", "2", new DateTime(2015, 1, 1));
            var feb = Szamfejtes(jogviszony, 2);
            feb.KIVAAlap = 200000;
            feb.KIVAKedvAlap = 50000;
            feb.KIVAAlatt25PalyakezdoKedvOsszeg = 1000;
            feb.KIVATartosAllaskereso1Ev2EvKedvOsszeg = 3000;
            feb.KIVATartosAllaskereso3EvKedvOsszeg = 500;
            Szamfejtes(Jogviszony("Nagy", "2", new DateTime(2015, 1, 1)), 2);
            Mentes();

            // In the first row the unaffected base is 200000 - 50000. The discount total is 3000 +
            // 500, the two long-term jobseeker amounts, without the 1000 amount.
            var sorok = Sorok(new KIVAKedvRiport(true).AdatForras().Single());
            Assert.Equal(new object[] { 32000m, 150000m, "tartósan álláskereső", 50000m, 3500m, true }, new[] { "Szazalek", "KedvNemErintettAlap", "KedvTipusa", "KedvAdoAlap", "KedvOsszege", "Koltseghelyenkent" }.Select(n => E(sorok[0], n)));
            // A person without these amounts gets null, empty text and zero.
            Assert.Equal(new object[] { null, "", 0m }, new[] { "Szazalek", "KedvTipusa", "KedvOsszege" }.Select(n => E(sorok[1], n)));
        }

        /// <summary>
        /// Two simplified-employment people in February. One earns 40000 with a manual count of 3
        /// days; the other earns 15000 over 3 days and has a compulsory minimum wage marker.
        /// </summary>
        [Fact]
        public void EgyszerusitettNapiKetszer5110ForintosHatar()
        {
            var kiss = Szamfejtes(Jogviszony("Kiss", "6", new DateTime(2016, 2, 1)), 2, "6");
            kiss.OsszesBer = 40000;
            kiss.LedolgozottNapokSzama = 1;
            kiss.KeziLedolgozottNapokSzama = 3;
            var nagy = Szamfejtes(Jogviszony("Nagy", "6", new DateTime(2016, 2, 1)), 2, "6");
            nagy.OsszesBer = 15000;
            nagy.LedolgozottNapokSzama = 3;
            nagy.EgyszKotelezoenFizBer = Allando.KotelezoenFizetendoBer.GarantalberminimumG;
            Mentes();

            // Kiss's 3 manual days at twice 5110 give 30660 as cost, and the remaining 9340 of the
            // 40000 is reported apart. With both flags off only this row is listed.
            var sor = Sorok(new EgyszFoglJovedelmeRiport(false, false).AdatForras().Single()).Single();
            Assert.Equal(new object[] { "Kiss Anna", 3m, 40000m, 30660m, 9340m, " ", "Időszak: 2016.01.01. - 2016.12.31." }, new[] { "SzemelyNev", "Nap", "Jovedelem", "Koltsegkent", "NemVallakozasErdekeben", "Csillag", "Idoszak" }.Select(n => E(sor, n)));
            // With both flags on, the second person also appears, with 0 left over because 15000
            // stays under 30660, and is marked with a star.
            var mind = Sorok(new EgyszFoglJovedelmeRiport(true, true).AdatForras().Single());
            Assert.Equal(new object[] { 0m, "*" }, new[] { E(mind[1], "NemVallakozasErdekeben"), E(mind[1], "Csillag") });
            // No calculation exists for month 3, so the report is empty.
            Globalis.AktualisHonapInt = 3;
            Assert.Empty(Sorok(new EgyszFoglJovedelmeRiport(true, true).AdatForras().Single()));
        }

        /// <summary>
        /// One employee has a wage entry valid until the end of January; a second person with
        /// employment type 5 left on that day.
        /// </summary>
        [Fact]
        public void SzemelyekJogviszonyonkentAHonapVegiBerrel()
        {
            Jogviszony("Kiss", "2", new DateTime(2015, 1, 1)).EHAVIBER.Add(new EHAVIBER { DATUMIG = new DateTime(2016, 1, 31), HAVIBER = 280000 });
            var kilepett = Jogviszony("Nagy", "5", new DateTime(2015, 1, 1));
            kilepett.KILEPES = new DateTime(2016, 1, 31);
            Mentes();

            // Rows for month 2 show the current 300000 wage, the TAJ in three groups of three, and
            // an empty leaving date for the active person.
            var sorok = Sorok(new SzemelyekRiport().AdatForras().Single());
            Assert.Equal(new object[] { "Kiss Anna", "123 456 789", "Alkalmazott", "2015.01.01.", "", 300000m, 0m, "6720 Szeged, Fő utca 1." }, new[] { "SzemelyNev", "TAJ", "FoglJelleg", "Beleps", "Kilepes", "Haviber", "Oraber", "Cim" }.Select(n => E(sorok[0], n)));
            // The person who left is still listed, with the leaving date and the text for type 5.
            Assert.Equal(new object[] { "Egyéb jogviszony", "2016.01.31." }, new[] { E(sorok[1], "FoglJelleg"), E(sorok[1], "Kilepes") });
            // Setting the current month to 1 makes the history entry apply, giving 280000.
            Globalis.AktualisHonapInt = 1;
            Assert.Equal(280000m, E(Sorok(new SzemelyekRiport().AdatForras().Single())[0], "Haviber"));
        }

        /// <summary>
        /// Six records across five people and three employment types: Kiss has two records for
        /// month 2, and Nagy is marked as a pensioner.
        /// </summary>
        [Fact]
        public void TBLetszamSzemelyenkentNyugdijasokKulon()
        {
            var kiss = Jogviszony("Kiss", "2", new DateTime(2015, 1, 1));
            Szamfejtes(kiss, 2);
            Szamfejtes(kiss, 2);
            Szamfejtes(Jogviszony("Nagy", "2", new DateTime(2015, 1, 1)), 2).FOGMOD = Allando.FoglalkoztatasModja.Nyugdijas3;
            Szamfejtes(Jogviszony("Tóth", "5", new DateTime(2015, 1, 1)), 2, "5").NyugdijJarulekAlap = 10000;
            Szamfejtes(Jogviszony("Szabó", "5", new DateTime(2015, 1, 1)), 2, "5");
            Szamfejtes(Jogviszony("Varga", "1", new DateTime(2015, 1, 1)), 2, "1");
            Mentes();

            var riport = new TBKifLetszamRiport();
            var sorok = Sorok(riport.AdatForras().Single()).Cast<ar<string, int, int>>().ToList();
            Assert.Equal(new[] { 3, 2, 1 }, sorok.Select(s => s.Ertek2));
            Assert.Equal(new[] { 1, 1, 0 }, sorok.Select(s => s.Ertek3));
            // The export file name ends with the company id followed by year and month.
            Assert.Equal("TB kifizetohelyi elszamolas letszam_" + Ceg + "_201602", riport.FileNev);
        }

        /// <summary>
        /// A person who joins in July takes 4 days and gets 2 days in a leave compensation item;
        /// another person left in January.
        /// </summary>
        [Fact]
        public void SzabadsagOsszesitoIdoaranyosanKivettel()
        {
            var uj = Jogviszony("Kiss", "2", new DateTime(2016, 7, 1));
            var szamf = Szamfejtes(uj, 7);
            szamf.SZTAVOL.Add(new SZTAVOL { TAVOK = szabadsag, TAVOKAZ = 17, NapokSzama = 4 });
            szamf.SZNEMREND.Add(new SZNEMREND { NemRend = jutalom, NEMRJELL = Allando.NemRendszJelleg.SzabadsagMegv5, NAPOK = 2 });
            var kilepett = Jogviszony("Nagy", "2", new DateTime(2015, 1, 1));
            kilepett.KILEPES = new DateTime(2016, 1, 31);
            Mentes();

            var sorok = Sorok(new SzabadsagOsszesitoRiport(true, false, false).AdatForras().Single());
            var sor = (ds<string, string, string, string, short, short, short, int, short, decimal, decimal, decimal, decimal>)sorok[0];
            // (20 + 4) napból a július 1-jétől december 31-ig tartó 184 nap része: 12, és 3 előző évi.
            Assert.Equal(new object[] { "Kiss Anna", "K1", 15m, 4m, 2m, 9m }, new object[] { sor.Ertek1, sor.Ertek2, sor.Ertek10, sor.Ertek11, sor.Ertek12, sor.Ertek13 });
            // With these flags both people are listed; with the other flag set, only one is.
            Assert.Equal(2, sorok.Count);
            Assert.Single(Sorok(new SzabadsagOsszesitoRiport(false, true, false).AdatForras().Single()));
        }

        /// <summary>
        /// Drives the main window. Selecting the company and clicking the people report menu item
        /// opens a window titled with the report definition name, whose grid holds the rows.
        /// </summary>
        [Fact]
        public void MenubolNyitottRiportAblakbanASorokkal()
        {
            Jogviszony("Kiss", "2", new DateTime(2015, 1, 1));
            Mentes();
            using (var foForm = new FoForm())
            {
                ((ComboBox)foForm.Controls.Find("vallalatComboBox", true).Single()).SelectedValue = Ceg;
                var menu = (MenuStrip)foForm.Controls.Find("menuStrip", true).Single();
                var riportok = (ToolStripMenuItem)menu.Items["riportokMenuItem"];
                riportok.DropDownItems["szemelyekMenuItem"].PerformClick();
                // The report window is a separate form, so it is found through
                // Application.OpenForms rather than under foForm.
                var ablak = Application.OpenForms.Cast<Form>().Single(f => f.Text == "SzemelyekReport.rdlc");
                var racs = ablak.Controls[0].Controls[0].Controls.OfType<DataGridView>().Single();
                Assert.Equal("Kiss Anna", racs.Rows[0].Cells["SzemelyNev"].Value);
                // It is closed here because the using block disposes only foForm.
                ablak.Close();
            }
        }
    }
}
