/*
 * Writes Citibank transfers as comma-separated lines with no header row, one line per item, in a
 * "csv" file.
 */
namespace Ber
{
    using System.Collections.Generic;
    using ClassExtensions;
    using Ber.CustomControls.AtutalasiMegbizasControl;

    /// <summary>
    /// Citibank: vesszővel tagolt CSV, fejléc nélkül
    /// </summary>
    class CitibankUtalas : EUtalasAlap
    {
        public CitibankUtalas(List<AtutalandoElem> atutalandok)
            : base(atutalandok, "csv")
        {
        }

        protected override string Sor(AtutalandoElem elem)
        {
            // The name is cut to 35 and the message to 140 characters. Left needs both to be
            // non-null.
            return Tagolt(",", FizetoSzamla(elem), KedvSzamla(elem), elem.Kedvezmenyezett.Left(35), Forint(elem.Osszeg), "HUF",
                Kelte(elem).ToString("yyyyMMdd"), elem.Kozlemeny.Left(140));
        }
    }
}
