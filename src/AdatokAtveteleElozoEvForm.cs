namespace Ber
{
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Az előző évi adatok átvétele; a kilépő adatlap sorainak átszámítását a karbantartás is használja
    /// </summary>
    public class AdatokAtveteleElozoEvForm : Form
    {
        /// <summary>
        /// Az előző évi kilépő adatlap sorának helye az új adatlapon, a KilepoAdatlap tábla szerint; ami ott nincs, marad
        /// </summary>
        public static string ujKileposor(string adlapsor)
        {
            KilepoAdatlap sor = Adatbazis.DB.DbForintBer.KilepoAdatlap.FirstOrDefault(k => k.ElozoEviSor != null && k.ElozoEviSor == adlapsor);
            return sor == null ? adlapsor : sor.Sor;
        }
    }
}
