namespace Ber
{
    using System;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;

    static class Program
    {
        public static FoForm foForm;

        [STAThread]
        static void Main()
        {
            MagyarKultura();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            SpecialisUzenetek.CegfuggetlenUzenetek();
            foForm = new FoForm();
            Application.Run(foForm);
        }

        /// <summary>
        /// A program bármely gépen magyar környezetben fut: a számot és a dátumot magyar formában mutatja és olvassa vissza
        /// </summary>
        public static void MagyarKultura()
        {
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("hu-HU");
        }
    }
}
