/*
 * Event handlers for a tabbed data-entry form that fills and checks the fields of a
 * SzemelySZJAAdat record (the adat field). Yes/no ChooseBoxes switch whole tab pages (text "I") or
 * groups of controls (text "X") between enabled and disabled. Validating handlers report bad tax
 * numbers, account numbers and grid codes through errorProviderAll, or through a cell's ErrorText.
 * Validated handlers derive total boxes from the input boxes, and TextChanged handlers check those
 * totals against caps. When the form is shown, MegjelentEvent re-runs the derivations and then
 * restores any stored total from adat that differs from the recomputed one.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Ber
{
    public partial class SZJAAdatszolgaltatasAdatlapForm : OsForm
    {
        /// <summary>
        /// Starts as null and is dereferenced in SZJAAdatszolgaltatasAdatlapForm_MegjelentEvent, so
        /// it must be assigned before that handler runs, or a NullReferenceException follows.
        /// </summary>
        private SzemelySZJAAdat adat = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Controls of the tab pages that the handlers below enable, disable, validate or fill with
        /// derived totals.
        /// </summary>
        private System.Windows.Forms.TabPage AdoelszamolasPage;
        private CalcBox N08_MegElszLevontCalcBox;
        private CalcBox N08_OsszBehajtCalcBox;
        private CalcBox N08_OsszLevontCalcBox;
        private CalcBox N08_493CalcBox;
        private GridViewControl GridView08;
        /// <summary>
        /// The Index of this column and of BEHAJTANDO_08 picks which cells of GridView08 are summed
        /// in N08OsszegekKiszamol.
        /// </summary>
        private DataGridViewTextBoxColumn LEVONT_08;
        private DataGridViewTextBoxColumn BEHAJTANDO_08;
        private System.Windows.Forms.TabPage M29_2tabPage;
        private ChooseBox M29_nyugmegsz_nemTagja_ChBox;
        private System.Windows.Forms.TextBox M29_nyugmegsz_PenzterNeve_TextBox;
        private CalcBox M29_nyugmegsz_osszevont_adoalap_osszeg_CalcBox;
        private CalcBox M29_nyugmegsz_kifizeztes_CalcBox;
        private ChooseBox M29_onk_nemTagja_ChBox;
        private System.Windows.Forms.TextBox M29_onk_penzterNeve_TextBox;
        private CalcBox M29_onk_osszevont_adoalap_osszeg_CalcBox;
        private CalcBox M29_onk_biztpenzt_egyut_osszeg_CalcBox;
        private CalcBox M29_onk_egbizt_prev_10_CalcBox;
        private CalcBox M29_onk_egbizt_lekot_10_CalcBox;
        private CalcBox M29_onk_egbizt_befiz_20_CalcBox;
        private CalcBox M29_onk_befiz_20_CalcBox;
        private System.Windows.Forms.MaskedTextBox M29_nyugmegsz_PenztarSzmalaszam_TextBox;
        private System.Windows.Forms.MaskedTextBox M29_nyugmegsz_PenztarAdoszam_TextBox;
        private System.Windows.Forms.MaskedTextBox M29_onk_penztarSzmalaszam_TextBox;
        private System.Windows.Forms.MaskedTextBox M29_onk_penztarAdoszam_TextBox;
        private System.Windows.Forms.TabPage M29TabPage;
        private GridViewControl ElsoHazasokGridView;
        /// <summary>
        /// PageNextButton_Click steps through the pages of this control in their index order.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;
        private ChooseBox VanOnkentesPenztarChBox;
        private ChooseBox VanMegszuntNyugdijpChBox;
        private System.Windows.Forms.TabPage M29_3tabPage;
        private System.Windows.Forms.TextBox M29_nyugszerz_SzerzSzamTextBox;
        private System.Windows.Forms.TextBox M29_nyugszerz_penzterNeve_TextBox;
        private System.Windows.Forms.MaskedTextBox M29_nyugszerz_penztarSzmalaszam_TextBox;
        private System.Windows.Forms.MaskedTextBox M29_nyugszerz_penztarAdoszam_TextBox;
        private CalcBox M29_nyugszerz_osszevont_adoalap_CalcBox;
        private ChooseBox VanNyugbiztSzerzChBox;
        private CalcBox M29_nyugszerz_befiz20_CalcBox;
        private ChooseBox MgOstermeloChBox;
        private CalcBox M29_mgost_15EHOBefizCalcBox;
        private CalcBox M29_mgost_15EHOAlapCalcBox;
        private ChooseBox M29_mgost_atalanyadozasChBox;
        private CalcBox M29_mgost_jarulekalapCalcBox;
        private CalcBox M29_mgost_tamogatasEgyebCalcBox;
        private CalcBox M29_mgost_tamogatasTeruletCalcBox;
        private CalcBox M29_mgost_koltsegCalcBox;
        private CalcBox M29_mgost_BevetelCalcBox;
        private System.Windows.Forms.MaskedTextBox M29_mgost_IgszTextBox;
        private System.Windows.Forms.MaskedTextBox M29_mgost_CsalGazdSzamTextBox;
        private System.Windows.Forms.TextBox M29_nyugszerz_adozoBanknev_TextBox;
        private System.Windows.Forms.MaskedTextBox M29_nyugszerz_adozoSzmalaszam_TextBox;
        private CalcBox M29_SzemelyiKedvCalcBox;
        private ChooseBox MunkaltatoiElszamolasChBox;
        private CalcBox M29_ElsoHazasKedvCalcBox;

        /// <summary>
        /// Only the exact, case-sensitive text "I" enables the four dependent pages. Any other
        /// text, including empty or "i", disables them, and disabling a TabPage also disables every
        /// control on it. e.Cancel is never set, so focus always moves on.
        /// </summary>
        private void MunkaltatoiElszamolasChBox_Validating(object sender, CancelEventArgs e)
        {
            if (MunkaltatoiElszamolasChBox.Text == "I")
            {
                M29TabPage.Enabled = M29_2tabPage.Enabled = M29_3tabPage.Enabled = AdoelszamolasPage.Enabled = true;
            }
            else
            {
                M29TabPage.Enabled = M29_2tabPage.Enabled = M29_3tabPage.Enabled = AdoelszamolasPage.Enabled = false;
            }

        }

        /// <summary>
        /// Moves to the next tab and stays put on the last one. With 5 tabs at index 2 the result
        /// is (2+1)%5 = 3. Because index 4 returns early, the modulo never wraps back to 0 here.
        /// </summary>
        private void PageNextButton_Click(object sender, EventArgs e)
        {
            // nem léptetünk semmit, ha utoljára vagyunk
            if (tabControl.SelectedIndex == tabControl.TabCount - 1) return;

            // léptetünk
            tabControl.SelectedIndex = (tabControl.SelectedIndex + 1) % tabControl.TabCount;
        }


        /// <summary>
        /// Shared by the tax-ID MaskedTextBoxes, so the control is taken from sender. Empty text
        /// counts as valid. Any other text must pass Segedeszkoz.AdoAzonositoEllenorzes. The date
        /// filled into dT through ref is not used. Only an error icon is set and e.Cancel stays
        /// false, so the user can leave a wrong value.
        /// </summary>
        private void AdoazonTextBox_Validating(object sender, CancelEventArgs e)
        {
            DateTime dT = default(DateTime);
            // ha az adóazonosító nem helyes
            if ((sender as MaskedTextBox).Text != "" && !Segedeszkoz.AdoAzonositoEllenorzes((sender as MaskedTextBox).Text, ref dT))
            {
                errorProviderAll.SetError(sender as MaskedTextBox, "Hibás azonosító");
            }
            else
            {
                // An empty message clears the error icon left by an earlier failed check.
                errorProviderAll.SetError(sender as MaskedTextBox, "");
            }
        }

        /// <summary>
        /// Sums the four contribution boxes into the combined box, for example 100000 + 20000 +
        /// 10000 + 5000 = 135000. That total is then copied unchanged into the summary tax-base
        /// box. If writing ValueDecimal changes a box's text, the TextChanged handlers further down
        /// check both boxes against the 150000 cap.
        /// </summary>
        private void M29_OnkentesPenztar_CalcBox_Validated(object sender, EventArgs e)
        {
            // Önkéntes pénztárnál: biztPenztPénztönkBefizetés + egbizt_befiz_20 + egbizt_lekot_10 + egbizt_prev_10
            M29_onk_biztpenzt_egyut_osszeg_CalcBox.ValueDecimal = M29_onk_befiz_20_CalcBox.ValueDecimal + M29_onk_egbizt_befiz_20_CalcBox.ValueDecimal
                                                                  + M29_onk_egbizt_lekot_10_CalcBox.ValueDecimal + M29_onk_egbizt_prev_10_CalcBox.ValueDecimal;

            // Reads the combined box just written above, so the two assignments must stay in this
            // order.
            M29_onk_osszevont_adoalap_osszeg_CalcBox.ValueDecimal = M29_onk_biztpenzt_egyut_osszeg_CalcBox.ValueDecimal;

        }

        /// <summary>
        /// Every non-passing number is flagged, and whether empty text passes is left to
        /// Segedeszkoz.AdoszamEllenorzes. Like the tax-ID check, it only sets or clears an icon and
        /// never cancels focus change.
        /// </summary>
        private void PenztarAdoszam_TextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!Segedeszkoz.AdoszamEllenorzes((sender as MaskedTextBox).Text, true))
            {
                errorProviderAll.SetError(sender as MaskedTextBox, "Hibás adószám!");
            }
            else
            {
                errorProviderAll.SetError(sender as MaskedTextBox, "");
            }
        }




        // 08. Egyéb munkabérből levonásai
        private void GridView08_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Recomputes all three totals after any edited cell has been validated, so the totals
            // follow every cell change.
            N08OsszegekKiszamol();
        }

        // összegek
        private void  N08OsszegekKiszamol()
        {
            // Both totals are reset before summing, so repeated calls do not add onto the previous
            // result.
            N08_OsszLevontCalcBox.ValueDecimal = decimal.Zero;
            N08_OsszBehajtCalcBox.ValueDecimal = decimal.Zero;
            // Walks every row of the grid. Each cell's FormattedValue string is converted by
            // Segedeszkoz.toDecimal, so the totals depend on how that helper treats empty or
            // non-numeric text.
            foreach (DataGridViewRow r in GridView08.Rows)
            {
                N08_OsszLevontCalcBox.ValueDecimal += Segedeszkoz.toDecimal(r.Cells[LEVONT_08.Index].FormattedValue.ToString());
                N08_OsszBehajtCalcBox.ValueDecimal += Segedeszkoz.toDecimal(r.Cells[BEHAJTANDO_08.Index].FormattedValue.ToString());
            }
            // The remaining amount is the 493 box minus the withheld total. For example, rows of
            // 1000 and 2500 give 3500, and with 5000 in N08_493CalcBox the result is 1500. A
            // withheld total above that box's value gives a negative result.
            N08_MegElszLevontCalcBox.ValueDecimal = N08_493CalcBox.ValueDecimal - N08_OsszLevontCalcBox.ValueDecimal;
        }

        /// <summary>
        /// Runs ValidateControl on the voluntary-fund and closed-fund input boxes so their derived
        /// summary boxes are recomputed. Each summary box is then compared with the stored value in
        /// adat. Where they differ, for example a recomputed 135000 against a stored 120000, the
        /// stored value is written back through ValueDecimal_Kezi. This keeps a saved value that
        /// differs from the computed one.
        /// </summary>
        private void SZJAAdatszolgaltatasAdatlapForm_MegjelentEvent()
        {
            ValidateControl(M29_onk_befiz_20_CalcBox);
            if (M29_onk_osszevont_adoalap_osszeg_CalcBox.ValueDecimal != adat.M29_onk_osszevont_adoalap_osszeg)
            {
                M29_onk_osszevont_adoalap_osszeg_CalcBox.ValueDecimal_Kezi = adat.M29_onk_osszevont_adoalap_osszeg;
            }
            // The same recompute-then-restore step for the closed-fund box. The order matters
            // because the restore must come after the Validated handler has overwritten the
            // summary box.
            ValidateControl(M29_nyugmegsz_kifizeztes_CalcBox);
            if (M29_nyugmegsz_osszevont_adoalap_osszeg_CalcBox.ValueDecimal != adat.M29_nyugmegsz_osszevont_adoalap_osszeg)
            {
                M29_nyugmegsz_osszevont_adoalap_osszeg_CalcBox.ValueDecimal_Kezi = adat.M29_nyugmegsz_osszevont_adoalap_osszeg;
            }
        }

        /// <summary>
        /// Read-only cells are skipped. An editable cell is accepted when it is empty or equals one
        /// of the four Allando.SZJAElsohazasKod codes, compared as exact strings. Any other value
        /// gets ErrorText, but e.Cancel is not set, so the edit still commits and only the cell's
        /// error icon marks it.
        /// </summary>
        private void ElsoHazasGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!ElsoHazasokGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
            {
                if (e.FormattedValue.ToString() != "" &&
                                    e.FormattedValue.ToString() != (string)Allando.SZJAElsohazasKod.NemJogosult &&
                                    e.FormattedValue.ToString() != (string)Allando.SZJAElsohazasKod.TeljesEn1 &&
                                    e.FormattedValue.ToString() != (string)Allando.SZJAElsohazasKod.TeljesO2 &&
                                    e.FormattedValue.ToString() != (string)Allando.SZJAElsohazasKod.Megosztva3)
                {
                    ElsoHazasokGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "érvénytelen érték!";
                }
                else
                {
                    ElsoHazasokGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
                }
            }
        }

        // Biztosítói nyugdíjpénztár beolvasás
        private void VanMegszuntNyugdijpChBox_TextChanged(object sender, EventArgs e)
        {
            // The exact text "X" enables all six closed-fund controls. Any other text, including
            // empty, disables them, and their values are left as they are.
            if(VanMegszuntNyugdijpChBox.Text == "X")
            {
                M29_nyugmegsz_kifizeztes_CalcBox.Enabled = true;
                M29_nyugmegsz_osszevont_adoalap_osszeg_CalcBox.Enabled = true;
                M29_nyugmegsz_PenzterNeve_TextBox.Enabled = true;
                M29_nyugmegsz_PenztarAdoszam_TextBox.Enabled = true;
                M29_nyugmegsz_PenztarSzmalaszam_TextBox.Enabled = true;
                M29_nyugmegsz_nemTagja_ChBox.Enabled = true;
            }
            else
            {
                M29_nyugmegsz_kifizeztes_CalcBox.Enabled = false;
                M29_nyugmegsz_osszevont_adoalap_osszeg_CalcBox.Enabled = false;
                M29_nyugmegsz_PenzterNeve_TextBox.Enabled = false;
                M29_nyugmegsz_PenztarAdoszam_TextBox.Enabled = false;
                M29_nyugmegsz_PenztarSzmalaszam_TextBox.Enabled = false;
                M29_nyugmegsz_nemTagja_ChBox.Enabled = false;
            }
        }

        /// <summary>
        /// Amounts up to and including 300000 clear the error and are copied into the summary
        /// tax-base box. For example, 250000 is copied. 350000 shows the error, and the summary box
        /// keeps whatever it held before.
        /// </summary>
        private void M29_nyugmegsz_kifizeztes_CalcBox_Validated(object sender, EventArgs e)
        {
            if (M29_nyugmegsz_kifizeztes_CalcBox.ValueDecimal > 300000)
            {
                errorProviderAll.SetError(M29_nyugmegsz_kifizeztes_CalcBox, "Max. 300 000 Ft");
            }
            else
            {
                errorProviderAll.SetError(M29_nyugmegsz_kifizeztes_CalcBox, "");
                M29_nyugmegsz_osszevont_adoalap_osszeg_CalcBox.ValueDecimal = M29_nyugmegsz_kifizeztes_CalcBox.ValueDecimal;
            }
        }

        // Önkéntes pénztári beolvasás
        private void VanOnkentesPenztarChBox_TextChanged(object sender, EventArgs e)
        {
            // "X" enables the ten voluntary-fund controls, including the two derived total boxes.
            // Any other text disables them all without clearing their values.
            if (VanOnkentesPenztarChBox.Text == "X")
            {
                M29_onk_befiz_20_CalcBox.Enabled = true;
                M29_onk_egbizt_befiz_20_CalcBox.Enabled = true;
                M29_onk_egbizt_lekot_10_CalcBox.Enabled = true;
                M29_onk_egbizt_prev_10_CalcBox.Enabled = true;
                M29_onk_biztpenzt_egyut_osszeg_CalcBox.Enabled = true;
                M29_onk_osszevont_adoalap_osszeg_CalcBox.Enabled = true;
                M29_onk_penzterNeve_TextBox.Enabled = true;
                M29_onk_penztarAdoszam_TextBox.Enabled = true;
                M29_onk_penztarSzmalaszam_TextBox.Enabled = true;
                M29_onk_nemTagja_ChBox.Enabled = true;
            }
            else
            {
                M29_onk_befiz_20_CalcBox.Enabled = false;
                M29_onk_egbizt_befiz_20_CalcBox.Enabled = false;
                M29_onk_egbizt_lekot_10_CalcBox.Enabled = false;
                M29_onk_egbizt_prev_10_CalcBox.Enabled = false;
                M29_onk_biztpenzt_egyut_osszeg_CalcBox.Enabled = false;
                M29_onk_osszevont_adoalap_osszeg_CalcBox.Enabled = false;
                M29_onk_penzterNeve_TextBox.Enabled = false;
                M29_onk_penztarAdoszam_TextBox.Enabled = false;
                M29_onk_penztarSzmalaszam_TextBox.Enabled = false;
                M29_onk_nemTagja_ChBox.Enabled = false;
            }

        }

        // Biztosítói nyugdíjbiztosításra befizetett
        private void VanNyugbiztSzerzChBox_TextChanged(object sender, EventArgs e)
        {
            // Enables or disables the eight pension-insurance controls as a group, using the same
            // "X" rule.
            if (VanNyugbiztSzerzChBox.Text == "X")
            {
                M29_nyugszerz_befiz20_CalcBox.Enabled = true;
                M29_nyugszerz_osszevont_adoalap_CalcBox.Enabled = true;
                M29_nyugszerz_penzterNeve_TextBox.Enabled = true;
                M29_nyugszerz_penztarAdoszam_TextBox.Enabled = true;
                M29_nyugszerz_penztarSzmalaszam_TextBox.Enabled = true;
                M29_nyugszerz_SzerzSzamTextBox.Enabled = true;
                M29_nyugszerz_adozoSzmalaszam_TextBox.Enabled = true;
                M29_nyugszerz_adozoBanknev_TextBox.Enabled = true;
            }
            else
            {
                M29_nyugszerz_befiz20_CalcBox.Enabled = false;
                M29_nyugszerz_osszevont_adoalap_CalcBox.Enabled = false;
                M29_nyugszerz_penzterNeve_TextBox.Enabled = false;
                M29_nyugszerz_penztarAdoszam_TextBox.Enabled = false;
                M29_nyugszerz_penztarSzmalaszam_TextBox.Enabled = false;
                M29_nyugszerz_SzerzSzamTextBox.Enabled = false;
                M29_nyugszerz_adozoSzmalaszam_TextBox.Enabled = false;
                M29_nyugszerz_adozoBanknev_TextBox.Enabled = false;
            }

        }

        /// <summary>
        /// Copies the payment into the summary tax-base box one to one, with no cap check in this
        /// handler.
        /// </summary>
        private void M29_nyugszerz_befiz20_CalcBox_Validated(object sender, EventArgs e)
        {
            M29_nyugszerz_osszevont_adoalap_CalcBox.ValueDecimal = M29_nyugszerz_befiz20_CalcBox.ValueDecimal;
        }

        // Mezőgazdasági őstermelő
        private void MgOstermeloChBox_TextChanged(object sender, EventArgs e)
        {
            // Enables or disables the ten primary-producer controls, using the same "X" rule.
            if (MgOstermeloChBox.Text == "X")
            {
                M29_mgost_BevetelCalcBox.Enabled = true;
                M29_mgost_koltsegCalcBox.Enabled = true;
                M29_mgost_tamogatasTeruletCalcBox.Enabled = true;
                M29_mgost_tamogatasEgyebCalcBox.Enabled = true;
                M29_mgost_jarulekalapCalcBox.Enabled = true;
                M29_mgost_atalanyadozasChBox.Enabled = true;
                M29_mgost_15EHOAlapCalcBox.Enabled = true;
                M29_mgost_15EHOBefizCalcBox.Enabled = true;
                M29_mgost_IgszTextBox.Enabled = true;
                M29_mgost_CsalGazdSzamTextBox.Enabled = true;
            }
            else
            {
                M29_mgost_BevetelCalcBox.Enabled = false;
                M29_mgost_koltsegCalcBox.Enabled = false;
                M29_mgost_tamogatasTeruletCalcBox.Enabled = false;
                M29_mgost_tamogatasEgyebCalcBox.Enabled = false;
                M29_mgost_jarulekalapCalcBox.Enabled = false;
                M29_mgost_atalanyadozasChBox.Enabled = false;
                M29_mgost_15EHOAlapCalcBox.Enabled = false;
                M29_mgost_15EHOBefizCalcBox.Enabled = false;
                M29_mgost_IgszTextBox.Enabled = false;
                M29_mgost_CsalGazdSzamTextBox.Enabled = false;
            }

        }


        /// <summary>
        /// Shared by the account-number MaskedTextBoxes. The check and the error reporting are left
        /// to SzamlaszamValidalas, with errorProviderAll as the target.
        /// </summary>
        private void Szamlaszam_TextBox_Validating(object sender, CancelEventArgs e)
        {
            SzamlaszamValidalas(sender as MaskedTextBox, errorProviderAll, true);
        }

        private void M29_onk_biztpenzt_egyut_osszeg_CalcBox_TextChanged(object sender, EventArgs e)
        {
            // This compares the displayed ValueDecimal with the cap. A value of exactly 150000
            // passes, and 150001 is flagged.
            if (M29_onk_biztpenzt_egyut_osszeg_CalcBox.ValueDecimal > 150000)
            {
                errorProviderAll.SetError(M29_onk_biztpenzt_egyut_osszeg_CalcBox, "Max. 150 000 Ft!");
            }
            else
            {
                errorProviderAll.SetError(M29_onk_biztpenzt_egyut_osszeg_CalcBox, "");
            }
        }

        private void M29_onk_osszevont_adoalap_osszeg_CalcBox_TextChanged(object sender, EventArgs e)
        {
            // This compares ValueDecimal_Auto rather than ValueDecimal, unlike the handler above.
            // So the check follows the box's automatic value even when a different value was set
            // through ValueDecimal_Kezi.
            if (M29_onk_osszevont_adoalap_osszeg_CalcBox.ValueDecimal_Auto > 150000)
            {
                errorProviderAll.SetError(M29_onk_osszevont_adoalap_osszeg_CalcBox, "Max. 150 000 Ft!");
            }
            else
            {
                errorProviderAll.SetError(M29_onk_osszevont_adoalap_osszeg_CalcBox, "");
            }
        }

        private void M29_SzemelyiKedvCalcBox_Leave(object sender, EventArgs e)
        {
            // Only warns through a message box when focus leaves the box. A value above 66600 is
            // kept, and no error icon is set.
            if (M29_SzemelyiKedvCalcBox.ValueDecimal > 66600)
            {
                MsgBox.Figyelmeztetes("A beírt érték meghaladja a személyi kedvezmény összegének maximumát!", "Figyelem");
            }
        }

        private void M29_ElsoHazasKedvCalcBox_Enter(object sender, EventArgs e)
        {
            // Shows the hint just below the box, because the y offset equals the box's own Height.
            // The hint is shown each time the box gains focus.
            toolTip.Show("Ha üres, akkor az M29 és az adóelszámolás az M30-ban megadott értéket használja, " +
                           "ha ki van töltve, akkor ezt az összeget. ", M29_ElsoHazasKedvCalcBox, 0, M29_ElsoHazasKedvCalcBox.Height);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose (disposing true) and only if the
            // container was created. base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
