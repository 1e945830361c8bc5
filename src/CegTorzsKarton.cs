/*
 * Produces the company master-card RTF report. Letrehoz makes the given company identifier the
 * database's current company and clears field values; Takaritas resets the current company with an
 * empty identifier, so the two calls bracket report generation.
 */
using System.Reflection;
using System.Windows.Forms;
using System.Management;
using log4net;
using Ionic.Zip;

namespace Ber
{
    public class CegTorzsKarton: RTFRiportAlap
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        string AktualisVazon;

        public CegTorzsKarton(string aktualisVazon)
        {
            AktualisVazon = aktualisVazon;
            RiportFileNev = "ceg_torzskarton.rtf";
        }

        public override void Letrehoz()
        {
            Adatbazis.DB.AktualisVallalatBeallitasa(AktualisVazon, true);
            MezoErtekek.dict.Clear();
        }

        public override void Takaritas()
        {
            Adatbazis.DB.AktualisVallalatBeallitasa("", true);
        }
    }

}
