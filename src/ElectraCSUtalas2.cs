/*
 * Writes a comma-separated file with no header line, since Fejlec stays null; each item gives bare
 * account digits, the name, the whole-forint amount, the order date as yyyy.MM.dd and the comment.
 */
namespace Ber
{
    using System.Collections.Generic;
    using ClassExtensions;
    using Ber.CustomControls.AtutalasiMegbizasControl;

    /// <summary>
    /// Bóly és Vidéke Takarékszövetkezet: vesszővel tagolt CSV fejléc nélkül
    /// </summary>
    class ElectraCSUtalas2 : EUtalasAlap
    {
        public ElectraCSUtalas2(List<AtutalandoElem> atutalandok)
            : base(atutalandok, "csv")
        {
        }

        protected override string Sor(AtutalandoElem elem)
        {
            return Tagolt(",", FizetoSzamla(elem), KedvSzamla(elem), elem.Kedvezmenyezett.Left(32),
                Forint(elem.Osszeg), Kelte(elem).ToString("yyyy.MM.dd"), elem.Kozlemeny.Left(96));
        }
    }
}
