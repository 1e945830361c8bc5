/*
 * Checks the visible text of RTF reports against the test database. Each test adds or changes rows
 * of the test company, builds a report object, and reads the text of the dokumentum control from
 * the window Megjelenit returns. The TB settlement tests also call Szamol directly and read
 * MezoErtekek and Mezok. TBEllatasok prepares a January payroll with two benefit rows and selects
 * the company and month before the settlement report is built.
 */
namespace Ber.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class RTFRiportTests
    {
        public RTFRiportTests()
        {
            // xUnit creates a new instance per test, so each test starts from refilled data that
            // contains the company with TesztAdatbazis.CegVAzon.
            TesztAdatbazis.Feltoltes();
        }

        /// <summary>
        /// A riport ablakában látható szöveg
        /// </summary>
        static string Szoveg(RTFRiportAlap riport)
        {
            // The window is disposed as soon as the text is read. Find also searches child
            // controls, and Single fails unless exactly one of them is named dokumentum.
            using (var ablak = riport.Megjelenit())
            {
                return ablak.Controls.Find("dokumentum", true).Single().Text;
            }
        }

        [Fact]
        public void CegTorzsKartonACegAdataival()
        {
            var ceg = Adatbazis.DB.DbForintBer.VALLAL.Single(v => v.VAzon == TesztAdatbazis.CegVAzon);
            // The address fields are changed in the context without saving, yet the card must show
            // them.
            ceg.ADOSZAM = "12345678-2-06";
            ceg.IRSZAM = "6720";
            ceg.HELYSEG = "Szeged";
            ceg.UTCA = "Kárász";
            ceg.KOZTER = "utca";
            ceg.HAZSZAM = "5.";
            string szoveg = Szoveg(new CegTorzsKarton(TesztAdatbazis.CegVAzon));
            Assert.Contains("Cég neve:        Teszt Kft.", szoveg);
            Assert.Contains("Adószám:         12345678-2-06", szoveg);
            // Street, public-space type and house number follow the postcode and town, separated
            // by spaces.
            Assert.Contains("Székhely:        6720 Szeged, Kárász utca 5.", szoveg, StringComparison.Ordinal);
            // No "[!#" sequence may remain in the text.
            Assert.DoesNotContain("[!#", szoveg);
            // Building the card by company id leaves no current company selected.
            Assert.Null(Adatbazis.DB.vallalat);
        }

        [Fact]
        public void TorzsKartonASzemelyEsAJogviszonyAdataival()
        {
            var ceg = Adatbazis.DB.DbForintBer.VALLAL.Single(v => v.VAzon == TesztAdatbazis.CegVAzon);
            // Empty strings are given for the optional contact, bank and pension fields.
            var szemely = new SZEMELY { VEZNEV = "Kiss", UTONEV = "Anna", AVEZNEV = "Nagy", AUTONEV = "Éva", ALLAMPOLG = "348", ISKVEGZ = "9",
                TAJ = "123456789", TELEFON = "", EMAIL = "", BANKSZ = "", NYUGDKOD = "0", NYUGTSZ = "" };
            var jogviszony = new JOGVISZONY { BELEPES = new DateTime(2016, 1, 4), FoglalkozasJellege = "2", MUNKATR = "R", HETIMIDO = 20,
                NAPKEZD = "0800", NAPVEG = "1200", FEORREGI = "", ELLEVONMOD = "I" };
            ceg.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            string szoveg = Szoveg(new TorzsKarton(jogviszony));
            Assert.Contains("Teszt Kft.", szoveg);
            Assert.Contains("Név: Kiss Anna", szoveg);
            Assert.Contains("Anyja neve: Nagy Éva", szoveg);
            Assert.Contains("Állampolgárság: Magyarország 348 HU", szoveg);
            Assert.Contains("Iskolai végzettség: Egyetem", szoveg);
            Assert.Contains("Belépés: 2016.01.04.", szoveg);
            // Part-time (R) 20 hours, and 0800 to 1200 printed as 08.00-12.00.
            Assert.Contains("Heti munkaidő: rész 20 óra     Napimunkaidő: 08.00-12.00", szoveg);
            Assert.Contains("Adóelőleg-levonás: I", szoveg);
            Assert.DoesNotContain("[!#", szoveg);
        }

        [Fact]
        public void EgyszerusitettFoglalkoztatottakListajaNapokkalEsBerrel()
        {
            var ceg = Adatbazis.DB.DbForintBer.VALLAL.Single(v => v.VAzon == TesztAdatbazis.CegVAzon);
            // Kiss Anna has a payroll run with 3 days worked, and Nagy Béla has none.
            var szamfejtett = Egyszerusitett(ceg, "Kiss Anna", new DateTime(2016, 1, 4), new DateTime(2016, 1, 6), "G");
            szamfejtett.SZAMFEJT.Add(new SZAMFEJT { IDOSZAK = 1, GyorsVAzon = ceg.VAzon, LedolgozottNapokSzama = 3 });
            var szamfejtetlen = Egyszerusitett(ceg, "Nagy Béla", new DateTime(2016, 1, 4), new DateTime(2016, 1, 8), "M");
            Adatbazis.DB.DbForintBer.SaveChanges();
            Adatbazis.DB.AktualisVallalatBeallitasa(TesztAdatbazis.CegVAzon, true);
            string szoveg = Szoveg(new BejelentesEgyszFoglLista(new List<JOGVISZONY> { szamfejtett, szamfejtetlen }));
            Assert.Contains("Foglalkoztató: Teszt Kft.", szoveg);
            Assert.Contains("1.foglalkoztatott adatai: \n- név: Kiss Anna\n", szoveg);
            Assert.Contains("- időszak: 2016.01.04. - 2016.01.06.", szoveg);
            // A számfejtett a ledolgozott, a számfejtetlen a naptári napokkal
            Assert.Contains("- foglalkoztatás napjainak száma: 3\n- kötelezően fizetendő bér: garantált bérminimum", szoveg);
            Assert.Contains("2.foglalkoztatott adatai:", szoveg);
            // 4 to 8 January counted inclusively gives 5. The codes G and M print as garantált
            // bérminimum and minimálbér.
            Assert.Contains("- foglalkoztatás napjainak száma: 5\n- kötelezően fizetendő bér: minimálbér", szoveg);
            Assert.DoesNotContain("[!#", szoveg);
        }

        static JOGVISZONY Egyszerusitett(VALLAL ceg, string nev, DateTime belepes, DateTime kilepes, string ber)
        {
            // The name is split at its first space into family and given name, and every person
            // made here gets the same tax id.
            var szemely = new SZEMELY { VEZNEV = nev.Split(' ')[0], UTONEV = nev.Split(' ')[1], TAJ = "123456789", ADOAZON = "8123456789" };
            // Each is a kind-6 employment whose wage code appears in the list.
            var jogviszony = new JOGVISZONY { BELEPES = belepes, KILEPES = kilepes, FoglalkozasJellege = "6", EgyszKotelezoenFizBer = ber };
            ceg.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            return jogviszony;
        }

        /// <summary>
        /// Januári táppénz (601003) 90 000 és egy másik ellátás (601001) 60 000 forint
        /// </summary>
        static void TBEllatasok()
        {
            var db = Adatbazis.DB.DbForintBer;
            var tappenz = new TBELLATAS { BEVKOD = "601003", ELLNEV = "Táppénz" };
            var masik = new TBELLATAS { BEVKOD = "601001", ELLNEV = "Csecsemőgondozási díj" };
            db.AddObject("TBELLATAS", tappenz);
            db.AddObject("TBELLATAS", masik);
            var szamfejtes = new SZAMFEJT { IDOSZAK = 1, GyorsVAzon = TesztAdatbazis.CegVAzon, AKTUALIS = true };
            // The run is attached to the first employment found for the test company.
            db.JOGVISZONY.First(j => j.SZEMELY.VAzon == TesztAdatbazis.CegVAzon).SZAMFEJT.Add(szamfejtes);
            szamfejtes.SZTBEL.Add(new SZTBEL { TBELLATAS = tappenz, ELLATAS = 90000 });
            szamfejtes.SZTBEL.Add(new SZTBEL { TBELLATAS = masik, ELLATAS = 60000 });
            db.SaveChanges();
            Adatbazis.DB.AktualisVallalatBeallitasa(TesztAdatbazis.CegVAzon, true);
            Globalis.AktualisHonapInt = 1;
        }

        [Fact]
        public void TBKifizetohelyiElszamolasAHonapEllatasaival()
        {
            TBEllatasok();
            string szoveg = Szoveg(new TBKifizetohelyiElszamolasRiport());
            Assert.Contains("Kifizetőhely: Teszt Kft.", szoveg);
            Assert.Contains("601003   ellátás", szoveg);
            Assert.Contains("90 000", szoveg);
            // E32 and E48 appear with a space as thousands separator in fixed-width columns.
            Assert.Contains("E32      összesen                                             153 000", szoveg);
            Assert.Contains("E48      egyenleg                                             123 000", szoveg);
            Assert.Contains("F12      605001                                               0", szoveg);
            Assert.DoesNotContain("[!#", szoveg);
        }

        [Fact]
        public void TBKoltsegteritesKetSzazalekTappenzHozzajarulasEgyharmad()
        {
            TBEllatasok();
            var riport = new TBKifizetohelyiElszamolasRiport();
            riport.Szamol();
            // 601201 is 2% of the 150000 in benefits, which gives 3000. E32 adds it in: 90000 +
            // 60000 + 3000 = 153000.
            Assert.Equal(3000, riport.MezoErtekek["601201"]);
            Assert.Equal(153000, riport.MezoErtekek["E32"]);
            // 602001 is one third of the 90000 sick pay (601003), which gives 30000, and F19 is
            // 153000 − 30000 = 123000.
            Assert.Equal(30000, riport.MezoErtekek["602001"]);
            Assert.Equal(0, riport.MezoErtekek["602002"]);
            Assert.Equal(123000, riport.MezoErtekek["F19"]);
            // A nulla összeg szövegként kerül a dokumentumba
            Assert.False(riport.MezoErtekek.dict.ContainsKey("F12"));
            Assert.Equal("0", riport.Mezok["F12"]);
            var sorok = Adatbazis.DB.DbForintBer.SZAMFEJT.Single(sz => sz.AKTUALIS).SZTBEL.ToList();
            // The static helpers give the same 3000 and 30000 from the stored benefit rows.
            Assert.Equal(3000, TBKifizetohelyiElszamolasRiport.KifizetohelyiKtgTerites(sorok));
            Assert.Equal(30000, TBKifizetohelyiElszamolasRiport.TappenzHozzajarules1per3(sorok));
        }
    }
}
