/*
 * Builds the program's dialog boxes in code rather than through the standard MessageBox. Show lays
 * out an icon, a label wrapped to a measured size and a right-to-left button panel, then returns
 * the modal result cast to MsgBoxDialogResult. That cast keeps its meaning because that enum's
 * values equal the matching DialogResult values. The helper methods fix the icon and the buttons
 * for common cases. HourGlass swaps the mouse cursor for the lifetime of a using block.
 */
namespace Ber
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public enum MsgButtons
    {
        OK,
        YesNo
    }

    public enum MsgBoxIcon
    {
        Information,
        Question,
        Warning,
        Error
    }

    public enum MsgBoxAnimateStyle
    {
        FadeIn
    }

    public enum MsgBoxDialogResult
    {
        None = DialogResult.None,
        OK = DialogResult.OK,
        Yes = DialogResult.Yes,
        No = DialogResult.No
    }

    /// <summary>
    /// A program üzenetablakai: szöveg, ikon és gombok egy modális ablakban
    /// </summary>
    public static class MsgBox
    {
        /// <summary>
        /// A new form is built on every call and disposed by the using block once ShowDialog
        /// returns. AutoSize with GrowAndShrink lets the window fit its controls.
        /// </summary>
        public static MsgBoxDialogResult Show(string szoveg, string cim, MsgButtons gombok, MsgBoxIcon ikon,
            MessageBoxDefaultButton alapGomb = MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle animacio = MsgBoxAnimateStyle.FadeIn)
        {
            using (var ablak = new Form())
            {
                ablak.Text = cim;
                ablak.Name = "MsgBox";
                ablak.FormBorderStyle = FormBorderStyle.FixedDialog;
                ablak.StartPosition = FormStartPosition.CenterScreen;
                ablak.MinimizeBox = ablak.MaximizeBox = false;
                ablak.ShowInTaskbar = false;
                ablak.AutoSize = true;
                ablak.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                var ikonKep = new PictureBox
                {
                    Image = (ikon == MsgBoxIcon.Error ? SystemIcons.Error : ikon == MsgBoxIcon.Warning ? SystemIcons.Warning
                        : ikon == MsgBoxIcon.Question ? SystemIcons.Question : SystemIcons.Information).ToBitmap(),
                    Location = new Point(12, 12),
                    Size = new Size(32, 32)
                };
                var uzenetLabel = new Label { Name = "uzenetLabel", Text = szoveg, Location = new Point(56, 18) };
                // The label height comes from measuring the text wrapped at 500 pixels wide, so
                // long messages grow downward instead of widening the window.
                uzenetLabel.Size = TextRenderer.MeasureText(szoveg, uzenetLabel.Font, new Size(500, 0), TextFormatFlags.WordBreak);
                var gombPanel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Location = new Point(56, 60), Padding = new Padding(0, 0, 0, 8) };
                ablak.Controls.AddRange(new Control[] { ikonKep, uzenetLabel, gombPanel });
                // The button panel is placed on Load, 16 pixels below whichever is lower, the icon
                // or the label. For example, a label bottom of 80 and an icon bottom of 44 put the
                // buttons at 96.
                ablak.Load += (s, e) => gombPanel.Top = Math.Max(ikonKep.Bottom, uzenetLabel.Bottom) + 16;
                Button[] gombLista = gombok == MsgButtons.YesNo
                    ? new[] { new Button { Text = "Igen", DialogResult = DialogResult.Yes }, new Button { Text = "Nem", DialogResult = DialogResult.No } }
                    : new[] { new Button { Text = "OK", DialogResult = DialogResult.OK } };
                // Buttons are added in reverse because the panel flows right to left, so Igen ends
                // up to the left of Nem.
                for (int i = gombLista.Length - 1; i >= 0; i--)
                {
                    gombPanel.Controls.Add(gombLista[i]);
                }
                // Button2 picks the second button only when there are two; with the single OK
                // button the default falls back to index 0.
                int alap = alapGomb == MessageBoxDefaultButton.Button2 && gombLista.Length > 1 ? 1 : 0;
                ablak.AcceptButton = gombLista[alap];
                // Escape presses the last button: Nem for yes/no, OK otherwise.
                ablak.CancelButton = gombLista[gombLista.Length - 1];
                // Focus is set on Shown, once the window is visible, so the default button chosen
                // above holds the focus.
                ablak.Shown += (s, e) => gombLista[alap].Focus();
                return (MsgBoxDialogResult)ablak.ShowDialog();
            }
        }

        /// <summary>
        /// Delegates to the main Show, where the button captions follow from gombok.
        /// </summary>
        public static MsgBoxDialogResult Show(string szoveg, string cim, MsgButtons gombok, MsgBoxIcon ikon,
            MessageBoxDefaultButton alapGomb, MsgBoxAnimateStyle animacio, string gomb1, string gomb2, string gomb3)
        {
            return Show(szoveg, cim, gombok, ikon, alapGomb, animacio);
        }

        public static MsgBoxDialogResult Kerdes(string szoveg, string cim, MessageBoxDefaultButton alapGomb)
        {
            return Show(szoveg, cim, MsgButtons.YesNo, MsgBoxIcon.Question, alapGomb);
        }

        public static void Hiba(string szoveg, string cim)
        {
            Show(szoveg, cim, MsgButtons.OK, MsgBoxIcon.Error);
        }

        public static void Hiba(string szoveg, Exception ex)
        {
            // The exception message goes on a new line under the text, with the fixed title Hiba.
            Show(szoveg + Environment.NewLine + ex.Message, "Hiba", MsgButtons.OK, MsgBoxIcon.Error);
        }

        public static void Informacio(string szoveg, string cim)
        {
            Show(szoveg, cim, MsgButtons.OK, MsgBoxIcon.Information);
        }

        public static void Figyelmeztetes(string szoveg, string cim)
        {
            Show(szoveg, cim, MsgButtons.OK, MsgBoxIcon.Warning);
        }
    }

    /// <summary>
    /// Homokóra kurzor a using blokk végéig
    /// </summary>
    public class HourGlass : IDisposable
    {
        /// <summary>
        /// The cursor in effect before construction; Dispose puts it back.
        /// </summary>
        private readonly Cursor elozo;

        public HourGlass()
        {
            elozo = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = elozo;
        }
    }
}
