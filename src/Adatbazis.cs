namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Az adatbázis környezetei és a kiválasztott cég
    /// </summary>
    public class Adatbazis
    {
        public static Adatbazis DB = new Adatbazis();

        public DBForintBerEntities DbForintBer;

        public VALLAL vallalat;

        public string PeldaCegVAzon = "00000000";

        /// <summary>
        /// A közvetlen SQL parancsok tranzakcióinak elkülönítési szintje
        /// </summary>
        public IsolationLevel TransactionIsolationLevel = IsolationLevel.ReadCommitted;

        /// <summary>
        /// A lekérdezések környezete, ugyanaz az adatbázis
        /// </summary>
        public DBForintBerEntities DbGalnoDor
        {
            get { return DbForintBer; }
        }

        /// <summary>
        /// Az élő adatbázis megnyitása; egy új fájlba a konstans táblák és a mintacég kerül
        /// </summary>
        public void AdatbazisContextFelepitese(ref DBForintBerEntities dbForintBer)
        {
            string eleresiUt = Globalis.kozoasApplikaciosAdatok.SQLCEDBEleresiUt;
            bool ujAdatbazis = !File.Exists(eleresiUt);
            AdatbazisContextFelepiteseEF(ref dbForintBer, eleresiUt);
            if (ujAdatbazis)
            {
                AlapAdatokFeltoltese(dbForintBer);
            }
        }

        /// <summary>
        /// Egy hibás közvetlen SQL parancs után a környezet eldobása és újranyitása ugyanarra a fájlra
        /// </summary>
        public void AdatbazisContextReset(ref DBForintBerEntities dbForintBer)
        {
            dbForintBer.Dispose();
            AdatbazisContextFelepitese(ref dbForintBer);
        }

        /// <summary>
        /// A környezet változásainak mentése; hiba esetén a kivétel a hívóhoz jut
        /// </summary>
        public void SaveDB(bool valtozasokKeresese, bool valtozasokElfogadasa, bool frissites = false)
        {
            DbForintBer.SaveChanges();
        }

        public static void AdatbazisContextFelepiteseEF(ref DBForintBerEntities dbForintBer, string eleresiUt)
        {
            dbForintBer = new DBForintBerEntities("Data Source=" + eleresiUt);
        }

        private void AlapAdatokFeltoltese(DBForintBerEntities db)
        {
            foreach (var sor in CSVReader.Beolvas("FEOR.csv").Select(s => new Konstans.FEOR(s)))
            {
                db.AddObject("FEOR", new FEOR { FEORSZAM = sor.FEORSZAM, FEORNEV = sor.FEORNEV });
            }
            foreach (var sor in CSVReader.Beolvas("ORSZAG.csv").Select(s => new Konstans.Orszag(s)))
            {
                db.AddObject("ORSZAG", new ORSZAG { ORSZAGAZON = sor.OrszagAzon, ALLAMMEGN = sor.AllamNev, ISO3166 = sor.ISO3166 });
            }
            foreach (var sor in CSVReader.Beolvas("JOGCIM.csv").Select(s => new Konstans.JOGCIM(s)))
            {
                db.AddObject("JOGCIM", new JOGCIM { JOGCIMAZON = sor.JOGCIMAZON, JOGCIMMEGN = sor.JOGCIMMEGN });
            }
            foreach (var sor in CSVReader.Beolvas("KOZTERULET.csv").Select(s => new Konstans.Kozterulet(s)))
            {
                db.AddObject("KOZTERULET", new KOZTERULET { Nev = sor.Nev });
            }
            foreach (var sor in CSVReader.Beolvas("IRSZAM.csv").Select(s => new Konstans.Iranyitoszam(s)))
            {
                db.AddObject("IRSZAM", new IRSZAM { Szam = sor.Szam, Varos = sor.Varos, MegyeKod = sor.MegyeKod });
            }
            foreach (var sor in CSVReader.Beolvas("Nyomtatvany.csv").Select(s => new Konstans.NyomtatvanyM(s)))
            {
                db.AddObject("Nyomtatvany", new Nyomtatvany
                {
                    Nyomtatvany1 = sor.Nyomtatvany1, Kod = sor.Kod, Adoazon = sor.Adoazon, Adattipus = sor.Adattipus, MaxHossz = sor.MaxHossz, Lap = sor.Lap,
                    Sor = sor.Sor, Oszlop = sor.Oszlop, Dinamikus = sor.Dinamikus, EAzon = sor.EAzon, AkcioAzon = sor.AkcioAzon, Kotelezo = sor.Kotelezo, Hibauzenet = sor.Hibauzenet
                });
            }
            db.AddObject("VALLAL", new VALLAL { VAzon = PeldaCegVAzon, VNEV = "Mintacég Kft." });
            db.SaveChanges();
        }

        /// <summary>
        /// A kiválasztott cég beállítása; üres azonosítóval nincs kiválasztott cég
        /// </summary>
        public void AktualisVallalatBeallitasa(string vazon, bool frissites)
        {
            Globalis.AktualisVAzon = vazon;
            vallalat = DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == vazon);
        }
    }

    /// <summary>
    /// A program mellett lévő Konstans mappa pontosvesszővel tagolt fájljai, soronként egy tömb
    /// </summary>
    static class CSVReader
    {
        public static List<Array> Beolvas(string fajlNev)
        {
            return File.ReadAllLines(Path.Combine(Segedeszkoz.ProgramMappa, "Konstans", fajlNev), Encoding.UTF8)
                .Where(sor => sor != "")
                .Select(sor => (Array)sor.Split(';'))
                .ToList();
        }
    }
}
