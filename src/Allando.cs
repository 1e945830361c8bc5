namespace Ber
{
    using System;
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

        /// <summary>
        /// A számfejtési év első napja
        /// </summary>
        public static DateTime EvElsoNapja
        {
            get { return new DateTime(Globalis.SzamfejtesiEvInt, 1, 1); }
        }

        /// <summary>
        /// A távollétek kódjai (TAVOK.TAVOKAZ)
        /// </summary>
        public enum Tavollet
        {
            Beteg_szabadsag_Penzben16 = 16,
            Fiz_szabadsag_Penzben17 = 17,
            Unnepnap_es_munkaszuneti_nap_ledolg18 = 18,
            Igazolt_tavollet19 = 19,
            Felmentesi2_tavollet20 = 20,
            Apak_munkaido_kedvezmenye21 = 21,
            Allasido22 = 22,
            Keresokepes_tavollet_unnep23 = 23
        }

        public enum Tavollettipus
        {
            Szabadság = Tavollet.Fiz_szabadsag_Penzben17
        }

        public class FoglalkoztatasJellege : AllandoLista
        {
            public static readonly ListBoxDataSource Ostermelo_Vallakozo1 = new ListBoxDataSource("1", "Őstermelő, vállalkozó");
            public static readonly ListBoxDataSource Alkalmazott2 = new ListBoxDataSource("2", "Alkalmazott");
            public static readonly ListBoxDataSource SzakmunkasTanulo3 = new ListBoxDataSource("3", "Szakmunkástanuló");
            public static readonly ListBoxDataSource Kozfoglalkoztatott4 = new ListBoxDataSource("4", "Közfoglalkoztatott");
            public static readonly ListBoxDataSource Egyeb5 = new ListBoxDataSource("5", "Egyéb jogviszony");
            public static readonly ListBoxDataSource EgyszerusitettFoglalkoztats6 = new ListBoxDataSource("6", "Egyszerűsített foglalkoztatás");
            public static readonly ListBoxDataSource Bedolgozo7 = new ListBoxDataSource("7", "Bedolgozó");
        }

        public class FoglalkoztatasModja : AllandoLista
        {
            public static readonly ListBoxDataSource FoFoglalkozas1 = new ListBoxDataSource("1", "Főfoglalkozású");
            public static readonly ListBoxDataSource MellekFoglalkozas2 = new ListBoxDataSource("2", "Mellékfoglalkozású");
            public static readonly ListBoxDataSource Nyugdijas3 = new ListBoxDataSource("3", "Nyugdíjas");
            public static readonly ListBoxDataSource KulfoldiSZMentes4 = new ListBoxDataSource("4", "Külföldi, biztosítás alól mentes");
        }

        public class NemRendszJelleg : AllandoLista
        {
            public static readonly ListBoxDataSource SzabadsagMegv5 = new ListBoxDataSource("5", "Szabadságmegváltás");
            public static readonly ListBoxDataSource TulvettSzabadsag7 = new ListBoxDataSource("7", "Túlvett szabadság");
        }

        public class BerfizetesModja : AllandoLista
        {
            public static readonly ListBoxDataSource Keszpenz1 = new ListBoxDataSource("1", "Készpénz");
            public static readonly ListBoxDataSource Atutalas2 = new ListBoxDataSource("2", "Átutalás");
        }

        public class BerezesiForma : AllandoLista
        {
            public static readonly ListBoxDataSource IdoesTelj2 = new ListBoxDataSource("2", "Idő- és teljesítménybér");
            public static readonly ListBoxDataSource Teljesitmeny3 = new ListBoxDataSource("3", "Teljesítménybér");
        }

        public class SzerzodesTipusaEgyebSzamf : AllandoLista
        {
            public static readonly ListBoxDataSource Felhasznalasi2 = new ListBoxDataSource("2", "Felhasználási szerződés");
        }

        public class KotelezoenFizetendoBer : AllandoLista
        {
            public static readonly ListBoxDataSource GarantalberminimumG = new ListBoxDataSource("G", "Garantált bérminimum");
        }

        public class VallalkozasTipusa : AllandoLista
        {
            public static readonly ListBoxDataSource Tarsas1 = new ListBoxDataSource("1", "Társas vállalkozás");
        }

        public class EgyebjutSzamitasiMod : AllandoLista
        {
            public static readonly ListBoxDataSource NemPenzbeni3 = new ListBoxDataSource("3", "Nem pénzbeni");
        }
    }
}
