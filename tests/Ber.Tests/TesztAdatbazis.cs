/*
 * Creates the database the tests run against through the program's own context. UjAdatbazis points
 * the connection at a new temporary file and builds the context. Feltoltes adds two companies with
 * employment relationships and monthly payroll records, then rebuilds the context so reads come
 * from the saved file. Ertekek reads the plotted values back from a chart control.
 */
namespace Ber.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms.DataVisualization.Charting;
    using Ber.Grafikon;

    /// <summary>
    /// Új adatbázis egy ideiglenes fájlban, a program saját környezetén át; két cég számfejtett adataival
    /// </summary>
    static class TesztAdatbazis
    {
        public const string CegVAzon = "12345678";
        public const string MasikCegVAzon = "87654321";

        public static void UjAdatbazis()
        {
            Program.MagyarKultura();
            // A new GUID in the name gives every call its own .sdf file, so tests never see each
            // other's rows.
            Globalis.kozosApplikaciosAdatok.SQLCEDBEleresiUt = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sdf");
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
        }

        public static void Feltoltes()
        {
            UjAdatbazis();
            var db = Adatbazis.DB.DbForintBer;
            var ceg = new VALLAL { VAzon = CegVAzon, VNEV = "Teszt Kft." };
            var masik = new VALLAL { VAzon = MasikCegVAzon, VNEV = "Másik Bt." };
            db.AddObject("VALLAL", ceg);
            db.AddObject("VALLAL", masik);
            // Egész évben dolgozik, januárban és februárban számfejtették.
            Jogviszony(ceg, new DateTime(2015, 6, 1), null, "2", 1, 2);
            // Februárban lép be, márciusban ki.
            Jogviszony(ceg, new DateTime(2016, 2, 10), new DateTime(2016, 3, 20), "2", 2, 3);
            // Egyéb (5) foglalkoztatás: a forgalomban nem számít.
            Jogviszony(ceg, new DateTime(2016, 1, 1), new DateTime(2016, 1, 31), "5", 1);
            Jogviszony(masik, new DateTime(2016, 5, 1), null, "2", 5, 6, 7);
            db.SaveChanges();
            // Rebuilding the context after saving drops the tracked objects, so later queries read
            // what was stored.
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
        }

        /// <summary>
        /// Adds one person with one relationship to the company, plus one SZAMFEJT record per month
        /// in honapok, each carrying the company's VAzon; with no months, no records are added.
        /// </summary>
        static void Jogviszony(VALLAL ceg, DateTime belepes, DateTime? kilepes, string jelleg, params short[] honapok)
        {
            var szemely = new SZEMELY();
            var jogviszony = new JOGVISZONY { BELEPES = belepes, KILEPES = kilepes, FoglalkozasJellege = jelleg };
            ceg.SZEMELY.Add(szemely);
            szemely.JOGVISZONY.Add(jogviszony);
            foreach (var honap in honapok)
            {
                jogviszony.SZAMFEJT.Add(new SZAMFEJT { IDOSZAK = honap, GyorsVAzon = ceg.VAzon });
            }
        }

        public static double[] Ertekek(GrafikonAlap grafikon)
        {
            // Only direct child controls are searched, and Single throws unless there is exactly
            // one chart.
            var chart = grafikon.Controls.OfType<Chart>().Single();
            // Returns the first Y value of each point of the first series, in point order.
            return chart.Series[0].Points.Select(p => p.YValues[0]).ToArray();
        }
    }
}
