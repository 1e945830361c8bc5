namespace Ber
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Kódlistából választó vezérlő: a lista elemei kód és szöveg párok, a kiválasztott elem kódja KivalasztottAzon
    /// </summary>
    public class ListaUserControl : UserControl
    {
        private readonly ComboBox comboBox = new ComboBox();
        private bool azonositoLatszik = true;

        public ListaUserControl()
        {
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Dock = DockStyle.Fill;
            comboBox.FormattingEnabled = true;
            comboBox.Format += (s, e) =>
            {
                var elem = (ListBoxDataSource)e.ListItem;
                e.Value = azonositoLatszik ? elem.Azonosito + " - " + elem.Megnevezes : elem.Megnevezes;
            };
            Controls.Add(comboBox);
            Height = comboBox.Height;
        }

        /// <summary>
        /// A kód látszik-e a szöveg előtt
        /// </summary>
        public bool AzonositoLatszik
        {
            get { return azonositoLatszik; }
            set
            {
                azonositoLatszik = value;
                ListaMegadas(comboBox.Items.Cast<ListBoxDataSource>().ToList());
            }
        }

        public void ListaMegadas(IEnumerable<ListBoxDataSource> lista)
        {
            string azon = KivalasztottAzon;
            comboBox.Items.Clear();
            comboBox.Items.AddRange(lista.ToArray());
            KivalasztottAzon = azon;
        }

        /// <summary>
        /// Lista egy lekérdezés soraiból: a kód és a szöveg a megnevezett tulajdonságok értéke
        /// </summary>
        public void ListaMegadas(IQueryable forras, string kulcsMezo, string szovegMezo)
        {
            var kulcs = forras.ElementType.GetProperty(kulcsMezo);
            var szoveg = forras.ElementType.GetProperty(szovegMezo);
            ListaMegadas(forras.Cast<object>().ToList()
                .Select(sor => new ListBoxDataSource(Convert.ToString(kulcs.GetValue(sor, null)), Convert.ToString(szoveg.GetValue(sor, null)))));
        }

        /// <summary>
        /// A kiválasztott elem kódja; üres, ha nincs kiválasztva semmi
        /// </summary>
        public string KivalasztottAzon
        {
            get
            {
                var elem = comboBox.SelectedItem as ListBoxDataSource;
                return elem == null ? "" : elem.Azonosito;
            }
            set
            {
                comboBox.SelectedItem = comboBox.Items.Cast<ListBoxDataSource>().FirstOrDefault(e => e.Azonosito == value);
            }
        }
    }
}
