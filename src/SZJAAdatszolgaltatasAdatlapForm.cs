/*
 * Lets the user view and edit a person's SZJA data sheet and save it. AdatokGridFeltoltese fills
 * the tagged grid cells from szemely.SZJAAdatlapAdat. Edits are validated and normalised in
 * CellValidated, and CellEndEdit then recomputes the derived difference and total cells.
 * AdatokMentese copies the grid back into the tagged records and the other controls into adat,
 * then saves through Adatbazis.DB. It runs when OK is pressed and also when the tax settlement tab
 * is opened, so the figures computed by N08AdatokMeghataroz come from the current entries.
 */
using ClassExtensions;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Ber
{
    public partial class SZJAAdatszolgaltatasAdatlapForm : OsForm
    {
        #region Gui kitöltése adatból
        /// <summary>
        /// Cells are found by tag, which must equal the record's Cimke. A record whose tag has no
        /// cell is only logged and does not stop the fill.
        /// </summary>
        private void AdatokGridFeltoltese()
        {
            Adatbazis.DB.Ujratolt(szemely.SZJAAdatlapAdat);
            if (szemely == null)
            {
                return;
            }

            foreach (var adatlapAdat in szemely.SZJAAdatlapAdat)
            {
                DataGridViewCell c = AdatokGridView.FindCellbyTag(adatlapAdat.Cimke);
                if (c != null)
                {
                    // Text takes precedence over the number, matching the save rule that at most
                    // one of the two is set.
                    if (adatlapAdat.StringErtek != null)
                    {
                        c.Value = adatlapAdat.StringErtek;
                    }
                    else
                    {
                        c.Value = adatlapAdat.SzamErtek.toStringHu();
                    }
                }
                else
                {
                    log.ErrorFormat("hiányzó mező az SZJA adatszolgáltatás adatlapnál: {0}", adatlapAdat.Cimke);
                }
            }
            // Passing the 2-B cell recomputes the 2-D difference and every unconditional total.
            // The other row differences (3-D to 17-D) and 165-D and 168-D are not recomputed here,
            // so they show their stored values.
            CellaSummakSzamitasa(AdatokGridView.FindCellbyTag("2-B"));
        }
        #endregion

        #region Gui-ból adat felvitele
        /// <summary>
        /// Check boxes count as set when their text is "X", or "I" for the yes/no boxes. The tagged
        /// grid is written into szemely.SZJAAdatlapAdat first, and only if that succeeds are the
        /// remaining controls copied and the database saved.
        /// </summary>
        private void AdatokMentese()
        {
            adat.IgazolasTipus = TipusListaControl.KivalasztottAzon;
            adat.Jelleg = JellegListaControl.KivalasztottAzon;

            adat.VanHozottAdat = HozottAdatChBox.Text == "X";
            adat.MunkaltatoiElszamolas = MunkaltatoiElszamolasChBox.Text == "I";

            #region dinamikus GridView-ból

            try
            {
                // Untagged cells are labels or headers and are skipped. Every tagged cell maps to
                // the record with the same Cimke.
                foreach (var c in AdatokGridView.AllCells())
                {
                    if (c.Tag == null)
                    {
                        continue;
                    }
                    var mezoCimke = c.Tag.ToString();
                    var adatlapAdat = szemely.SZJAAdatlapAdat.FirstOrDefault(k => k.Cimke == mezoCimke);
                    // A record is created only for a cell that has something in it, so untouched
                    // empty cells add no rows. An existing record is still updated when its cell
                    // was emptied, so the cleanup below can remove it.
                    if (adatlapAdat == null)
                    {
                        if (c.FormattedValue.ToString() == "")
                        {
                            continue;
                        }

                        adatlapAdat = new SZJAAdatlapAdat();
                        adatlapAdat.Cimke = mezoCimke;
                        szemely.SZJAAdatlapAdat.Add(adatlapAdat);
                    }

                    // decimal.TryParse uses the current culture, so the decimal separator accepted
                    // here follows the machine's settings. For example, a cell holding "abc" fails
                    // to parse and is stored with StringErtek "abc" and SzamErtek null.
                    decimal szamErtek;
                    // A value that parses as a decimal is stored only as a number and its text is
                    // cleared, so exactly one of SzamErtek and StringErtek holds the value.
                    // Anything else, such as a code or a name, is kept as text; an emptied cell
                    // (null value) is empty text.
                    if (decimal.TryParse(Convert.ToString(c.Value), out szamErtek))
                    {
                        adatlapAdat.SzamErtek = szamErtek;
                        adatlapAdat.StringErtek = null;
                    }
                    else
                    {
                        adatlapAdat.SzamErtek = null;
                        if (c.FormattedValue.ToString().Length > 0)
                        {
                            adatlapAdat.StringErtek = c.FormattedValue.ToString();
                        }
                        else
                        {
                            adatlapAdat.StringErtek = null;
                        }
                    }
                }

                //most a cella nem szamErtek és nem stringErtek töröljük adatból
                foreach (var ures in szemely.SZJAAdatlapAdat.Where(k => k.StringErtek == null && k.SzamErtek == null).ToList())
                {
                    Adatbazis.DB.DbForintBer.DeleteObject(ures);
                }
            }
            catch (Exception ex)
            {
                // A failed copy saves nothing: the error is logged and shown.
                log.Error("szja adatlap mentesi hiba", ex);
                MsgBox.Hiba("Hiba az adatlap mentése közben, az adatlap nem mentődött!", ex);
                return;
            }

            #endregion adatok

            // The cast truncates any fractional part of the up-down value to an integer.
            adat.RendelkezoNyilatkozatokSzama = (int)RendNyilSzamaUpDown.Value;

            #region csaladi kedv

            adat.CsKedvMegoszt1Adoazon = CsKedvMegosztAdoazon1TextBox.Text;
            adat.CsKedvMegoszt1Nev = CsKedvMegosztNev1TextBox.Text;
            adat.CsKedvMegoszt1Koz = CsKedvMegoszt1KozChBox.Text == "X";
            adat.CsKedvMegoszt1Megoszt = CsKedvMegoszt1MegosztChBox.Text == "X";

            adat.CsKedvMegoszt2Adoazon = CsKedvMegosztAdoazon2TextBox.Text;
            adat.CsKedvMegoszt2Nev = CsKedvMegosztNev2TextBox.Text;
            adat.CsKedvMegoszt2Koz = CsKedvMegoszt2KozChBox.Text == "X";
            adat.CsKedvMegoszt2Megoszt = CsKedvMegoszt2MegosztChBox.Text == "X";

            adat.JoszErvCsJarKedv = JoszErvCsJarKedv20CalcBox.ValueDecimal;
            adat.ErvKivantCsJarKedvOsszeg = ErvKivantCsJarKedvOsszeg23CalcBox.ValueDecimal;

            #endregion csaladi kedv

            #region 29M.   - sok a null lehetőség - azért nem lett nullable kezelve

            adat.M29_LakasBerbeadCsokTetel = LakasBerbeadCsokTetelCalcBox.ValueDecimal;

            adat.M29_onk_befiz_20 = M29_onk_befiz_20_CalcBox.ValueDecimal;
            adat.M29_onk_egbizt_befiz_20 = M29_onk_egbizt_befiz_20_CalcBox.ValueDecimal;
            adat.M29_onk_egbizt_lekot_10 = M29_onk_egbizt_lekot_10_CalcBox.ValueDecimal;
            adat.M29_onk_egbizt_prev_10 = M29_onk_egbizt_prev_10_CalcBox.ValueDecimal;
            adat.M29_onk_osszevont_adoalap_osszeg = M29_onk_osszevont_adoalap_osszeg_CalcBox.ValueDecimal_Auto;
            adat.M29_onk_penzterNeve = M29_onk_penzterNeve_TextBox.Text;
            adat.M29_onk_penztarAdoszam = M29_onk_penztarAdoszam_TextBox.Text;
            adat.M29_onk_penztarSzmalaszam = M29_onk_penztarSzmalaszam_TextBox.Text;
            adat.M29_onk_nemTagja = M29_onk_nemTagja_ChBox.Text == "X";

            adat.M29_nyugmegsz_PenzterNeve = M29_nyugmegsz_PenzterNeve_TextBox.Text;
            adat.M29_nyugmegsz_PenztarAdoszam = M29_nyugmegsz_PenztarAdoszam_TextBox.Text;
            adat.M29_nyugmegsz_PenztarSzmalaszam = M29_nyugmegsz_PenztarSzmalaszam_TextBox.Text;
            adat.M29_nyugmegsz_nemTagja = M29_nyugmegsz_nemTagja_ChBox.Text == "X";
            adat.M29_nyugmegsz_kifizeztes = M29_nyugmegsz_kifizeztes_CalcBox.ValueDecimal;
            adat.M29_nyugmegsz_osszevont_adoalap_osszeg = M29_nyugmegsz_osszevont_adoalap_osszeg_CalcBox.ValueDecimal_Auto;

            adat.M29_SzemelyiKedv = M29_SzemelyiKedvCalcBox.ValueDecimal;
            adat.ExtraDecimal1 = M29_ElsoHazasKedvCalcBox.ValueDecimalUres;

            adat.M29_nyugszerz_befiz20 = M29_nyugszerz_befiz20_CalcBox.ValueDecimal;
            adat.M29_nyugszerz_osszevont_adoalap = M29_nyugszerz_osszevont_adoalap_CalcBox.ValueDecimal;
            adat.M29_nyugszerz_penzterNeve = M29_nyugszerz_penzterNeve_TextBox.Text;
            adat.M29_nyugszerz_penztarAdoszam = M29_nyugszerz_penztarAdoszam_TextBox.Text;
            adat.M29_nyugszerz_penztarSzmalaszam = M29_nyugszerz_penztarSzmalaszam_TextBox.Text;
            adat.M29_nyugszerz_SzerzSzam = M29_nyugszerz_SzerzSzamTextBox.Text;
            adat.M29_nyugszerz_adozoSzmalaszam = M29_nyugszerz_adozoSzmalaszam_TextBox.Text;
            adat.M29_nyugszerz_adozoBanknev = M29_nyugszerz_adozoBanknev_TextBox.Text;

            adat.M29_mgost_Bevetel = M29_mgost_BevetelCalcBox.ValueDecimal;
            adat.M29_mgost_koltseg = M29_mgost_koltsegCalcBox.ValueDecimal;
            adat.M29_mgost_tamogatasTerulet = M29_mgost_tamogatasTeruletCalcBox.ValueDecimal;
            adat.M29_mgost_tamogatasEgyeb = M29_mgost_tamogatasEgyebCalcBox.ValueDecimal;
            adat.M29_mgost_jarulekalap = M29_mgost_jarulekalapCalcBox.ValueDecimal;
            adat.M29_mgost_atalanyadozas = M29_mgost_atalanyadozasChBox.Text == "X";
            adat.M29_mgost_15EHOAlap = M29_mgost_15EHOAlapCalcBox.ValueDecimal;
            adat.M29_mgost_15EHOBefiz = M29_mgost_15EHOBefizCalcBox.ValueDecimal;
            adat.M29_mgost_Igsz = M29_mgost_IgszTextBox.Text;
            adat.M29_mgost_CsalGazdSzam = M29_mgost_CsalGazdSzamTextBox.Text;

            adat.M29_VanNyugmegsz = VanMegszuntNyugdijpChBox.Text == "X";
            adat.M29_VanOnk = VanOnkentesPenztarChBox.Text == "X";
            adat.M29_VanNyugbiztSzerz = VanNyugbiztSzerzChBox.Text == "X";
            adat.M29_MgOstermelo = MgOstermeloChBox.Text == "X";

            #endregion 29M. - sok a null lehetőség - azért nem lett nullable kezelve

            #region első hazasok

            // Only the first row is read, one cell per month. If the grid has no rows, the
            // M29_EHKedv fields keep their previous values.
            if (ElsoHazasokGridView.Rows.Count > 0)
            {
                DataGridViewRow row = ElsoHazasokGridView.Rows[0];

                adat.M29_EHKedv01 = row.Cells[JAN.Index].FormattedValue.ToString();
                adat.M29_EHKedv02 = row.Cells[FEB.Index].FormattedValue.ToString();
                adat.M29_EHKedv03 = row.Cells[MARC.Index].FormattedValue.ToString();
                adat.M29_EHKedv04 = row.Cells[APR.Index].FormattedValue.ToString();
                adat.M29_EHKedv05 = row.Cells[MAJ.Index].FormattedValue.ToString();
                adat.M29_EHKedv06 = row.Cells[JUN.Index].FormattedValue.ToString();
                adat.M29_EHKedv07 = row.Cells[JUL.Index].FormattedValue.ToString();
                adat.M29_EHKedv08 = row.Cells[AUG.Index].FormattedValue.ToString();
                adat.M29_EHKedv09 = row.Cells[SZEPT.Index].FormattedValue.ToString();
                adat.M29_EHKedv10 = row.Cells[OKT.Index].FormattedValue.ToString();
                adat.M29_EHKedv11 = row.Cells[NOV.Index].FormattedValue.ToString();
                adat.M29_EHKedv12 = row.Cells[DEC.Index].FormattedValue.ToString();
            }

            #endregion első hazasok

            adat.HazasTarsAdozaon = HTAdoazonTextBox.Text;
            adat.HazasTarsNev = HTNevTextBox.Text;

            #region NY-08
            // The twelve monthly check boxes are joined in month order, January first. Each one
            // adds its text run through FixHossz(1), so every month gets its own position in the
            // stored string.
            string osszesitett = "";
            osszesitett += ho1ChBox1.Text.FixHossz(1);
            osszesitett += ho2ChBox1.Text.FixHossz(1);
            osszesitett += ho3ChBox1.Text.FixHossz(1);
            osszesitett += ho4ChBox1.Text.FixHossz(1);
            osszesitett += ho5ChBox1.Text.FixHossz(1);
            osszesitett += ho6ChBox1.Text.FixHossz(1);
            osszesitett += ho7ChBox1.Text.FixHossz(1);
            osszesitett += ho8ChBox1.Text.FixHossz(1);
            osszesitett += ho9ChBox1.Text.FixHossz(1);
            osszesitett += ho10ChBox1.Text.FixHossz(1);
            osszesitett += ho11ChBox1.Text.FixHossz(1);
            osszesitett += ho12ChBox1.Text.FixHossz(1);
            adat.CSKedvMegosztasHo1 = osszesitett;

            // The same monthly packing is repeated for the second sharing party's check boxes.
            osszesitett = "";
            osszesitett += ho1ChBox2.Text.FixHossz(1);
            osszesitett += ho2ChBox2.Text.FixHossz(1);
            osszesitett += ho3ChBox2.Text.FixHossz(1);
            osszesitett += ho4ChBox2.Text.FixHossz(1);
            osszesitett += ho5ChBox2.Text.FixHossz(1);
            osszesitett += ho6ChBox2.Text.FixHossz(1);
            osszesitett += ho7ChBox2.Text.FixHossz(1);
            osszesitett += ho8ChBox2.Text.FixHossz(1);
            osszesitett += ho9ChBox2.Text.FixHossz(1);
            osszesitett += ho10ChBox2.Text.FixHossz(1);
            osszesitett += ho11ChBox2.Text.FixHossz(1);
            osszesitett += ho12ChBox2.Text.FixHossz(1);
            adat.CSKedvMegosztasHo2 = osszesitett;

            #endregion NY-08

            #region adóelszámolás

            // These fields are refreshed only when the employer does the settlement and the
            // settlement page is attached to the tab control. N08AdatokMeghataroz runs first so
            // that the 491 and 492 boxes hold freshly computed values when they are read.
            if (adat.MunkaltatoiElszamolas && AdoelszamolasPage.Parent != null)
            {
                N08AdatokMeghataroz();
                // If no month is selected, the month is stored as null. Otherwise the selected id
                // must be an integer string, or int.Parse throws.
                if (AdomegallapitasHonapjaLista.KivalasztottAzon.NotNullOrEmpty())
                {
                    adat.AdomegallapitasHonapja = int.Parse(AdomegallapitasHonapjaLista.KivalasztottAzon);
                }
                else
                {
                    adat.AdomegallapitasHonapja = null;
                }
                adat.N08EvesAdo = N08_491CalcBox.ValueDecimal;
                adat.N08LevontAdoeloleg = N08_492CalcBox.ValueDecimal;
            }

            // Rows 0 to 6 of GridView08 map in order to the fields with suffixes 02 to 08, so the
            // grid must have at least seven rows.
            adat.N08Levont02 = GridView08.Rows[0].Cells[LEVONT_08.Index].FormattedValue.ToString().toDecimal();
            adat.N08Levont03 = GridView08.Rows[1].Cells[LEVONT_08.Index].FormattedValue.ToString().toDecimal();
            adat.N08Levont04 = GridView08.Rows[2].Cells[LEVONT_08.Index].FormattedValue.ToString().toDecimal();
            adat.N08Levont05 = GridView08.Rows[3].Cells[LEVONT_08.Index].FormattedValue.ToString().toDecimal();
            adat.N08Levont06 = GridView08.Rows[4].Cells[LEVONT_08.Index].FormattedValue.ToString().toDecimal();
            adat.N08Levont07 = GridView08.Rows[5].Cells[LEVONT_08.Index].FormattedValue.ToString().toDecimal();
            adat.N08Levont08 = GridView08.Rows[6].Cells[LEVONT_08.Index].FormattedValue.ToString().toDecimal();
            adat.N08Behajtando02 = GridView08.Rows[0].Cells[BEHAJTANDO_08.Index].FormattedValue.ToString().toDecimal();
            adat.N08Behajtando03 = GridView08.Rows[1].Cells[BEHAJTANDO_08.Index].FormattedValue.ToString().toDecimal();
            adat.N08Behajtando04 = GridView08.Rows[2].Cells[BEHAJTANDO_08.Index].FormattedValue.ToString().toDecimal();
            adat.N08Behajtando05 = GridView08.Rows[3].Cells[BEHAJTANDO_08.Index].FormattedValue.ToString().toDecimal();
            adat.N08Behajtando06 = GridView08.Rows[4].Cells[BEHAJTANDO_08.Index].FormattedValue.ToString().toDecimal();
            adat.N08Behajtando07 = GridView08.Rows[5].Cells[BEHAJTANDO_08.Index].FormattedValue.ToString().toDecimal();
            adat.N08Behajtando08 = GridView08.Rows[6].Cells[BEHAJTANDO_08.Index].FormattedValue.ToString().toDecimal();

            adat.K37Helyesbit = K37HelyesbitChBox.Text == "I";
            adat.K37Osszeg = K37OsszegCalcBox.ValueDecimal;

            adat.K71Helyesbit = K71HelyesbitChBox.Text == "I";
            adat.K91Helyesbit = K91HelyesbitChBox.Text == "I";

            // K71GridView must have at least three rows and K91GridView at least four; the row
            // index picks the suffix 1, 2, 3 (or 4).
            adat.K71Kod1 = K71GridView.Rows[0].Cells[K71_KOD.Index].FormattedValue.ToString();
            adat.K71Kod2 = K71GridView.Rows[1].Cells[K71_KOD.Index].FormattedValue.ToString();
            adat.K71Kod3 = K71GridView.Rows[2].Cells[K71_KOD.Index].FormattedValue.ToString();
            adat.K71Nev1 = K71GridView.Rows[0].Cells[K71_NEV.Index].FormattedValue.ToString();
            adat.K71Nev2 = K71GridView.Rows[1].Cells[K71_NEV.Index].FormattedValue.ToString();
            adat.K71Nev3 = K71GridView.Rows[2].Cells[K71_NEV.Index].FormattedValue.ToString();
            adat.K71Nevertek1 = K71GridView.Rows[0].Cells[K71_NEVERTEK.Index].FormattedValue.ToString().toDecimal();
            adat.K71Nevertek2 = K71GridView.Rows[1].Cells[K71_NEVERTEK.Index].FormattedValue.ToString().toDecimal();
            adat.K71Nevertek3 = K71GridView.Rows[2].Cells[K71_NEVERTEK.Index].FormattedValue.ToString().toDecimal();
            // The Kovetoen cells are cast directly from Value, so each must hold a string or null.
            adat.K71Kovetoen1 = (string)K71GridView.Rows[0].Cells[K71_KOVETOEN.Index].Value;
            adat.K71Kovetoen2 = (string)K71GridView.Rows[1].Cells[K71_KOVETOEN.Index].Value;
            adat.K71Kovetoen3 = (string)K71GridView.Rows[2].Cells[K71_KOVETOEN.Index].Value;
            // The Atalakit cells are unboxed straight to bool, so each of these cells must hold a
            // bool value.
            adat.K71Atalakit1 = (bool)K71GridView.Rows[0].Cells[K71_ATALAKIT.Index].Value;
            adat.K71Atalakit2 = (bool)K71GridView.Rows[1].Cells[K71_ATALAKIT.Index].Value;
            adat.K71Atalakit3 = (bool)K71GridView.Rows[2].Cells[K71_ATALAKIT.Index].Value;

            adat.K91Hatar60N1 = K91GridView.Rows[0].Cells[K91_60MFT.Index].FormattedValue.ToString().toDecimal();
            adat.K91Hatar60N2 = K91GridView.Rows[1].Cells[K91_60MFT.Index].FormattedValue.ToString().toDecimal();
            adat.K91Hatar60N3 = K91GridView.Rows[2].Cells[K91_60MFT.Index].FormattedValue.ToString().toDecimal();
            adat.K91Hatar60N4 = K91GridView.Rows[3].Cells[K91_60MFT.Index].FormattedValue.ToString().toDecimal();
            adat.K91Hatar125N1 = K91GridView.Rows[0].Cells[K91_125MFT.Index].FormattedValue.ToString().toDecimal();
            adat.K91Hatar125N2 = K91GridView.Rows[1].Cells[K91_125MFT.Index].FormattedValue.ToString().toDecimal();
            adat.K91Hatar125N3 = K91GridView.Rows[2].Cells[K91_125MFT.Index].FormattedValue.ToString().toDecimal();
            adat.K91Hatar125N4 = K91GridView.Rows[3].Cells[K91_125MFT.Index].FormattedValue.ToString().toDecimal();

            adat.K91Jogviszony = K91JogviszonyListaControl.KivalasztottAzon;



            #endregion adóelszámolás

            // This is the single save for the whole form. Everything copied above, including the
            // grid records and the deletions, is written here.
            Adatbazis.DB.SaveDB(true, true, false);
        }
        #endregion Gui-ból adat felvitele

        #region ShortCutok
        /// <summary>
        /// When validation passes, the data is saved, BezarEvent is raised and the form closes.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Validation runs before saving. If NincsHiba reports a problem, the faulty control is
            // handled and the form stays open without saving.
            ValidateChildren();
            Control hibas;
            if (!NincsHiba(this, errorProviderAll, out hibas))
            {
                HibasKontrolKezeles(hibas);
                return;
            }

            // The wait cursor is set and DoEvents runs so the cursor is repainted before the save
            // blocks the UI thread.
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            AdatokMentese();

            Cursor = Cursors.Default;
            BezarEvent();
            Close();
        }

        /// <summary>
        /// Button2 (No) is the default, so pressing Enter keeps the form open. Only an explicit Yes
        /// closes it without saving.
        /// </summary>
        private void megseButton_Click(object sender, EventArgs e)
        {
            if (MsgBox.Show("Biztosan kilép mentés nélkül?", "Bezárás", MsgButtons.YesNo, MsgBoxIcon.Question,
                MessageBoxDefaultButton.Button2) != MsgBoxDialogResult.Yes)
            {
                return;
            }

            BezarEvent();
            Close();
        }

        #endregion ShortCutok

        #region Eseménykezelők

        /// <summary>
        /// Normalises a just-validated editable cell. Empty text becomes an empty value, and a
        /// number is rewritten with toStringHu. Anything else keeps its text and gets an error
        /// marker. Read-only and untagged cells are left alone.
        /// </summary>
        private void AdatokGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell c = AdatokGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (c.ReadOnly || c.Tag == null)
            {
                return;
            }

            if (c.Tag.ToString() == "175-A")
            {
                //ez egy nem számolt ez max vesszőtlen szám lehet
                return;
            }

            decimal szam = 0m;
            // Combo box cells hold a chosen item, not free text, so they are not parsed or
            // reformatted.
            if (!(c is DataGridViewComboBoxCell))
            {
                if (c.FormattedValue.ToString() == "")
                {
                    c.Value = "";
                    c.ErrorText = "";
                }
                else if (decimal.TryParse(c.FormattedValue.ToString(), out szam))
                {
                    c.Value = szam.toStringHu();
                    c.ErrorText = "";
                }
                else
                {
                    // The invalid text is kept in the cell so the user can correct it. Only the
                    // error marker is set.
                    c.ErrorText = "Hibás érték!";
                }
            }
            // Setting the current cell back to the validated cell keeps the grid's selection on
            // it.
            AdatokGridView.CurrentCell = c;
        }

        /// <summary>
        /// Opening the settlement page when it is enabled first saves the whole form, which also
        /// runs N08AdatokMeghataroz when the employer does the settlement. The page therefore shows
        /// figures computed from the current entries. HourGlass is held for the duration of the
        /// using block.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == AdoelszamolasPage && AdoelszamolasPage.Enabled)
            {
                using (var t = new HourGlass())
                {
                    Application.DoEvents();
                    AdatokMentese();
                }
            }
        }

        /// <summary>
        /// Builds the M29 form for this one person and reads the annual tax (491) and the withheld
        /// advance (492) from it, with missing values taken as 0. 493 receives the amount still
        /// payable and 494 the overpayment, so at most one of them is positive. Example: 491 =
        /// 100000 and 492 = 80000 give 493 = 20000 and 494 = 0; equal values give 0 in both.
        /// </summary>
        private void N08AdatokMeghataroz()
        {
            var nyomtatvanyM29 = new NyomtatvanyM29(new List<SZEMELY>() { szemely }, false);
            nyomtatvanyM29.Letrehoz();
            N08_491CalcBox.ValueDecimal = nyomtatvanyM29.MezoLekerdezSzemelyD("VI_eves_jov_ado") ?? 0m;
            N08_492CalcBox.ValueDecimal = nyomtatvanyM29.MezoLekerdezSzemelyD("VI_levont_adoeloleg_csjkedv") ?? 0m;
            if (N08_491CalcBox.ValueDecimal > N08_492CalcBox.ValueDecimal)
            {
                N08_493CalcBox.ValueDecimal = N08_491CalcBox.ValueDecimal - N08_492CalcBox.ValueDecimal;
            }
            else
            {
                N08_493CalcBox.ValueDecimal = 0m;
            }

            if (N08_491CalcBox.ValueDecimal <= N08_492CalcBox.ValueDecimal)
            {
                N08_494CalcBox.ValueDecimal = N08_492CalcBox.ValueDecimal - N08_491CalcBox.ValueDecimal;
            }
            else
            {
                N08_494CalcBox.ValueDecimal = 0m;
            }
            // The totals are recomputed after the four boxes are set, so they use the new values.
            N08OsszegekKiszamol();
        }

        /// <summary>
        /// Regenerates the data sheet from the person's data and saves it. Default button No means
        /// terminated employments are left out unless the user chooses Yes.
        /// </summary>
        private void TorlesButton_Click(object sender, EventArgs e)
        {
            var megszuntJogviszonyokatIs = MsgBox.Kerdes("Megszűnt jogviszonyok adatainak átvétele?", "Kérdés", MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.Yes;
            using (var t = new HourGlass())
            {
                SZJAAdatok adatlap = new SZJAAdatok();
                adatlap.Letrehoz(szemely, true, megszuntJogviszonyokatIs);
                // The regenerated sheet is saved before the grid is refilled, so the refill
                // reloads the new records.
                Adatbazis.DB.SaveDB(true, true, false);

                // The grid must be created before it is filled, because filling looks cells up by
                // tag. The other controls are then reloaded.
                AdatokGridLetrehozasa();
                AdatokGridFeltoltese();
                AdatokBetoltese();
            }

        }

        /// <summary>
        /// Derived cells are recomputed after every finished edit, so totals follow the user's
        /// input immediately.
        /// </summary>
        private void AdatokGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            CellaSummakSzamitasa(AdatokGridView.Rows[e.RowIndex].Cells[e.ColumnIndex]);
        }

        /// <summary>
        /// For the edited row only, column D is recomputed as B minus C (for example 2-B 1000 and
        /// 2-C 300 give 2-D 700). 165-D and 168-D are recomputed as 15% of column C. Then every
        /// total is recomputed regardless of which cell changed. The order matters, because the
        /// totals read the D cells that were just updated. Zero results are shown blank.
        /// </summary>
        private void CellaSummakSzamitasa(DataGridViewCell mezo)
        {
            if (mezo.ReadOnly || mezo.Tag == null)
            {
                return;
            }

            if (mezo.Tag.ToString() == "2-B" || mezo.Tag.ToString() == "2-C")
            {
                LegyenAMezoErteke("2-D", MezoErteke("2-B") - MezoErteke("2-C"));
            }
            if (mezo.Tag.ToString() == "3-B" || mezo.Tag.ToString() == "3-C")
            {
                LegyenAMezoErteke("3-D", MezoErteke("3-B") - MezoErteke("3-C"));
            }
            if (mezo.Tag.ToString() == "6-B" || mezo.Tag.ToString() == "6-C")
            {
                LegyenAMezoErteke("6-D", MezoErteke("6-B") - MezoErteke("6-C"));
            }
            if (mezo.Tag.ToString() == "7-B" || mezo.Tag.ToString() == "7-C")
            {
                LegyenAMezoErteke("7-D", MezoErteke("7-B") - MezoErteke("7-C"));
            }
            if (mezo.Tag.ToString() == "8-B" || mezo.Tag.ToString() == "8-C")
            {
                LegyenAMezoErteke("8-D", MezoErteke("8-B") - MezoErteke("8-C"));
            }
            if (mezo.Tag.ToString() == "14-B" || mezo.Tag.ToString() == "14-C")
            {
                LegyenAMezoErteke("14-D", MezoErteke("14-B") - MezoErteke("14-C"));
            }
            if (mezo.Tag.ToString() == "16-B" || mezo.Tag.ToString() == "16-C")
            {
                LegyenAMezoErteke("16-D", MezoErteke("16-B") - MezoErteke("16-C"));
            }
            if (mezo.Tag.ToString() == "17-B" || mezo.Tag.ToString() == "17-C")
            {
                LegyenAMezoErteke("17-D", MezoErteke("17-B") - MezoErteke("17-C"));
            }

            // 18-D sums the D column of rows 1 to 7, 14, 16 and 17.
            LegyenAMezoErteke("18-D",
                MezoErteke("1-D")
                + MezoErteke("2-D")
                + MezoErteke("3-D")
                + MezoErteke("4-D")
                + MezoErteke("5-D")
                + MezoErteke("6-D")
                + MezoErteke("7-D")
                + MezoErteke("14-D")
                + MezoErteke("16-D")
                + MezoErteke("17-D")
            );

            // Example: 165-C = 10000 gives 10000 × 0.15 = 1500, which is then passed through
            // Kerekit before being stored in 165-D.
            if (mezo.Tag.ToString() == "165-C")
            {
                LegyenAMezoErteke("165-D", (MezoErteke("165-C") * 0.15m).Kerekit());
            }

            if (mezo.Tag.ToString() == "168-C")
            {
                LegyenAMezoErteke("168-D", (MezoErteke("168-C") * 0.15m).Kerekit());
            }

            // Columns B to E of row 176 total rows 165, 167, 168, 173 and 175 in the same column.
            // Because 165-D and 168-D were updated above, 176-D includes their new values.
            LegyenAMezoErteke("176-B",
                MezoErteke("165-B")
                + MezoErteke("167-B")
                + MezoErteke("168-B")
                + MezoErteke("173-B")
                + MezoErteke("175-B")
            );

            LegyenAMezoErteke("176-C",
                MezoErteke("165-C")
                + MezoErteke("167-C")
                + MezoErteke("168-C")
                + MezoErteke("173-C")
                + MezoErteke("175-C")
            );

            LegyenAMezoErteke("176-D",
                MezoErteke("165-D")
                + MezoErteke("167-D")
                + MezoErteke("168-D")
                + MezoErteke("173-D")
                + MezoErteke("175-D")
            );

            LegyenAMezoErteke("176-E",
                MezoErteke("165-E")
                + MezoErteke("167-E")
                + MezoErteke("168-E")
                + MezoErteke("173-E")
                + MezoErteke("175-E")
            );

            // 67-E receives the same sum as 176-E.
            LegyenAMezoErteke("67-E",
                MezoErteke("165-E")
                + MezoErteke("167-E")
                + MezoErteke("168-E")
                + MezoErteke("173-E")
                + MezoErteke("175-E")
            );

            // Row IV_13 totals the twelve monthly rows IV_1 to IV_12, column by column from A to
            // D.
            LegyenAMezoErteke("IV_13-A",
                MezoErteke("IV_1-A")
                + MezoErteke("IV_2-A")
                + MezoErteke("IV_3-A")
                + MezoErteke("IV_4-A")
                + MezoErteke("IV_5-A")
                + MezoErteke("IV_6-A")
                + MezoErteke("IV_7-A")
                + MezoErteke("IV_8-A")
                + MezoErteke("IV_9-A")
                + MezoErteke("IV_10-A")
                + MezoErteke("IV_11-A")
                + MezoErteke("IV_12-A")
            );

            LegyenAMezoErteke("IV_13-B",
                MezoErteke("IV_1-B")
                + MezoErteke("IV_2-B")
                + MezoErteke("IV_3-B")
                + MezoErteke("IV_4-B")
                + MezoErteke("IV_5-B")
                + MezoErteke("IV_6-B")
                + MezoErteke("IV_7-B")
                + MezoErteke("IV_8-B")
                + MezoErteke("IV_9-B")
                + MezoErteke("IV_10-B")
                + MezoErteke("IV_11-B")
                + MezoErteke("IV_12-B")
            );

            LegyenAMezoErteke("IV_13-C",
                MezoErteke("IV_1-C")
                + MezoErteke("IV_2-C")
                + MezoErteke("IV_3-C")
                + MezoErteke("IV_4-C")
                + MezoErteke("IV_5-C")
                + MezoErteke("IV_6-C")
                + MezoErteke("IV_7-C")
                + MezoErteke("IV_8-C")
                + MezoErteke("IV_9-C")
                + MezoErteke("IV_10-C")
                + MezoErteke("IV_11-C")
                + MezoErteke("IV_12-C")
            );

            LegyenAMezoErteke("IV_13-D",
                MezoErteke("IV_1-D")
                + MezoErteke("IV_2-D")
                + MezoErteke("IV_3-D")
                + MezoErteke("IV_4-D")
                + MezoErteke("IV_5-D")
                + MezoErteke("IV_6-D")
                + MezoErteke("IV_7-D")
                + MezoErteke("IV_8-D")
                + MezoErteke("IV_9-D")
                + MezoErteke("IV_10-D")
                + MezoErteke("IV_11-D")
                + MezoErteke("IV_12-D")
            );
        }

        /// <summary>
        /// A tag with no cell is silently ignored. A zero value is written as an empty cell unless
        /// NullaIsLatszik is true, so computed zeros appear blank.
        /// </summary>
        private void LegyenAMezoErteke(string mezoNev, decimal ertek, bool NullaIsLatszik = false)
        {
            var mezo = AdatokGridView.FindCellbyTag(mezoNev);
            if (mezo != null)
            {
                if (ertek == 0 && !NullaIsLatszik)
                {
                    mezo.Value = "";
                }
                else
                {
                    mezo.Value = ertek.toStringHu();
                }
            }
        }

        /// <summary>
        /// A tag with no cell counts as 0. Otherwise the cell's displayed text is converted with
        /// toDecimal, so blank totals written by LegyenAMezoErteke are read back through the same
        /// conversion.
        /// </summary>
        private decimal MezoErteke(string mezoNev)
        {
            decimal ertek = 0m;
            var mezo = AdatokGridView.FindCellbyTag(mezoNev);
            if (mezo != null)
            {
                ertek = mezo.FormattedValue.ToString().toDecimal();
            }
            return ertek;
        }

        /// <summary>
        /// Because this handler is attached, the grid shows no default error dialog. Cancel is set
        /// so the value that caused the data error is not committed.
        /// </summary>
        private void GridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }
        #endregion Eseménykezelők
    }
}
