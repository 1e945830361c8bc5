/*
 * Produces a bank transfer file of semicolon-separated lines with no header, one line per
 * AtutalandoElem, through EUtalasAlap with the txt extension.
 */
namespace Ber
{
    using System.Collections.Generic;
    using ClassExtensions;
    using Ber.CustomControls.AtutalasiMegbizasControl;

    /// <summary>
    /// Raiffeisen Express: pontosvesszővel tagolt sorok pénznemmel, fejléc nélkül
    /// </summary>
    class RaiffesisenExpressUtalas : EUtalasAlap
    {
        public RaiffesisenExpressUtalas(List<AtutalandoElem> atutalandok)
            : base(atutalandok, "txt")
        {
        }

        protected override string Sor(AtutalandoElem elem)
        {
            // Field order: payer account, beneficiary account, amount, HUF, Kelte as yyyyMMdd,
            // beneficiary cut to 35 characters and remark cut to 140.
            return Tagolt(";", FizetoSzamla(elem), KedvSzamla(elem), Forint(elem.Osszeg), "HUF",
                Kelte(elem).ToString("yyyyMMdd"), elem.Kedvezmenyezett.Left(35), elem.Kozlemeny.Left(140));
        }
    }
}
