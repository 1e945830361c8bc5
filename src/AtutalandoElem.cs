namespace Ber.CustomControls.AtutalasiMegbizasControl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Egy átutalás: a fizető és a kedvezményezett számlája, a kedvezményezett neve, az összeg, a közlemény
    /// </summary>
    public class AtutalandoElem
    {
        /// <summary>
        /// Kötőjellel tagolt számlaszám
        /// </summary>
        public string FizetoSzamlaszamFormazott { get; set; }

        /// <summary>
        /// Szóközzel tagolt számlaszám
        /// </summary>
        public string KedvSzamlaszamFormazott { get; set; }

        public string Kedvezmenyezett { get; set; }

        public decimal Osszeg { get; set; }

        public string Kozlemeny { get; set; }

        public DateTime? MegbizasKelte { get; set; }

        /// <summary>
        /// A kiválasztott cég kiválasztott havi aktuális számfejtéseiből az átutalással fizetett nettó bérek, a cég első
        /// bankszámlájáról a dolgozó bankszámlájára, a jogviszony közleményével (ha nincs, a hónap munkabére)
        /// </summary>
        public static List<AtutalandoElem> HaviAtutalasok()
        {
            var bankszamla = Adatbazis.DB.vallalat == null ? null : Adatbazis.DB.vallalat.BANKSZAM.OrderBy(b => b.ID).FirstOrDefault();
            string fizeto = Segedeszkoz.BankszamlaszamFormazas(bankszamla == null ? "" : bankszamla.BANKSZ, false);
            short honap = (short)Globalis.AktualisHonapInt;
            return Adatbazis.DB.AktualisSzamfejtesek(honap, honap, true, false)
                .Where(sz => sz.BERFIZMOD == Allando.BerfizetesModja.Atutalas2 && sz.KifizetedoOsszeg > 0)
                .Select(sz => new AtutalandoElem
                {
                    FizetoSzamlaszamFormazott = fizeto,
                    KedvSzamlaszamFormazott = Segedeszkoz.BankszamlaszamFormazas(sz.JOGVISZONY.SZEMELY.BANKSZ, true),
                    Kedvezmenyezett = Segedeszkoz.TeljesNev(sz.JOGVISZONY.SZEMELY, Segedeszkoz.NevTipus.Mostani),
                    Osszeg = sz.KifizetedoOsszeg.Value,
                    Kozlemeny = string.IsNullOrEmpty(sz.JOGVISZONY.UtalasKozlemeny) ? "Munkabér " + Globalis.AktualisSzamfejtesiDatum.ToString("yyyy.MM")
                        : sz.JOGVISZONY.UtalasKozlemeny,
                }).ToList();
        }
    }
}
