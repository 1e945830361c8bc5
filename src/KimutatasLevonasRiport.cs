/*
 * Builds the single data set for the deduction listing report. Its rows come from the current
 * employer's active SZLEVON rows, filtered by the chosen LEVAZON codes and by one month or the
 * whole year. The constructor only stores the filter settings and the report names, and AdatForras
 * does all the work. It queries, projects each row into a flat record, and sums amounts per
 * person, deduction and beneficiary details, optionally per cost centre as well. Rows are then
 * sorted by person name and their beneficiary account number is reformatted before they are handed
 * over as a ReportDataSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;
using static Ber.Adatbazis;
using ClassExtensions;

namespace Ber
{
    public class KimutatasLevonasRiport : RiportAlap
    {
        /// <summary>
        /// Set in the constructor; when true, sums are split by cost centre and the cost-centre
        /// filter in AdatForras can apply.
        /// </summary>
        private bool Koltseghelyenkent = false;

        /// <summary>
        /// These public properties share their names with the members of the rows AdatForras
        /// builds; of them the code shown writes only KedvSzamlaszam, as a per-row scratch value.
        /// </summary>
        public string SzemelyNev { get; set; }
        public string KoltseghelyKod { get; set; }
        public string KoltseghelyNev { get; set; }
        public string Helyseg { get; set; }
        public string Utca_hazszam { get; set; }
        public decimal Osszeg { get; set; }
        public int Kod { get; set; }
        public string Megnevezes { get; set; }

        public string KedvSzamlaszam { get; set; }
        public string KedvNeve { get; set; }
        public string KedvCime { get; set; }
        public string Kozlemeny { get; set; }
        public string HatarozatSzam { get; set; }

        public bool koltseghelyenkent_ { get; set; }

        /// <summary>
        /// Payroll period compared with SZAMFEJT.IDOSZAK; ignored when the report period is yearly.
        /// </summary>
        private int Honap;

        /// <summary>
        /// LEVAZON codes to include; an empty list matches nothing, so the report has no rows.
        /// </summary>
        private List<int> KodLista;
        private bool KoltseghelySzures = false;
        /// <summary>
        /// Cost-centre codes kept when KoltseghelySzures is set; read only on the per-cost-centre
        /// path.
        /// </summary>
        private List<string> SzurtKodok;

        /// <summary>
        /// Stores the filters for a later AdatForras call and names the report definition and its
        /// data set; nothing is queried here.
        /// </summary>
        public KimutatasLevonasRiport(int honap, List<int> kodLista, bool koltseghelyenkent, bool koltseghelySzures, List<string> szurtKodok)
        {
            this.Honap = honap;
            this.KodLista = kodLista;
            this.Koltseghelyenkent = koltseghelyenkent;
            this.KoltseghelySzures = koltseghelySzures;
            this.SzurtKodok = szurtKodok;

            this.DefinicioNev = "KimutatasLevonasReport.rdlc";
            this.AdatForrasNev = "DataSet";
        }

        public override List<ReportDataSource> AdatForras()
        {
            // Refreshes the payroll base tables before reading them; the flag is true for any
            // period other than yearly.
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(this._riportIdoszak != RiportAlap.RiportIdoszak.Eves);

            var ReportAdatOsszesito = new ReportDataSource();
            ReportAdatOsszesito.Name = this.AdatForrasNev;

            // Only the code-list and AKTUALIS conditions run in the database; ToList ends that
            // query, so the following Where and Select run in memory, where statement lambdas are
            // allowed.
            var adatok = (from p in DB.DbForintBer.SZLEVON
                     where ((KodLista.Contains(p.LEVAZON)) && (p.SZAMFEJT.AKTUALIS))
                     select p
                    ).ToList()
                    .Where(p =>
                    {
                        // Keeps rows of the current employer and, unless the period is yearly,
                        // only those of the chosen month, so a yearly report sums every month.
                        return p.SZAMFEJT.JOGVISZONY.SZEMELY.VALLAL.VAzon == Globalis.AktualisVAzon && (this._riportIdoszak == RiportIdoszak.Eves || p.SZAMFEJT.IDOSZAK == this.Honap);
                    })
                    .Select(p =>
                    {
                        string szemelynev = p.SZAMFEJT.NevTitulus + p.SZAMFEJT.NevVezeteknev + " " + p.SZAMFEJT.NevUtonev;
                        // A payroll record without a cost centre gets an empty code and name, so
                        // such records group together and are dropped by the cost-centre filter
                        // unless SzurtKodok contains an empty string.
                        string koltseghelykod = p.SZAMFEJT.KTGHELY != null ? p.SZAMFEJT.KTGHELY.Kod : "";
                        string koltseghelynev = p.SZAMFEJT.KTGHELY != null ? p.SZAMFEJT.KTGHELY.KTGNEV : "";
                        string helyseg = p.SZAMFEJT.JOGVISZONY.SZEMELY.IRSZAM + " " + p.SZAMFEJT.JOGVISZONY.SZEMELY.HELYSEG;
                        String utcahazszam = p.SZAMFEJT.JOGVISZONY.SZEMELY.KOZTNEV + " " + p.SZAMFEJT.JOGVISZONY.SZEMELY.KOZTER + " " + p.SZAMFEJT.JOGVISZONY.SZEMELY.HAZSZAM;

                        // A missing deduction amount counts as zero, so the later Sum never meets
                        // a null.
                        return new
                        {
                            SzemelyNev = szemelynev,
                            KoltseghelyKod = koltseghelykod,
                            KoltseghelyNev = koltseghelynev,
                            Helyseg = helyseg,
                            Utca_hazszam = utcahazszam,
                            Osszeg = p.TENYLEV ?? 0,
                            Kod = p.Levonas.LEVAZON,
                            Megnevezes = p.Levonas.LEVNEV,
                            koltseghelyenkent_ = this.Koltseghelyenkent,
                            KedvSzamlaszam = p.KedvBankSzamlaszam ?? "",
                            KedvNeve = p.Kedvezmenyezett,
                            KedvCime = p.KedvCim,
                            Kozlemeny = p.UtalasKozlemeny,
                            HatarozatSzam = p.BirosagiHatarozat
                        };
                    });

            // Both branches must build rows with the same member names, types and order as the
            // projection above, or the anonymous type differs and reassigning adatok fails to
            // compile. Example: one person with the same deduction of 1000 and 2500 in two cost
            // centres gives two rows here, but one row of 3500 in the else branch.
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
                    g.koltseghelyenkent_,
                    g.KedvSzamlaszam,
                    g.KedvNeve,
                    g.KedvCime,
                    g.Kozlemeny,
                    g.HatarozatSzam,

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
                    koltseghelyenkent_ = group.Key.koltseghelyenkent_,
                    KedvSzamlaszam = group.Key.KedvSzamlaszam,
                    KedvNeve = group.Key.KedvNeve,
                    KedvCime = group.Key.KedvCime,
                    Kozlemeny = group.Key.Kozlemeny,
                    HatarozatSzam = group.Key.HatarozatSzam,
                });

                // Runs after grouping, on the summed rows, and only on this path; with
                // Koltseghelyenkent false the cost-centre filter has no effect.
                if (this.KoltseghelySzures)
                {
                    adatok = adatok.Where(sor => this.SzurtKodok.Contains(sor.KoltseghelyKod));
                }
            }
            else
            {
                // The key leaves the cost centre out, so amounts from every cost centre are
                // summed, and the cost-centre code and name are blanked.
                adatok = adatok.GroupBy(g => new
                {
                    g.SzemelyNev,
                    g.Helyseg,
                    g.Utca_hazszam,
                    g.Kod,
                    g.Megnevezes,
                    g.koltseghelyenkent_,
                    g.KedvSzamlaszam,
                    g.KedvNeve,
                    g.KedvCime,
                    g.Kozlemeny,
                    g.HatarozatSzam,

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
                    koltseghelyenkent_ = group.Key.koltseghelyenkent_,
                    KedvSzamlaszam = group.Key.KedvSzamlaszam,
                    KedvNeve = group.Key.KedvNeve,
                    KedvCime = group.Key.KedvCime,
                    Kozlemeny = group.Key.Kozlemeny,
                    HatarozatSzam = group.Key.HatarozatSzam,
                });
            }

            var riportAdatok = new List<object>();
            // Enumerating here runs the deferred grouping and filtering; the stable sort is by
            // person name only, so rows of one person keep their grouped order.
            foreach (var item in adatok.OrderBy(sor => sor.SzemelyNev))
            {
                // The formatted account is passed through the KedvSzamlaszam property, which is
                // overwritten for each row and ends up holding the last row's value.
                this.KedvSzamlaszam = Segedeszkoz.BankszamlaszamFormazas(item.KedvSzamlaszam, false);
                // When no account number is left but any other beneficiary detail exists, a single
                // space is used instead, so such rows never carry an empty account field.
                if ((this.KedvSzamlaszam.NullOrEmpty()) && ((item.KedvNeve.NotNullOrEmpty()) || (item.KedvCime.NotNullOrEmpty()) || (item.Kozlemeny.NotNullOrEmpty()) || item.HatarozatSzam.NotNullOrEmpty()))
                { this.KedvSzamlaszam = " "; }
                var adatob = new
                {
                    SzemelyNev = item.SzemelyNev,
                    KoltseghelyKod = item.KoltseghelyKod,
                    KoltseghelyNev = item.KoltseghelyNev,
                    Helyseg = item.Helyseg,
                    Utca_hazszam = item.Utca_hazszam,
                    Osszeg = item.Osszeg,
                    Kod = item.Kod,
                    Megnevezes = item.Megnevezes,
                    koltseghelyenkent_ = item.koltseghelyenkent_,

                    KedvSzamlaszam = this.KedvSzamlaszam,
                    KedvNeve = item.KedvNeve,
                    KedvCime = item.KedvCime,
                    Kozlemeny = item.Kozlemeny,
                    HatarozatSzam = item.HatarozatSzam,
                };
                riportAdatok.Add(adatob);
            }

            // Value holds the finished list, so the report reads rows that have already been
            // computed.
            ReportAdatOsszesito.Value = riportAdatok;
            return new List<ReportDataSource> { ReportAdatOsszesito };
        }
    }
}
