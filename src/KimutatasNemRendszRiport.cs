/*
 * Builds the single data set for its report from the current employer's active SZNEMREND rows
 * whose payroll record is not flagged HOKOZI. These rows are filtered by the chosen NEMRAZ codes
 * and by one month or the whole year. The constructor stores the filters and report names, and
 * AdatForras queries, projects each row into a flat record, sums amounts per person and code,
 * optionally per cost centre, and sorts by person name. There are no beneficiary fields, and the
 * sorted sequence is handed over unevaluated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;
using static Ber.Adatbazis;

namespace Ber
{
    public class KimutatasNemRendszRiport : RiportAlap
    {
        /// <summary>
        /// When true, amounts are split by cost centre and SzurtKodok may narrow the rows.
        /// </summary>
        private bool Koltseghelyenkent = false;

        /// <summary>
        /// Public properties named like the row members; the code shown never sets them.
        /// </summary>
        public string SzemelyNev { get; set; }
        public string KoltseghelyKod { get; set; }
        public string KoltseghelyNev { get; set; }
        public string Helyseg { get; set; }
        public string Utca_hazszam { get; set; }
        public decimal Osszeg { get; set; }
        public int Kod { get; set; }
        public string Megnevezes { get; set; }
        public bool koltseghelyenkent_ { get; set; }

        private int Honap;

        /// <summary>
        /// NEMRAZ codes to include; an empty list gives an empty report.
        /// </summary>
        private List<int> KodLista;
        private bool KoltseghelySzures = false;
        private List<string> SzurtKodok;

        public KimutatasNemRendszRiport(int honap, List<int> kodLista, bool koltseghelyenkent, bool koltseghelySzures, List<string> szurtKodok)
        {
            this.Honap = honap;
            this.KodLista = kodLista;
            this.Koltseghelyenkent = koltseghelyenkent;
            this.KoltseghelySzures = koltseghelySzures;
            this.SzurtKodok = szurtKodok;

            this.DefinicioNev = "KimutatasNemRendszReport.rdlc";
            this.AdatForrasNev = "DataSet";
        }

        public override List<ReportDataSource> AdatForras()
        {
            // Refreshes the payroll base tables first; the flag is true for any period other than
            // yearly.
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(this._riportIdoszak != RiportAlap.RiportIdoszak.Eves);

            var ReportAdatOsszesito = new ReportDataSource();
            ReportAdatOsszesito.Name = this.AdatForrasNev;

            // Inactive payroll records and those flagged HOKOZI are excluded in the database
            // query; ToList ends that query, so the filters below run in memory.
            var adatok = (from p in DB.DbForintBer.SZNEMREND
                     where ((KodLista.Contains(p.NEMRAZ)) && (p.SZAMFEJT.AKTUALIS) && (!p.SZAMFEJT.HOKOZI))
                     select p
                    ).ToList()
                    .Where(p =>
                    {
                        // Current employer only; the month condition is skipped for yearly
                        // reports, so all months are summed.
                        return p.SZAMFEJT.JOGVISZONY.SZEMELY.VALLAL.VAzon == Globalis.AktualisVAzon && (this._riportIdoszak == RiportIdoszak.Eves || p.SZAMFEJT.IDOSZAK == this.Honap);
                    })
                    .Select(p =>
                    {
                        var szemelynev = p.SZAMFEJT.NevTitulus + p.SZAMFEJT.NevVezeteknev + " " + p.SZAMFEJT.NevUtonev;
                        string koltseghelykod = p.SZAMFEJT.KTGHELY != null ? p.SZAMFEJT.KTGHELY.Kod : "";
                        string koltseghelynev = p.SZAMFEJT.KTGHELY != null ? p.SZAMFEJT.KTGHELY.KTGNEV : "";
                        var helyseg = p.SZAMFEJT.JOGVISZONY.SZEMELY.IRSZAM + " " + p.SZAMFEJT.JOGVISZONY.SZEMELY.HELYSEG;
                        var utcahazszam = p.SZAMFEJT.JOGVISZONY.SZEMELY.KOZTNEV + " " + p.SZAMFEJT.JOGVISZONY.SZEMELY.KOZTER + " " + p.SZAMFEJT.JOGVISZONY.SZEMELY.HAZSZAM;

                        // A manual amount (KeziOsszeg) takes precedence over OSSZEG when present,
                        // and the cast makes Osszeg a decimal for both grouping branches.
                        return new
                        {
                            SzemelyNev = szemelynev,
                            KoltseghelyKod = koltseghelykod,
                            KoltseghelyNev = koltseghelynev,
                            Helyseg = helyseg,
                            Utca_hazszam = utcahazszam,
                            Osszeg = (decimal)(p.KeziOsszeg ?? p.OSSZEG),
                            Kod = p.NemRend.NEMRAZ,
                            Megnevezes = p.NemRend.NEMRNEV,
                            koltseghelyenkent_ = this.Koltseghelyenkent
                        };

                    });

            // Each branch must keep the first projection's member names, types and order, or
            // reassigning adatok will not compile.
            if (this.Koltseghelyenkent)
            {
                adatok = adatok.GroupBy(g => new
                {
                    g.SzemelyNev,
                    g.KoltseghelyKod,
                    g.KoltseghelyNev,
                    g.Helyseg,
                    g.Utca_hazszam,
                    g.Kod,
                    g.Megnevezes,
                    g.koltseghelyenkent_
                })
                .Select(group => new
                {
                    SzemelyNev = group.Key.SzemelyNev,
                    KoltseghelyKod = group.Key.KoltseghelyKod,
                    KoltseghelyNev = group.Key.KoltseghelyNev,
                    Helyseg = group.Key.Helyseg,
                    Utca_hazszam = group.Key.Utca_hazszam,
                    Osszeg = group.Sum(g => g.Osszeg),
                    Kod = group.Key.Kod,
                    Megnevezes = group.Key.Megnevezes,
                    koltseghelyenkent_ = group.Key.koltseghelyenkent_

                });

                // Applied to summed rows and only in per-cost-centre mode; rows without a cost
                // centre carry an empty code here.
                if (this.KoltseghelySzures)
                {
                    adatok = adatok.Where(sor => this.SzurtKodok.Contains(sor.KoltseghelyKod));
                }
            }
            else
            {
                // The key omits the cost centre, so 300 and 700 under one code for the same person
                // in two cost centres become one row of 1000.
                adatok = adatok.GroupBy(g => new
                {
                    g.SzemelyNev,
                    g.Helyseg,
                    g.Utca_hazszam,
                    g.Kod,
                    g.Megnevezes,
                    g.koltseghelyenkent_

                })
                .Select(group => new
                {
                    SzemelyNev = group.Key.SzemelyNev,
                    KoltseghelyKod = "",
                    KoltseghelyNev = "",
                    Helyseg = group.Key.Helyseg,
                    Utca_hazszam = group.Key.Utca_hazszam,
                    Osszeg = group.Sum(g => g.Osszeg),
                    Kod = group.Key.Kod,
                    Megnevezes = group.Key.Megnevezes,
                    koltseghelyenkent_ = group.Key.koltseghelyenkent_

                });
            }

            // OrderBy is deferred, so the grouping and sums run only when the report enumerates
            // Value, and again on each enumeration.
            ReportAdatOsszesito.Value = adatok.OrderBy(sor => sor.SzemelyNev);

            return new List<ReportDataSource> { ReportAdatOsszesito };
        }
    }
}
