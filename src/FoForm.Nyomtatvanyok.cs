/*
 * Handlers of the form-printing menu: each builds a form object from the current company and month
 * and passes it to NyomtatvanyKeszites. That method runs Letrehoz, shows the error list if there
 * is one, and otherwise asks for a folder and saves. The tariff item opens its own dialog instead.
 */
namespace Ber
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// A főablak Nyomtatványok menüje: az ÁNYK nyomtatványok a kiválasztott cég és hónap adataiból
    /// </summary>
    public partial class FoForm
    {
        private void nyomtatvany08MenuItem_Click(object sender, EventArgs e)
        {
            NyomtatvanyKeszites(new Nyomtatvany08(Globalis.AktualisHonapInt));
        }

        private void nyomtatvanyT1041MenuItem_Click(object sender, EventArgs e)
        {
            // The form receives the insurance changes computed for the current company and month.
            NyomtatvanyKeszites(new NyomtatvanyT1041 { valtozasok = BejelentesBiztositottakrol.Valtozasok(Adatbazis.DB.vallalat, Globalis.AktualisHonapInt) });
        }

        private void nyomtatvanyT1042MenuItem_Click(object sender, EventArgs e)
        {
            // First and last day of the current month.
            DateTime tol = Segedeszkoz.HonapEleje(Globalis.AktualisHonapInt), ig = Segedeszkoz.HonapVege(Globalis.AktualisHonapInt);
            // Only simplified-employment records whose entry date falls within the month, both
            // ends included.
            NyomtatvanyKeszites(new NyomtatvanyT1042
            {
                jogviszonyok = Adatbazis.DB.vallalat.SZEMELY.SelectMany(sz => sz.JOGVISZONY)
                    .Where(j => j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztatas6 && j.BELEPES >= tol && j.BELEPES <= ig).ToList()
            });
        }

        private void tarifaMenuItem_Click(object sender, EventArgs e)
        {
            using (var form = new TarifaAdatForm())
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Elkészíti a nyomtatványt; hibák esetén azokat mutatja, különben a választott mappába írja
        /// </summary>
        private void NyomtatvanyKeszites(NyomtatvanyAlap nyomtatvany)
        {
            // A result above zero means errors were collected in hibaLista; they are listed and
            // nothing is written.
            if (nyomtatvany.Letrehoz() > 0)
            {
                MsgBox.Show(string.Join(Environment.NewLine, nyomtatvany.hibaLista), "Hibák a nyomtatványban", MsgButtons.OK, MsgBoxIcon.Error);
                return;
            }
            // The folder dialog starts at an ANYK folder under the user's documents; cancelling
            // returns null and nothing is saved.
            string mappa = MentesiMappa("", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ANYK"));
            if (mappa != null)
            {
                // Shows the text returned by Ment after writing into the chosen folder.
                MsgBox.Show("A nyomtatvány elkészült: " + nyomtatvany.Ment(mappa), "Nyomtatvány", MsgButtons.OK, MsgBoxIcon.Information);
            }
        }
    }
}
