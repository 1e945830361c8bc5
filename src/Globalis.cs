/*
 * Holds program-wide static state that any code can read or assign directly: the database file
 * path, a licence object, the logged-in user's name, and the selected payroll year and month.
 * ElozoSzamfejtesiEvInt and AktualisSzamfejtesiDatum are not stored but recomputed from the year
 * and month fields on every read, so they follow any later assignment to those fields.
 */
namespace Ber
{
    using System;
    using System.Configuration;
    using System.IO;

    /// <summary>
    /// A program egészére érvényes beállítások és a kiválasztott cég, hónap
    /// </summary>
    public static class Globalis
    {
        public class ApplikaciosAdatok
        {
            public string SQLCEDBEleresiUt;
        }

        /// <summary>
        /// An empty or missing SQLCEDBEleresiUt app setting falls back to DBForintBer.sdf in the
        /// program folder; any other value is used exactly as given.
        /// </summary>
        public static ApplikaciosAdatok kozosApplikaciosAdatok = new ApplikaciosAdatok
        {
            SQLCEDBEleresiUt = string.IsNullOrEmpty(ConfigurationManager.AppSettings["SQLCEDBEleresiUt"])
                ? Path.Combine(Segedeszkoz.ProgramMappa, "DBForintBer.sdf")
                : ConfigurationManager.AppSettings["SQLCEDBEleresiUt"]
        };

        /// <summary>
        /// A licenc tulajdonosa; licenc nélkül a program demó változat, banki modul nélkül
        /// </summary>
        public class LicencTulajdonos
        {
            public bool Demo
            {
                get { return true; }
            }

            public bool BankiModul
            {
                get { return false; }
            }
        }

        public static readonly LicencTulajdonos Tulajdonos = new LicencTulajdonos();

        public class BejelentkezettFelhasznalo
        {
            public string Nev;
        }

        public static BejelentkezettFelhasznalo Felhasznalo = new BejelentkezettFelhasznalo { Nev = Environment.UserName };

        public static string AktualisVAzon = "";

        public static int SzamfejtesiEvInt = 2016;

        public static int ElozoSzamfejtesiEvInt
        {
            get { return SzamfejtesiEvInt - 1; }
        }

        public static int AktualisHonapInt = 1;

        /// <summary>
        /// Built on each read by Segedeszkoz.HonapVege from AktualisHonapInt, so changing the month
        /// changes this value too.
        /// </summary>
        public static DateTime AktualisSzamfejtesiDatum
        {
            get { return Segedeszkoz.HonapVege(AktualisHonapInt); }
        }
    }
}
