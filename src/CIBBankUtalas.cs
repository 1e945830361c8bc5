namespace Ber
{
    using System.Collections.Generic;
    using Ber.CustomControls.AtutalasiMegbizasControl;

    /// <summary>
    /// CIB Bank forint átutalás: az Electra CS-ÁTUTALÁS CIB változatának sorai
    /// </summary>
    class CIBBankUtalas : ElectraCSUtalas
    {
        public CIBBankUtalas(List<AtutalandoElem> atutalandok)
            : base(atutalandok, false)
        {
        }
    }
}
