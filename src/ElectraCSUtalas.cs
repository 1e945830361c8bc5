/*
 * Writes a semicolon-separated file that starts with a CS-ATUTALAS line, then per item the payer
 * and beneficiary accounts, the name, the whole-forint amount, the order date and the comment.
 */
namespace Ber
{
    using System.Collections.Generic;
    using ClassExtensions;
    using Ber.CustomControls.AtutalasiMegbizasControl;

    /// <summary>
    /// Electra CS-ÁTUTALÁS: pontosvesszővel tagolt sorok; a CIB változat a számlaszámot tagolás nélkül, az MKB kötőjelekkel írja
    /// </summary>
    class ElectraCSUtalas : EUtalasAlap
    {
        /// <summary>
        /// Set at construction; when true, accounts go through BankszamlaszamFormazas, otherwise
        /// they stay bare digits.
        /// </summary>
        private readonly bool MKB;

        public ElectraCSUtalas(List<AtutalandoElem> atutalandok, bool mkb)
            : base(atutalandok, "txt")
        {
            MKB = mkb;
        }

        protected override string Fejlec
        {
            get { return "CS-ATUTALAS"; }
        }

        protected override string Sor(AtutalandoElem elem)
        {
            return Tagolt(";", Szamla(FizetoSzamla(elem)), Szamla(KedvSzamla(elem)), elem.Kedvezmenyezett.Left(32),
                Forint(elem.Osszeg), Kelte(elem).ToString("yyyyMMdd"), elem.Kozlemeny.Left(96));
        }

        string Szamla(string szamjegyek)
        {
            return MKB ? Segedeszkoz.BankszamlaszamFormazas(szamjegyek, false) : szamjegyek;
        }
    }
}
