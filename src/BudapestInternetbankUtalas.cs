/*
 * Builds the Budapest Bank internet bank transfer file. The base class gets the item list and the
 * "csv" extension. Fejlec supplies one semicolon-separated title row, and Sor turns each
 * AtutalandoElem into a data line whose six values follow the header's column order.
 */
namespace Ber
{
    using System.Collections.Generic;
    using ClassExtensions;
    using Ber.CustomControls.AtutalasiMegbizasControl;

    /// <summary>
    /// Budapest Bank Internetbank: pontosvesszővel tagolt CSV fejléccel
    /// </summary>
    class BudapestInternetbankUtalas : EUtalasAlap
    {
        public BudapestInternetbankUtalas(List<AtutalandoElem> atutalandok)
            : base(atutalandok, "csv")
        {
        }

        protected override string Fejlec
        {
            // The six titles must stay in the same order as the six values Sor passes to Tagolt.
            get { return "Kedvezményezett neve;Kedvezményezett számlaszáma;Összeg;Pénznem;Terhelés napja;Közlemény"; }
        }

        protected override string Sor(AtutalandoElem elem)
        {
            // Left reads Length, so Kedvezmenyezett and Kozlemeny must not be null here. It keeps
            // at most 32 and 96 characters, so a 40-character name keeps its first 32.
            return Tagolt(";", elem.Kedvezmenyezett.Left(32), Segedeszkoz.BankszamlaszamFormazas(KedvSzamla(elem), false),
                Forint(elem.Osszeg), "HUF", Kelte(elem).ToString("yyyy.MM.dd"), elem.Kozlemeny.Left(96));
        }
    }
}
