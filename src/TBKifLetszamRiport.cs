/*
 * Builds the one data source for a headcount report over the current month's payroll calculations.
 * It refreshes and loads the calculations, then splits them into two groups by FOGJEL (the second
 * group also needs a given VTIPUS). For each group it counts distinct persons reached through
 * JOGVISZONY.SZEMELY. It emits three rows, each a label with one count per group. The constructor
 * fixes the report definition, the data source name and the output file name that the reporting
 * base uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;

namespace Ber
{
    public class TBKifLetszamRiport : RiportAlap
    {
        public string JogviszonyKod { get; set; }
        public decimal AlkalmazottFo { get; set; }
        public decimal VallakozoFo { get; set; }

        /// <summary>
        /// AdatForrasNev is reused as the ReportDataSource name in AdatForras, so it must match the
        /// dataset name inside the rdlc definition.
        /// </summary>
        public TBKifLetszamRiport()
            : base()
        {
            DefinicioNev = "TBKifLetszamReport.rdlc";
            AdatForrasNev = "DataSet";
            FileNev = Segedeszkoz.CegDatumosString("TB kifizetohelyi elszamolas letszam", null, null);
        }

        public override List<ReportDataSource> AdatForras()
        {
            // Runs before the query so that the calculations read below come after this refresh.
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(false);
            var rds = new ReportDataSource();
            rds.Name = AdatForrasNev;
            var adat = new List<object>();

            // The current month is passed as both bounds, so only that month is read; ToList
            // materializes once because the list is filtered twice.
            var szamfejtesek = Adatbazis.DB.AktualisSzamfejtesek((short)Globalis.AktualisHonapInt, (short)Globalis.AktualisHonapInt, false, false).ToList();
            // FOGJEL 2, 3, 4 and 7 always count as employees, while Egyeb5 counts only with a
            // positive NyugdijJarulekAlap.
            var alkalmazottSzamfejtesek = szamfejtesek.Where(
                sz => sz.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2
                || sz.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3
                || sz.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4
                || sz.FOGJEL == Allando.FoglalkoztatasJellege.Bedolgozo7
                || (sz.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5 && sz.NyugdijJarulekAlap > 0));
            // Counts persons, not calculations: three calculations for persons A, A and B give 2.
            var alk = alkalmazottSzamfejtesek.Select(sz => sz.JOGVISZONY).Select(j => j.SZEMELY).Distinct().Count();

            // Reads JOGVISZONY.SZEMELY.VALLAL for each Ostermelo_Vallakozo1 calculation, so those
            // navigation properties must be loaded.
            var vallalkozoSzamfejtesek = szamfejtesek.Where(
                sz => sz.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1
                && sz.JOGVISZONY.SZEMELY.VALLAL.VTIPUS == Allando.VallalkozasTipusa.Tarsas1);
            var vall = vallalkozoSzamfejtesek.Select(sz => sz.JOGVISZONY).Select(j => j.SZEMELY).Distinct().Count();
            
            adat.Add(new ar<string, int, int>("5. A kifizetőhely létszáma összesen", alk, vall));

            // These subsets are taken from the already filtered groups, so a person outside a
            // group never reduces that group's count.
            var kulfoldiMentes = alkalmazottSzamfejtesek.Where(
                sz => sz.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZMentes4)
                .Select(sz => sz.JOGVISZONY).Select(j => j.SZEMELY).Distinct().Count();
            var kulfoldiMentesVall = vallalkozoSzamfejtesek.Where(sz => sz.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZMentes4)
                .Select(sz => sz.JOGVISZONY).Select(j => j.SZEMELY).Distinct().Count();

            var nyugdijas = alkalmazottSzamfejtesek.Where(
                sz => sz.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3)
                .Select(sz => sz.JOGVISZONY).Select(j => j.SZEMELY).Distinct().Count();
            var nyugdijasVall = vallalkozoSzamfejtesek.Where(sz => sz.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3)
                .Select(sz => sz.JOGVISZONY).Select(j => j.SZEMELY).Distinct().Count();
            
            // Row 6 is the total minus both subsets; for example 10 employees with 1 exempt
            // foreigner and 2 pensioners give 7.
            adat.Add(new ar<string, int, int>("6. Ebből: - pénzbeli egészségbiztosítási járulékot fizetők", 
                alk - kulfoldiMentes - nyugdijas, vall - kulfoldiMentesVall - nyugdijasVall));
            // Row 7 reuses the pensioner counts unchanged.
            adat.Add(new ar<string, int, int>("7.            – csak baleseti táppénzre jogosultak",
                nyugdijas, nyugdijasVall));
            
            rds.Value = adat;
            return new List<ReportDataSource>() { rds };
        }
    }
}
