/*
 * Supplies one data source for the RDLC report on KIVA allowances in the current month. Payroll
 * base tables are refreshed with true, then the current payroll records for that single month are
 * read and sorted by surname. For each record KIVAKedvSzamfejtesbol chooses one allowance name and
 * amount. The row adds 16% of the KIVA base and the part of the base that the allowance does not
 * cover. The constructor's per-cost-centre flag is copied into every row, so the report definition
 * receives it as data.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;
using ClassExtensions;
using Ber;

namespace Ber
{
    public class KIVAKedvRiport : RiportAlap
    {
        /// <summary>
        /// Set only in the constructor and copied unchanged into each row.
        /// </summary>
        bool Koltseghelyenkent;

        public string SzemelyNev { get; set; }
        public string KoltseghelyKod { get; set; }
        public string KoltseghelyNev { get; set; }
        public string Adoazonosito { get; set; }
        public decimal Adoalap { get; set; }
        public decimal Szazalek { get; set; }
        public decimal KedvNemErintettAlap { get; set; }
        public string KedvTipusa { get; set; }
        public decimal KedvAdoAlap { get; set; }
        public decimal KedvOsszege { get; set; }
        public decimal FizetendoAdo { get; set; }

        public KIVAKedvRiport(bool koltseghelyenkent)
        {
            Koltseghelyenkent = koltseghelyenkent;

            DefinicioNev = "KIVAKedvRiport.rdlc";
            AdatForrasNev = "DataSet";
        }

        public override List<ReportDataSource> AdatForras()
        {
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(true);

            var AdatForrasValue = new ReportDataSource();
            AdatForrasValue.Name = AdatForrasNev;

            List<object> tablazat = new List<object>();
            foreach (SZAMFEJT sor in 
                Adatbazis.DB.AktualisSzamfejtesek((short)Globalis.AktualisHonapInt, (short)Globalis.AktualisHonapInt, false, false).OrderBy(sz => sz.NevVezeteknev))
            {
                // A missing allowance base counts as 0, so the uncovered base then equals the full
                // KIVA base.
                decimal KIVAKedvAlap = sor.KIVAKedvAlap ?? 0;
                decimal KedvOsszeg = 0;
                string KedvNev;
                // The outputs start as an empty name and 0 when no allowance field is set.
                KIVAKedvSzamfejtesbol(sor, out KedvNev, out KedvOsszeg);

                // Example: base 100000 gives a percentage column of 16000; with an allowance base
                // of 30000 the uncovered base is 70000. When the base is null, both derived
                // columns stay null. Without a cost centre, its code and name are empty strings.
                var adat = new
                {
                    SzemelyNev = sor.TeljesNev(),
                    KoltseghelyKod = sor.KTGHELY == null ? "" : sor.KTGHELY.Kod,
                    KoltseghelyNev = sor.KTGHELY == null ? "" : sor.KTGHELY.KTGNEV,
                    Adoazonosito = sor.Adoazonosito,
                    Adoalap = sor.KIVAAlap,
                    Szazalek = sor.KIVAAlap == null ? null : (decimal?)(sor.KIVAAlap * 16 / 100),
                    KedvNemErintettAlap = sor.KIVAAlap == null ? null : (decimal?)(sor.KIVAAlap - KIVAKedvAlap),
                    KedvTipusa = KedvNev,
                    KedvAdoAlap = KIVAKedvAlap,
                    KedvOsszege = KedvOsszeg,
                    FizetendoAdo = sor.KIVAAdoOsszeg,
                    Koltseghelyenkent = Koltseghelyenkent
                };
                tablazat.Add(adat);
            }

            AdatForrasValue.Value = tablazat;

            return new List<ReportDataSource>() { AdatForrasValue };
        } 

        /// <summary>
        /// Feltölti a szükséges KIVA alkedvezmény változót a szám érték alapján 
        /// de mivel ez az alkedvezményeket összesíti olyan esetben amikor szükséges az alkedvezményt név szerint is megjelenteni ez nem tökéletes megoldás 
        /// </summary>
        void KIVAKedvSzamfejtesbol(SZAMFEJT sz, out string KedvezmenyNev, out decimal KedvezmenyOsszeg)        
        {
            // The checks run in a fixed order, and every match overwrites both outputs, so only
            // the last group with a non-null amount is reported. For example, if both the under-25
            // career-starter amount and the FEOR-9 amount are set, the result is FEOR-9 with only
            // its own amount.
            KedvezmenyNev = "";
            KedvezmenyOsszeg = 0;

            if (sz.KIVAAlatt25PalyakezdoKedvOsszeg != null)
            {
                KedvezmenyNev = "25 év alatti pályakezdő";
                KedvezmenyOsszeg = sz.KIVAAlatt25PalyakezdoKedvOsszeg ?? 0;
            }

            // Within a group a null part counts as 0: 5000 for years 1–2 and null for year 3 gives
            // 5000.
            if (sz.KIVATartosAllaskereso1Ev2EvKedvOsszeg != null || sz.KIVATartosAllaskereso3EvKedvOsszeg != null)
            {
                KedvezmenyNev = "tartósan álláskereső";
                KedvezmenyOsszeg = (sz.KIVATartosAllaskereso1Ev2EvKedvOsszeg ?? 0) + (sz.KIVATartosAllaskereso3EvKedvOsszeg ?? 0);
            }

            // This GYED group applies when either of its two parts is set, and it replaces
            // anything matched earlier.
            if (sz.KIVAGyedetKoveto1Ev2EvKedvOsszeg != null || sz.KIVAGyedetKoveto3EvKedvOsszeg != null)
            {
                KedvezmenyNev = "GYED foly. köv.";
                KedvezmenyOsszeg = (sz.KIVAGyedetKoveto1Ev2EvKedvOsszeg ?? 0) + (sz.KIVAGyedetKoveto3EvKedvOsszeg ?? 0);
            }

            // Like the group above, but for the at-least-three-children GYED fields.
            if (sz.KIVAGyedetKoveto3GY2EvKedvOsszeg != null || sz.KIVAGyedetKoveto3GY3EvKedvOsszeg != null)
            {
                KedvezmenyNev = "GYED,min.3.gy.foly. köv.";
                KedvezmenyOsszeg = (sz.KIVAGyedetKoveto3GY2EvKedvOsszeg ?? 0) + (sz.KIVAGyedetKoveto3GY3EvKedvOsszeg ?? 0);
            }

            // The under-25 and over-55 amounts are summed under one shared label.
            if (sz.KIVAAlatt25KedvOsszeg != null || sz.KIVAFelett55KedvOsszeg != null)
            {
                KedvezmenyNev = "25 alatti/55 feletti";
                KedvezmenyOsszeg = (sz.KIVAAlatt25KedvOsszeg ?? 0) + (sz.KIVAFelett55KedvOsszeg ?? 0);
            }

            // This check comes last, so it wins whenever its field is non-null.
            if (sz.KIVASzakkepzNemIgenyloMunkKedvOsszeg_ != null)
            {
                KedvezmenyNev = "FEOR-9";
                KedvezmenyOsszeg = sz.KIVASzakkepzNemIgenyloMunkKedvOsszeg_ ?? 0;
            }
        }
    }
}
