/*
 * Turns each transfer item into one semicolon-separated CSV row under a fixed header, and passes
 * "csv" to the base class for the output.
 */
namespace Ber
{
    using System.Collections.Generic;
    using ClassExtensions;
    using Ber.CustomControls.AtutalasiMegbizasControl;

    /// <summary>
    /// MKB Bank: pontosvesszővel tagolt CSV fejléccel, a fizető számlájával
    /// </summary>
    class MKBUtalas : EUtalasAlap
    {
        public MKBUtalas(List<AtutalandoElem> atutalandok)
            : base(atutalandok, "csv")
        {
        }

        protected override string Fejlec
        {
            get { return "Terhelendő számla;Jóváírandó számla;Kedvezményezett;Összeg;Dátum;Közlemény"; }
        }

        protected override string Sor(AtutalandoElem elem)
        {
            // The beneficiary name and the remark go through Left with 32 and 96, and the date
            // from Kelte is written in the yyyy.MM.dd pattern.
            return Tagolt(";", FizetoSzamla(elem), KedvSzamla(elem), elem.Kedvezmenyezett.Left(32), Forint(elem.Osszeg),
                Kelte(elem).ToString("yyyy.MM.dd"), elem.Kozlemeny.Left(96));
        }
    }
}
