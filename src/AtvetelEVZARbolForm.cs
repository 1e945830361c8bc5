/*
 * Reads one table of yearly closing data from a DBF source at a chosen folder and copies each
 * person's tax fields into the matching person record in the database. The path is prefilled from
 * saved settings or picked with the folder dialog. atvetelButton_Click then walks the source rows,
 * finding the company by its converted VKOD and the person by tax id. Problems are collected as
 * grid rows through Hibauzenet, tagged with the name and tax id the loop stores in fields before
 * each row. KonvertalDecimal parses every amount and reports bad values through the same grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber
{
    public partial class AtvetelEVZARbolForm : OsForm
    {
        /// <summary>
        /// Raised only from the Esc/cancel button, just before the form closes.
        /// </summary>
        public delegate void BezarEventHandler();
        public event BezarEventHandler BezarEvent;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Name and tax id of the source row being processed. Hibauzenet reads them, so the loop
        /// must set both before it can report anything for a row.
        /// </summary>
        private string FeldolgozottNeve;
        private string FeldolgozottAdoazonositoja;

        /// <summary>
        /// Comma-joined column list with no trailing comma, so it can sit directly between "select
        /// " and " from evzar".
        /// </summary>
        private const string EVZARMezok = "SZEMSZAM," +
                                  "VEZNEV,"   +
                                  "UTONEV,"   +
                                  "VKOD,"     +
                                  "MADAM,"    +
                                  "ADOHMEG,"  +
                                  "M29HO,"    +
                                  "EVIADO08," +
                                  "EVILEV08,"  +
                                  "KOVLEV02,"  +
                                  "KOVLEV03,"  +
                                  "KOVLEV04,"  +
                                  "KOVLEV05,"  +
                                  "KOVLEV06,"  +
                                  "KOVLEV07,"  +
                                  "KOVLEV08," +
                                  "APHAJT02," +
                                  "APHAJT03," +
                                  "APHAJT04," +
                                  "APHAJT05," +
                                  "APHAJT06," +
                                  "APHAJT07," +
                                  "APHAJT08" ;

        public AtvetelEVZARbolForm()
        {
            InitializeComponent();
            // EscGomb wires the Esc key to the cancel button, which also raises BezarEvent.
            BillentyukezelesOsFormon = true;
            EscGomb = nincsAtvetelButton;
            FeldolgozottNeve = "";
            FeldolgozottAdoazonositoja = "";
            // Restores the folder from the last successful import.
            eleresiUtTextBox.Text = Ber.Properties.Settings.Default.UtolsoEvzarUtvonal;
        }

        private void MegseButton_Click(object sender, EventArgs e)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            var t = BezarEvent;
            if (t != null)
            {
                t();
            }
            this.Close();
        }

        private void atvetelButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                string Eleresiut = eleresiUtTextBox.Text;
                string ForrasLekerdezes = "select " + EVZARMezok + " from evzar";
                // The table name is "evzar" followed directly by the two-character string
                // Segedeszkoz.Right returns for the previous payroll year.
                DataTable Forrastabla = Segedeszkoz.BeolvasDBFTable(Eleresiut, (ForrasLekerdezes + Segedeszkoz.Right(Globalis.ElozoSzamfejtesiEvInt.ToString(), 2)));
                // Remembers companies already reported as missing, so each missing company
                // produces one grid message however many rows it has.
                var HibasVAzonok = new List<string>();

                foreach (DataRow sor in Forrastabla.Rows)
                {
                    FeldolgozottAdoazonositoja = sor["SZEMSZAM"].ToString();
                    FeldolgozottNeve = sor["VEZNEV"].ToString() + " " + sor["UTONEV"].ToString();
                    string VAzon = Segedeszkoz.VAzonAdatbazisFormara(sor["VKOD"].ToString()); //"VKOD"
                    // Only the first 10 characters of SZEMSZAM are compared against the stored
                    // ADOAZON.
                    string ADOAZON = sor["SZEMSZAM"].ToString().Left(10); //SZEMSZAM/ADOAZON
                    // Only an exact "I" sets the flag; any other value, including empty, clears
                    // it.
                    bool MunkaltatoiAdomegallapitas = sor["MADAM"].ToString() == "I";

                    var vallalTalalt = Adatbazis.DB.DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == VAzon);
                    if (vallalTalalt == null)
                    {
                        if (HibasVAzonok.FirstOrDefault(n => n == VAzon) == null)
                        {
                            Hibauzenet("Nem található a " + sor["VKOD"].ToString() + " azonosítójú vállalat az adatbázisban!");
                            HibasVAzonok.Add(VAzon);
                        }
                    }
                    else
                    {
                        var szemelyTalalt = vallalTalalt.SZEMELY.FirstOrDefault(sz => sz.ADOAZON == ADOAZON);
                        if (szemelyTalalt == null)
                        {
                            // Rows with an unknown person are reported and skipped without
                            // changing anything.
                            Hibauzenet("A személy nem található a  az adatbázisban!");
                            continue;
                        }
                        else
                        {
                            szemelyTalalt.MunkaltatoiAdomegallapitasValasztott = MunkaltatoiAdomegallapitas;
                            // The flag is saved at once for each person, so it stays stored even
                            // if a later row throws and the final save never runs.
                            Adatbazis.DB.SaveDB(true, true);
                            // An empty M29HO skips every previous-year amount for that person; the
                            // flag above is still set.
                            if (sor.Table.Columns.Contains("M29HO"))
                                if (sor["M29HO"].ToString() != "")
                                {
                                    // The fallback 2 applies only to an empty value, which the
                                    // check above already excludes; an unparsable value gives
                                    // KonvertalDecimal's default 0. The int cast truncates, so 3.7
                                    // becomes 3.
                                    szemelyTalalt.ElozoEviAdomegallapitasHonapja = (int)(KonvertalDecimal(sor["M29HO"].ToString(), "adómegállapítás hónapja") ?? 2);
                                    // Unlike the monthly fields, these two have no ?? 0, so an
                                    // empty source value stores null.
                                    szemelyTalalt.ElozoEviSZJAOsszege = KonvertalDecimal(sor["EVIADO08"].ToString(), "előző évi adó összege");
                                    szemelyTalalt.ElozoEviLevontSZJAOsszege = KonvertalDecimal(sor["EVILEV08"].ToString(), "előző adóév során levont adó, adóelőleg összege");
                                    szemelyTalalt.ElozoEviSZJALevontHaviOsszeg02 = KonvertalDecimal(sor["KOVLEV02"].ToString(), "levont/befizetett SZJA összeg 2.hó") ?? 0;
                                    szemelyTalalt.ElozoEviSZJALevontHaviOsszeg03 = KonvertalDecimal(sor["KOVLEV03"].ToString(), "levont/befizetett SZJA összeg 3.hó") ?? 0;
                                    szemelyTalalt.ElozoEviSZJALevontHaviOsszeg04 = KonvertalDecimal(sor["KOVLEV04"].ToString(), "levont/befizetett SZJA összeg 4.hó") ?? 0;
                                    szemelyTalalt.ElozoEviSZJALevontHaviOsszeg05 = KonvertalDecimal(sor["KOVLEV05"].ToString(), "levont/befizetett SZJA összeg 5.hó") ?? 0;
                                    szemelyTalalt.ElozoEviSZJALevontHaviOsszeg06 = KonvertalDecimal(sor["KOVLEV06"].ToString(), "levont/befizetett SZJA összeg 6.hó") ?? 0;
                                    szemelyTalalt.ElozoEviSZJALevontHaviOsszeg07 = KonvertalDecimal(sor["KOVLEV07"].ToString(), "levont/befizetett SZJA összeg 7.hó") ?? 0;
                                    szemelyTalalt.ElozoEviSZJALevontHaviOsszeg08 = KonvertalDecimal(sor["KOVLEV08"].ToString(), "levont/befizetett SZJA összeg 8.hó") ?? 0;
                                    szemelyTalalt.ElozoEviSZJAMeghajtandoHaviOsszeg02 = KonvertalDecimal(sor["APHAJT02"].ToString(), "NAV által meghajtandó SZJA összeg 2.hó") ?? 0;
                                    szemelyTalalt.ElozoEviSZJAMeghajtandoHaviOsszeg03 = KonvertalDecimal(sor["APHAJT03"].ToString(), "NAV által meghajtandó SZJA összeg 3.hó") ?? 0;
                                    szemelyTalalt.ElozoEviSZJAMeghajtandoHaviOsszeg04 = KonvertalDecimal(sor["APHAJT04"].ToString(), "NAV által meghajtandó SZJA összeg 4.hó") ?? 0;
                                    szemelyTalalt.ElozoEviSZJAMeghajtandoHaviOsszeg05 = KonvertalDecimal(sor["APHAJT05"].ToString(), "NAV által meghajtandó SZJA összeg 5.hó") ?? 0;
                                    szemelyTalalt.ElozoEviSZJAMeghajtandoHaviOsszeg06 = KonvertalDecimal(sor["APHAJT06"].ToString(), "NAV által meghajtandó SZJA összeg 6.hó") ?? 0;
                                    szemelyTalalt.ElozoEviSZJAMeghajtandoHaviOsszeg07 = KonvertalDecimal(sor["APHAJT07"].ToString(), "NAV által meghajtandó SZJA összeg 7.hó") ?? 0;
                                    szemelyTalalt.ElozoEviSZJAMeghajtandoHaviOsszeg08 = KonvertalDecimal(sor["APHAJT08"].ToString(), "NAV által meghajtandó SZJA összeg 8.hó") ?? 0;

                                }
                        }
                    }
                }
                // Saves the monthly fields; the last path is saved only after this succeeds, so a
                // failed import keeps the previous path.
                Adatbazis.DB.SaveDB(true, true);
                MsgBox.Informacio("Az átvétel befejeződött!", "Információ");
                Properties.Settings.Default.UtolsoEvzarUtvonal = eleresiUtTextBox.Text;
                Properties.Settings.Default.Save();
            }
            catch (Exception ee)
            {
                MsgBox.Hiba("Hiba, az ÉVZÁR adatok átvétele közben!", ee);
            }
            finally
            {
                // Runs on success and failure alike, so the wait cursor never sticks.
                this.Cursor = Cursors.Default;
            }
        }

        private void AtvetelEVZARbolForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Letters typed into a text-like control such as the path box must not trigger the T
            // and A shortcuts.
            if (e.Handled)
                return;
            if (EzTextBoxJellegu(ActiveControl))
                return;
            // Marked handled up front and reset to false only for keys that are not shortcuts, so
            // other keys still pass on.
            e.Handled = true;
            if (e.KeyCode == Keys.T)
            {
                tallozButton.PerformClick();
            }
            else
                if (e.KeyCode == Keys.A)
                {
                    atvetelButton.PerformClick();
                }
                else
                    e.Handled = false;
        }

        private void tallozButton_Click(object sender, EventArgs e)
        {
            // The dialog opens at whatever path is currently typed.
            folderBrowserDialog.SelectedPath = eleresiUtTextBox.Text;
            if (System.Windows.Forms.DialogResult.OK == folderBrowserDialog.ShowDialog())
                eleresiUtTextBox.Text = folderBrowserDialog.SelectedPath;

        }

        private void Hibauzenet(string uzenet)
        {
            // Value order must match the grid columns: name, tax id, message.
            HibaGridView.Rows.Add(new object[] { FeldolgozottNeve, FeldolgozottAdoazonositoja, uzenet });
        }

        /// <summary>
        /// Returns null for an empty string, Default (0) after logging an error row for text that
        /// cannot be parsed, otherwise the parsed value. Callers' ?? fallbacks therefore act only
        /// on empty input, e.g. "" gives null and then 0, while "abc" gives 0 directly plus a grid
        /// message.
        /// </summary>
        private decimal? KonvertalDecimal(string ertek, string mezonev, decimal Default = 0)
        {
            if (ertek == "") return null;
            decimal result;
            if (!Segedeszkoz.tryToDecimal(ertek))
            {
                Hibauzenet("Nem konvertálható számérték! Mezőnév:" + mezonev);
                result = Default;
            }
            else
                result = Segedeszkoz.toDecimal(ertek);
            return result;
        }

    }
}
