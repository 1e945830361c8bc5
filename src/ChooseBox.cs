/*
 * A one-character TextBox that accepts only letters listed in Valasztek or an empty value. Typing
 * a listed letter sets it directly. A space or a double click calls Kovetkezo, which steps to the
 * next letter and wraps around. With a single-letter Valasztek, the empty value is part of that
 * cycle.
 */
namespace Ber
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Választó mező: egy betű a Valasztek betűi közül ("IN": igen/nem, "X": jelölve vagy üres);
    /// szóköz vagy dupla kattintás a következőre lép
    /// </summary>
    public class ChooseBox : TextBox
    {
        public ChooseBox()
        {
            Valasztek = "IN";
            MaxLength = 1;
            // Upper casing makes typed and pasted letters match the uppercase letters in
            // Valasztek. A lowercase Valasztek would never match the upper-cased key in
            // OnKeyPress.
            CharacterCasing = CharacterCasing.Upper;
            TextAlign = HorizontalAlignment.Center;
            Width = 24;
        }

        public string Valasztek { get; set; }

        private void Kovetkezo()
        {
            string lehetosegek = Valasztek.Length == 1 ? Valasztek + " " : Valasztek;
            int hol = lehetosegek.IndexOf(Text == "" ? " " : Text, StringComparison.Ordinal);
            Text = lehetosegek[(hol + 1) % lehetosegek.Length].ToString().Trim();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char betu = char.ToUpper(e.KeyChar);
            if (!char.IsControl(betu))
            {
                // Handling every printable key stops the TextBox from inserting it itself, so
                // letters not in Valasztek are dropped. Control keys such as Backspace pass
                // through unchanged.
                e.Handled = true;
                if (betu == ' ')
                {
                    Kovetkezo();
                }
                else if (Valasztek.IndexOf(betu) >= 0)
                {
                    Text = betu.ToString();
                }
                // Selecting the single character lets the next key replace it despite MaxLength 1.
                SelectAll();
            }
            base.OnKeyPress(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            Kovetkezo();
            base.OnDoubleClick(e);
        }
    }
}
