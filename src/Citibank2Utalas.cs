namespace Ber
{
    using System.Collections.Generic;
    using Ber.CustomControls.AtutalasiMegbizasControl;

    /// <summary>
    /// Citibank belföldi pénznemű (LCY) utalás: a Citibank sorai LCY típusjellel
    /// </summary>
    class Citibank2Utalas : CitibankUtalas
    {
        public Citibank2Utalas(List<AtutalandoElem> atutalandok)
            : base(atutalandok)
        {
        }

        protected override string Sor(AtutalandoElem elem)
        {
            return "LCY," + base.Sor(elem);
        }
    }
}
