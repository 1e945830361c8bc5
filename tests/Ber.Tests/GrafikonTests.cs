/*
 * Tests the dashboard charts on the shared sample data from TesztAdatbazis. Before each test the
 * constructor makes the first test company current. A chart's Betolt fills twelve monthly values,
 * read back with TesztAdatbazis.Ertekek, and sets its title.
 */
namespace Ber.Tests
{
    using System.Linq;
    using Ber.Grafikon;
    using Xunit;

    public class GrafikonTests
    {
        public GrafikonTests()
        {
            TesztAdatbazis.Feltoltes();
            Adatbazis.DB.AktualisVallalatBeallitasa(TesztAdatbazis.CegVAzon, true);
        }

        [Fact]
        public void SzamfejtettLetszamHavonta()
        {
            var grafikon = new GrafikonSzamfejtettLetszam();
            grafikon.Betolt();
            Assert.Equal(new double[] { 2, 2, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, TesztAdatbazis.Ertekek(grafikon));
            Assert.Equal("SZÁMFEJTETT LÉTSZÁM (FŐ)", grafikon.Cim);
        }

        [Fact]
        public void HibasIdoszakraHibaCim()
        {
            var jogviszony = Adatbazis.DB.DbForintBer.JOGVISZONY.First();
            // A payroll period of 13 is outside 1 to 12, and the chart shows the title "HIBA!".
            jogviszony.SZAMFEJT.Add(new SZAMFEJT { IDOSZAK = 13, GyorsVAzon = TesztAdatbazis.CegVAzon });
            Adatbazis.DB.DbForintBer.SaveChanges();
            var grafikon = new GrafikonSzamfejtettLetszam();
            grafikon.Betolt();
            Assert.Equal("HIBA!", grafikon.Cim);
        }

        [Fact]
        public void KilepokAranyaHavonta()
        {
            var grafikon = new GrafikonKilepokAranya();
            grafikon.Betolt();
            // Half of the staff left in March.
            Assert.Equal(new double[] { 0, 0, 0.5, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, TesztAdatbazis.Ertekek(grafikon));
        }

        [Fact]
        public void MunkaeroForgalomHavonta()
        {
            var grafikon = new GrafikonMunkaeroForgalom();
            grafikon.Betolt();
            // Turnover is 0.5 in both February and March.
            Assert.Equal(new double[] { 0, 0.5, 0.5, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, TesztAdatbazis.Ertekek(grafikon));
        }
    }
}
