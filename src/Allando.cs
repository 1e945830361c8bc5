/*
 * Holds the program's code lists and a few year-dependent constants. Each nested list class
 * declares its entries as public static ListBoxDataSource fields. Creating an instance of that
 * class gathers those fields through reflection into a List, so the list and any direct field
 * reference share the same entry objects. Entries convert implicitly to their code string, so
 * other code can compare a stored code column directly with a field, for example sz.BERFIZMOD ==
 * Allando.BerfizetesModja.Atutalas2. The absence-code enums pin their numbers explicitly.
 */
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
        /// <summary>
        /// Both values are set only here and have private setters, so an entry cannot change after
        /// construction.
        /// </summary>
        public ListBoxDataSource(string azonosito, string megnevezes)
        {
            Azonosito = azonosito;
            Megnevezes = megnevezes;
        }

        public string Azonosito { get; private set; }

        public string Megnevezes { get; private set; }

        /// <summary>
        /// This conversion lets a string compare against an entry with the string == operator: a
        /// column holding "2" equals Allando.BerfizetesModja.Atutalas2. A null entry converts to
        /// null rather than throwing.
        /// </summary>
        public static implicit operator string(ListBoxDataSource elem)
        {
            return elem == null ? null : elem.Azonosito;
        }

        /// <summary>
        /// This returns the code, not the text, so anything that shows the object through ToString
        /// shows the code.
        /// </summary>
        public override string ToString()
        {
            return Azonosito;
        }
    }

    /// <summary>
    /// Kódlista: a leszármazott osztály (és ősei) statikus ListBoxDataSource mezői, felsorolási sorrendben
    /// </summary>
    public class AllandoLista : List<ListBoxDataSource>
    {
        /// <summary>
        /// GetType() returns the runtime subclass, so each nested list class gets its own fields
        /// without writing a constructor. FlattenHierarchy adds the public static fields of base
        /// classes, which is how MinJarulekAlapTagSzocho gets entries. The FieldType filter keeps
        /// only fields declared exactly as ListBoxDataSource; a static field of any other type is
        /// ignored. Every new instance repeats the reflection but adds the same shared entry
        /// objects.
        /// </summary>
        public AllandoLista()
        {
            AddRange(GetType().GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(f => f.FieldType == typeof(ListBoxDataSource))
                .Select(f => (ListBoxDataSource)f.GetValue(null)));
        }

        /// <summary>
        /// A kódhoz tartozó szöveg; ismeretlen kódra üres
        /// </summary>
        public string KeresSzoveg(string kod)
        {
            // The first entry with an equal code wins. A null code matches nothing, because no
            // entry here has a null code.
            var elem = this.FirstOrDefault(e => e.Azonosito == kod);
            // Example: new KilepesOk().KeresSzoveg("3") returns "Közös megegyezés", and "X"
            // returns "". For IskolaiVegzettseg or SZJAElsohazasKod, the empty code is itself a
            // declared entry, so KeresSzoveg("") returns that entry's text and not the empty
            // fallback.
            return elem == null ? "" : elem.Megnevezes;
        }
    }

    /// <summary>
    /// A program állandói és kódlistái
    /// </summary>
    public static class Allando
    {
        /// <summary>
        /// The codes run from 1 to 7. Other code compares jogviszony codes with these entries, for
        /// example to skip code 6 or to treat code 5 separately.
        /// </summary>
        public class FoglalkoztatasJellege : AllandoLista
        {
            public static readonly ListBoxDataSource Ostermelo_Vallakozo1 = new ListBoxDataSource("1", "Őstermelő, vállalkozó");
            public static readonly ListBoxDataSource Alkalmazott2 = new ListBoxDataSource("2", "Alkalmazott");
            public static readonly ListBoxDataSource SzakmunkasTanulo3 = new ListBoxDataSource("3", "Szakmunkástanuló");
            public static readonly ListBoxDataSource Kozfoglalkoztatott4 = new ListBoxDataSource("4", "Közfoglalkoztatott");
            public static readonly ListBoxDataSource Egyeb5 = new ListBoxDataSource("5", "Egyéb jogviszony");
            public static readonly ListBoxDataSource EgyszerusitettFoglalkoztatas6 = new ListBoxDataSource("6", "Egyszerűsített foglalkoztatás");
            public static readonly ListBoxDataSource Bedolgozo7 = new ListBoxDataSource("7", "Bedolgozó");
        }

        /// <summary>
        /// Like every list here, this class has no members of its own beyond the static entries, so
        /// new FoglalkoztatasModja() holds these four.
        /// </summary>
        public class FoglalkoztatasModja : AllandoLista
        {
            public static readonly ListBoxDataSource FoFoglalkozas1 = new ListBoxDataSource("1", "Főfoglalkozású");
            public static readonly ListBoxDataSource MellekFoglalkozas2 = new ListBoxDataSource("2", "Mellékfoglalkozású");
            public static readonly ListBoxDataSource Nyugdijas3 = new ListBoxDataSource("3", "Nyugdíjas");
            public static readonly ListBoxDataSource KulfoldiSZMentes4 = new ListBoxDataSource("4", "Külföldi, biztosítás alól mentes");
        }

        /// <summary>
        /// Payment method of a settlement. The monthly transfer list selects settlements whose code
        /// equals Atutalas2.
        /// </summary>
        public class BerfizetesModja : AllandoLista
        {
            public static readonly ListBoxDataSource Keszpenz1 = new ListBoxDataSource("1", "Készpénz");
            public static readonly ListBoxDataSource Atutalas2 = new ListBoxDataSource("2", "Átutalás");
        }

        /// <summary>
        /// The codes are single digits 1 to 3 stored as strings, not numbers.
        /// </summary>
        public class BerezesiForma : AllandoLista
        {
            public static readonly ListBoxDataSource Ido1 = new ListBoxDataSource("1", "Időbér");
            public static readonly ListBoxDataSource IdoesTelj2 = new ListBoxDataSource("2", "Idő- és teljesítménybér");
            public static readonly ListBoxDataSource Teljesitmeny3 = new ListBoxDataSource("3", "Teljesítménybér");
        }

        /// <summary>
        /// It uses the same codes N, M and G as MinJarulekAlap but is a separate class, so the two
        /// lists do not share entry objects.
        /// </summary>
        public class KotelezoenFizetendoBer : AllandoLista
        {
            public static readonly ListBoxDataSource NincsN = new ListBoxDataSource("N", "Nincs");
            public static readonly ListBoxDataSource MinimalberM = new ListBoxDataSource("M", "Minimálbér");
            public static readonly ListBoxDataSource GarantalberminimumG = new ListBoxDataSource("G", "Garantált bérminimum");
        }

        /// <summary>
        /// The codes are 0, 1 and 2. Code 0 is a real entry, so KeresSzoveg("0") returns its text
        /// and not the empty fallback.
        /// </summary>
        public class KoltsegelszamolasiNyilatkozat : AllandoLista
        {
            public static readonly ListBoxDataSource NincsNyil0 = new ListBoxDataSource("0", "Nincs nyilatkozat");
            public static readonly ListBoxDataSource Teteles1 = new ListBoxDataSource("1", "Tételes költségelszámolás");
            public static readonly ListBoxDataSource Koltseghanyad2 = new ListBoxDataSource("2", "10%-os költséghányad");
        }

        /// <summary>
        /// The codes are letters, so a comparison against this list must use "I" or "N", not
        /// numbers.
        /// </summary>
        public class SZJAFizetesModja : AllandoLista
        {
            public static readonly ListBoxDataSource IgenI = new ListBoxDataSource("I", "Adóelőleget levon");
            public static readonly ListBoxDataSource NemN = new ListBoxDataSource("N", "Adóelőleget nem von le");
        }

        /// <summary>
        /// Two letter codes, T and R.
        /// </summary>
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
            // The property builds a new DateTime on every read from the current
            // Globalis.SzamfejtesiEvInt, so it follows a change of the settlement year. A year
            // outside DateTime's range of 1 to 9999 throws ArgumentOutOfRangeException.
            get { return new DateTime(Globalis.SzamfejtesiEvInt, 1, 1); }
        }

        /// <summary>
        /// A számfejtési év utolsó napja
        /// </summary>
        public static DateTime EvUtolsoNapja
        {
            // December 31 exists in every year, so this constructor call depends only on the year
            // being in range.
            get { return new DateTime(Globalis.SzamfejtesiEvInt, 12, 31); }
        }

        /// <summary>
        /// A távollétek kódjai (TAVOK.TAVOKAZ)
        /// </summary>
        public enum Tavollet
        {
            /// <summary>
            /// The members have explicit values, so reordering or inserting members does not change
            /// the numbers that stored codes are matched against.
            /// </summary>
            Beteg_szabadsag_Penzben16 = 16,
            Fiz_szabadsag_Penzben17 = 17,
            Unnepnap_es_munkaszuneti_nap_ledolg18 = 18,
            Igazolt_tavollet19 = 19,
            Felmentesi2_tavollet20 = 20,
            Apak_munkaido_kedvezmenye21 = 21,
            Allasido22 = 22,
            Keresokepes_tavollet_unnep23 = 23
        }

        /// <summary>
        /// Its only member has the same underlying value as Tavollet.Fiz_szabadsag_Penzben17, so a
        /// cast through int moves between the two enums without changing the number.
        /// </summary>
        public enum Tavollettipus
        {
            Szabadság = Tavollet.Fiz_szabadsag_Penzben17
        }

        /// <summary>
        /// The codes are declared out of numeric order: 5, 7, then 4.
        /// </summary>
        public class NemRendszJelleg : AllandoLista
        {
            public static readonly ListBoxDataSource SzabadsagMegv5 = new ListBoxDataSource("5", "Szabadságmegváltás");
            public static readonly ListBoxDataSource TulvettSzabadsag7 = new ListBoxDataSource("7", "Túlvett szabadság");
            public static readonly ListBoxDataSource Jutalek4 = new ListBoxDataSource("4", "Jutalék");
        }

        /// <summary>
        /// This list has a single entry, so the list is never empty but offers only one choice.
        /// </summary>
        public class SzerzodesTipusaEgyebSzamf : AllandoLista
        {
            public static readonly ListBoxDataSource Felhasznalasi2 = new ListBoxDataSource("2", "Felhasználási szerződés");
        }

        /// <summary>
        /// The codes are 1 to 3, so KeresSzoveg("2") gives "Egyéni vállalkozó".
        /// </summary>
        public class VallalkozasTipusa : AllandoLista
        {
            public static readonly ListBoxDataSource Tarsas1 = new ListBoxDataSource("1", "Társas vállalkozás");
            public static readonly ListBoxDataSource Egyeni2 = new ListBoxDataSource("2", "Egyéni vállalkozó");
            public static readonly ListBoxDataSource Ostermelo3 = new ListBoxDataSource("3", "Őstermelő");
        }

        /// <summary>
        /// The declarations are not in numeric order, with code 3 declared before 1 and 2.
        /// </summary>
        public class EgyebjutSzamitasiMod : AllandoLista
        {
            public static readonly ListBoxDataSource NemPenzbeni3 = new ListBoxDataSource("3", "Nem pénzbeni");
            public static readonly ListBoxDataSource Osszevon1 = new ListBoxDataSource("1", "Összevonandó");
            public static readonly ListBoxDataSource NemOsszevon2 = new ListBoxDataSource("2", "Nem összevonandó");
        }

        /// <summary>
        /// The codes are 1 to 8, each with its own text.
        /// </summary>
        public class KilepesOk : AllandoLista
        {
            public static readonly ListBoxDataSource MunkavallaloiFelmondas1 = new ListBoxDataSource("1", "Munkavállalói felmondás");
            public static readonly ListBoxDataSource MunkaltatoiFelmondas2 = new ListBoxDataSource("2", "Munkáltatói felmondás");
            public static readonly ListBoxDataSource KozosMegegyezes3 = new ListBoxDataSource("3", "Közös megegyezés");
            public static readonly ListBoxDataSource Probaido4 = new ListBoxDataSource("4", "Próbaidő alatti megszüntetés");
            public static readonly ListBoxDataSource AzonnaliFelmondas5 = new ListBoxDataSource("5", "Azonnali hatályú felmondás");
            public static readonly ListBoxDataSource Nyugdij6 = new ListBoxDataSource("6", "Nyugdíjba vonulás");
            public static readonly ListBoxDataSource Halal7 = new ListBoxDataSource("7", "Elhalálozás");
            public static readonly ListBoxDataSource HatarozSzerzLejar8 = new ListBoxDataSource("8", "Határozott idejű szerződés lejárta");
        }

        /// <summary>
        /// The codes are 1 to 3.
        /// </summary>
        public class SzakmunkasTanJarulekFiz : AllandoLista
        {
            public static readonly ListBoxDataSource ElsoFelevtol1 = new ListBoxDataSource("1", "Első félévtől");
            public static readonly ListBoxDataSource MasodikFelevtol2 = new ListBoxDataSource("2", "Második félévtől");
            public static readonly ListBoxDataSource NemBiztositott3 = new ListBoxDataSource("3", "Nem biztosított");
        }

        /// <summary>
        /// The codes match the number of years in the text, from 1 to 3.
        /// </summary>
        public class SzakmunkasTanKikepIdeje : AllandoLista
        {
            public static readonly ListBoxDataSource Egyeves1 = new ListBoxDataSource("1", "Egy év");
            public static readonly ListBoxDataSource Keteves2 = new ListBoxDataSource("2", "Két év");
            public static readonly ListBoxDataSource Harom3 = new ListBoxDataSource("3", "Három év");
        }

        /// <summary>
        /// Two letter codes, A and T.
        /// </summary>
        public class TavolletiDijSzamMod : AllandoLista
        {
            public static readonly ListBoxDataSource AModszerA = new ListBoxDataSource("A", "Alapbér és pótlékátlag");
            public static readonly ListBoxDataSource TModszerT = new ListBoxDataSource("T", "Teljesítménybér átlaga");
        }

        /// <summary>
        /// This is the base class for MinJarulekAlapTagSzocho, so its three static fields also
        /// appear in that subclass's list through FlattenHierarchy.
        /// </summary>
        public class MinJarulekAlap : AllandoLista
        {
            public static readonly ListBoxDataSource NincsN = new ListBoxDataSource("N", "Nincs minimum");
            public static readonly ListBoxDataSource MinimalberM = new ListBoxDataSource("M", "Minimálbér");
            public static readonly ListBoxDataSource GarantaltG = new ListBoxDataSource("G", "Garantált bérminimum");
        }

        /// <summary>
        /// The class declares no fields, yet an instance holds the three MinJarulekAlap entries,
        /// the very same objects, because the base-class constructor reflects with
        /// FlattenHierarchy.
        /// </summary>
        public class MinJarulekAlapTagSzocho : MinJarulekAlap
        {
        }

        /// <summary>
        /// The codes are 1 to 5. Codes 3 and 4 also appear in EgyeniSZJAFizetesModja with shorter
        /// texts, so KeresSzoveg("3") depends on which list is asked.
        /// </summary>
        public class AdofizetesModja : AllandoLista
        {
            public static readonly ListBoxDataSource TAO1 = new ListBoxDataSource("1", "Társasági adó");
            public static readonly ListBoxDataSource SZJA2 = new ListBoxDataSource("2", "Személyi jövedelemadó");
            public static readonly ListBoxDataSource EVA3 = new ListBoxDataSource("3", "Egyszerűsített vállalkozói adó");
            public static readonly ListBoxDataSource KATA4 = new ListBoxDataSource("4", "Kisadózó vállalkozások tételes adója");
            public static readonly ListBoxDataSource KIVA5 = new ListBoxDataSource("5", "Kisvállalati adó");
        }

        /// <summary>
        /// Codes 3 and 4 repeat codes from AdofizetesModja, but these are separate entry objects
        /// with their own texts.
        /// </summary>
        public class EgyeniSZJAFizetesModja : AllandoLista
        {
            public static readonly ListBoxDataSource VallalSZJA1 = new ListBoxDataSource("1", "Vállalkozói SZJA");
            public static readonly ListBoxDataSource Atalanyado2 = new ListBoxDataSource("2", "Átalányadó");
            public static readonly ListBoxDataSource EVA3 = new ListBoxDataSource("3", "EVA");
            public static readonly ListBoxDataSource KATA4 = new ListBoxDataSource("4", "KATA");
        }

        /// <summary>
        /// Code 0 means there is no spouse or partner, and it is a real entry.
        /// </summary>
        public class HazastarsTipus : AllandoLista
        {
            public static readonly ListBoxDataSource Nincs0 = new ListBoxDataSource("0", "Nincs");
            public static readonly ListBoxDataSource Hazastars1 = new ListBoxDataSource("1", "Házastárs");
            public static readonly ListBoxDataSource Elettars2 = new ListBoxDataSource("2", "Élettárs");
        }

        /// <summary>
        /// The first entry has the empty string as its code, so an unset education value still
        /// resolves to a text through KeresSzoveg. The other codes are single digits from 0 to 9.
        /// </summary>
        public class IskolaiVegzettseg : AllandoLista
        {
            public static readonly ListBoxDataSource Ismeretlen = new ListBoxDataSource("", "Ismeretlen");
            public static readonly ListBoxDataSource Altalanos7o0 = new ListBoxDataSource("0", "8 általánosnál kevesebb");
            public static readonly ListBoxDataSource Altalanos1 = new ListBoxDataSource("1", "Általános iskola");
            public static readonly ListBoxDataSource Szakmunkas2 = new ListBoxDataSource("2", "Szakmunkásképző");
            public static readonly ListBoxDataSource SzakIskola3 = new ListBoxDataSource("3", "Szakiskola");
            public static readonly ListBoxDataSource Szakkozep4 = new ListBoxDataSource("4", "Szakközépiskola");
            public static readonly ListBoxDataSource Technikum5 = new ListBoxDataSource("5", "Technikum");
            public static readonly ListBoxDataSource Gimnazium6 = new ListBoxDataSource("6", "Gimnázium");
            public static readonly ListBoxDataSource KozepMeghSzakkepz7 = new ListBoxDataSource("7", "Középfokú végzettségre épülő szakképzés");
            public static readonly ListBoxDataSource Foiskola8 = new ListBoxDataSource("8", "Főiskola");
            public static readonly ListBoxDataSource Egyetem9 = new ListBoxDataSource("9", "Egyetem");
        }

        /// <summary>
        /// The codes are 1 to 4.
        /// </summary>
        public class EltartottMegosztasMod : AllandoLista
        {
            public static readonly ListBoxDataSource Nincs1 = new ListBoxDataSource("1", "Nincs megosztás");
            public static readonly ListBoxDataSource Osszeg2 = new ListBoxDataSource("2", "Összeg szerint");
            public static readonly ListBoxDataSource GyerekekSzama3 = new ListBoxDataSource("3", "Gyermekek száma szerint");
            public static readonly ListBoxDataSource OsszegSajatJogv4 = new ListBoxDataSource("4", "Összeg saját jogviszonyban");
        }

        /// <summary>
        /// Code 0 is a declared entry, so looking it up returns its text and not an empty string.
        /// </summary>
        public class EltartottTipus : AllandoLista
        {
            public static readonly ListBoxDataSource NemSzamit0 = new ListBoxDataSource("0", "Nem számít");
            public static readonly ListBoxDataSource Kedvezmenyezett1 = new ListBoxDataSource("1", "Kedvezményezett eltartott");
            public static readonly ListBoxDataSource Eltartott2 = new ListBoxDataSource("2", "Eltartott");
        }

        /// <summary>
        /// Only two codes are declared, 4 and 7, so lookups of any other code return an empty
        /// string.
        /// </summary>
        public class EltartottJogJogcim : AllandoLista
        {
            public static readonly ListBoxDataSource GyermekUtan4 = new ListBoxDataSource("4", "Gyermek után");
            public static readonly ListBoxDataSource Magzat7 = new ListBoxDataSource("7", "Magzat után");
        }

        /// <summary>
        /// Each code is a three-digit string taken from the entry's field name, for example "399";
        /// the codes are not consecutive.
        /// </summary>
        public class Egyebjut08Sor : AllandoLista
        {
            public static readonly ListBoxDataSource Sor_399 = new ListBoxDataSource("399", "Őstermelői tevékenység kifizetése");
            public static readonly ListBoxDataSource Sor_401 = new ListBoxDataSource("401", "Más tagállamban szerzett jövedelem");
            public static readonly ListBoxDataSource Sor_402 = new ListBoxDataSource("402", "EU személy tiszteletdíja");
            public static readonly ListBoxDataSource Sor_404 = new ListBoxDataSource("404", "EU személy ingatlan jövedelme");
        }

        /// <summary>
        /// Code 0 is the catch-all entry.
        /// </summary>
        public class BerpotlekJelleg : AllandoLista
        {
            public static readonly ListBoxDataSource Egyeb0 = new ListBoxDataSource("0", "Egyéb");
            public static readonly ListBoxDataSource Tulora1 = new ListBoxDataSource("1", "Túlóra");
            public static readonly ListBoxDataSource Muszakpotlek2 = new ListBoxDataSource("2", "Műszakpótlék");
        }

        public class TBKifizetoHely : AllandoLista
        {
            public static readonly ListBoxDataSource AltalanosI = new ListBoxDataSource("I", "Általános");
            public static readonly ListBoxDataSource NemN = new ListBoxDataSource("N", "Nem kifizetőhely");
        }

        /// <summary>
        /// This list has a single entry with code 0.
        /// </summary>
        public class SzakkephjVisszaigenyFeltKod : AllandoLista
        {
            public static readonly ListBoxDataSource Egyiksem0 = new ListBoxDataSource("0", "Egyik sem");
        }

        /// <summary>
        /// This list has a single entry with code 0.
        /// </summary>
        public class NyugdijKod08 : AllandoLista
        {
            public static readonly ListBoxDataSource NemReszesul0 = new ListBoxDataSource("0", "Nem részesül nyugellátásban");
        }

        /// <summary>
        /// Each entry's field name ends in its letter code: M, K or E.
        /// </summary>
        public class SZJAIgazolasTipus : AllandoLista
        {
            public static readonly ListBoxDataSource Munkaltatoi_M = new ListBoxDataSource("M", "Munkáltatói igazolás");
            public static readonly ListBoxDataSource Kifizetoi_K = new ListBoxDataSource("K", "Kifizetői igazolás");
            public static readonly ListBoxDataSource Egyeb_E = new ListBoxDataSource("E", "Egyéb igazolás");
        }

        /// <summary>
        /// This list has a single entry with code E.
        /// </summary>
        public class SZJASzolgaltatasJelleg : AllandoLista
        {
            public static readonly ListBoxDataSource Eredeti_E = new ListBoxDataSource("E", "Eredeti");
        }

        /// <summary>
        /// This list has a single entry with code 1.
        /// </summary>
        public class SZJAK91Jogviszony : AllandoLista
        {
            public static readonly ListBoxDataSource SZJAK91_Szemelyes_1 = new ListBoxDataSource("1", "Személyes közreműködés");
        }

        /// <summary>
        /// Az első házasok kedvezményének havi kódja; nem jogosult hónapban üres
        /// </summary>
        public class SZJAElsohazasKod : AllandoLista
        {
            /// <summary>
            /// The empty code is the entry for months without entitlement, so an empty stored value
            /// and this entry compare equal through the implicit string conversion.
            /// </summary>
            public static readonly ListBoxDataSource NemJogosult = new ListBoxDataSource("", "Nem jogosult");
            public static readonly ListBoxDataSource TeljesEn1 = new ListBoxDataSource("1", "Teljes összeg, saját maga");
            public static readonly ListBoxDataSource TeljesO2 = new ListBoxDataSource("2", "Teljes összeg, a házastárs");
            public static readonly ListBoxDataSource Megosztva3 = new ListBoxDataSource("3", "Megosztva");
        }
    }
}
