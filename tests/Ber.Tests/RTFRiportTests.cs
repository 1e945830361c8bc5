namespace Ber.Tests
{
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class RTFRiportTests
    {
        public RTFRiportTests()
        {
            TesztAdatbazis.Feltoltes();
        }

        /// <summary>
        /// A riport ablakában látható szöveg
        /// </summary>
        static string Szoveg(RTFRiportAlap riport)
        {
            using (var ablak = riport.Megjelenit())
            {
                return ablak.Controls.Find("dokumentum", true).Single().Text;
            }
        }

        [Fact]
        public void CegTorzsKartonACegAdataival()
        {
            var ceg = Adatbazis.DB.DbForintBer.VALLAL.Single(v => v.VAzon == TesztAdatbazis.CegVAzon);
            ceg.ADOSZAM = "12345678-2-06";
            ceg.IRSZAM = "6720";
            ceg.HELYSEG = "Szeged";
            ceg.UTCA = "Kárász";
            ceg.KOZTER = "utca";
            ceg.HAZSZAM = "5.";
            string szoveg = Szoveg(new CegTorzsKarton(TesztAdatbazis.CegVAzon));
            Assert.Contains("Cég neve:        Teszt Kft.", szoveg);
            Assert.Contains("Adószám:         12345678-2-06", szoveg);
            Assert.Contains("Székhely:        6720 Szeged, Kárász utca 5.", szoveg);
            Assert.DoesNotContain("[!#", szoveg);
            Assert.Null(Adatbazis.DB.vallalat);
        }
    }
}
