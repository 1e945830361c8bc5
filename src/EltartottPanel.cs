/*
 * Edits which dependant-type code applies to each of a person's dependants in each month, for one
 * employment record, in a grid with a name column and twelve one-character month columns. Betoltes
 * must run first: it stores the record and adds one row per dependant, with the ELTARTOTT in the
 * row's Tag. AdatokMentese later writes those rows back into the record's JOGEltartott entries.
 * Hiba checks every month cell against tipusok, which also supplies the legend shown above the
 * grid. An empty cell means the dependant has no entry for that month.
 */
namespace Ber
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using ClassExtensions;

    /// <summary>
    /// A jogviszony eltartottjai havonta: soronként a személy egy eltartottja, hónaponként az eltartotti típus kódja
    /// </summary>
    public class EltartottPanel : UserControl
    {
        private readonly DataGridView eltartottakGridView = new DataGridView();

        /// <summary>
        /// Known dependant-type codes; used both for the legend text and for the lookup in KodHiba.
        /// </summary>
        private readonly Allando.EltartottTipus tipusok = new Allando.EltartottTipus();

        private JOGVISZONY jogviszony;

        public EltartottPanel()
        {
            eltartottakGridView.Name = "eltartottakGridView";
            eltartottakGridView.Dock = DockStyle.Fill;
            eltartottakGridView.AllowUserToAddRows = false;
            eltartottakGridView.AllowUserToDeleteRows = false;
            eltartottakGridView.RowHeadersVisible = false;
            eltartottakGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "NEV", HeaderText = "Eltartott", ReadOnly = true, Width = 220 });
            // Column index equals the month number, because column 0 holds the name; month 3 is
            // Cells[3]. Betoltes and AdatokMentese both rely on this.
            for (int honap = 1; honap <= 12; honap++)
            {
                eltartottakGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "HONAP" + honap, HeaderText = honap + ".", Width = 40, MaxInputLength = 1 });
            }
            // Only sets an error mark and never cancels, so the user can leave a bad cell; Hiba
            // reports it when the data is checked. The name column is always cleared.
            eltartottakGridView.CellValidating += (s, e) =>
            {
                eltartottakGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = e.ColumnIndex == 0 ? "" : KodHiba((e.FormattedValue ?? "").ToString());
            };
            Controls.Add(eltartottakGridView);
            // Legend built as "code = name" pairs joined by commas, one pair for each known type.
            Controls.Add(new Label { Dock = DockStyle.Top, Text = string.Join(", ", tipusok.Select(t => t.Azonosito + " = " + t.Megnevezes)) });
        }

        /// <summary>
        /// An empty code is accepted; any other code is accepted only if KeresSzoveg returns
        /// non-empty text for it.
        /// </summary>
        private string KodHiba(string kod)
        {
            return kod == "" || tipusok.KeresSzoveg(kod) != "" ? "" : "Ismeretlen kód!";
        }

        /// <summary>
        /// A szerkesztett cellát lezárja; "Ismeretlen kód!", ha valamelyik havi kód ismeretlen, különben üres
        /// </summary>
        public string Hiba()
        {
            // Commits the cell being edited so that a code typed but not yet confirmed is checked
            // too.
            eltartottakGridView.EndEdit();
            // Skips the name column; a null Value becomes "", so blank cells pass. The first error
            // in cell order is returned, or "" if every cell passes.
            return eltartottakGridView.AllCells().Where(c => c.ColumnIndex > 0).Select(c => KodHiba(Convert.ToString(c.Value).Trim()))
                .FirstOrDefault(h => h != "") ?? "";
        }

        /// <summary>
        /// A személy eltartottjai a jogviszony havi típusaival
        /// </summary>
        public void Betoltes(JOGVISZONY jogviszony)
        {
            // Kept for AdatokMentese, which writes into this record's collection.
            this.jogviszony = jogviszony;
            eltartottakGridView.Rows.Clear();
            // Rows follow ELTARTAZ order, and each row's Tag ties it back to its dependant.
            foreach (ELTARTOTT eltartott in jogviszony.SZEMELY.ELTARTOTT.OrderBy(e => e.ELTARTAZ))
            {
                var sor = eltartottakGridView.Rows[eltartottakGridView.Rows.Add()];
                sor.Tag = eltartott;
                sor.Cells[0].Value = (eltartott.VNEV + " " + eltartott.KNEV).Trim();
                // Entries with a month outside 1–12 have no column and are skipped; if two entries
                // share a dependant and month, the later one overwrites the cell.
                foreach (JOGEltartott havi in jogviszony.JOGEltartott.Where(j => j.ELTARTAZ == eltartott.ELTARTAZ && j.Honap >= 1 && j.Honap <= 12))
                {
                    sor.Cells[havi.Honap].Value = havi.Tipus;
                }
            }
        }

        /// <summary>
        /// A havi típusok a jogviszony eltartotti soraiba: üres hónap sora törlődik, új hónap sora létrejön
        /// </summary>
        public void AdatokMentese()
        {
            // Commits the pending edit so the last typed code is saved.
            eltartottakGridView.EndEdit();
            foreach (DataGridViewRow sor in eltartottakGridView.Rows)
            {
                // The dependant set as Tag in Betoltes; rows are never added by the user, so every
                // row has one.
                var eltartott = (ELTARTOTT)sor.Tag;
                for (int honap = 1; honap <= 12; honap++)
                {
                    string tipus = Convert.ToString(sor.Cells[honap].Value).Trim();
                    // Existing entry for this dependant and month, if any.
                    JOGEltartott havi = jogviszony.JOGEltartott.FirstOrDefault(j => j.ELTARTAZ == eltartott.ELTARTAZ && j.Honap == honap);
                    // Three cases: an entry with a now-empty cell is deleted; a new or changed
                    // code is written and stamped; an unchanged code is left alone with no new
                    // stamp. Example: an entry of "B" for month 5 with "A" in the grid becomes "A"
                    // with the current time and user.
                    if (havi != null && tipus == "")
                    {
                        // Deleted through the database context, not removed from the record's
                        // collection here.
                        Adatbazis.DB.DbForintBer.DeleteObject(havi);
                    }
                    else if (tipus != "" && (havi == null || havi.Tipus != tipus))
                    {
                        // Codes are not validated here; Hiba does that check.
                        if (havi == null)
                        {
                            havi = new JOGEltartott { ELTARTAZ = eltartott.ELTARTAZ, Honap = honap };
                            jogviszony.JOGEltartott.Add(havi);
                        }
                        havi.Tipus = tipus;
                        havi.MODDATE = DateTime.Now;
                        havi.MODNEV = Globalis.Felhasznalo.Nev;
                    }
                }
            }
        }
    }
}
