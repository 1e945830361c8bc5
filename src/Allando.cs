namespace Ber
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Egy lista eleme: kód és szöveg; szövegként a kód
    /// </summary>
    public class ListBoxDataSource
    {
        public ListBoxDataSource(string azonosito, string megnevezes)
        {
            Azonosito = azonosito;
            Megnevezes = megnevezes;
        }

        public string Azonosito { get; private set; }

        public string Megnevezes { get; private set; }

        public static implicit operator string(ListBoxDataSource elem)
        {
            return elem == null ? null : elem.Azonosito;
        }

        public override string ToString()
        {
            return Azonosito;
        }
    }

    /// <summary>
    /// Kódlista: a leszármazott osztály statikus ListBoxDataSource mezői, felsorolási sorrendben
    /// </summary>
    public class AllandoLista : List<ListBoxDataSource>
    {
        public AllandoLista()
        {
            AddRange(GetType().GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.FieldType == typeof(ListBoxDataSource))
                .Select(f => (ListBoxDataSource)f.GetValue(null)));
        }

        /// <summary>
        /// A kódhoz tartozó szöveg; ismeretlen kódra üres
        /// </summary>
        public string KeresSzoveg(string kod)
        {
            var elem = this.FirstOrDefault(e => e.Azonosito == kod);
            return elem == null ? "" : elem.Megnevezes;
        }
    }

    /// <summary>
    /// A program állandói és kódlistái
    /// </summary>
    public static class Allando
    {
        public class MunkaidoTipus : AllandoLista
        {
            public static readonly ListBoxDataSource TeljesT = new ListBoxDataSource("T", "teljes");
            public static readonly ListBoxDataSource ReszR = new ListBoxDataSource("R", "rész");
        }
    }
}
