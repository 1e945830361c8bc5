/*
 * Lets the user export a list of transfer items into one of several bank file formats. The
 * constructor restores the last export folder from user settings. When the owner has the banking
 * module, it also enables the format choices, the OK button and the due-date default, and
 * reselects the last format used. OK builds an exporter for the checked radio button and passes it
 * the folder text. It then records that button's name and runs the cancel path, which saves
 * settings, raises BezarEvent and closes the form.
 */
using Ber.CustomControls.AtutalasiMegbizasControl;
using ClassExtensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace Ber
{
    public partial class ElektronikusUtalasForm : OsForm
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The caller's list, handed as is to whichever exporter OK builds; this form only passes
        /// it on.
        /// </summary>
        private readonly List<AtutalandoElem> Atutalandok;

        public delegate void BezarEventHandler();

        /// <summary>
        /// Raised just before the form closes, both on cancel and after an export, because OK
        /// finishes by clicking MegseButton.
        /// </summary>
        public event BezarEventHandler BezarEvent;

        public ElektronikusUtalasForm(List<AtutalandoElem> atutalandok)
        {
            InitializeComponent();
            // Base-form key handling: Esc maps to MegseButton and Ctrl+Enter to OKButton, matching
            // their captions.
            BillentyukezelesOsFormon = true;
            EscGomb = MegseButton;
            CtrlEnterGomb = OKButton;
            TorlesGomb = progTallozButton;

            programHelyeTextBox.Text = Properties.Settings.Default.UtolsoEUtalasUtvonal;

            // Without the banking module, every format button and OK stay disabled as the designer
            // leaves them, so the form can only be closed.
            if (Globalis.Tulajdonos.BankiModul)
            {
                electraEDIFACTRadioButton.Enabled = true;
                electraCSRadioButton.Enabled = true;
                MKBelectraCSRadioButton.Enabled = true;
                tagoltRadioButton.Enabled = true;
                OTP178RadioButton.Enabled = true;
                bolyRadioButton.Enabled = true;
                BBUzletiradioButton.Enabled = true;
                BBInternetRadioButton.Enabled = true;
                RafiRadioButton.Enabled = true;
                CommRadioButton.Enabled = true;
                CitiadioButton.Enabled = true;
                Citi2RadioButton.Enabled = true;
                CIBRadioButton.Enabled = true;
                CIBExcelRadioButton.Enabled = true;
                MKBRadioButton.Enabled = true;


                OKButton.Enabled = true;
                // The due-date box gets a default here but stays disabled until the OTP 178 option
                // is checked.
                esedekesTextBox.Text = Segedeszkoz.KovetkezoMunkanap(Globalis.AktualisSzamfejtesiDatum).toStringSpecHu();

                // Matched by control name; if no button carries the saved name, the designer's
                // default (the EDIFACT button) stays checked.
                var ab = panel.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Name == Properties.Settings.Default.UtolsoHasznaltEBankGomb);
                if (ab != null)
                {
                    ab.Checked = true;
                    ab.BackColor = SystemColors.GradientInactiveCaption;
                }
            }

            Atutalandok = atutalandok;
        }

        private void MegseButton_Click(object sender, EventArgs e)
        {
            // The folder is saved even on cancel, so a folder picked with the browse button is
            // remembered.
            Properties.Settings.Default.UtolsoEUtalasUtvonal = programHelyeTextBox.Text;
            Properties.Settings.Default.Save();
            if (BezarEvent != null)
            {
                BezarEvent();
            }
            Close();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Buttons in one panel are mutually exclusive, so at most one branch runs; if none is
            // checked, no file is made but the form still closes.
            if (electraEDIFACTRadioButton.Checked)
            {
                var elecE = new ElectraEUtalas(Atutalandok);
                elecE.Elkeszit(programHelyeTextBox.Text);
            }
            else if (electraCSRadioButton.Checked)
            {
                // ElectraCSUtalas serves two buttons; the second argument is false for the
                // CIB-format button and true for the MKB-format one.
                var elecCS = new ElectraCSUtalas(Atutalandok, false);
                elecCS.Elkeszit(programHelyeTextBox.Text);
            }
            else if (MKBelectraCSRadioButton.Checked)
            {
                var elecCS = new ElectraCSUtalas(Atutalandok, true);
                elecCS.Elkeszit(programHelyeTextBox.Text);
            }
            else if (tagoltRadioButton.Checked)
            {
                var tagolt = new TagoltUtalas(Atutalandok);
                tagolt.Elkeszit(programHelyeTextBox.Text);
            }
            else if (OTP178RadioButton.Checked)
            {
                var OTP178 = new EOTP178Utalas(Atutalandok);
                // The result is compared with DateTime.MinValue on the next line; on a match, the
                // current settlement date is sent instead of the box's content.
                DateTime EsedekessegDatum = DatumValidalas(esedekesTextBox, errorProviderAll, true, false);
                if (EsedekessegDatum == DateTime.MinValue) EsedekessegDatum = Globalis.AktualisSzamfejtesiDatum;

                OTP178.Elkeszit(programHelyeTextBox.Text, EsedekessegDatum);
            }
            else if (bolyRadioButton.Checked)
            {
                var bolyi = new ElectraCSUtalas2(Atutalandok);
                bolyi.Elkeszit(programHelyeTextBox.Text);
            }
            else if (BBUzletiradioButton.Checked)
            {
                var bbTuti = new BudapestBankUtalas(Atutalandok);
                bbTuti.Elkeszit(programHelyeTextBox.Text);
            }
            else if (BBInternetRadioButton.Checked)
            {
                var bbIb = new BudapestInternetbankUtalas(Atutalandok);
                bbIb.Elkeszit(programHelyeTextBox.Text);
            }
            else if (RafiRadioButton.Checked)
            {
                var rafi = new RaiffesisenExpressUtalas(Atutalandok);
                rafi.Elkeszit(programHelyeTextBox.Text);
            }
            else if (CommRadioButton.Checked)
            {
                var comm = new CommerzbankUtalas(Atutalandok);
                comm.Elkeszit(programHelyeTextBox.Text);
            }
            else if (CitiadioButton.Checked)
            {
                var citiUtalas = new CitibankUtalas(Atutalandok);
                citiUtalas.Elkeszit(programHelyeTextBox.Text);
            }
            else if (Citi2RadioButton.Checked)
            {
                var citiUtalas = new Citibank2Utalas(Atutalandok);
                citiUtalas.Elkeszit(programHelyeTextBox.Text);
            }
            else if (CIBRadioButton.Checked)
            {
                var cibUtalas = new CIBBankUtalas(Atutalandok);
                cibUtalas.Elkeszit(programHelyeTextBox.Text);
            }
            else if (CIBExcelRadioButton.Checked)
            {
                var cibUtalasExcel = new CIBBankExcelUtalas(Atutalandok);
                cibUtalasExcel.Elkeszit(programHelyeTextBox.Text);
            }
            else if (MKBRadioButton.Checked)
            {
                var mkbUtalas = new MKBUtalas(Atutalandok);
                mkbUtalas.Elkeszit(programHelyeTextBox.Text);
            }

            // Only the name is set here; it reaches disk through the Save call in
            // MegseButton_Click, which PerformClick runs next.
            var activeButton = panel.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Checked);
            if (activeButton != null) Properties.Settings.Default.UtolsoHasznaltEBankGomb = activeButton.Name;

            // Reusing the cancel handler gives one close path: save settings, raise BezarEvent,
            // close.
            MegseButton.PerformClick();
        }

        private void progTallozButton_Click(object sender, EventArgs e)
        {
            // The dialog's result is not checked; the box always takes SelectedPath afterwards.
            folderBrowserDialog.SelectedPath = programHelyeTextBox.Text;
            folderBrowserDialog.ShowDialog();
            programHelyeTextBox.Text = folderBrowserDialog.SelectedPath;
        }

        private void OTP178RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Of all the formats, only the OTP 178 branch of OKButton_Click reads the due date.
            esedekesTextBox.Enabled = OTP178RadioButton.Checked;
        }

        private void esedekesTextBox_Validating(object sender, CancelEventArgs e)
        {
            // The return value is dropped and e.Cancel is never set, so this runs the check
            // without ever holding focus in the box.
            DatumValidalas(esedekesTextBox, errorProviderAll, true, false);
        }
        
        /// <summary>
        /// Frees the designer-created components before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
