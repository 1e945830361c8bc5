namespace Ber
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// A program ablakainak őse: gyorsbillentyűk (Esc, Ctrl+Enter, Ctrl+Del), hibajelző, dátum- és számlaszám-ellenőrzés
    /// </summary>
    public class OsForm : Form
    {
        public enum MegjelenitesiMod
        {
            Kozepen,
            Jobbrol,
            Lentrol
        }

        public delegate void MegjelentEventHandler();

        /// <summary>
        /// Az ablak megjelenése után fut
        /// </summary>
        public event MegjelentEventHandler MegjelentEvent;

        protected ErrorProvider errorProviderAll;

        public OsForm()
        {
            errorProviderAll = new ErrorProvider();
            errorProviderAll.ContainerControl = this;
            StartPosition = FormStartPosition.CenterScreen;
        }

        public MegjelenitesiMod Megjelenites { get; set; }

        /// <summary>
        /// Bekapcsolva az ablak kezeli az Esc, Ctrl+Enter és Ctrl+Del billentyűket, és előbb kapja a billentyűket
        /// </summary>
        public bool BillentyukezelesOsFormon
        {
            get { return KeyPreview; }
            set { KeyPreview = value; }
        }

        public Button EscGomb { get; set; }

        public Button CtrlEnterGomb { get; set; }

        public Button TorlesGomb { get; set; }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (BillentyukezelesOsFormon)
            {
                Button gomb = keyData == Keys.Escape ? EscGomb
                    : keyData == (Keys.Control | Keys.Enter) ? CtrlEnterGomb
                    : keyData == (Keys.Control | Keys.Delete) ? TorlesGomb : null;
                if (gomb != null && gomb.Enabled)
                {
                    gomb.PerformClick();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnLoad(EventArgs e)
        {
            Rectangle terulet = Screen.FromControl(this).WorkingArea;
            if (Megjelenites == MegjelenitesiMod.Jobbrol)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(terulet.Right - Width, terulet.Top + Math.Max(0, (terulet.Height - Height) / 2));
            }
            else if (Megjelenites == MegjelenitesiMod.Lentrol)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(terulet.Left + Math.Max(0, (terulet.Width - Width) / 2), terulet.Bottom - Height);
            }
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (MegjelentEvent != null)
            {
                MegjelentEvent();
            }
        }

        /// <summary>
        /// "éééé.hh.nn" szövegből dátum; üres vagy hibás szövegre null
        /// </summary>
        public static DateTime? DatumDBFormara(string szoveg)
        {
            DateTime datum;
            if (DateTime.TryParseExact((szoveg ?? "").Trim(), "yyyy.MM.dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out datum))
            {
                return datum;
            }
            return null;
        }

        /// <summary>
        /// A dátummező ellenőrzése; hibánál a hibajelzőn jelez. Üres vagy hibás mezőre DateTime.MinValue.
        /// </summary>
        public DateTime DatumValidalas(MaskedTextBox datumTextBox, ErrorProvider errorProvider, bool uresLehet, bool jovobeliTilos)
        {
            DateTime? datum = DatumDBFormara(datumTextBox.Text);
            string hiba = "";
            if (!datumTextBox.MaskCompleted && datumTextBox.Text.Any(char.IsDigit) || datumTextBox.MaskCompleted && datum == null)
            {
                hiba = "Hibás dátum!";
            }
            else if (datum == null && !uresLehet)
            {
                hiba = "A dátumot meg kell adni!";
            }
            else if (datum > DateTime.Today && jovobeliTilos)
            {
                hiba = "A dátum nem lehet jövőbeli!";
            }
            errorProvider.SetError(datumTextBox, hiba);
            return hiba == "" && datum != null ? datum.Value : DateTime.MinValue;
        }

        /// <summary>
        /// A számlaszám mező ellenőrzése: 2x8 vagy 3x8 számjegy; üresen csak akkor jó, ha lehet üres
        /// </summary>
        public bool SzamlaszamValidalas(MaskedTextBox szamlaszamTextBox, ErrorProvider errorProvider, bool uresLehet)
        {
            int jegyek = szamlaszamTextBox.Text.Count(char.IsDigit);
            bool jo = jegyek == 16 || jegyek == 24 || jegyek == 0 && uresLehet;
            errorProvider.SetError(szamlaszamTextBox, jo ? "" : "Hibás számlaszám!");
            return jo;
        }

        /// <summary>
        /// Szöveg bevitelére szolgáló vezérlő-e (ott a betűk nem gyorsbillentyűk)
        /// </summary>
        public bool EzTextBoxJellegu(Control control)
        {
            ContainerControl tartalmazo = control as ContainerControl;
            if (tartalmazo != null && tartalmazo.ActiveControl != null)
            {
                return EzTextBoxJellegu(tartalmazo.ActiveControl);
            }
            return control is TextBoxBase || control is ComboBox || control is DataGridView && ((DataGridView)control).IsCurrentCellInEditMode;
        }

        /// <summary>
        /// Igaz, ha a vezérlőn és gyermekein nincs hibajelzés; különben a hibásat adja vissza
        /// </summary>
        public bool NincsHiba(Control control, ErrorProvider errorProvider, out Control hibas)
        {
            hibas = null;
            // A hibajelző az első lekérdezéskor maga is vezérlőt (ErrorWindow) tesz a szülőbe, ezért a gyermekek listája
            // előre rögzül, és a saját vezérlői kimaradnak; a lapot nem kérdezi, mert a TabControlba nem tehet vezérlőt
            foreach (Control gyermek in control.Controls.Cast<Control>().Where(c => c.GetType().DeclaringType != typeof(ErrorProvider)).ToList())
            {
                if (!(gyermek is TabPage) && errorProvider.GetError(gyermek) != "" || !NincsHiba(gyermek, errorProvider, out hibas))
                {
                    hibas = hibas ?? gyermek;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A hibás vezérlő lapjára vált, és ráállítja a fókuszt
        /// </summary>
        public void HibasKontrolKezeles(Control hibas)
        {
            for (Control c = hibas; c != null; c = c.Parent)
            {
                if (c is TabPage && c.Parent is TabControl)
                {
                    ((TabControl)c.Parent).SelectedTab = (TabPage)c;
                }
            }
            hibas.Focus();
        }

        /// <summary>
        /// A vezérlő Validating és Validated eseményének futtatása
        /// </summary>
        public void ValidateControl(Control control)
        {
            var megszakit = new CancelEventArgs();
            typeof(Control).GetMethod("OnValidating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { megszakit });
            if (!megszakit.Cancel)
            {
                typeof(Control).GetMethod("OnValidated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
            }
        }
    }
}
