namespace Ber.CustomControls.AtutalasiMegbizasControl
{
    using System;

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
    }
}
