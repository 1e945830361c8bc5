namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml.Serialization;

    /// <summary>
    /// Az ÁNYK nyomtatványok közös része: a nyomtatványlista, a hibák és az import állomány írása
    /// </summary>
    public abstract class NyomtatvanyAlap
    {
        public nyomtatvanyok Nyomtatvanyok;

        public List<nyomtatvany> nyomtatvanyLista;

        public List<string> hibaLista = new List<string>();

        public abstract int Letrehoz();

        /// <summary>
        /// ÁNYK dátum (ééééhhnn); üres dátumra üres szöveg
        /// </summary>
        public string datumforma(DateTime? datum, bool hosszu)
        {
            return datum.HasValue ? datum.Value.ToString("yyyyMMdd") : "";
        }

        /// <summary>
        /// A kitöltött mezőket a nyomtatványba írja, és üres mezőkészlettel folytatódik.
        /// Ismeretlen mezőkód hibát ad (a személy nevével, ha van).
        /// </summary>
        public void NyomtatvanybaFeltolt(ref nyomtatvany ny, ref NyomtatvanyElemDictionary elemek, SZEMELY szemely, bool ellenoriz)
        {
            foreach (var elem in elemek.Elemek.Where(e => e.KiVanToltve))
            {
                if (elem.Mezo == null)
                {
                    if (ellenoriz)
                        hibaLista.Add((szemely == null ? "" : szemely.VEZNEV + " " + szemely.UTONEV + ": ") + "ismeretlen mező: " + elem.Kod);
                    continue;
                }
                string eazon = NyomtatvanyElemDictionary.EAzon(elem.Mezo, elem.LapSorszam);
                ny.mezok.RemoveAll(m => m.eazon == eazon);
                ny.mezok.Add(new mezo { eazon = eazon, Value = elem.Value });
            }
            elemek = new NyomtatvanyElemDictionary(elemek.NyomtatvanyAzonosito, this);
        }

        /// <summary>
        /// A nyomtatványokat ÁNYK import állományként a mappába írja; a fájl nevét adja vissza
        /// </summary>
        public string Ment(string mappa)
        {
            Directory.CreateDirectory(mappa);
            Nyomtatvanyok.nyomtatvany = nyomtatvanyLista;
            string fileNev = Path.Combine(mappa, nyomtatvanyLista[0].nyomtatvanyinformacio.nyomtatvanyazonosito + "_" + Adatbazis.DB.vallalat.VAzon + ".xml");
            using (var writer = new StreamWriter(fileNev, false, new UTF8Encoding(false)))
            {
                new XmlSerializer(typeof(nyomtatvanyok)).Serialize(writer, Nyomtatvanyok);
            }
            return fileNev;
        }
    }

    /// <summary>
    /// Egy nyomtatvány mezői kódjuk szerint. Ismétlődő (dinamikus) lapon a mező a JogviszonySorszam
    /// lapjára kerül; a mezők adatai a Nyomtatvany táblából jönnek.
    /// </summary>
    public class NyomtatvanyElemDictionary
    {
        private readonly Dictionary<string, Nyomtatvany> mezok;

        private readonly Dictionary<string, NyomtatvanyElem> elemek = new Dictionary<string, NyomtatvanyElem>();

        public NyomtatvanyElemDictionary(string nyomtatvanyAzonosito, NyomtatvanyAlap tulajdonos)
        {
            NyomtatvanyAzonosito = nyomtatvanyAzonosito;
            mezok = Adatbazis.DB.DbForintBer.Nyomtatvany.Where(n => n.Nyomtatvany1 == nyomtatvanyAzonosito)
                .ToDictionary(n => n.AkcioAzon);
            JogviszonySorszam = 1;
        }

        public string NyomtatvanyAzonosito { get; private set; }

        public int JogviszonySorszam { get; set; }

        public IEnumerable<NyomtatvanyElem> Elemek
        {
            get { return elemek.Values; }
        }

        public NyomtatvanyElem this[string mezoKod]
        {
            get
            {
                Nyomtatvany mezo;
                mezok.TryGetValue(mezoKod, out mezo);
                int lap = mezo != null && mezo.Dinamikus == "T" ? JogviszonySorszam : 1;
                NyomtatvanyElem elem;
                if (!elemek.TryGetValue(mezoKod + "/" + lap, out elem))
                {
                    elem = new NyomtatvanyElem { Kod = mezoKod, Mezo = mezo, LapSorszam = lap };
                    elemek.Add(mezoKod + "/" + lap, elem);
                }
                return elem;
            }
        }

        /// <summary>
        /// A mező ÁNYK azonosítója a lapon: dinamikus lapnál az első jel helyén a lap sorszáma - 1
        /// </summary>
        public static string EAzon(Nyomtatvany mezo, int lapSorszam)
        {
            return mezo.Dinamikus == "T" ? (lapSorszam - 1) + mezo.EAzon.Substring(1) : mezo.EAzon;
        }
    }

    /// <summary>
    /// Egy mező értéke; számként olvasva az üres mező 0
    /// </summary>
    public class NyomtatvanyElem
    {
        public string Kod;

        public Nyomtatvany Mezo;

        public int LapSorszam;

        public string Value { get; set; }

        public decimal? ValueD
        {
            get
            {
                decimal szam;
                return decimal.TryParse(Value, NumberStyles.Number, CultureInfo.InvariantCulture, out szam) ? szam : 0m;
            }
            set { Value = value.HasValue ? value.Value.ToString("0.##########", CultureInfo.InvariantCulture) : null; }
        }

        /// <summary>
        /// Mint ValueD, de a 0 üresen hagyja a mezőt
        /// </summary>
        public decimal? ValueD_Ures
        {
            get { return ValueD; }
            set { ValueD = value == 0 ? null : value; }
        }

        public bool KiVanToltve
        {
            get { return !string.IsNullOrEmpty(Value); }
        }

        public static explicit operator string(NyomtatvanyElem elem)
        {
            return elem.Value ?? "";
        }
    }
}
