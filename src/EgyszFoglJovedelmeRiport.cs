/*
 * Supplies one data source for the RDLC report on income from simplified employment. Simplified
 * payroll records are loaded for either the current month or January to December. For each record
 * it computes the income, a cap of working days × 2 × 5110 limited by that income, and the part
 * above the cap. Rows are sorted by surname, given name and payroll start. Every record is listed
 * when osszes is set; otherwise only records whose income exceeds the cap are listed.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Rows are anonymous objects, and their member names match the column properties declared
    /// below.
    /// </summary>
    public class EgyszFoglJovedelmeRiport : RiportAlap
    {
        bool havi = false;
        bool osszes = false;
        public string CegNev { get; set; }
        public string Idoszak { get; set; }
        public string SzemelyNev { get; set; }
        public string DatumTol { get; set; }
        public string DatumIg { get; set; }
        public int Nap { get; set; }
        public decimal Jovedelem { get; set; }
        public string Csillag { get; set; }
        public decimal Koltsegkent { get; set; }
        public decimal NemVallakozasErdekeben { get; set; }

        public EgyszFoglJovedelmeRiport(bool Havi, bool Osszes)
        {
            havi = Havi;
            osszes = Osszes;

            DefinicioNev = "EgyszFoglJovedelmeRiport.rdlc";
            AdatForrasNev = "DataSet";
        }

        public override List<ReportDataSource> AdatForras()
        {
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(false);

            var AdatForrasValue = new ReportDataSource();
            AdatForrasValue.Name = AdatForrasNev;

            string idoszakKiiras = "Időszak: ";


            int HonapTol = 1;
            int HonapIg = 12;
            // A monthly report narrows both bounds to the current month, for example 3–3;
            // otherwise the whole year 1–12 is used.
            if (havi)
                HonapTol = HonapIg = Globalis.AktualisHonapInt;

            var listaAdatok = Adatbazis.DB.Szamfejtesek(Szamfejtes.Tipus.Egyszerusitett, (short)HonapTol, (short)HonapIg, false, "", false).ToList();
            // The printed period runs from the first day of the start month to the last day of the
            // end month.
            idoszakKiiras += Segedeszkoz.HonapEleje(HonapTol).toStringSpecHu() + " - " + Segedeszkoz.HonapVege(HonapIg).toStringSpecHu();
            List<object> tablazat = new List<object>();

            foreach (var item in listaAdatok.OrderBy(sz => sz.NevVezeteknev).ThenBy(sz => sz.NevUtonev).ThenBy(sz => sz.SzamfejtesKezdet))
            {
                // Manually entered days override the computed count.
                decimal LedolgozottNapok = item.KeziLedolgozottNapokSzama ?? item.LedolgozottNapokSzama;
                decimal VallalkozasaiJovedelem = (item.OsszesBer + item.NemRendszeresJovedelemDija + item.EgyebJuttatasokDijaAdoAlap);
                // Example: 3 days gives 3 × 2 × 5110 = 30660; with income 40000 the cap is 30660
                // and 9340 is left over; with income 20000 the cap is 20000 and nothing is left
                // over.
                decimal MaximumEgyszAdoAlap = System.Math.Min((LedolgozottNapok * 2 * 5110), VallalkozasaiJovedelem);

                // Because the cap never exceeds the income, the difference is nonzero only when
                // the income is above the cap.
                if (osszes || (MaximumEgyszAdoAlap - VallalkozasaiJovedelem) != 0)
                {
                    // The star marks rows whose mandatory wage is the guaranteed wage minimum, and
                    // NemVallakozasErdekeben is the amount above the cap.
                    var adat = new { 
                        CegNev = Segedeszkoz.VAzonMegjelenitFormara(Adatbazis.DB.vallalat.VAzon) + " " + Adatbazis.DB.vallalat.VNEV,
                        Idoszak = idoszakKiiras,
                        SzemelyNev = item.TeljesNev(),
                        DatumTol = item.SzamfejtesKezdet.toStringSpecHu(),
                        DatumIg = item.SzamfejtesVeg.toStringSpecHu(),
                        Nap = LedolgozottNapok,
                        Jovedelem = VallalkozasaiJovedelem,
                        Csillag = item.EgyszKotelezoenFizBer == Allando.KotelezoenFizetendoBer.GarantalberminimumG ? "*" : " ",
                        Koltsegkent = MaximumEgyszAdoAlap,
                        NemVallakozasErdekeben = VallalkozasaiJovedelem - MaximumEgyszAdoAlap
                    };

                    tablazat.Add(adat);
                }
            }

            AdatForrasValue.Value = tablazat;

            return new List<ReportDataSource>() { AdatForrasValue };
        } 
    }
}
