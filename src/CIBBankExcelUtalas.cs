/*
 * Writes a CIB Bank transfer list as semicolon-separated text with a "csv" extension. Fejlec gives
 * one title row, and Sor gives one line per AtutalandoElem with five values in the header's column
 * order, so the two must change together.
 */
namespace Ber
{
    using System.Collections.Generic;
    using ClassExtensions;
    using Ber.CustomControls.AtutalasiMegbizasControl;

    /// <summary>
    /// CIB Bank forint átutalás Excelben megnyitható CSV-ben: pontosvesszővel tagolt, fejléccel
    /// </summary>
    class CIBBankExcelUtalas : EUtalasAlap
    {
        public CIBBankExcelUtalas(List<AtutalandoElem> atutalandok)
            : base(atutalandok, "csv")
        {
        }

        protected override string Fejlec
        {
            get { return "Kedvezményezett számlaszáma;Kedvezményezett neve;Összeg;Közlemény;Értéknap"; }
        }

        protected override string Sor(AtutalandoElem elem)
        {
            // The account is formatted before the name, unlike the Budapest internet bank layout,
            // to match this header. Left needs non-null text and cuts the name to 32 and the
            // message to 96 characters.
            return Tagolt(";", Segedeszkoz.BankszamlaszamFormazas(KedvSzamla(elem), false), elem.Kedvezmenyezett.Left(32),
                Forint(elem.Osszeg), elem.Kozlemeny.Left(96), Kelte(elem).ToString("yyyy.MM.dd"));
        }
    }
}
