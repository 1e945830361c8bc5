/*
 * Builds the single data source for an RDLC report. The constructor picks one of three report
 * definitions from its flags and keeps CsakAktivak for later. AdatForras then reads the
 * Alkalmazott-type JOGVISZONY records, sorts them by SZEMELY.VEZNEV, and makes one row per record
 * from its entitlement fields and from its SZAMFEJT entries whose AKTUALIS flag is set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Ber;

namespace Velsavex
{
    /// <summary>
    /// Szabadság összesítő riport VELSAVEX-hez
    /// </summary>
    public class SzabadsagOsszesitoRiport : RiportAlap
    {
        /// <summary>
        /// Set once in the constructor and passed to Jogviszonyok, so it limits which records
        /// AdatForras reads.
        /// </summary>
        private bool csakAktivak;

        public string SzemelyNev { get; set; }
        public string KoltseghelyKod { get; set; }
        public string KoltseghelyNev { get; set; }
        public string Adoazonosito { get; set; }
        public decimal ElozoEvrol { get; set; }
        public decimal Alap { get; set; }
        public decimal GyermekUtan { get; set; }
        public decimal Tanulmanyi { get; set; }
        public decimal Egyeb { get; set; }
        public decimal Idoaranyos { get; set; }
        public decimal Kivet { get; set; }
        public decimal PenzbenMegvaltott { get; set; }
        public decimal Maradek { get; set; }

        public SzabadsagOsszesitoRiport(bool Koltseghelyenkent, bool CsakAktivak, bool UjLap)
        {
            csakAktivak = CsakAktivak;
            // UjLap only matters when Koltseghelyenkent is true; otherwise the plain definition is
            // used whatever UjLap is.
            if (Koltseghelyenkent)
            {
                if (UjLap)
                    DefinicioNev = "SzabadsagOsszesitoReportKoltsUjLap.rdlc";
                else
                    DefinicioNev = "SzabadsagOsszesitoReportKolts.rdlc";
            }
            else
                DefinicioNev = "SzabadsagOsszesitoReport.rdlc";
            AdatForrasNev = "DataSet";
        }

        public override List<ReportDataSource> AdatForras()
        {
            // Runs on every AdatForras call, before the records are queried.
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(false);
            ReportDataSource rds = new ReportDataSource();
            rds.Name = AdatForrasNev;

            var jogviszonyok = Adatbazis.DB.Jogviszonyok(Szamfejtes.Tipus.Alkalmazott, csakAktivak);
            List<object> sourceData = new List<object>();
            foreach (JOGVISZONY jogv in jogviszonyok.OrderBy(jo => jo.SZEMELY.VEZNEV))
            {
                // Adds up NapokSzama over the SZTAVOL entries of Szabadság type in AKTUALIS
                // SZAMFEJT rows; ?? 0 makes a null sum count as zero.
                decimal kivettSzabadsag = jogv.SZAMFEJT.Where(sz => sz.AKTUALIS).SelectMany(sz => sz.SZTAVOL).Where(t => t.TAVOKAZ == (int)Allando.Tavollettipus.Szabadság).Sum(t => (decimal?)t.NapokSzama) ?? 0;
                // Both day sums read SZNEMREND entries of AKTUALIS SZAMFEJT rows and differ only
                // in the NEMRJELL value they match.
                decimal szabadsagMegvaltas = jogv.SZAMFEJT.Where(sz => sz.AKTUALIS).SelectMany(sz => sz.SZNEMREND).Where(nr => nr.NEMRJELL == (string)Allando.NemRendszJelleg.SzabadsagMegv5).Sum(nr => nr.NAPOK) ?? 0;
                decimal tulvettSzabadsag = jogv.SZAMFEJT.Where(sz => sz.AKTUALIS).SelectMany(sz => sz.SZNEMREND).Where(nr => nr.NEMRJELL == (string)Allando.NemRendszJelleg.TulvettSzabadsag7).Sum(nr => nr.NAPOK) ?? 0;
                // The result fills the tenth column and is the starting value for the last column.
                int idoarany = Segedeszkoz.IdoaranyosSzabadsag(jogv, jogv.ALAPSZAB, jogv.SZABGYER, jogv.SzabadsagEgyebAranyositando, jogv.SZABELEV, jogv.SZABEGY, jogv.BELEPES, jogv.KILEPES);
                // Missing KTGHELY1 gives two empty strings, and null entitlement fields become 0.
                // The last column is idoarany - kivett - megvaltas + tulvett, so 20, 12, 3 and 1
                // give 6, and the column before it gives 3 - 1 = 2.
                ds<string, string, string, string, short, short, short, int, short, decimal, decimal, decimal, decimal> sorAdatok = new ds<string, string, string, string, short, short, short, int, short, decimal, decimal, decimal, decimal>(Segedeszkoz.TeljesNev(jogv.SZEMELY, Segedeszkoz.NevTipus.Mostani),
                   jogv.KTGHELY1 != null ? jogv.KTGHELY1.Kod : "",
                   jogv.KTGHELY1 != null ? jogv.KTGHELY1.KTGNEV : "",
                   jogv.SZEMELY.ADOAZON, 
                   jogv.SZABELEV ?? 0, 
                   jogv.ALAPSZAB ?? 0, 
                   jogv.SZABGYER ?? 0, 
                   jogv.SzabadsagEgyebAranyositando ?? 0, 
                   jogv.SZABEGY ?? 0, 
                   idoarany,
                   kivettSzabadsag,
                   szabadsagMegvaltas - tulvettSzabadsag,
                   idoarany - kivettSzabadsag - szabadsagMegvaltas + tulvettSzabadsag); 
                // Rows are added in the sorted order, so that is the order in which they reach the
                // data source.
                sourceData.Add(sorAdatok);
            }
            rds.Value = sourceData;
            return new List<ReportDataSource> { rds };
        }
    }
}
