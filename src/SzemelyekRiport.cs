/*
 * Builds the single data source for a report listing people's employment relationships. The
 * constructor sets the report definition and dataset name. AdatForras refreshes the base tables,
 * then turns each relationship of the people from Szemelyek(false) into one row, ordered by
 * surname. Each row holds the formatted identifiers, address, employment type, entry and exit
 * dates, and the monthly and hourly wage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Ber.Allando;
using ClassExtensions;
using Microsoft.Reporting.WinForms;

namespace Ber
{
    public class SzemelyekRiport : RiportAlap
    {
        public string Azonosito { get; set; }
        public string SzemelyNev { get; set; }
        public string TAJ { get; set; }
        public string Adoazonosito { get; set; }
        public string Cim { get; set; }
        public string FoglJelleg { get; set; }
        public string Beleps { get; set; }
        public string Kilepes { get; set; }
        public decimal Haviber { get; set; }
        public decimal Oraber { get; set; }

        public SzemelyekRiport()
        {
            this.DefinicioNev = "SzemelyekReport.rdlc";
            // The report finds its rows through this name, so it must match the dataset name in
            // the definition.
            this.AdatForrasNev = "DataSet";
        }

        public override List<ReportDataSource> AdatForras()
        {
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(true);
            ReportDataSource adatforras = new ReportDataSource();
            adatforras.Name = this.AdatForrasNev;
            var foglalkoztatasJellege = new FoglalkoztatasJellege();
            var sorok = new List<Object>();
            // SelectMany gives one row per relationship, so a person with two relationships
            // appears twice and one with none not at all. OrderBy is stable, so people with the
            // same surname keep their source order.
            foreach (var item in Adatbazis.DB.Szemelyek(false).SelectMany(sz => sz.JOGVISZONY).OrderBy(j=>j.SZEMELY.VEZNEV))
            {
                var szemelyAzon = item.SZEMELY.SZEMELYAZ.ToString();
                var name = Segedeszkoz.TeljesNev(item.SZEMELY,Segedeszkoz.NevTipus.Mostani);
                var taj = Segedeszkoz.TAJFormazas(item.SZEMELY.TAJ);
                var adoazon = item.SZEMELY.ADOAZON;
                var cim = Segedeszkoz.TeljesCim(item.SZEMELY);
                var fogljell = foglalkoztatasJellege.KeresSzoveg(item.FoglalkozasJellege);
                var belep = item.BELEPES.toStringSpecHu();
                var kiLep = item.KILEPES.toStringSpecHu();
                // Both wages are taken at the end of the current month, and a missing value (null)
                // shows as 0.
                var haviBer = item.HaviberIdopontban(Segedeszkoz.HonapVege(Globalis.AktualisHonapInt)) ?? 0;
                var oraBer = item.OraberIdopontban(Segedeszkoz.HonapVege(Globalis.AktualisHonapInt)) ?? 0;

                // The report reads these field names, which match the class properties.
                var v = new
                {
                    Azonosito = szemelyAzon,
                    SzemelyNev = name,
                    TAJ = taj,
                    Adoazonosito = adoazon,
                    Cim = cim,
                    FoglJelleg = fogljell,
                    Beleps = belep,
                    Kilepes = kiLep,
                    Haviber = haviBer,
                    Oraber = oraBer
                };
                sorok.Add(v);
            }
            adatforras.Value = sorok;
            return new List<ReportDataSource>() { adatforras };
        }
    }
}
