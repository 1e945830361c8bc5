namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    public static class Segedeszkoz
    {
        /// <summary>
        /// A program mappája, ahol az adatfájlok vannak
        /// </summary>
        public static string ProgramMappa
        {
            get { return Path.GetDirectoryName(typeof(Segedeszkoz).Assembly.Location); }
        }

        /// <summary>
        /// A számfejtési év hónapjának első napja
        /// </summary>
        public static DateTime HonapEleje(int honap)
        {
            return HonapEleje(honap, null);
        }

        /// <summary>
        /// Az év hónapjának első napja; év nélkül a számfejtési évé
        /// </summary>
        public static DateTime HonapEleje(int honap, int? ev)
        {
            return new DateTime(ev ?? Globalis.SzamfejtesiEvInt, honap, 1);
        }

        /// <summary>
        /// A számfejtési év hónapjának utolsó napja
        /// </summary>
        public static DateTime HonapVege(int honap)
        {
            return HonapEleje(honap).AddMonths(1).AddDays(-1);
        }

        /// <summary>
        /// Dátum szövegből; üres vagy hibás szövegre null
        /// </summary>
        public static DateTime? DatumStringbol(string szoveg)
        {
            DateTime datum;
            return DateTime.TryParse(szoveg, out datum) ? datum : (DateTime?)null;
        }

        /// <summary>
        /// Egész szám szövegből; hibás szövegre 0
        /// </summary>
        public static int toInt(string szoveg)
        {
            int szam;
            return int.TryParse(szoveg, out szam) ? szam : 0;
        }

        public static bool tryToDecimal(string szoveg)
        {
            decimal szam;
            return decimal.TryParse(szoveg, NumberStyles.Number, CultureInfo.CurrentCulture, out szam);
        }

        /// <summary>
        /// Szám szövegből; hibás szövegre 0
        /// </summary>
        public static decimal toDecimal(string szoveg)
        {
            decimal szam;
            return decimal.TryParse(szoveg, NumberStyles.Number, CultureInfo.CurrentCulture, out szam) ? szam : 0;
        }

        /// <summary>
        /// Adóazonosító jel: 10 jegy, 8-as kezdettel, a 2-6. jegy a születés napja 1867.01.01-től, a 10. jegy
        /// az első kilenc jegy helyiértékkel szorzott összegének 11-es maradéka; jó jelnél a születési dátumot adja
        /// </summary>
        public static bool AdoAzonositoEllenorzes(string adoazon, ref DateTime szuletesiDatum)
        {
            if (adoazon == null || !Regex.IsMatch(adoazon, @"^8\d{9}$"))
            {
                return false;
            }
            int osszeg = 0;
            for (int i = 0; i < 9; i++)
            {
                osszeg += (adoazon[i] - '0') * (i + 1);
            }
            if (osszeg % 11 != adoazon[9] - '0')
            {
                return false;
            }
            szuletesiDatum = new DateTime(1867, 1, 1).AddDays(int.Parse(adoazon.Substring(1, 5)));
            return true;
        }

        /// <summary>
        /// Adószám (12345678-1-12): 11 jegy, a 8. jegy a törzsszám első hét jegyének 9, 7, 3, 1 súlyú ellenőrző jegye;
        /// jegyek nélkül akkor jó, ha lehet üres
        /// </summary>
        public static bool AdoszamEllenorzes(string adoszam, bool uresLehet)
        {
            string jegyek = new string((adoszam ?? "").Where(char.IsDigit).ToArray());
            if (jegyek.Length == 0)
            {
                return uresLehet;
            }
            if (jegyek.Length != 11)
            {
                return false;
            }
            int[] sulyok = { 9, 7, 3, 1, 9, 7, 3 };
            int osszeg = Enumerable.Range(0, 7).Sum(i => (jegyek[i] - '0') * sulyok[i]);
            return (10 - osszeg % 10) % 10 == jegyek[7] - '0';
        }

        /// <summary>
        /// A régi program vállalatkódja az adatbázis nyolc jegyű VAzon formájára
        /// </summary>
        public static string VAzonAdatbazisFormara(string vkod)
        {
            return vkod.Trim().PadLeft(8, '0');
        }

        public class NegyedEv
        {
            public int Ev;
            public int Negyed;
        }

        /// <summary>
        /// A dátum negyedéve, eltolas negyedévvel odébb; elozo esetén az azt megelőző negyedév
        /// </summary>
        public static NegyedEv NegyedEvKiszamol(int eltolas, DateTime datum, bool elozo)
        {
            int sorszam = datum.Year * 4 + (datum.Month - 1) / 3 + eltolas - (elozo ? 1 : 0);
            return new NegyedEv { Ev = sorszam / 4, Negyed = sorszam % 4 + 1 };
        }

        /// <summary>
        /// A hónap napjainak száma
        /// </summary>
        public static int NaptariNapokSzama(int ev, int honap)
        {
            return DateTime.DaysInMonth(ev, honap);
        }

        /// <summary>
        /// A családi kedvezmény havi adóösszege gyermekenként az eltartottak száma szerint
        /// </summary>
        public static decimal SZJAGyermekKedvezmeny(int gyerekekSzama)
        {
            return gyerekekSzama <= 0 ? 0 : gyerekekSzama == 1 ? 10000 : gyerekekSzama == 2 ? 12500 : 33000;
        }

        /// <summary>
        /// A régi DOS program dBase (.dbf) táblájának beolvasása a mappából: a lekérdezés mezői, a WHERE
        /// "MEZO IS NULL" és "MEZO = 'szöveg'" feltételeivel (AND). Az üres mező NULL.
        /// </summary>
        public static DataTable BeolvasDBFTable(string mappa, string select)
        {
            var lekerdezes = Regex.Match(select, @"^\s*select\s+(?<mezok>.+?)\s+from\s+(?<tabla>\w+)(?:\s+where\s+(?<feltetel>.*?))?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!lekerdezes.Success)
                throw new ArgumentException("Nem értelmezhető lekérdezés: " + select);
            string tablaNev = lekerdezes.Groups["tabla"].Value;
            string fajl = Directory.GetFiles(mappa).FirstOrDefault(f => string.Equals(Path.GetFileName(f), tablaNev + ".dbf", StringComparison.OrdinalIgnoreCase));
            if (fajl == null)
                throw new FileNotFoundException("Nem található a " + tablaNev + " tábla a " + mappa + " mappában!");

            byte[] adat = File.ReadAllBytes(fajl);
            Encoding kodolas = Encoding.GetEncoding(852);
            int sorokSzama = BitConverter.ToInt32(adat, 4), fejlecHossz = BitConverter.ToInt16(adat, 8), sorHossz = BitConverter.ToInt16(adat, 10);
            var tabla = new DataTable(tablaNev);
            var mezoHelyek = new List<int[]>();
            for (int p = 32, eltolas = 1; adat[p] != 0x0D; p += 32)
            {
                char tipus = (char)adat[p + 11];
                tabla.Columns.Add(kodolas.GetString(adat, p, 11).Split('\0')[0],
                    tipus == 'N' || tipus == 'F' ? typeof(decimal) : tipus == 'D' ? typeof(DateTime) : tipus == 'L' ? typeof(bool) : typeof(string));
                mezoHelyek.Add(new[] { eltolas, adat[p + 16], tipus });
                eltolas += adat[p + 16];
            }
            for (int i = 0; i < sorokSzama; i++)
            {
                int kezdet = fejlecHossz + i * sorHossz;
                if (adat[kezdet] == '*')
                    continue;
                var sor = tabla.NewRow();
                for (int m = 0; m < mezoHelyek.Count; m++)
                {
                    string szoveg = kodolas.GetString(adat, kezdet + mezoHelyek[m][0], mezoHelyek[m][1]).Trim();
                    char tipus = (char)mezoHelyek[m][2];
                    if (szoveg == "" || szoveg == "?")
                        sor[m] = DBNull.Value;
                    else if (tipus == 'N' || tipus == 'F')
                        sor[m] = decimal.Parse(szoveg, NumberStyles.Float, CultureInfo.InvariantCulture);
                    else if (tipus == 'D')
                        sor[m] = DateTime.ParseExact(szoveg, "yyyyMMdd", CultureInfo.InvariantCulture);
                    else if (tipus == 'L')
                        sor[m] = "TtYyIi".IndexOf(szoveg[0]) >= 0;
                    else
                        sor[m] = szoveg;
                }
                tabla.Rows.Add(sor);
            }

            foreach (Match feltetel in Regex.Matches(lekerdezes.Groups["feltetel"].Value, @"\G\s*(?:and\s+)?(?<mezo>\w+)\s*(?:(?<null>is\s+null)|=\s*'(?<ertek>(?:[^']|'')*)')\s*", RegexOptions.IgnoreCase))
            {
                string mezo = feltetel.Groups["mezo"].Value, ertek = feltetel.Groups["ertek"].Value.Replace("''", "'");
                bool nullFeltetel = feltetel.Groups["null"].Success;
                foreach (DataRow sor in tabla.Rows.Cast<DataRow>().ToList())
                    if (nullFeltetel ? !sor.IsNull(mezo) : sor[mezo].ToString() != ertek)
                        tabla.Rows.Remove(sor);
            }
            var mezok = lekerdezes.Groups["mezok"].Value.Split(',').Select(m => m.Trim()).ToArray();
            foreach (string mezo in mezok.Where(m => !tabla.Columns.Contains(m)))
                throw new ArgumentException("Nem található a " + mezo + " mező a " + tablaNev + " táblában!");
            return new DataView(tabla).ToTable(tablaNev, false, mezok);
        }

        /// <summary>
        /// A bankszámlaszám 8 jegyű csoportokban, kötőjellel vagy szóközzel elválasztva; üresre üres
        /// </summary>
        public static string BankszamlaszamFormazas(string szamlaszam, bool szokozzel = false)
        {
            string szamjegyek = new string((szamlaszam ?? "").Where(char.IsDigit).ToArray());
            var csoportok = Enumerable.Range(0, (szamjegyek.Length + 7) / 8).Select(i => szamjegyek.Substring(i * 8, Math.Min(8, szamjegyek.Length - i * 8)));
            return string.Join(szokozzel ? " " : "-", csoportok);
        }

        public enum NevTipus
        {
            Mostani,
            Elozo,
            Anyja
        }

        /// <summary>
        /// A személy neve titulussal; az előző név üres, ha nincs
        /// </summary>
        public static string TeljesNev(SZEMELY szemely, NevTipus tipus)
        {
            switch (tipus)
            {
                case NevTipus.Elozo:
                    return Osszefuz(" ", szemely.ETITULUS, szemely.EVEZNEV, szemely.EUTONEV);
                case NevTipus.Anyja:
                    return Osszefuz(" ", szemely.AVEZNEV, szemely.AUTONEV);
                default:
                    return Osszefuz(" ", szemely.TITULUS, szemely.VEZNEV, szemely.UTONEV);
            }
        }

        /// <summary>
        /// Lakcím: irányítószám, helység, utca és a többi nem üres rész
        /// </summary>
        public static string TeljesCim(SZEMELY sz)
        {
            return Osszefuz(", ", Osszefuz(" ", sz.IRSZAM, sz.HELYSEG), Osszefuz(" ", sz.KOZTNEV, sz.KOZTER, sz.HAZSZAM, sz.EPULET, sz.LEPCSO, sz.EMELET, sz.AJTO));
        }

        public static string TeljesLevCim(SZEMELY sz)
        {
            return Osszefuz(", ", Osszefuz(" ", sz.LIRSZAM, sz.LHELYSEG), Osszefuz(" ", sz.LKOZTNEV, sz.LKOZTER, sz.LHAZSZAM, sz.LEPULET, sz.LLEPCSO, sz.LEMELET, sz.LAJTO));
        }

        public static string TeljesCim(VALLAL v)
        {
            return Osszefuz(", ", Osszefuz(" ", v.IRSZAM, v.HELYSEG), Osszefuz(" ", v.UTCA, v.KOZTER, v.HAZSZAM, v.EPULET, v.LEPCSO, v.EMELET, v.AJTO));
        }

        private static string Osszefuz(string elvalaszto, params string[] reszek)
        {
            return string.Join(elvalaszto, reszek.Where(r => !string.IsNullOrEmpty(r)));
        }

        /// <summary>
        /// A cégazonosító megjelenítendő alakja
        /// </summary>
        public static string VAzonMegjelenitFormara(string vazon)
        {
            return vazon.Trim();
        }

        /// <summary>
        /// Egy érték és az utolsó nap, ameddig érvényes
        /// </summary>
        public class OsszefuzottHistory
        {
            public DateTime Kezdet { get; set; }

            public DateTime Veg { get; set; }

            public string Kod { get; set; }

            public decimal? Ertek { get; set; }
        }

        public static string TeljesNev(SZAMFEJT sz)
        {
            return sz.TeljesNev();
        }

        /// <summary>
        /// Kerekítés 5 forintra (1, 2 lefelé, 3, 4 felfelé 5-re; 6, 7 lefelé 5-re, 8, 9 felfelé); a különbség a kerekített és az eredeti összeg eltérése
        /// </summary>
        public static decimal Kerekites5Ft(decimal osszeg, out decimal kerekitesiKulonbseg)
        {
            decimal kerekitett = Math.Round(osszeg / 5, MidpointRounding.AwayFromZero) * 5;
            kerekitesiKulonbseg = kerekitett - osszeg;
            return kerekitett;
        }

        /// <summary>
        /// A jogviszony bérei az időszakban: az időszakban lejárt előző bérek (EHAVIBER) és az időszak végén érvényes bér,
        /// mindegyik az utolsó napjával; az egymás utáni egyező bérek összevonva
        /// </summary>
        public static List<OsszefuzottHistory> OsszefuzBer(JOGVISZONY jogviszony, DateTime kezdet, DateTime veg, bool oraberes)
        {
            var lista = new List<OsszefuzottHistory>();
            var berek = jogviszony.EHAVIBER.Where(e => e.DATUMIG >= kezdet && e.DATUMIG < veg).OrderBy(e => e.DATUMIG)
                .Select(e => new OsszefuzottHistory { Veg = e.DATUMIG, Ertek = oraberes ? e.ORABER : e.HAVIBER })
                .Concat(new[] { new OsszefuzottHistory { Veg = veg, Ertek = oraberes ? jogviszony.OraberIdopontban(veg) : jogviszony.HaviberIdopontban(veg) } });
            foreach (var ber in berek)
            {
                if (lista.Count > 0 && lista[lista.Count - 1].Ertek == ber.Ertek)
                {
                    lista[lista.Count - 1].Veg = ber.Veg;
                }
                else
                {
                    lista.Add(ber);
                }
            }
            return lista;
        }

        /// <summary>
        /// TAJ szám hármas csoportokban (123 456 789)
        /// </summary>
        public static string TAJFormazas(string taj)
        {
            if (taj == null || taj.Length != 9)
            {
                return taj;
            }
            return taj.Substring(0, 3) + " " + taj.Substring(3, 3) + " " + taj.Substring(6);
        }

        /// <summary>
        /// Fájlnév: a név, a cég azonosítója és a dátum (hiányzókra a kiválasztott cég és a számfejtési dátum)
        /// </summary>
        public static string CegDatumosString(string nev, string vazon, DateTime? datum)
        {
            return nev + "_" + VAzonMegjelenitFormara(vazon ?? Globalis.AktualisVAzon) + "_" + (datum ?? Globalis.AktualisSzamfejtesiDatum).ToString("yyyyMM");
        }

        /// <summary>
        /// Időarányos szabadság: az arányosítandó napok (alap, gyermek után, egyéb arányosítandó) a jogviszony évbe eső
        /// napjaival arányosan, fél napra felfelé kerekítve, hozzá az előző évi és az egyéb szabadság
        /// </summary>
        public static int IdoaranyosSzabadsag(JOGVISZONY jogviszony, int? alap, int? gyermek, int? egyebAranyositando, int? elozoEvi, int? egyeb, DateTime? belepes, DateTime? kilepes)
        {
            DateTime evEleje = Allando.EvElsoNapja;
            DateTime evVege = Allando.EvUtolsoNapja;
            decimal napok = Math.Max(0, NaptariNapokSzama(Kesobbi(belepes ?? evEleje, evEleje), Korabbi(kilepes ?? evVege, evVege)));
            decimal aranyositando = (alap ?? 0) + (gyermek ?? 0) + (egyebAranyositando ?? 0);
            int idoaranyos = (int)Math.Round(aranyositando * napok / NaptariNapokSzama(evEleje, evVege), MidpointRounding.AwayFromZero);
            return idoaranyos + (elozoEvi ?? 0) + (egyeb ?? 0);
        }
        /// <summary>
        /// A sorszámú (1-től) szó a névből; ha nincs, üres
        /// </summary>
        private static string NevResz(string nev, int sorszam)
        {
            var reszek = (nev ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return reszek.Length >= sorszam ? reszek[sorszam - 1] : "";
        }

        public static string Nev1(string nev)
        {
            return NevResz(nev, 1);
        }

        public static string Nev2(string nev)
        {
            return NevResz(nev, 2);
        }

        public static string Nev3(string nev)
        {
            return NevResz(nev, 3);
        }

        /// <summary>
        /// A név az első szó (a vezetéknév) nélkül
        /// </summary>
        public static string Utonevek(string nev)
        {
            return string.Join(" ", (nev ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Skip(1));
        }

        public static string TeljesNevEltartott(ELTARTOTT eltartott, NevTipus tipus)
        {
            return tipus == NevTipus.Anyja ? Osszefuz(" ", eltartott.ACSNEV, eltartott.AUTONEV1, eltartott.AUTONEV2) : Osszefuz(" ", eltartott.VNEV, eltartott.KNEV);
        }

        /// <summary>
        /// Egyéni vállalkozó adóazonosító jele; más cégnél üres
        /// </summary>
        public static string EgyeniCegAdoazonosito(VALLAL vallalat)
        {
            return vallalat.VTIPUS == Allando.VallalkozasTipusa.Egyeni2 ? vallalat.ADOAZON ?? "" : "";
        }

        /// <summary>
        /// A FEOR-08 kód megnevezése; ha nem csak FEOR-08 kell, a régi (FEOR-93) kódoké is. Ismeretlen kódra üres.
        /// </summary>
        public static string FEORMegnevezes(string feor, bool csakFEOR08)
        {
            var uj = Adatbazis.DB.DbForintBer.FEOR.FirstOrDefault(f => f.FEORSZAM == feor);
            if (uj != null)
                return uj.FEORNEV;
            var regi = csakFEOR08 ? null : Adatbazis.DB.DbForintBer.FEOR93.FirstOrDefault(f => f.FEORSZAM == feor);
            return regi == null ? "" : regi.FEORNEV;
        }

        public static string JogvKodMegnevezes(string jogcimazon)
        {
            var jogcim = Adatbazis.DB.DbForintBer.JOGCIM.FirstOrDefault(j => j.JOGCIMAZON == jogcimazon);
            return jogcim == null ? "" : jogcim.JOGCIMMEGN;
        }

        public static DateTime Korabbi(DateTime egyik, DateTime masik)
        {
            return egyik < masik ? egyik : masik;
        }

        /// <summary>
        /// A két nap közötti naptári napok száma, mindkét napot beleértve
        /// </summary>
        public static int NaptariNapokSzama(DateTime tol, DateTime ig)
        {
            return (ig - tol).Days + 1;
        }

        /// <summary>
        /// A két dátum közötti hónapok száma (a napot nem nézve)
        /// </summary>
        public static int MonthDifference(DateTime kesobbi, DateTime korabbi)
        {
            return (kesobbi.Year - korabbi.Year) * 12 + kesobbi.Month - korabbi.Month;
        }

        public static string Right(string szoveg, int hossz)
        {
            return szoveg.Length <= hossz ? szoveg : szoveg.Substring(szoveg.Length - hossz);
        }

        /// <summary>
        /// A jogviszony munkaköre (FEOR) az időszakban: a korábbi munkakörök a DATUMIG napjukig, utánuk a mostani
        /// </summary>
        public static List<OsszefuzottHistory> OsszefuzFEOR(JOGVISZONY jogviszony, DateTime tol, DateTime ig)
        {
            return SzakaszokIdoszakra(jogviszony, tol, ig, jogviszony.EMUNKAKOR.OrderBy(m => m.DATUMIG)
                .Select(m => new OsszefuzottHistory { Veg = m.DATUMIG, Kod = m.FEORSZAM })
                .Concat(new[] { new OsszefuzottHistory { Veg = DateTime.MaxValue, Kod = jogviszony.FEORSZAM } }));
        }

        /// <summary>
        /// A jogviszony munkaideje (típus és heti óra) az időszakban: a korábbiak a DATUMIG napjukig, utánuk a mostani
        /// </summary>
        public static List<OsszefuzottHistory> OsszefuzMunkaido(JOGVISZONY jogviszony, DateTime tol, DateTime ig, bool osszevon)
        {
            return SzakaszokIdoszakra(jogviszony, tol, ig, jogviszony.EMUNKAIDO.OrderBy(m => m.DATUMIG)
                .Select(m => new OsszefuzottHistory { Veg = m.DATUMIG, Kod = m.MUNKATR, Ertek = m.HETIMIDO })
                .Concat(new[] { new OsszefuzottHistory { Veg = DateTime.MaxValue, Kod = jogviszony.MUNKATR, Ertek = jogviszony.HETIMIDO } }));
        }

        /// <summary>
        /// Az egymást követő szakaszok (mindegyik az előző utáni naptól a Veg napjáig) az időszakra és a jogviszony
        /// fennállására vágva
        /// </summary>
        private static List<OsszefuzottHistory> SzakaszokIdoszakra(JOGVISZONY jogviszony, DateTime tol, DateTime ig, IEnumerable<OsszefuzottHistory> szakaszok)
        {
            DateTime kezdet = Kesobbi(jogviszony.BELEPES ?? tol, tol);
            DateTime veg = Korabbi(jogviszony.KILEPES ?? ig, ig);
            var lista = new List<OsszefuzottHistory>();
            foreach (var szakasz in szakaszok)
            {
                if (kezdet > veg)
                    break;
                if (szakasz.Veg >= kezdet)
                {
                    lista.Add(new OsszefuzottHistory { Kezdet = kezdet, Veg = Korabbi(szakasz.Veg, veg), Kod = szakasz.Kod, Ertek = szakasz.Ertek });
                    kezdet = szakasz.Veg == DateTime.MaxValue ? szakasz.Veg : szakasz.Veg.AddDays(1);
                }
            }
            return lista;
        }

        /// <summary>
        /// A nap utáni első munkanap: hétköznap
        /// </summary>
        public static DateTime KovetkezoMunkanap(DateTime datum)
        {
            do
            {
                datum = datum.Date.AddDays(1);
            }
            while (datum.DayOfWeek == DayOfWeek.Saturday || datum.DayOfWeek == DayOfWeek.Sunday);
            return datum;
        }

        /// <summary>
        /// Adószám 12345678-1-12 formában; más hosszú szöveg változatlan
        /// </summary>
        public static string AdoszamFormazasa(string adoszam)
        {
            string szamjegyek = new string((adoszam ?? "").Where(char.IsDigit).ToArray());
            return szamjegyek.Length == 11 ? szamjegyek.Substring(0, 8) + "-" + szamjegyek.Substring(8, 1) + "-" + szamjegyek.Substring(9) : adoszam ?? "";
        }

        /// <summary>
        /// A két dátum közül a későbbi
        /// </summary>
        public static DateTime Kesobbi(DateTime datum1, DateTime datum2)
        {
            return datum1 > datum2 ? datum1 : datum2;
        }

        /// <summary>
        /// Éves alapszabadság: 20 nap, és az életkor szerinti pótszabadság abban az évben, amelyben a 25., 28., 31., 33., 35., 37., 39., 41.,
        /// 43., 45. évét betölti (1-10 nap), 18 évesen vagy fiatalabban 5 nap; csak alkalmazotti jogviszonyban jár
        /// </summary>
        public static int SzabadsagSzamitas(DateTime? szulido, string foglalkozasJellege)
        {
            if (!Szamfejtes.JellegekTipusbol(Szamfejtes.Tipus.Alkalmazott).Contains(foglalkozasJellege))
            {
                return 0;
            }
            if (szulido == null)
            {
                return 20;
            }
            int kor = Globalis.SzamfejtesiEvInt - szulido.Value.Year;
            return kor <= 18 ? 25 : 20 + new[] { 25, 28, 31, 33, 35, 37, 39, 41, 43, 45 }.Count(k => kor >= k);
        }

        /// <summary>
        /// Az e-mail cím formája xxx@yyy.zzz
        /// </summary>
        public static bool JoEmailFormatum(string email)
        {
            return Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
