/*
 * Builds a tariff data form in code, without a designer file. It lays out a two-column table of
 * labels and inputs, plus a button that passes the inputs to NyomtatvanyTarifaAdat.Letrehoz and
 * writes the result to the chosen path. The form only collects and forwards the values and checks
 * none of them itself. On success it reports the file name and closes; otherwise it stays open
 * with the inputs kept.
 */
namespace Ber
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// A tarifa adatszolgáltatás adatai (NyomtatvanyTarifaAdat.Letrehoz) és a fájl neve
    /// </summary>
    public class TarifaAdatForm : Form
    {
        private readonly TextBox telepulesTextBox = new TextBox { Name = "telepulesTextBox", Width = 300 };
        private readonly CheckBox letszam50CheckBox = new CheckBox { Name = "letszam50CheckBox", Text = "50 fő feletti létszám", AutoSize = true };
        private readonly CheckBox reszmunkaidoCheckBox = new CheckBox { Name = "reszmunkaidoCheckBox", Text = "10 fő alatti részmunkaidős létszám", AutoSize = true };
        private readonly CheckBox etkezesCheckBox = new CheckBox { Name = "etkezesCheckBox", Text = "Az étkezés a munkaidő része", AutoSize = true };
        /// <summary>
        /// The ratio boxes start at "0" and are passed to Letrehoz as raw text, so what the user
        /// types is not parsed or range-checked in this form.
        /// </summary>
        private readonly TextBox allamiAranyTextBox = new TextBox { Name = "allamiAranyTextBox", Width = 60, Text = "0" };
        private readonly TextBox kulfoldiAranyTextBox = new TextBox { Name = "kulfoldiAranyTextBox", Width = 60, Text = "0" };
        private readonly TextBox fileNevTextBox = new TextBox { Name = "fileNevTextBox", Width = 300 };

        public TarifaAdatForm()
        {
            Text = "Tarifa adatszolgáltatás";
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartPosition = FormStartPosition.CenterParent;
            // The default path is the user's Personal (Documents) folder, subfolder ANYK, with the
            // current company ID in the file name. For example, ID 12345 gives
            // ...\ANYK\tarifa_12345.xml. The folder is not created here.
            fileNevTextBox.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ANYK", "tarifa_" + Globalis.AktualisVAzon + ".xml");
            var okButton = new Button { Name = "okButton", Text = "Létrehozás" };
            okButton.Click += okButton_Click;
            // Enter anywhere on the form presses Létrehozás.
            AcceptButton = okButton;
            // With two columns and no explicit cell positions, controls fill the table in the
            // order they are added, left to right and row by row. The empty Labels take the left
            // cell so each check box and the button line up under the inputs. Because both the
            // form and the panel auto-size, the form grows to fit the table.
            var tabla = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            tabla.Controls.Add(new Label { Text = "Település kódja:", AutoSize = true });
            tabla.Controls.Add(telepulesTextBox);
            tabla.Controls.Add(new Label());
            tabla.Controls.Add(letszam50CheckBox);
            tabla.Controls.Add(new Label());
            tabla.Controls.Add(reszmunkaidoCheckBox);
            tabla.Controls.Add(new Label());
            tabla.Controls.Add(etkezesCheckBox);
            tabla.Controls.Add(new Label { Text = "Állami tulajdon aránya:", AutoSize = true });
            tabla.Controls.Add(allamiAranyTextBox);
            tabla.Controls.Add(new Label { Text = "Külföldi tulajdon aránya:", AutoSize = true });
            tabla.Controls.Add(kulfoldiAranyTextBox);
            tabla.Controls.Add(new Label { Text = "Fájl:", AutoSize = true });
            tabla.Controls.Add(fileNevTextBox);
            tabla.Controls.Add(new Label());
            tabla.Controls.Add(okButton);
            Controls.Add(tabla);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            var tarifa = new NyomtatvanyTarifaAdat();
            tarifa.Letrehoz(telepulesTextBox.Text, letszam50CheckBox.Checked, reszmunkaidoCheckBox.Checked, etkezesCheckBox.Checked, allamiAranyTextBox.Text, kulfoldiAranyTextBox.Text);
            // Only an empty result from LemezreMent counts as success. Any other result leaves the
            // form open, and this form shows no message itself.
            if (tarifa.LemezreMent(fileNevTextBox.Text) == "")
            {
                MsgBox.Show("A nyomtatvány elkészült: " + fileNevTextBox.Text, "Tarifa adatszolgáltatás", MsgButtons.OK, MsgBoxIcon.Information);
                Close();
            }
        }
    }
}
