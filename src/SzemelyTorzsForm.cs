/*
 * Event handlers for a person-record form: they show or hide the spouse fields by spouse type, add
 * and delete rows in the qualifications and attachments grids, open or pick attachment files, and
 * check the e-mail format. Both delete handlers work the same way. Each looks up the entity whose
 * ID equals the selected row's Tag in the matching collection on szemely. It marks that entity for
 * deletion on the shared DbForintBer context, then removes the grid row. Nothing here saves the
 * context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using ClassExtensions;
using System.Data.SqlClient;
using System.Diagnostics;

namespace Ber
{
  public partial class SzemelyTorzsForm : OsForm
  {
    private void haztTipusLista_Validated(object sender, EventArgs e)
    {
      // Choosing Nincs0 hides, disables and clears all four spouse fields, so no stale spouse data
      // stays behind. Any other type shows and enables them again but leaves their text as it was.
      if (haztTipusLista.KivalasztottAzon == Allando.HazastarsTipus.Nincs0)
      {
        haztVezNevLabel.Visible = false;
        haztVezNevTextBox.Visible = haztVezNevTextBox.Enabled = false;
        haztKerNevLabel.Visible = false;
        haztKerNevTextBox.Visible = haztKerNevTextBox.Enabled = false;
        haztAdoLabel.Visible = false;
        haztAdoTextBox.Visible = haztAdoTextBox.Enabled = false;
        haztValtDatumLabel.Visible = false;
        haztValtDatumTextBox.Visible = haztValtDatumTextBox.Enabled = false;
        
        haztVezNevTextBox.Text = "";
        haztKerNevTextBox.Text = "";
        haztAdoTextBox.Text = "";
        haztValtDatumTextBox.Text = "";
      }
      else
      {
        haztVezNevLabel.Visible = true;
        haztVezNevTextBox.Visible = haztVezNevTextBox.Enabled = true;
        haztKerNevLabel.Visible = true;
        haztKerNevTextBox.Visible = haztKerNevTextBox.Enabled = true;
        haztAdoLabel.Visible = true;
        haztAdoTextBox.Visible = haztAdoTextBox.Enabled = true;
        haztValtDatumLabel.Visible = true;
        haztValtDatumTextBox.Visible = haztValtDatumTextBox.Enabled = true;
      }
    }

    private void VegzettsegTorlesButton_Click(object sender, EventArgs e)
    {
      // The placeholder new row holds no data, so there is nothing to delete.
      if (VegzettsegGridView.CurrentRow == null || VegzettsegGridView.CurrentRow.IsNewRow)
      {
        return;
      }
      if (MsgBox.Kerdes("Biztos hogy törli a kiválasztott végzettséget?", "Kérdés", MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.Yes)
      {
        // The row's Tag is cast to a nullable int. A row with a null Tag matches no entity, so
        // only the grid row is removed and nothing is marked for deletion.
        Vegzettseg vegzettseg = szemely.Vegzettseg.FirstOrDefault(v => v.ID == (int?)VegzettsegGridView.CurrentRow.Tag);
        if (vegzettseg != null)
        {
          Adatbazis.DB.DbForintBer.DeleteObject(vegzettseg);
        }
        VegzettsegGridView.Rows.Remove(VegzettsegGridView.CurrentRow);
      }
    }

    private void CsatMegnyitButton_Click(object sender, EventArgs e)
    {
      if (CsatolmanyokDataGridView.CurrentRow == null)
      {
        return;
      }
      try
      {
        using (new HourGlass())
        {
          // Process.Start hands the file path to the shell, which opens it with its associated
          // application. A missing or unopenable file throws and is reported through MsgBox.Hiba.
          Process.Start(CsatolmanyokDataGridView.CurrentRow.Cells[FILENEV.Index].FormattedValue.ToString());
        }
      }
      catch (Exception ex)
      {
        MsgBox.Hiba("Az állomány nem nyitható meg!", ex);
      }
    }

    private void CsatTorlesButton_Click(object sender, EventArgs e)
    {
      if (CsatolmanyokDataGridView.CurrentRow == null)
      {
        return;
      }
      if (MsgBox.Kerdes("Biztos hogy törli a kiválasztott bejegyzést?", "Kérdés", MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.Yes)
      {
        // Same Tag-to-ID lookup as for qualifications. A row with a null Tag is only removed from
        // the grid.
        Csatolmany csatolmany = szemely.Csatolmany.FirstOrDefault(v => v.ID == (int?)CsatolmanyokDataGridView.CurrentRow.Tag);
        if (csatolmany != null)
        {
          Adatbazis.DB.DbForintBer.DeleteObject(csatolmany);
        }
        CsatolmanyokDataGridView.Rows.Remove(CsatolmanyokDataGridView.CurrentRow);
      }
    }

    private void CsatolmanyokDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      // Only clicks in the browse-button column open the file dialog. Clicks on any other cell are
      // ignored.
      if (CsatolmanyokDataGridView.CurrentCell == null || CsatolmanyokDataGridView.CurrentCell.ColumnIndex != BROWSEGOMB.Index)
      {
        return;
      }
      if (openFileDialog.ShowDialog() == DialogResult.OK)
      {
        CsatolmanyokDataGridView.CurrentRow.Cells[FILENEV.Index].Value = openFileDialog.FileName;
      }
    }

    private void CsatUjButton_Click(object sender, EventArgs e)
    {
      // Rows.Add returns the new row's index. It is used to put the cursor on that row's file-name
      // cell so the user can type or browse right away.
      int sor = CsatolmanyokDataGridView.Rows.Add();
      CsatolmanyokDataGridView.CurrentCell = CsatolmanyokDataGridView.Rows[sor].Cells[FILENEV.Index];
      this.ActiveControl = CsatolmanyokDataGridView;
    }

    private void VegzettsegUjButton_Click(object sender, EventArgs e)
    {
      int sor = VegzettsegGridView.Rows.Add();
      VegzettsegGridView.CurrentCell = VegzettsegGridView.Rows[sor].Cells[VEGMEGNEVEZES.Index];
      this.ActiveControl = VegzettsegGridView;
    }

    private void emailTextBox_Validating(object sender, CancelEventArgs e)
    {
      // An empty address is accepted. Passing an empty string to SetError clears the error icon.
      // The event is never cancelled, so focus can leave the box even when the address is invalid.
      if (emailTextBox.Text.NullOrEmpty() || Segedeszkoz.JoEmailFormatum(emailTextBox.Text))
      {
        errorProviderAll.SetError(emailTextBox, "");
        return;
      }
      errorProviderAll.SetError(emailTextBox, "Nem megfelelő e-mail cím formátum! (xxx@yyy.zzz)");
    }

    protected override void Dispose(bool disposing)
    {
      // The designer's components container is disposed only on explicit disposal, not when called
      // from a finalizer.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
