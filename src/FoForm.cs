namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Ber.Grafikon;

    /// <summary>
    /// A főablak: cég és hónap választása, a grafikonok és a menü
    /// </summary>
    public partial class FoForm : Form
    {
        private readonly GrafikonAlap[] grafikonok;

        public FoForm()
        {
            InitializeComponent();
            grafikonok = new GrafikonAlap[] { new GrafikonSzamfejtettLetszam(), new GrafikonKilepokAranya(), new GrafikonMunkaeroForgalom() };
            grafikonPanel.Controls.AddRange(grafikonok);
            honapComboBox.Items.AddRange(Enumerable.Range(1, 12).Select(h => (object)h).ToArray());
            honapComboBox.SelectedItem = Globalis.AktualisHonapInt;
            vallalatComboBox.DisplayMember = "VNEV";
            vallalatComboBox.ValueMember = "VAzon";
            vallalatComboBox.DataSource = Adatbazis.DB.DbForintBer.VALLAL.OrderBy(v => v.VNEV).ToList();
        }

        private void vallalatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var vallalat = vallalatComboBox.SelectedItem as VALLAL;
            Adatbazis.DB.AktualisVallalatBeallitasa(vallalat == null ? "" : vallalat.VAzon, true);
            if (vallalat != null)
            {
                SpecialisUzenetek.Uzenetek();
            }
            foreach (var grafikon in grafikonok)
            {
                grafikon.Betolt();
            }
        }

        private void honapComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Globalis.AktualisHonapInt = (int)honapComboBox.SelectedItem;
        }

        private void cegTorzsKartonMenuItem_Click(object sender, EventArgs e)
        {
            new CegTorzsKarton(Globalis.AktualisVAzon).Megjelenit();
            // A riport a végén törli a kiválasztott céget; a főablakban a választott marad
            Adatbazis.DB.AktualisVallalatBeallitasa((string)vallalatComboBox.SelectedValue, true);
        }

        private void gyorsMentesMenuItem_Click(object sender, EventArgs e)
        {
            string celMappa = MentesiMappa();
            if (celMappa != null)
            {
                MentesEredmenye(new Mentes(celMappa, new List<string>()).GyorsMentes());
            }
        }

        private void mentesMenuItem_Click(object sender, EventArgs e)
        {
            List<string> vallalatok = MentendoCegek();
            string celMappa = vallalatok == null ? null : MentesiMappa();
            if (celMappa != null)
            {
                MentesEredmenye(new Mentes(celMappa, vallalatok).Ment());
            }
        }

        private string MentesiMappa()
        {
            using (var dialog = new FolderBrowserDialog { Description = "A mentés helye" })
            {
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.SelectedPath : null;
            }
        }

        private List<string> MentendoCegek()
        {
            using (var ablak = new Form { Text = "Mentendő cégek", StartPosition = FormStartPosition.CenterParent })
            {
                var cegek = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "VNEV" };
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                foreach (var vallalat in Adatbazis.DB.DbForintBer.VALLAL.OrderBy(v => v.VNEV))
                {
                    cegek.Items.Add(vallalat, vallalat.VAzon == Globalis.AktualisVAzon);
                }
                ablak.Controls.Add(cegek);
                ablak.Controls.Add(ok);
                ablak.AcceptButton = ok;
                return ablak.ShowDialog(this) == DialogResult.OK ? cegek.CheckedItems.Cast<VALLAL>().Select(v => v.VAzon).ToList() : null;
            }
        }

        /// <summary>
        /// A mentés hibaüzenete; utána az adatbázis újra megnyílik, mert a mentés lezárja vagy sorokat választ le róla
        /// </summary>
        private void MentesEredmenye(string uzenet)
        {
            if (uzenet != "")
            {
                MessageBox.Show(this, uzenet, "Mentés");
            }
            Adatbazis.DB.DbForintBer.Dispose();
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            Adatbazis.DB.AktualisVallalatBeallitasa((string)vallalatComboBox.SelectedValue, true);
        }

        private void kilepesMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
