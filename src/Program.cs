namespace Ber
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    static class Program
    {
        public static FoForm foForm;

        [STAThread]
        static void Main()
        {
            MagyarKultura();
            Naplozas();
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

        /// <summary>
        /// A log4net beállítása a program App.config-jából: a naplózott hibák a program melletti Ber.log fájlba kerülnek
        /// </summary>
        public static void Naplozas()
        {
            log4net.Config.XmlConfigurator.Configure(new FileInfo(typeof(Program).Assembly.Location + ".config"));
        }
    }
}
