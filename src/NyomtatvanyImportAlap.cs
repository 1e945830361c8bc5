namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Egy ÁNYK import állomány átvétele: a kiválasztott lap mezői a Nyomtatvany tábla mezőkódjai szerint olvashatók
    /// </summary>
    public abstract class NyomtatvanyImportAlap
    {
        public string FileNev;

        public nyomtatvanyok Nyomtatvanyok;

        public nyomtatvany AktualisNyomtatvany;

        public List<string> hibaLista = new List<string>();

        protected string FeldolgozottSzemelyNev;

        protected string FeldolgozottSzemelyAdoszam;

        private Dictionary<string, Nyomtatvany> mezoAdatok;

        public abstract bool Megnyit(out string CegNev, out string Azonosito);

        public abstract List<Adozo> AdozoLista();

        public abstract VALLAL Atvesz(List<string> szemelyek, string VAzon);

        /// <summary>
        /// A kiválasztott lap mezőjének értéke; dinamikus mezőnél a sorszámadik lapé. Hiányzó mezőre üres szöveg.
        /// </summary>
        protected string StringErtek(string mezoKod, int sorszam = 1)
        {
            if (mezoAdatok == null)
            {
                mezoAdatok = Adatbazis.DB.DbForintBer.Nyomtatvany.ToList().ToDictionary(n => n.Nyomtatvany1 + "/" + n.AkcioAzon);
            }
            Nyomtatvany mezo;
            if (!mezoAdatok.TryGetValue(AktualisNyomtatvany.nyomtatvanyinformacio.nyomtatvanyazonosito + "/" + mezoKod, out mezo))
            {
                return "";
            }
            string eazon = NyomtatvanyElemDictionary.EAzon(mezo, sorszam);
            var ertek = AktualisNyomtatvany.mezok.FirstOrDefault(m => m.eazon == eazon);
            return ertek == null || ertek.Value == null ? "" : ertek.Value.Trim();
        }

        /// <summary>
        /// A mező számértéke; üres vagy nem szám mezőre null
        /// </summary>
        protected decimal? DecimalErtek(string mezoKod, int sorszam = 1)
        {
            decimal szam;
            return decimal.TryParse(StringErtek(mezoKod, sorszam), NumberStyles.Number, CultureInfo.InvariantCulture, out szam) ? szam : (decimal?)null;
        }

        protected DateTime? DatumErtek(string mezoKod, int sorszam = 1)
        {
            return KonvertalDatum(StringErtek(mezoKod, sorszam));
        }

        /// <summary>
        /// ÁNYK dátum (ééééhhnn); üres vagy hibás szövegre null
        /// </summary>
        protected DateTime? KonvertalDatum(string datum)
        {
            DateTime ertek;
            return DateTime.TryParseExact(datum, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out ertek) ? ertek : (DateTime?)null;
        }

        /// <summary>
        /// Figyelmeztetés a hibalistába a feldolgozott személy nevével és adóazonosítójával
        /// </summary>
        protected void Hibauzenet(string uzenet)
        {
            hibaLista.Add(FeldolgozottSzemelyNev + " (" + FeldolgozottSzemelyAdoszam + "): " + uzenet);
        }
    }

    /// <summary>
    /// Az állomány egy személye a választólistában
    /// </summary>
    public class Adozo
    {
        public string Nev { get; set; }

        public string Adoazonosito { get; set; }

        public string TAJ { get; set; }

        public string SzuletesiIdo { get; set; }
    }
}
