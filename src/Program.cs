namespace Ber
{
    using System;
    using System.Windows.Forms;

    static class Program
    {
        public static FoForm foForm;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            SpecialisUzenetek.CegfuggetlenUzenetek();
            foForm = new FoForm();
            Application.Run(foForm);
        }
    }
}
