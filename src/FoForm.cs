namespace Ber
{
    using System;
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

        private void kilepesMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
