/*
 * Imports per-person data from the DOS program's DBF tables into existing employment records of
 * one company. The abstract form does the shared steps: it reads the year's ALK rows whose EZREGI
 * is null, and finds each person by the first ten characters of SZEMSZAM. It takes that person's
 * latest employment by BELEPES, optionally switches it to transfer pay from the LEVON table, and
 * deletes its dependants. It then hands the row to the subclass's JogviszonyAtvetele. Per-person
 * problems are not thrown but listed in the grid through Hibauzenet, which the conversion helpers
 * also use, and the whole run is saved once at the end.
 */
using System;
using System.Linq;
using log4net;
using System.Windows.Forms;
using System.Data;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// Az ügyfelek átvétele a DOS programból; az év saját lépéseit (TP, kereseti adatok, eltartottak) a leszármazott adja
    /// </summary>
    public abstract partial class UgyfelekAtveteleDosForm : OsForm
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof(UgyfelekAtveteleDosForm));

        /// <summary>
        /// Set from the text box at the start of each import, before SzemelySorai or the subclass
        /// reads any table from it.
        /// </summary>
        protected string vallalatPath;
        /// <summary>
        /// Name and tax ID of the row being processed, so Hibauzenet can tag each message. Both are
        /// reset at the start of each run.
        /// </summary>
        private string FeldolgozottNeve = "", FeldolgozottAdoazonositoja = "";
        private readonly string evKod, jogviszonyMezok;

        protected UgyfelekAtveteleDosForm(int ev, string jogviszonyMezok)
        {
            InitializeComponent();
            // Two-digit year suffix of the DBF table names. For example, ev 2013 gives "13" (table
            // ALK13), and 2005 gives "05".
            evKod = (ev % 100).ToString("D2");
            this.jogviszonyMezok = jogviszonyMezok;
            Text = fejlecLabel.Text = "Ügyfelek átvétele a DOS programból (" + ev + ")";
            BillentyukezelesOsFormon = true;
            EscGomb = nincsAtvetelButton;
            TesztUjVAzonTextBox.ValueDecimal = Segedeszkoz.toDecimal(Globalis.AktualisVAzon);
        }

        /// <summary>
        /// Egy jogviszony évenként más adatai (TP, kereseti adatok, eltartottak) az ALK tábla sorából
        /// </summary>
        protected abstract void JogviszonyAtvetele(DataRow regiJogviszony, SZEMELY szemely, JOGVISZONY jogviszony);

        private void atvetelButton_Click(object sender, EventArgs e)
        {
            // Only the company ID box is validated before errorProviderAll is checked; the folder
            // path gets no check here.
            ValidateControl(TesztUjVAzonTextBox);
            Control hibas;
            if (!NincsHiba(this, errorProviderAll, out hibas))
            {
                HibasKontrolKezeles(hibas);
                return;
            }
            vallalatPath = eleresiUtTextBox.Text;
            FeldolgozottNeve = FeldolgozottAdoazonositoja = "";
            // Clears the grid so each run lists only its own messages.
            HibaGridView.Rows.Clear();
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The decimal value is turned back into text and then into the database's VAzon
                // form for the lookup.
                string VAzon = Segedeszkoz.VAzonAdatbazisFormara(TesztUjVAzonTextBox.ValueDecimal.ToString());
                VALLAL vallalat = Adatbazis.DB.DbForintBer.VALLAL.FirstOrDefault(v => v.VAzon == VAzon);
                if (vallalat == null)
                {
                    // With no matching company nothing is imported. The message carries empty name
                    // and ID cells because no row has been read yet.
                    Hibauzenet("Nem található a " + VAzon + " azonosítójú vállalat az adatbázisban!");
                    return;
                }
                // jogviszonyMezok supplies the column list, which must include SZEMSZAM, VEZNEV
                // and UTONEV because the loop reads them.
                foreach (DataRow regiJogviszony in Segedeszkoz.BeolvasDBFTable(vallalatPath, "select " + jogviszonyMezok + " FROM ALK" + evKod + " WHERE EZREGI IS NULL").Rows)
                {
                    string SZEMSZAM = regiJogviszony["SZEMSZAM"].ToString();
                    FeldolgozottAdoazonositoja = SZEMSZAM;
                    FeldolgozottNeve = regiJogviszony["VEZNEV"].ToString() + " " + regiJogviszony["UTONEV"].ToString();
                    // Compares only the first 10 characters of SZEMSZAM, so a longer DOS value
                    // still matches a 10-character ADOAZON.
                    SZEMELY szemely = vallalat.SZEMELY.FirstOrDefault(sz => sz.ADOAZON == SZEMSZAM.Left(10));
                    // A missing person or a person without employment is logged and skipped before
                    // any data of theirs is changed.
                    JOGVISZONY jogviszony = szemely == null ? null : szemely.JOGVISZONY.OrderBy(j => j.BELEPES).LastOrDefault();
                    if (jogviszony == null)
                    {
                        Hibauzenet(szemely == null ? "A személy nem található a vállalatnál!" : "A személynek nincs jogviszonya!");
                        continue;
                    }
                    // The transfer step runs only when a code is given, and the LEVON table is
                    // read anew for every person. Each matching row sets transfer pay and the
                    // account, so with several matches the last row's SZAMLASZ remains.
                    if (AtutalLevonasKodTextBox.Text != "")
                        foreach (DataRow levonas in SzemelySorai("select SZEMSZAM,LEVKOD,SZAMLASZ FROM LEVON" + evKod + " WHERE EZREGI IS NULL", SZEMSZAM)
                            .Where(l => l["LEVKOD"].ToString() == AtutalLevonasKodTextBox.Text))
                        {
                            jogviszony.BERFIZMOD = Allando.BerfizetesModja.Atutalas2;
                            szemely.BANKSZ = levonas["SZAMLASZ"].ToString();
                        }

                    // Existing dependants and dependant allowances are deleted before the subclass
                    // runs. ToList takes a copy to loop over while the objects are deleted.
                    foreach (JOGEltartott je in jogviszony.JOGEltartott.ToList()) Adatbazis.DB.DbForintBer.DeleteObject(je);
                    foreach (JOGEltartottKedvezmeny jk in jogviszony.JOGEltartottKedvezmeny.ToList()) Adatbazis.DB.DbForintBer.DeleteObject(jk);
                    JogviszonyAtvetele(regiJogviszony, szemely, jogviszony);
                }
                // One save for the whole run. If any row throws, control jumps to the catch, the
                // error is shown, and this save is not reached.
                Adatbazis.DB.SaveDB(true, true);
                MsgBox.Informacio("Az átvétel befejeződött!", "Információ");
            }
            catch (Exception ee)
            {
                MsgBox.Hiba("Hiba, a DOS program adatainak átvétele közben!", ee);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A tábla sorai közül a személyéi (a SZEMSZAM mező szerint)
        /// </summary>
        protected DataRow[] SzemelySorai(string select, string SZEMSZAM)
        {
            // Reads the whole table on every call and keeps only the rows whose SZEMSZAM text is
            // exactly equal.
            return Segedeszkoz.BeolvasDBFTable(vallalatPath, select).Rows.Cast<DataRow>().Where(r => r["SZEMSZAM"].ToString() == SZEMSZAM).ToArray();
        }

        private void tallozButton_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = eleresiUtTextBox.Text;
            // The chosen folder replaces the path only when the dialog returns OK.
            if (DialogResult.OK == folderBrowserDialog.ShowDialog()) eleresiUtTextBox.Text = folderBrowserDialog.SelectedPath;
        }

        private void MegseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected void Hibauzenet(string uzenet)
        {
            HibaGridView.Rows.Add(new object[] { FeldolgozottNeve, FeldolgozottAdoazonositoja, uzenet });
        }

        protected decimal? KonvertalDecimal(string ertek, string mezonev, decimal Default = 0)
        {
            // Empty text means no value (null). A valid number returns its value. Anything else,
            // such as "abc", adds a grid message naming the field and returns Default, normally 0.
            if (ertek == "") return null;
            if (Segedeszkoz.tryToDecimal(ertek)) return Segedeszkoz.toDecimal(ertek);
            Hibauzenet("Nem konvertálható számérték! Mezőnév:" + mezonev);
            return Default;
        }

        protected int? KonvertalInt(string ertek, string mezonev, int Default = 0)
        {
            // The explicit cast drops any fraction toward zero, so a parsed 7.9 gives 7. A value
            // outside the int range throws OverflowException, which the import's catch reports.
            return (int?)KonvertalDecimal(ertek, mezonev, Default);
        }
    }
}
