/*
 * Writes a bank transfer file from the item list: Elkeszit names the file, then writes the lines
 * that Sorok yields, each ended with CR LF, in ISO-8859-2. Subclasses give one line per item
 * through Sor, may add a header through Fejlec, and may replace Sorok entirely. The static helpers
 * turn account numbers, amounts, dates and text into field values.
 */
namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using ClassExtensions;
    using Ber.CustomControls.AtutalasiMegbizasControl;

    /// <summary>
    /// Egy bank átutalási állománya a listából: fejléc, tételenként egy sor, ISO-8859-2 kódolással, CR LF sorvégekkel
    /// </summary>
    abstract class EUtalasAlap
    {
        protected readonly List<AtutalandoElem> Atutalandok;

        /// <summary>
        /// Used as the file name's extension after the dot.
        /// </summary>
        private readonly string Kiterjesztes;

        protected EUtalasAlap(List<AtutalandoElem> atutalandok, string kiterjesztes)
        {
            Atutalandok = atutalandok;
            Kiterjesztes = kiterjesztes;
        }

        /// <summary>
        /// Üres listából nem készül fájl; hibára üzenet és false
        /// </summary>
        public bool Elkeszit(string MentesiUtvonal)
        {
            // An empty list writes nothing and still counts as success, so subclasses can read the
            // first item safely.
            if (Atutalandok.Count == 0)
                return true;
            // The name joins the lowercased class name, the current VAzon and the payroll date as
            // yyyyMMdd with underscores, then adds the extension.
            string fileNev = GetType().Name.ToLower() + "_" + Globalis.AktualisVAzon + "_" +
                             Globalis.AktualisSzamfejtesiDatum.ToString("yyyyMMdd") + "." + Kiterjesztes;
            try
            {
                Directory.CreateDirectory(MentesiUtvonal);
                // Sorok is lazy, so a field that fails to format throws here, inside the try, and
                // ends in the message; an existing file is overwritten.
                File.WriteAllText(Path.Combine(MentesiUtvonal, fileNev),
                    string.Concat(Sorok().Select(s => s + "\r\n")), Encoding.GetEncoding("ISO-8859-2"));
                return true;
            }
            catch
            {
                MsgBox.Hiba("Hiba az elektronikus átutalási állomány előállítása közben!", "Hiba!");
                return false;
            }
        }

        protected virtual IEnumerable<string> Sorok()
        {
            if (Fejlec != null)
                yield return Fejlec;
            foreach (var elem in Atutalandok)
                yield return Sor(elem);
        }

        protected virtual string Fejlec
        {
            get { return null; }
        }

        protected abstract string Sor(AtutalandoElem elem);

        /// <summary>
        /// A fizető számlája csak számjegyekkel
        /// </summary>
        protected static string FizetoSzamla(AtutalandoElem elem)
        {
            return Szamjegyek(elem.FizetoSzamlaszamFormazott);
        }

        protected static string KedvSzamla(AtutalandoElem elem)
        {
            return Szamjegyek(elem.KedvSzamlaszamFormazott);
        }

        static string Szamjegyek(string szamlaszam)
        {
            // Keeps only digits, so 11773016-11111018 becomes 1177301611111018; null gives an
            // empty string.
            return new string((szamlaszam ?? "").Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// Egész forint, a fillér elhagyva
        /// </summary>
        protected static string Forint(decimal osszeg)
        {
            // The long cast drops the fraction toward zero, so 1234.99 gives 1234.
            return ((long)osszeg).ToString(CultureInfo.InvariantCulture);
        }

        protected static DateTime Kelte(AtutalandoElem elem)
        {
            // Falls back to the payroll date when the item has no order date.
            return elem.MegbizasKelte ?? Globalis.AktualisSzamfejtesiDatum;
        }

        /// <summary>
        /// Határolt sor; az elválasztót vagy idézőjelet tartalmazó mező idézőjelek közé kerül
        /// </summary>
        protected static string Tagolt(string elvalaszto, params string[] mezok)
        {
            // A field containing a;b is written as "a;b", and any quote inside a quoted field is
            // doubled.
            return string.Join(elvalaszto, mezok.Select(m => m.Contains(elvalaszto) || m.Contains("\"")
                ? "\"" + m.Replace("\"", "\"\"") + "\"" : m));
        }

        /// <summary>
        /// Jobbra igazított, nullákkal kiegészített szám
        /// </summary>
        protected static string Nullakkal(string szam, int hossz)
        {
            // For example, 42 with length 6 becomes 000042.
            return Segedeszkoz.Right(szam.PadLeft(hossz, '0'), hossz);
        }
    }
}
