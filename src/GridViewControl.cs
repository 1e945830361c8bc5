/*
 * Extends the WinForms grid with an optional alternating row colour, a lookup of the first cell
 * carrying a given tag, and type-ahead navigation in read-only grids, where a typed character
 * jumps down the current column to the next row whose displayed text starts with it.
 */
namespace Ber
{
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// A program táblázata: váltakozó sorháttér, betű szerinti keresés az aktuális oszlopban, Enterre a következő cella
    /// </summary>
    public class GridViewControl : DataGridView
    {
        private bool dynamicBackGround;

        public bool AtugorjaNemolvashatoCellakat { get; set; }

        public bool ComboBoxLenyilik { get; set; }

        public bool CsakSzamTipusuMezok { get; set; }

        public bool KeresesEngedelyezett { get; set; }

        public bool NemKellCombotNyitniLegkozelebb { get; set; }

        public bool UresCellabolEnterreKovetkezoCella { get; set; }

        public ErrorProvider errorProvider { get; set; }

        /// <summary>
        /// Váltakozó sorháttér
        /// </summary>
        public bool DynamicBackGround
        {
            get { return dynamicBackGround; }
            set
            {
                dynamicBackGround = value;
                // Color.Empty clears the alternating colour, so every row falls back to the
                // default row style.
                AlternatingRowsDefaultCellStyle.BackColor = value ? Color.FromArgb(240, 245, 250) : Color.Empty;
            }
        }

        /// <summary>
        /// Az első cella, amelynek Tag-je a megadott címke
        /// </summary>
        public DataGridViewCell FindCellbyTag(string cimke)
        {
            // Scans rows top to bottom and cells left to right, skips cells with a null Tag,
            // compares Tag.ToString() to the label exactly, and returns null when nothing matches.
            return Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>())
                .FirstOrDefault(c => c.Tag != null && c.Tag.ToString() == cimke);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (KeresesEngedelyezett && ReadOnly && CurrentCell != null && !char.IsControl(e.KeyChar))
            {
                int oszlop = CurrentCell.ColumnIndex;
                // Only rows below the current one are searched and the search does not wrap; case
                // is ignored, so from row 3 typing k picks the first later row whose cell text
                // begins with k or K, and a null FormattedValue counts as empty text.
                var talalat = Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Index > CurrentCell.RowIndex
                    && (r.Cells[oszlop].FormattedValue ?? "").ToString().StartsWith(e.KeyChar.ToString(), System.StringComparison.CurrentCultureIgnoreCase));
                if (talalat != null)
                {
                    CurrentCell = talalat.Cells[oszlop];
                }
                // The key counts as consumed whether or not a row was found.
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
