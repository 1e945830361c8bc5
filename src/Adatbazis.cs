namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using ClassExtensions;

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
        /// Az élő adatbázis megnyitása; egy új fájlba a konstans táblák és a mintacég kerül
        /// </summary>
        public void AdatbazisContextFelepitese(ref DBForintBerEntities dbForintBer)
        {
            string eleresiUt = Globalis.kozosApplikaciosAdatok.SQLCEDBEleresiUt;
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
        /// A sorok másolata a környezetbe, a mezoNev mezőben az új értékkel (például egy másik cég azonosítójával); egész kulcsuk új lesz
        /// </summary>
        public void SorokKlonozasa<T>(IQueryable<T> sorok, string ujErtek, string mezoNev) where T : EntityObject
        {
            PropertyInfo kulcs = typeof(T).GetProperties().First(p => p.IsDefined(typeof(KeyAttribute), false));
            foreach (T sor in sorok.ToList())
            {
                var masolat = sor.Clone();
                if (kulcs.PropertyType == typeof(int))
                {
                    kulcs.SetValue(masolat, 0);
                }
                typeof(T).GetProperty(mezoNev).SetValue(masolat, ujErtek);
                DbForintBer.AddObject(typeof(T).Name, masolat);
            }
        }

        /// <summary>
        /// A kiválasztott cég beállítása; üres azonosítóval nincs kiválasztott cég
        /// </summary>
        public void AktualisVallalatBeallitasa(string vazon, bool frissites)
        {
            Globalis.AktualisVAzon = vazon;
            vallalat = DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == vazon);
        }

        /// <summary>
        /// Az entitás (vagy a gyűjtemény elemei) újraolvasása az adatbázisból
        /// </summary>
        public void Ujratolt(object entitas)
        {
            DbForintBer.Refresh(RefreshMode.StoreWins, entitas);
        }

        /// <summary>
        /// A kiválasztott cég számfejtéseinek újraolvasása: csak a kiválasztott hónapé, vagy az egész évé
        /// </summary>
        public void AlaptablakSzamfejtesekFrissitese(bool csakAktualisHonap)
        {
            Ujratolt(DbForintBer.SZAMFEJT.Where(sz => sz.GyorsVAzon == Globalis.AktualisVAzon && (!csakAktualisHonap || sz.IDOSZAK == Globalis.AktualisHonapInt)).ToList());
        }

        /// <summary>
        /// A kiválasztott cég (vagy minden cég) aktuális számfejtései a hónapokban; a hóközi számfejtések csak kérésre
        /// </summary>
        public IEnumerable<SZAMFEJT> AktualisSzamfejtesek(short tolHonap, short igHonap, bool hokoziIs, bool osszesVallalat)
        {
            return DbForintBer.SZAMFEJT.Where(sz => sz.AKTUALIS && (hokoziIs || !sz.HOKOZI) && sz.IDOSZAK >= tolHonap && sz.IDOSZAK <= igHonap
                && (osszesVallalat || sz.GyorsVAzon == Globalis.AktualisVAzon)).ToList();
        }

        /// <summary>
        /// A kiválasztott cég (vagy minden cég) aktuális számfejtései a hónapokban, minden típusé
        /// </summary>
        public IEnumerable<SZAMFEJT> Szamfejtesek(short tolHonap, short igHonap, bool hokoziIs, bool osszesVallalat)
        {
            return AktualisSzamfejtesek(tolHonap, igHonap, hokoziIs, osszesVallalat);
        }

        /// <summary>
        /// A típus aktuális számfejtései; üres költséghelykóddal minden költséghelyé
        /// </summary>
        public IEnumerable<SZAMFEJT> Szamfejtesek(Szamfejtes.Tipus tipus, short tolHonap, short igHonap, bool hokoziIs, string koltseghelyKod, bool osszesVallalat)
        {
            var jellegek = Szamfejtes.JellegekTipusbol(tipus);
            return AktualisSzamfejtesek(tolHonap, igHonap, hokoziIs, osszesVallalat)
                .Where(sz => jellegek.Contains(sz.FOGJEL) && (koltseghelyKod == "" || (sz.KTGHELY != null && sz.KTGHELY.Kod == koltseghelyKod))).ToList();
        }

        /// <summary>
        /// A kiválasztott cég típusba tartozó jogviszonyai; csak az aktívak: a kiválasztott hónap előtt ki nem lépettek
        /// </summary>
        public IEnumerable<JOGVISZONY> Jogviszonyok(Szamfejtes.Tipus tipus, bool csakAktivak)
        {
            var jellegek = Szamfejtes.JellegekTipusbol(tipus);
            return Szemelyek(false).SelectMany(sz => sz.JOGVISZONY)
                .Where(j => jellegek.Contains(j.FoglalkozasJellege) && (!csakAktivak || j.KILEPES == null || j.KILEPES >= Segedeszkoz.HonapEleje(Globalis.AktualisHonapInt))).ToList();
        }

        /// <summary>
        /// A kiválasztott cég személyei; csak az aktívak: akiknek van a kiválasztott hónap előtt ki nem lépett jogviszonya
        /// </summary>
        public IEnumerable<SZEMELY> Szemelyek(bool csakAktivak)
        {
            return DbForintBer.SZEMELY.Where(sz => sz.VAzon == Globalis.AktualisVAzon
                && (!csakAktivak || sz.JOGVISZONY.Any(j => j.KILEPES == null || j.KILEPES >= Segedeszkoz.HonapEleje(Globalis.AktualisHonapInt)))).ToList();
        }
    }

    /// <summary>
    /// A program mellett lévő Konstans mappa pontosvesszővel tagolt fájljai, soronként egy tömb
    /// </summary>
    static class CSVReader
    {
        private static List<FEOR> feor;

        /// <summary>
        /// A FEOR kódok és nevek (FEOR.csv), egyszer beolvasva
        /// </summary>
        public static List<FEOR> FEOR
        {
            get { return feor ?? (feor = Beolvas("FEOR.csv").Select(s => new Konstans.FEOR(s)).Select(f => new FEOR { FEORSZAM = f.FEORSZAM, FEORNEV = f.FEORNEV }).ToList()); }
        }

        public static List<Array> Beolvas(string fajlNev)
        {
            return File.ReadAllLines(Path.Combine(Segedeszkoz.ProgramMappa, "Konstans", fajlNev), Encoding.UTF8)
                .Where(sor => sor != "")
                .Select(sor => (Array)sor.Split(';'))
                .ToList();
        }
    }
}
