namespace Ber
{
    using System.Collections.Generic;
    using ClassExtensions;
    using Ber.CustomControls.AtutalasiMegbizasControl;

    /// <summary>
    /// Budapest Bank Üzleti Terminál: kötött hosszúságú sorok (fizető és kedvezményezett számla 24, összeg 15,
    /// dátum 8, név 32, közlemény 96 karakter)
    /// </summary>
    class BudapestBankUtalas : EUtalasAlap
    {
        public BudapestBankUtalas(List<AtutalandoElem> atutalandok)
            : base(atutalandok, "txt")
        {
        }

        protected override string Sor(AtutalandoElem elem)
        {
            return FizetoSzamla(elem).FixHossz(24) + KedvSzamla(elem).FixHossz(24) + Nullakkal(Forint(elem.Osszeg), 15) +
                   Kelte(elem).ToString("yyyyMMdd") + elem.Kedvezmenyezett.FixHossz(32) + elem.Kozlemeny.FixHossz(96);
        }
    }
}
