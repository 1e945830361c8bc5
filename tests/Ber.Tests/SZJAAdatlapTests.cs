namespace Ber.Tests
{
    using System;
    using System.Linq;
    using Xunit;

    public class SZJAAdatlapTests
    {
        /// <summary>
        /// Egész évben alkalmazott: januárban és februárban számfejtették (és januárban hóközi is volt), egy eltartottja van,
        /// februárban megosztja a családi kedvezményt, márciustól első házas; korábbi munkáltatótól hozott adata is van
        /// </summary>
        public static int Szemely()
        {
            TesztAdatbazis.Feltoltes();
            var db = Adatbazis.DB.DbForintBer;
            var sz = new SZEMELY { VEZNEV = "Nagy", UTONEV = "Péter", BANKSZ = "11773016-01234567", SzamlavezetoBankNeve = "OTP", HazasTTipus = "1",
                HazasTVezeteknev = "Nagy", HazasTUtonev = "Éva", HazasTAdoazonosito = "8123456789" };
            db.VALLAL.Single(v => v.VAzon == TesztAdatbazis.CegVAzon).SZEMELY.Add(sz);
            var jv = new JOGVISZONY { BELEPES = new DateTime(2015, 1, 1), FoglalkozasJellege = "2", JarHazasKedvezmeny = true, CsaladiKedvJarulekokbol = true,
                HazasKedvKezdete = new DateTime(2016, 3, 1), HazasKedvMaxOsszeg = 33335 };
            sz.JOGVISZONY.Add(jv);
            foreach (short honap in new short[] { 1, 2 })
            {
                jv.SZAMFEJT.Add(new SZAMFEJT { IDOSZAK = honap, AKTUALIS = true, OsszevontAdoAlap = 300000, SZJAMerteke = 30000, NyugdijJarulekAlap = 300000,
                    NyugdijjJarulekOsszeg = 30000, TermEgeszsegBiztJarulekOsszeg = 12000, PenzbeliEgeszsegBiztJarulekOsszeg = 9000,
                    CsaladiKedvNyugdijjarOsszeg = 5000, EltartottKedvezmenyErteke = 66670 });
            }
            jv.SZAMFEJT.Add(new SZAMFEJT { IDOSZAK = 1, AKTUALIS = true, HOKOZI = true, OsszevontAdoAlap = 999, NyugdijJarulekAlap = 999 });
            var eltartott = new ELTARTOTT { VNEV = "Nagy", KNEV = "Anna" };
            sz.ELTARTOTT.Add(eltartott);
            for (int honap = 1; honap <= 12; honap++)
            {
                jv.JOGEltartott.Add(new JOGEltartott { Honap = honap, Tipus = "1", ELTARTOTT = eltartott });
            }
            jv.JOGEltartottKedvezmeny.Add(new JOGEltartottKedvezmeny { Honap = 2, KedvMegosztasMod = "2" });
            jv.KilepoAdatlapAdat.Add(new KilepoAdatlapAdat { Cimke = "1-D", SzamErtek = 100000 });
            jv.KilepoAdatlapAdat.Add(new KilepoAdatlapAdat { Cimke = "IV_1-A", SzamErtek = 1000 });
            db.SaveChanges();
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            return sz.SZEMELYAZ;
        }

        static SZEMELY Betolt(int szemelyaz)
        {
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            return Adatbazis.DB.DbForintBer.SZEMELY.Single(s => s.SZEMELYAZ == szemelyaz);
        }

        static decimal? Mezo(SZEMELY sz, string cimke)
        {
            return sz.SZJAAdatlapAdat.Single(a => a.Cimke == cimke).SzamErtek;
        }

        [Fact]
        public void LetrehozASzamfejtesekbolEsAHozottAdatbol()
        {
            int szemelyaz = Szemely();
            new SZJAAdatok().Letrehoz(Betolt(szemelyaz));
            Adatbazis.DB.SaveDB(true, true);

            var sz = Betolt(szemelyaz);
            var adat = sz.SzemelySZJAAdat.Single();
            Assert.Equal(700000m, Mezo(sz, "1-D"));
            Assert.Equal(700000m, Mezo(sz, "18-D"));
            Assert.Equal(60000m, Mezo(sz, "65-B"));
            Assert.Equal(301000m, Mezo(sz, "IV_1-A"));
            Assert.Equal(56000m, Mezo(sz, "IV_1-B"));
            Assert.Equal(5000m, Mezo(sz, "IV_1-C"));
            Assert.Equal(51000m, Mezo(sz, "IV_1-D"));
            Assert.Equal(601000m, Mezo(sz, "IV_13-A"));
            Assert.Equal("M", adat.IgazolasTipus);
            Assert.True(adat.VanHozottAdat);
            Assert.Equal(84999m, adat.N08EvesAdo);
            Assert.Equal(60000m, adat.N08LevontAdoeloleg);
            Assert.Equal(" X          ", adat.CSKedvMegosztasHo1);
            Assert.True(adat.CsKedvMegoszt1Koz);
            Assert.Equal("Nagy Éva", adat.CsKedvMegoszt1Nev);
            Assert.Equal("Nagy Éva", adat.HazasTarsNev);
            Assert.Equal("", adat.M29_EHKedv02);
            Assert.Equal("1", adat.M29_EHKedv03);
            Assert.Equal("11773016-01234567", adat.M29_nyugszerz_adozoSzmalaszam);
            Assert.Equal("1", sz.ELTARTOTT.Single().CsaladiKedv01);
        }
    }
}
