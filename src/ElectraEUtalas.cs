namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ber.CustomControls.AtutalasiMegbizasControl;

    /// <summary>
    /// Electra EDIFACT (K&amp;H): egy PAYMUL fizetési üzenet, soronként egy szegmens; tételenként a terhelés (LIN)
    /// és a jóváírás (SEQ) csoportja
    /// </summary>
    class ElectraEUtalas : EUtalasAlap
    {
        public ElectraEUtalas(List<AtutalandoElem> atutalandok)
            : base(atutalandok, "edi")
        {
        }

        protected override IEnumerable<string> Sorok()
        {
            string hivatkozas = Globalis.AktualisVAzon + Globalis.AktualisSzamfejtesiDatum.ToString("yyyyMM");
            yield return "UNA:+.? '";
            yield return "UNB+UNOD:3+" + FizetoSzamla(Atutalandok[0]) + "+KHBANK+" + DateTime.Now.ToString("yyMMdd':'HHmm") + "+" + hivatkozas + "'";
            yield return "UNH+1+PAYMUL:D:96A:UN'";
            yield return "BGM+452+" + hivatkozas + "+9'";
            yield return "DTM+137:" + DateTime.Today.ToString("yyyyMMdd") + ":102'";
            foreach (var elem in Atutalandok)
                yield return Sor(elem);
            // Az UNH és az UNT között: 3 fejszegmens, tételenként 9, és maga az UNT.
            yield return "UNT+" + (3 + 9 * Atutalandok.Count + 1) + "+1'";
            yield return "UNZ+1+" + hivatkozas + "'";
        }

        /// <summary>
        /// A tétel kilenc szegmense, mindegyik külön sorban
        /// </summary>
        protected override string Sor(AtutalandoElem elem)
        {
            return string.Join("'\r\n",
                "LIN+" + (Atutalandok.IndexOf(elem) + 1),
                "DTM+203:" + Kelte(elem).ToString("yyyyMMdd") + ":102",
                "MOA+9:" + Forint(elem.Osszeg) + ":HUF",
                "FII+OR+" + FizetoSzamla(elem),
                "SEQ++1",
                "MOA+9:" + Forint(elem.Osszeg) + ":HUF",
                "FII+BF+" + KedvSzamla(elem),
                "NAD+BE+++" + Szoveg(elem.Kedvezmenyezett, 1),
                "FTX+PMD+++" + Szoveg(elem.Kozlemeny, 4)) + "'";
        }

        /// <summary>
        /// Legfeljebb darab 35 karakteres adatelem kettősponttal elválasztva, a ? + : ' jelek ?-lel jelölve
        /// </summary>
        static string Szoveg(string szoveg, int darab)
        {
            return string.Join(":", Enumerable.Range(0, darab).Where(i => szoveg.Length > i * 35)
                .Select(i => szoveg.Substring(i * 35, Math.Min(35, szoveg.Length - i * 35)))
                .Select(s => s.Replace("?", "??").Replace("+", "?+").Replace(":", "?:").Replace("'", "?'")));
        }
    }
}
