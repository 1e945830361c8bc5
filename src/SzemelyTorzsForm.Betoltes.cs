/*
 * Edits one SZEMELY entity in a dialog. The constructor fills the form from the entity, and OK
 * copies the values back into the same object and saves the database. Loading and saving are
 * matched through each grid row's Tag, which holds the ID of the education or attachment record
 * shown in that row. On save, a row whose Tag matches no record becomes a new record. Cancel
 * closes without copying anything into the entity.
 */
namespace Ber
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using ClassExtensions;

    public partial class SzemelyTorzsForm
    {
        /// <summary>
        /// The entity being edited. It is read on load and written in place on save, so the
        /// caller's own object carries the changes.
        /// </summary>
        private readonly SZEMELY szemely;

        public SzemelyTorzsForm(SZEMELY szemely)
        {
            InitializeComponent();
            BillentyukezelesOsFormon = true;
            EscGomb = megseButton;
            CtrlEnterGomb = okButton;
            this.szemely = szemely;
            Text = "Személy: " + Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
            // The spouse-type list is filled before AdatokBetoltese runs, because loading selects
            // an entry in it by ID.
            haztTipusLista.ListaMegadas(new Allando.HazastarsTipus());
            AdatokBetoltese();
        }

        /// <summary>
        /// A személy értékei, végzettségei és csatolmányai a form elemeibe; a sorok Tag-je az entitás azonosítója
        /// </summary>
        private void AdatokBetoltese()
        {
            emailTextBox.Text = szemely.EMAIL;
            // A null spouse type is shown as Allando.HazastarsTipus.Nincs0.
            haztTipusLista.KivalasztottAzon = szemely.HazasTTipus ?? Allando.HazastarsTipus.Nincs0;
            haztVezNevTextBox.Text = szemely.HazasTVezeteknev;
            haztKerNevTextBox.Text = szemely.HazasTUtonev;
            haztAdoTextBox.Text = szemely.HazasTAdoazonosito;
            haztValtDatumTextBox.Text = szemely.HazasTValtozasDatum.toStringSpecHu();
            // Runs the list's Validated handler once for the loaded value, because setting the
            // selection in code does not validate the control.
            haztTipusLista_Validated(haztTipusLista, EventArgs.Empty);
            foreach (Vegzettseg vegzettseg in szemely.Vegzettseg)
            {
                // Rows.Add() returns the new row's index, and that index is used to fetch the row.
                // The Tag keeps the entity ID so AdatokMentese can find the same record again.
                var sor = VegzettsegGridView.Rows[VegzettsegGridView.Rows.Add()];
                sor.Tag = vegzettseg.ID;
                sor.Cells[VEGMEGNEVEZES.Index].Value = vegzettseg.Megnevezes;
            }
            foreach (Csatolmany csatolmany in szemely.Csatolmany)
            {
                var sor = CsatolmanyokDataGridView.Rows[CsatolmanyokDataGridView.Rows.Add()];
                sor.Tag = csatolmany.ID;
                sor.Cells[FILENEV.Index].Value = csatolmany.FileNev;
            }
        }

        /// <summary>
        /// A form értékei a személybe; az új sorokból új végzettség és csatolmány lesz
        /// </summary>
        private void AdatokMentese()
        {
            // Commits any cell still being edited; without this, a value being typed would be
            // missing from Cells[...].Value when the rows are read below.
            VegzettsegGridView.EndEdit();
            CsatolmanyokDataGridView.EndEdit();
            szemely.EMAIL = emailTextBox.Text;
            szemely.HazasTTipus = haztTipusLista.KivalasztottAzon;
            szemely.HazasTVezeteknev = haztVezNevTextBox.Text;
            szemely.HazasTUtonev = haztKerNevTextBox.Text;
            szemely.HazasTAdoazonosito = haztAdoTextBox.Text;
            szemely.HazasTValtozasDatum = OsForm.DatumDBFormara(haztValtDatumTextBox.Text);
            foreach (DataGridViewRow sor in VegzettsegGridView.Rows)
            {
                // A null Tag (a row added in the grid) or an ID no longer in the collection
                // matches nothing, so a new Vegzettseg is created. Only rows present in the grid
                // are visited, so records whose rows were removed stay in the collection.
                Vegzettseg vegzettseg = szemely.Vegzettseg.FirstOrDefault(v => v.ID == (int?)sor.Tag);
                if (vegzettseg == null)
                {
                    vegzettseg = new Vegzettseg();
                    szemely.Vegzettseg.Add(vegzettseg);
                }
                vegzettseg.Megnevezes = Convert.ToString(sor.Cells[VEGMEGNEVEZES.Index].Value);
            }
            foreach (DataGridViewRow sor in CsatolmanyokDataGridView.Rows)
            {
                Csatolmany csatolmany = szemely.Csatolmany.FirstOrDefault(c => c.ID == (int?)sor.Tag);
                if (csatolmany == null)
                {
                    csatolmany = new Csatolmany();
                    szemely.Csatolmany.Add(csatolmany);
                }
                csatolmany.FileNev = Convert.ToString(sor.Cells[FILENEV.Index].Value);
            }
            // The database is written here, before okButton_Click closes the form.
            Adatbazis.DB.SaveDB(true, true, false);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // ValidateChildren validates every child so errorProviderAll is current. If NincsHiba
            // finds a faulty control, it is handed to HibasKontrolKezeles and the form stays open
            // unsaved.
            ValidateChildren();
            Control hibas;
            if (!NincsHiba(this, errorProviderAll, out hibas))
            {
                HibasKontrolKezeles(hibas);
                return;
            }
            AdatokMentese();
            Close();
        }

        private void megseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
