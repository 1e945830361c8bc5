namespace Ber
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Számbeviteli mező: magyar formátumú szám ezres tagolással; a program által számolt (automatikus)
    /// érték mellett kézi érték is megadható
    /// </summary>
    public class CalcBox : TextBox
    {
        private static readonly CultureInfo hu = new CultureInfo("hu-HU");

        public CalcBox()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        /// <summary>
        /// A szám szövegként, tagolás nélkül; üres mezőre üres
        /// </summary>
        public string Value
        {
            get { return Text.Replace(" ", "").Replace("\u00a0", "").Replace('.', ','); }
        }

        /// <summary>
        /// A mező értéke; üres vagy hibás mezőre 0. Beállítva ez az automatikus érték is.
        /// </summary>
        public decimal ValueDecimal
        {
            get { return ValueDecimalUres ?? 0m; }
            set
            {
                ValueDecimal_Auto = value;
                Text = value.ToString("#,0.##", hu);
            }
        }

        /// <summary>
        /// A mező értéke; üres vagy hibás mezőre null
        /// </summary>
        public decimal? ValueDecimalUres
        {
            get
            {
                decimal szam;
                return decimal.TryParse(Value, NumberStyles.Number, hu, out szam) ? szam : (decimal?)null;
            }
        }

        /// <summary>
        /// A program által utoljára beállított érték
        /// </summary>
        public decimal ValueDecimal_Auto { get; private set; }

        /// <summary>
        /// Kézi érték: a mezőben ez látszik, az automatikus érték megmarad
        /// </summary>
        public decimal ValueDecimal_Kezi
        {
            set { Text = value.ToString("#,0.##", hu); }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && ",.- ".IndexOf(e.KeyChar) < 0)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnValidated(EventArgs e)
        {
            decimal? szam = ValueDecimalUres;
            if (szam != null)
            {
                Text = szam.Value.ToString("#,0.##", hu);
            }
            base.OnValidated(e);
        }
    }
}
