/*
 * Tests for the bank transfer file writers, one per bank format, all fed from the same two-item
 * list. The second item has no date and a 44-character comment containing separator characters.
 * Sorok runs a writer's Elkeszit on a new temp folder, checks that exactly one file with the
 * expected name ending was made, reads it as ISO-8859-2 and splits it into CRLF lines. The
 * constructor sets the global company id 12345678 and January 2016; these appear in file names and
 * as 20160131 or 2016.01.31 for the undated item. In every format the amount 150000.6 is written
 * as 150000.
 */
namespace Ber.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Ber.CustomControls.AtutalasiMegbizasControl;
    using Xunit;

    /// <summary>
    /// A bankok átutalási állományai egy két tételes listából; a második tételnek nincs kelte, a közleménye 44 karakter
    /// </summary>
    public class EUtalasTests
    {
        /// <summary>
        /// 44 characters: 40 "x" and then "+:'?", which are the EDIFACT separators and release
        /// character, so the PAYMUL test shows their escaping.
        /// </summary>
        const string Hosszu = "xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx+:'?";
        /// <summary>
        /// 32 characters, the width of one comment field in the tagged CSV and part of the
        /// 35-character EDIFACT comment piece.
        /// </summary>
        const string X32 = "xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx";

        /// <summary>
        /// An instance field, so each test gets its own copy; TagoltUtalasFHB adds a third item
        /// without changing the list seen by other tests.
        /// </summary>
        readonly List<AtutalandoElem> Lista = new List<AtutalandoElem>
        {
            new AtutalandoElem { FizetoSzamlaszamFormazott = "11773016-12345678", KedvSzamlaszamFormazott = "11600006 00000000 12345678",
                Kedvezmenyezett = "Kiss Árpád", Osszeg = 150000.6m, Kozlemeny = "Munkabér 2016.01", MegbizasKelte = new DateTime(2016, 2, 5) },
            new AtutalandoElem { FizetoSzamlaszamFormazott = "11773016-12345678", KedvSzamlaszamFormazott = "11773016 00000000 87654321",
                Kedvezmenyezett = "Nagy; \"Őrs\"", Osszeg = 98765, Kozlemeny = Hosszu },
        };

        /// <summary>
        /// Global settings read by the writers: company id for file names and the current year and
        /// month for the default date.
        /// </summary>
        public EUtalasTests()
        {
            Globalis.AktualisVAzon = "12345678";
            Globalis.SzamfejtesiEvInt = 2016;
            Globalis.AktualisHonapInt = 1;
        }

        /// <summary>
        /// Az egyetlen elkészült fájl sorai; ISO-8859-2, minden sor végén CR LF
        /// </summary>
        static string[] Sorok(Func<string, bool> elkeszit, string kiterjesztes)
        {
            // Only a name is made here; the writer creates the folder, and for an empty list it
            // creates none.
            string mappa = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Assert.True(elkeszit(mappa));
            string fajl = Directory.GetFiles(mappa).Single();
            Assert.EndsWith(kiterjesztes, fajl);
            string szoveg = File.ReadAllText(fajl, Encoding.GetEncoding("ISO-8859-2"));
            // Every line, including the last, must end in CRLF.
            Assert.EndsWith("\r\n", szoveg);
            // The final CRLF is cut before splitting so there is no empty last element;
            // "a\r\nb\r\n" gives ["a", "b"].
            return szoveg.Substring(0, szoveg.Length - 2).Split(new[] { "\r\n" }, StringSplitOptions.None);
        }

        [Fact]
        public void UresListabolNemKeszulFajl()
        {
            string mappa = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // An empty list still counts as success but writes no file and no folder.
            Assert.True(new MKBUtalas(new List<AtutalandoElem>()).Elkeszit(mappa));
            Assert.True(new TagoltUtalas(new List<AtutalandoElem>()).Elkeszit(mappa));
            Assert.False(Directory.Exists(mappa));
        }

        [Fact]
        public void TagoltUtalasFHB()
        {
            // The tagged file's name includes the company name, so a company must be set before
            // writing.
            Adatbazis.DB.vallalat = new VALLAL { VNEV = "Teszt Kft." };
            // A 68-character comment is split into the three comment fields: 32 + 32 + "vege". The
            // second item's 44 characters become 32 and 12, with the third field empty.
            Lista.Add(new AtutalandoElem { FizetoSzamlaszamFormazott = "11773016-12345678", KedvSzamlaszamFormazott = "11600006 00000000 12345678",
                Kedvezmenyezett = "Kiss Árpád", Osszeg = 1000, Kozlemeny = X32 + X32 + "vege", MegbizasKelte = new DateTime(2016, 2, 5) });
            var sorok = Sorok(new TagoltUtalas(Lista).Elkeszit, "atutalas_12345678_Teszt Kft._20160131.csv");
            Assert.Equal(new[]
            {
                "Atutalas ,,,,,,,",
                "Forrásszámla,Célszámla,Kedvezményezett neve,Összeg,Dátum,Közlemény1,Közlemény2,Közlemény3",
                "11773016-12345678,116000060000000012345678,\"Kiss Árpád\",150000,2016.02.05,\"Munkabér 2016.01\",\"\",\"\"",
                "11773016-12345678,117730160000000087654321,\"Nagy; \"Őrs\"\",98765,2016.01.31,\"" + X32 + "\",\"xxxxxxxx+:'?\",\"\"",
                "11773016-12345678,116000060000000012345678,\"Kiss Árpád\",1000,2016.02.05,\"" + X32 + "\",\"" + X32 + "\",\"vege\"",
            }, sorok);
        }

        [Fact]
        public void ElectraCSCIBEsMKBValtozat()
        {
            // The CIB variant (false) removes dashes and spaces from the account numbers; the MKB
            // variant (true) writes them with dashes.
            var cib = Sorok(new ElectraCSUtalas(Lista, false).Elkeszit, ".txt");
            Assert.Equal(new[]
            {
                "CS-ATUTALAS",
                "1177301612345678;116000060000000012345678;Kiss Árpád;150000;20160205;Munkabér 2016.01",
                "1177301612345678;117730160000000087654321;\"Nagy; \"\"Őrs\"\"\";98765;20160131;" + Hosszu,
            }, cib);
            var mkb = Sorok(new ElectraCSUtalas(Lista, true).Elkeszit, ".txt");
            Assert.Equal("11773016-12345678;11600006-00000000-12345678;Kiss Árpád;150000;20160205;Munkabér 2016.01", mkb[1]);
        }

        [Fact]
        public void CIBBankAzElectraCSCIBSorait()
        {
            // The CIB bank writer must produce exactly the ElectraCS CIB lines, differing only in
            // file name.
            Assert.Equal(Sorok(new ElectraCSUtalas(Lista, false).Elkeszit, ".txt"), Sorok(new CIBBankUtalas(Lista).Elkeszit, "cibbankutalas_12345678_20160131.txt"));
        }

        [Fact]
        public void ElectraCS2Boly()
        {
            Assert.Equal(new[]
            {
                "1177301612345678,116000060000000012345678,Kiss Árpád,150000,2016.02.05,Munkabér 2016.01",
                "1177301612345678,117730160000000087654321,\"Nagy; \"\"Őrs\"\"\",98765,2016.01.31," + Hosszu,
            }, Sorok(new ElectraCSUtalas2(Lista).Elkeszit, ".csv"));
        }

        [Fact]
        public void OTP178BajtosRekordok()
        {
            // The execution date 2016-02-03 is passed in separately; the header holds today's date
            // followed by this one.
            var sorok = Sorok(m => new EOTP178Utalas(Lista).Elkeszit(m, new DateTime(2016, 2, 3)), ".178");
            // One header, two item records and one trailer, each padded to 178 characters.
            Assert.Equal(4, sorok.Length);
            Assert.All(sorok, s => Assert.Equal(178, s.Length));
            Assert.Equal("01ATUTAL1177301612345678        " + DateTime.Today.ToString("yyyyMMdd") + "20160203", sorok[0].TrimEnd());
            Assert.Equal("020000011160000600000000123456780000150000Kiss Árpád                         Munkabér 2016.01", sorok[1].TrimEnd());
            Assert.StartsWith("020000021177301600000000876543210000098765Nagy; \"Őrs\"", sorok[2]);
            // Trailer: item count 000002 and total 248765 = 150000 + 98765.
            Assert.Equal("030000020000000000248765", sorok[3].TrimEnd());
        }

        [Fact]
        public void ElectraEDIFACTPaymul()
        {
            var sorok = Sorok(new ElectraEUtalas(Lista).Elkeszit, ".edi");
            // 25 segments; the last eleven, taken from index 14, belong to the second item and the
            // closing segments.
            Assert.Equal(25, sorok.Length);
            Assert.Equal("UNA:+.? '", sorok[0]);
            Assert.StartsWith("UNB+UNOD:3+1177301612345678+KHBANK+", sorok[1]);
            Assert.Equal(new[] { "UNH+1+PAYMUL:D:96A:UN'", "BGM+452+12345678201601+9'" }, sorok.Skip(2).Take(2));
            // The comment is cut into 35 + 9 characters joined by ":", and each "+", ":", "'" or
            // "?" in it is preceded by "?"; UNT counts 22 segments, all except UNA, UNB and UNZ.
            Assert.Equal(new[]
            {
                "LIN+2'", "DTM+203:20160131:102'", "MOA+9:98765:HUF'", "FII+OR+1177301612345678'", "SEQ++1'", "MOA+9:98765:HUF'",
                "FII+BF+117730160000000087654321'", "NAD+BE+++Nagy; \"Őrs\"'", "FTX+PMD+++" + X32 + "xxx:xxxxx?+?:?'??'",
                "UNT+22+1'", "UNZ+1+12345678201601'",
            }, sorok.Skip(14));
        }

        [Fact]
        public void BudapestBankUzletiTerminal()
        {
            var sor = Sorok(new BudapestBankUtalas(Lista).Elkeszit, ".txt")[0];
            Assert.Equal(199, sor.Length);
            // Fixed columns: payer account padded to 24, payee account 24, amount as 15 digits,
            // date yyyyMMdd, then the name, 81 characters in all.
            Assert.Equal("1177301612345678        116000060000000012345678000000000150000" + "20160205Kiss Árpád", sor.Substring(0, 81));
            Assert.Equal("Munkabér 2016.01", sor.Substring(103).TrimEnd());
        }

        [Fact]
        public void BudapestInternetbank()
        {
            var sorok = Sorok(new BudapestInternetbankUtalas(Lista).Elkeszit, ".csv");
            Assert.Equal("Kedvezményezett neve;Kedvezményezett számlaszáma;Összeg;Pénznem;Terhelés napja;Közlemény", sorok[0]);
            Assert.Equal("Kiss Árpád;11600006-00000000-12345678;150000;HUF;2016.02.05;Munkabér 2016.01", sorok[1]);
            // A header and one line per item.
            Assert.Equal(3, sorok.Length);
        }

        [Fact]
        public void RaiffeisenExpress()
        {
            Assert.Equal("1177301612345678;116000060000000012345678;150000;HUF;20160205;Kiss Árpád;Munkabér 2016.01",
                Sorok(new RaiffesisenExpressUtalas(Lista).Elkeszit, ".txt")[0]);
        }

        [Fact]
        public void CommerzbankUNG()
        {
            var sor = Sorok(new CommerzbankUtalas(Lista).Elkeszit, ".ung")[1];
            // Expected width 184: payee account 24, name 35, amount 14, date yyMMdd 6 and comment
            // 105.
            Assert.Equal(24 + 35 + 14 + 6 + 105, sor.Length);
            // The 11-character name is padded with 24 spaces to its 35-character field.
            Assert.Equal("117730160000000087654321Nagy; \"Őrs\"" + new string(' ', 24) + "00000000098765160131" + Hosszu, sor.TrimEnd());
        }

        [Fact]
        public void CitibankEsLCY()
        {
            var citi = Sorok(new CitibankUtalas(Lista).Elkeszit, ".csv");
            Assert.Equal("1177301612345678,116000060000000012345678,Kiss Árpád,150000,HUF,20160205,Munkabér 2016.01", citi[0]);
            // The second Citibank format is the first one with "LCY," added to the front of every
            // line.
            Assert.Equal(citi.Select(s => "LCY," + s), Sorok(new Citibank2Utalas(Lista).Elkeszit, "citibank2utalas_12345678_20160131.csv"));
        }

        [Fact]
        public void CIBBankExcel()
        {
            Assert.Equal(new[]
            {
                "Kedvezményezett számlaszáma;Kedvezményezett neve;Összeg;Közlemény;Értéknap",
                "11600006-00000000-12345678;Kiss Árpád;150000;Munkabér 2016.01;2016.02.05",
                "11773016-00000000-87654321;\"Nagy; \"\"Őrs\"\"\";98765;" + Hosszu + ";2016.01.31",
            }, Sorok(new CIBBankExcelUtalas(Lista).Elkeszit, ".csv"));
        }

        [Fact]
        public void MKBBank()
        {
            var sorok = Sorok(new MKBUtalas(Lista).Elkeszit, ".csv");
            Assert.Equal("Terhelendő számla;Jóváírandó számla;Kedvezményezett;Összeg;Dátum;Közlemény", sorok[0]);
            Assert.Equal("1177301612345678;116000060000000012345678;Kiss Árpád;150000;2016.02.05;Munkabér 2016.01", sorok[1]);
        }
    }
}
