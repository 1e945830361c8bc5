/*
 * Tests both backups. GyorsMentes zips the whole database; Ment saves only the chosen companies
 * and refuses a second save in the same minute. The constructor builds two companies whose rows
 * point at each other, including a dependant link across persons, and records generated keys. It
 * creates the main window, which the save uses. Kicsomagolas unzips a result and opens the
 * extracted database in its own context, and Dispose removes the test's folder.
 */
namespace Ber.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Ionic.Zip;
    using Xunit;

    public class MentesTests : IDisposable
    {
        /// <summary>
        /// Unique per test instance; it is created by the save or by the test itself and deleted in
        /// Dispose.
        /// </summary>
        readonly string mappa = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        int szamfejtA1, szamfejtA2, eltartottA2;

        public MentesTests()
        {
            TesztAdatbazis.UjAdatbazis();
            var db = Adatbazis.DB.DbForintBer;
            var ceg = new VALLAL { VAzon = TesztAdatbazis.CegVAzon, VNEV = "Teszt Kft." };
            var masik = new VALLAL { VAzon = TesztAdatbazis.MasikCegVAzon, VNEV = "Másik Bt." };
            // Two companies, one of them the "other" one, so a company save can be checked for
            // leaving its rows out.
            db.AddToVALLAL(masik);
            db.AddToVALLAL(ceg);
            var masikSzemely = new SZEMELY { VEZNEV = "Kiss" };
            masik.SZEMELY.Add(masikSzemely);
            var masikGyerek = new ELTARTOTT();
            masikSzemely.ELTARTOTT.Add(masikGyerek);
            var masikJogviszony = new JOGVISZONY();
            masikSzemely.JOGVISZONY.Add(masikJogviszony);
            masikJogviszony.SZAMFEJT.Add(new SZAMFEJT { IDOSZAK = 5 });
            var szemely = new SZEMELY { VEZNEV = "Nagy" };
            ceg.SZEMELY.Add(szemely);
            ceg.KontirElemAdat.Add(new KontirElemAdat());
            ceg.KontirElemAdat.First().KontirElemAdatErtek.Add(new KontirElemAdatErtek());
            var gyerek1 = new ELTARTOTT();
            var gyerek2 = new ELTARTOTT();
            szemely.ELTARTOTT.Add(gyerek1);
            szemely.ELTARTOTT.Add(gyerek2);
            var jogviszony = new JOGVISZONY();
            szemely.JOGVISZONY.Add(jogviszony);
            var januar = new SZAMFEJT { IDOSZAK = 1 };
            var februar = new SZAMFEJT { IDOSZAK = 2 };
            jogviszony.SZAMFEJT.Add(januar);
            jogviszony.SZAMFEJT.Add(februar);
            januar.SZTAVOL.Add(new SZTAVOL { TAVOKAZ = 17 });
            januar.SZBERPOT.Add(new SZBERPOT());
            var felhasznalo = new Felhasznalo { Nev = "admin" };
            db.AddToFelhasznalo(felhasznalo);
            felhasznalo.FelhasznaloCege.Add(new FelhasznaloCege { VAzon = ceg.VAzon });
            db.AddObject("EGYEBJUT", new EGYEBJUT { ADLAPSOR = "közös" });
            db.AddObject("EGYEBJUT", new EGYEBJUT { ADLAPSOR = "cég", VALLAL = ceg });
            db.AddObject("EGYEBJUT", new EGYEBJUT { ADLAPSOR = "másik", VALLAL = masik });
            // This first save makes the database assign the keys used next: January's SZAMFAZON
            // and the dependants' ELTARTAZ.
            db.SaveChanges();
            // February points back at January, so the backup must keep links between payrolls.
            februar.ONELLSZAMF = januar.SZAMFAZON;
            db.AddToNORA(new NORA { SZAMFAZON = januar.SZAMFAZON });
            // Egy másik személy eltartottjára mutató sor nem kerül a mentésbe; az utána következők igen.
            jogviszony.JOGEltartott.Add(new JOGEltartott { ELTARTAZ = masikGyerek.ELTARTAZ });
            jogviszony.JOGEltartott.Add(new JOGEltartott { ELTARTAZ = gyerek1.ELTARTAZ });
            jogviszony.JOGTBELL.Add(new JOGTBELL { ELTARTAZ = gyerek2.ELTARTAZ });
            db.SaveChanges();
            // Keys are copied only after the second save, when every referenced row has its
            // database value.
            szamfejtA1 = januar.SZAMFAZON;
            szamfejtA2 = februar.SZAMFAZON;
            eltartottA2 = gyerek2.ELTARTAZ;
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            // Ment drives the main window's progress bar, so a main window must exist.
            Program.foForm = new FoForm();
            // A mentés a program mappájában lévő üres backup.sdf-ből indul.
            string sablon = Path.Combine(Application.StartupPath, "backup.sdf");
            if (!File.Exists(sablon))
            {
                // Copied from the program folder only once, if it is not already there.
                File.Copy(Path.Combine(Segedeszkoz.ProgramMappa, "backup.sdf"), sablon);
            }
        }

        public void Dispose()
        {
            Program.foForm.Dispose();
            Directory.Delete(mappa, true);
        }

        DBForintBerEntities Kicsomagolas(string zip)
        {
            using (var zipFajl = ZipFile.Read(zip))
            {
                // The zip must hold exactly one entry, the .sdf named after the zip.
                Assert.Single(zipFajl.Entries);
                Assert.Equal(Path.GetFileNameWithoutExtension(zip) + ".sdf", zipFajl.Entries.First().FileName);
                zipFajl.ExtractAll(mappa);
            }
            // Extraction leaves the zip as the only .zip file in the folder.
            Assert.Equal(new[] { zip }, Directory.GetFiles(mappa, "*.zip"));
            DBForintBerEntities mentes = null;
            // The extracted file is opened with a separate context so the running database is not
            // touched.
            Adatbazis.AdatbazisContextFelepiteseEF(ref mentes, Path.ChangeExtension(zip, ".sdf"));
            return mentes;
        }

        [Fact]
        public void GyorsMentesAzEgeszAdatbazistMenti()
        {
            var regi = Adatbazis.DB.DbForintBer;
            int feorSzam = regi.FEOR.Count();
            // An empty string means success.
            Assert.Equal("", new Mentes(mappa, new System.Collections.Generic.List<string>()).GyorsMentes());
            var zip = Directory.GetFiles(mappa).Single();
            // Name with date and time to the minute, yyyyMMdd_HHmm.
            Assert.Matches(@"ForintBer2016_Mentes_\d{8}_\d{4}\.zip$", zip);
            using (var mentes = Kicsomagolas(zip))
            {
                // Three companies, the two built here and the one the new database starts with,
                // plus three payrolls: January, February and the other company's May.
                Assert.Equal(3, mentes.VALLAL.Count());
                Assert.Equal(3, mentes.SZAMFEJT.Count());
                Assert.Equal(feorSzam, mentes.FEOR.Count());
            }
            // A program új környezettel dolgozik tovább ugyanazon a fájlon.
            var db = Adatbazis.DB.DbForintBer;
            // After a quick save the program uses a new context instance, and it must still save
            // to the same file.
            Assert.NotSame(regi, db);
            db.VALLAL.Single(v => v.VAzon == TesztAdatbazis.CegVAzon).SZEMELY.Add(new SZEMELY());
            db.SaveChanges();
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            Assert.Equal(3, Adatbazis.DB.DbForintBer.SZEMELY.Count());
        }

        [Fact]
        public void SikertelenGyorsMentesUtanIsMukodikAzAdatbazis()
        {
            // A zip helyén (ebben és a következő percben) mappa áll, így a tömörítés nem sikerül.
            foreach (var ido in new[] { DateTime.Now, DateTime.Now.AddMinutes(1) })
            {
                // Directories occupy the zip path for this minute and the next, so the save fails
                // even if the minute changes during the call.
                Directory.CreateDirectory(Path.Combine(mappa, "ForintBer2016_Mentes_" + ido.ToString("yyyyMMdd_HHmm") + ".zip"));
            }
            Assert.Equal("Hiba a mentési folyamat alatt! A mentés nem sikeres!", new Mentes(mappa, new System.Collections.Generic.List<string>()).GyorsMentes());
            var db = Adatbazis.DB.DbForintBer;
            db.VALLAL.Single(v => v.VAzon == TesztAdatbazis.CegVAzon).SZEMELY.Add(new SZEMELY());
            db.SaveChanges();
            // A failed save must leave the database usable: the new person is saved and counted.
            Assert.Equal(3, db.SZEMELY.Count());
        }

        [Fact]
        public void MentesAValasztottCegetMentiEgyPercenEgyszer()
        {
            // Both Ment calls must fall in the same minute; after second 45 the test waits until
            // just past the next minute, for example 11 s at second 50.
            if (DateTime.Now.Second > 45)
            {
                Thread.Sleep((61 - DateTime.Now.Second) * 1000);
            }
            int feorSzam = Adatbazis.DB.DbForintBer.FEOR.Count();
            var cegek = new System.Collections.Generic.List<string> { TesztAdatbazis.CegVAzon };
            Assert.Equal("", new Mentes(mappa, cegek).Ment());
            Assert.False(Program.foForm.progressBar.Visible);
            var zip = Directory.GetFiles(mappa).Single();
            Assert.EndsWith("_" + TesztAdatbazis.CegVAzon + ".zip", zip);
            // A second save in the same minute finds the file and refuses with this message.
            Assert.Equal("A mentési útvonalon már létezik egy " + zip + ", távolítsa el vagy válasszon másik útvonalat!", new Mentes(mappa, cegek).Ment());
            using (var mentes = Kicsomagolas(zip))
            {
                Assert.Equal(feorSzam, mentes.FEOR.Count());
                Assert.Equal(TesztAdatbazis.CegVAzon, mentes.VALLAL.Single().VAzon);
                Assert.Single(mentes.Felhasznalo.Single().FelhasznaloCege);
                // Rows without a company and the saved company's own row are kept; the other
                // company's row is not.
                Assert.Equal(new[] { "cég", "közös" }, mentes.EGYEBJUT.Select(e => e.ADLAPSOR).OrderBy(s => s));
                Assert.Single(mentes.KontirElemAdat.Single().KontirElemAdatErtek);
                var szemely = mentes.SZEMELY.Single();
                Assert.Equal("Nagy", szemely.VEZNEV);
                var jogviszony = szemely.JOGVISZONY.Single();
                var januar = jogviszony.SZAMFEJT.Single(s => s.IDOSZAK == 1);
                Assert.Equal(januar.SZAMFAZON, jogviszony.SZAMFEJT.Single(s => s.IDOSZAK == 2).ONELLSZAMF);
                Assert.Equal(januar.SZAMFAZON, mentes.NORA.Single().SZAMFAZON);
                Assert.Equal(17, januar.SZTAVOL.Single().TAVOKAZ);
                Assert.Single(januar.SZBERPOT);
                // Two payrolls plus one absence row: nothing from the other company came along.
                Assert.Equal(3, mentes.SZAMFEJT.Count() + mentes.SZTAVOL.Count());
                // Of the two JOGEltartott rows only the one for this person's own child survives.
                Assert.Same(szemely, jogviszony.JOGEltartott.Single().ELTARTOTT.SZEMELY);
                Assert.Same(szemely, mentes.ELTARTOTT.Single(e => e.ELTARTAZ == jogviszony.JOGTBELL.Single().ELTARTAZ).SZEMELY);
            }
        }
    }
}
