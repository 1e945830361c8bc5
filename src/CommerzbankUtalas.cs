namespace Ber
{
    using System.Collections.Generic;
    using ClassExtensions;
    using Ber.CustomControls.AtutalasiMegbizasControl;

    /// <summary>
    /// Commerzbank (UNG): kötött hosszúságú sorok (kedvezményezett számla 24, név 35, összeg 14, dátum ééhhnn,
    /// közlemény 3 × 35 karakter)
    /// </summary>
    class CommerzbankUtalas : EUtalasAlap
    {
        public CommerzbankUtalas(List<AtutalandoElem> atutalandok)
            : base(atutalandok, "ung")
        {
        }

        protected override string Sor(AtutalandoElem elem)
        {
            return KedvSzamla(elem).FixHossz(24) + elem.Kedvezmenyezett.FixHossz(35) + Nullakkal(Forint(elem.Osszeg), 14) +
                   Kelte(elem).ToString("yyMMdd") + elem.Kozlemeny.FixHossz(105);
        }
    }
}
