/*
 * Base for reports built from RTF templates. Kitoltes reads the template named by RiportFileNev
 * and calls the subclass's Letrehoz, which fills Mezok and MezoErtekek. It then replaces [!#NAME]
 * placeholders, pass after pass, until a pass changes nothing, and runs Takaritas afterwards. A
 * placeholder's text comes first from Mezok, then from built-in names, then from a VALLAL, SZEMELY
 * or JOGVISZONY property read by reflection; unknown names are left in place. The result is
 * converted to 7-bit RTF and shown in an RTFRiportForm, which can save it.
 */
namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using ClassExtensions;

    /// <summary>
    /// RTF sablonból készülő riportok alapja: a sablon [!#NEV] mezőit tölti ki, és ablakban mutatja
    /// </summary>
    public abstract class RTFRiportAlap
    {
        /// <summary>
        /// Számmezők; a be nem állított mező értéke 0
        /// </summary>
        public class MezoErtekLista
        {
            /// <summary>
            /// Public so that OsszegekDokumentumba can enumerate it and turn the numbers into text
            /// fields.
            /// </summary>
            public Dictionary<string, decimal> dict = new Dictionary<string, decimal>();

            public decimal this[string nev]
            {
                get
                {
                    decimal ertek;
                    // Missing names read as 0, so accumulating into an unset field starts from
                    // zero: MezoErtekek["X"] += 5 leaves 5.
                    return dict.TryGetValue(nev, out ertek) ? ertek : 0;
                }
                set { dict[nev] = value; }
            }
        }

        /// <summary>
        /// Captures everything between [!# and the first closing bracket; [!#SZEMELY.NEV] yields
        /// SZEMELY.NEV.
        /// </summary>
        private static readonly Regex mezoMinta = new Regex(@"\[!#([^\]]+)\]");

        /// <summary>
        /// Must be set before Kitoltes, because the template file is read before Letrehoz runs.
        /// </summary>
        protected string RiportFileNev;
        /// <summary>
        /// Sources for the built-in and ENTITY.PROPERTY placeholders; when szemely is null, the
        /// company falls back to Adatbazis.DB.vallalat.
        /// </summary>
        protected SZEMELY szemely;
        protected JOGVISZONY jogviszony;
        protected SZAMFEJT szamfejt;

        /// <summary>
        /// Text values by placeholder name; an entry here wins over every built-in name and
        /// property lookup.
        /// </summary>
        public Dictionary<string, string> Mezok = new Dictionary<string, string>();
        public MezoErtekLista MezoErtekek = new MezoErtekLista();

        public abstract void Letrehoz();

        /// <summary>
        /// A kitöltés után fut
        /// </summary>
        public virtual void Takaritas()
        {
        }

        /// <summary>
        /// Overwrites an earlier value of the same name instead of throwing as Dictionary.Add
        /// would.
        /// </summary>
        protected void MezoHozzaad(string mezoNev, string ertek)
        {
            Mezok[mezoNev] = ertek;
        }

        /// <summary>
        /// A számmezők szövegként a mezők közé; nullaKiiras nélkül a 0 üres
        /// </summary>
        protected void OsszegekDokumentumba(int tizedes, bool ezresTagolas, bool nullaKiiras)
        {
            // Fixed separators, independent of the thread culture: a comma for decimals and a
            // space between thousands.
            var forma = new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = " " };
            foreach (var mezo in MezoErtekek.dict)
            {
                // Example: 1234567.891 with tizedes 2 gives "1 234 567,89" with ezresTagolas and
                // "1234567,89" without it. A text field with the same name is overwritten.
                Mezok[mezo.Key] = mezo.Value == 0 && !nullaKiiras ? ""
                    : Math.Round(mezo.Value, tizedes).ToString((ezresTagolas ? "N" : "F") + tizedes, forma);
            }
        }

        /// <summary>
        /// A kitöltött dokumentum RTF szövege
        /// </summary>
        public string Kitoltes()
        {
            // The template is read before Letrehoz, outside the try, so a missing file or a
            // throwing Letrehoz skips Takaritas.
            string sablon = File.ReadAllText(Path.Combine(Segedeszkoz.ProgramMappa, "Sablonok", RiportFileNev), Encoding.UTF8);
            Letrehoz();
            try
            {
                // The company comes from the person when there is one, and from the global
                // database otherwise.
                var vallalat = szemely != null ? szemely.VALLAL : Adatbazis.DB.vallalat;
                string elozo;
                // Repeats while a pass changes the text, so a value that itself contains a
                // placeholder is filled on the next pass.
                do
                {
                    elozo = sablon;
                    sablon = mezoMinta.Replace(sablon, m =>
                    {
                        string ertek = MezoErteke(m.Groups[1].Value, vallalat);
                        // Unknown names return the match unchanged, so they neither alter the text
                        // nor keep the loop running; found values are RTF-escaped first.
                        return ertek == null ? m.Value : RTFSzoveg(ertek);
                    });
                }
                while (sablon != elozo);
            }
            finally
            {
                // Runs whether or not replacement throws, once Letrehoz has returned.
                Takaritas();
            }
            // Az ékezetes betűk RTF kódként
            return string.Concat(sablon.Select(c => c < 128 ? c.ToString() : "\\u" + (short)c + "?"));
        }

        /// <summary>
        /// A kitöltött dokumentum ablakban, menthetően
        /// </summary>
        public Form Megjelenit()
        {
            // The title is the template name without its extension; Kitoltes runs here, so every
            // opening rereads and refills the template.
            var ablak = new RTFRiportForm(Path.GetFileNameWithoutExtension(RiportFileNev), Kitoltes());
            ablak.Show();
            return ablak;
        }

        private string MezoErteke(string nev, VALLAL vallalat)
        {
            // Explicit fields take precedence, so a subclass can override NEV or any
            // ENTITY.PROPERTY name.
            if (Mezok.ContainsKey(nev))
            {
                return Mezok[nev];
            }
            switch (nev)
            {
                case "NEV":
                    return Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
                case "ANYJANEVE":
                    return Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Anyja);
                case "LAKCIM":
                    return Segedeszkoz.TeljesCim(szemely);
                case "CEGCIM":
                    return Segedeszkoz.TeljesCim(vallalat);
                // These two names read jogviszony, so a report whose template uses them must set
                // it in Letrehoz.
                case "TELJES_RESZ":
                    return new Allando.MunkaidoTipus().KeresSzoveg(jogviszony.MUNKATR);
                case "HETI_MUNKAIDO":
                    return jogviszony.HETIMIDO.toStringHu();
                // The payroll year followed by the hu-HU name of the current month.
                case "IDOSZAK":
                    return Globalis.SzamfejtesiEvInt + ". " + CultureInfo.GetCultureInfo("hu-HU").DateTimeFormat.GetMonthName(Globalis.AktualisHonapInt);
                case "DATUM":
                    return DateTime.Today.toStringSpecHu();
            }
            // Egyébként ENTITAS.TULAJDONSAG: a cég, a személy vagy a jogviszony oszlopa
            var resz = nev.Split('.');
            // Only these three prefixes are resolved; any other prefix, or a name without exactly
            // one dot, returns null and leaves the placeholder as it is.
            object forras = resz[0] == "VALLAL" ? vallalat : resz[0] == "SZEMELY" ? szemely : resz[0] == "JOGVISZONY" ? (object)jogviszony : null;
            // A case-sensitive public property lookup on the entity's runtime type.
            var tulajdonsag = resz.Length == 2 && forras != null ? forras.GetType().GetProperty(resz[1]) : null;
            if (tulajdonsag == null)
            {
                return null;
            }
            object ertek = tulajdonsag.GetValue(forras, null);
            if (ertek is DateTime)
            {
                return ((DateTime)ertek).toStringSpecHu();
            }
            if (ertek is decimal)
            {
                return ((decimal)ertek).toStringHu();
            }
            if (ertek is bool)
            {
                return (bool)ertek ? "I" : "N";
            }
            return ertek == null ? "" : ertek.ToString();
        }

        /// <summary>
        /// Backslashes are doubled first, so the ones added for braces are not escaped again; CRLF
        /// is folded to LF before every LF becomes a paragraph mark.
        /// </summary>
        private static string RTFSzoveg(string szoveg)
        {
            return szoveg.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}")
                .Replace("\r\n", "\n").Replace("\n", "\\par ").Replace("\t", "\\tab ");
        }
    }

    /// <summary>
    /// RTF riport ablaka, mentéssel
    /// </summary>
    public class RTFRiportForm : Form
    {
        /// <summary>
        /// A read-only viewer that fills the window; the RTF string is kept separately for saving.
        /// </summary>
        private readonly RichTextBox dokumentum = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, Name = "dokumentum" };

        public RTFRiportForm(string cim, string rtf)
        {
            Text = cim;
            ClientSize = new System.Drawing.Size(900, 700);
            var menu = new MenuStrip();
            // Saves the generated RTF string itself, not the control's content.
            menu.Items.Add("Mentés...", null, (s, e) => Mentes(rtf));
            Controls.Add(dokumentum);
            Controls.Add(menu);
            MainMenuStrip = menu;
            // The Rtf property is set on Load, once the control is on the form.
            Load += (s, e) => dokumentum.Rtf = rtf;
        }

        private void Mentes(string rtf)
        {
            using (var dialog = new SaveFileDialog { Filter = "RTF dokumentum (*.rtf)|*.rtf", FileName = Text + ".rtf" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    File.WriteAllText(dialog.FileName, rtf, Encoding.ASCII);
                }
            }
        }
    }
}
