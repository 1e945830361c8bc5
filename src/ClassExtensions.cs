namespace ClassExtensions
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.IO;
    using System.Globalization;
    using System.Linq;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Ber;

    /// <summary>
    /// Bővítő metódusok
    /// </summary>
    public static class Kiterjesztesek
    {
        /// <summary>
        /// A szöveg első hossz karaktere; rövidebb szövegre az egész
        /// </summary>
        public static string Left(this string szoveg, int hossz)
        {
            return szoveg.Length > hossz ? szoveg.Substring(0, hossz) : szoveg;
        }

        /// <summary>
        /// Negatív számra nulla
        /// </summary>
        public static decimal HaNegativLegyenNulla(this decimal szam)
        {
            return szam < 0 ? 0 : szam;
        }

        /// <summary>
        /// Pontosan hossz karakter: levágva vagy szóközzel kiegészítve
        /// </summary>
        public static string FixHossz(this string szoveg, int hossz)
        {
            return (szoveg ?? "").Left(hossz).PadRight(hossz);
        }

        /// <summary>
        /// A teljes fájlnév mappája
        /// </summary>
        public static string GetDirectoryNameEx(this string fajlNev)
        {
            return Path.GetDirectoryName(fajlNev);
        }

        /// <summary>
        /// Magyar számforma legfeljebb tizedes tizedesjeggyel, hossz szélességre jobbra igazítva
        /// </summary>
        public static string toStringHu(this decimal d, int hossz = 0, int tizedes = 2, bool ezresTagolas = false)
        {
            var forma = new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = " " };
            return d.ToString((ezresTagolas ? "#,0." : "0.") + new string('#', tizedes), forma).PadLeft(hossz);
        }

        public static string toStringHu(this decimal? d, int hossz = 0, int tizedes = 2, bool ezresTagolas = false)
        {
            return d.HasValue ? d.Value.toStringHu(hossz, tizedes, ezresTagolas) : "".PadLeft(hossz);
        }

        /// <summary>
        /// Dátum éééé.hh.nn. formában
        /// </summary>
        public static string toStringSpecHu(this DateTime d)
        {
            return d.ToString("yyyy.MM.dd.", CultureInfo.InvariantCulture);
        }

        public static string toStringSpecHu(this DateTime? d)
        {
            return d.HasValue ? d.Value.toStringSpecHu() : "";
        }

        public static string TeljesNev(this SZEMELY szemely, Segedeszkoz.NevTipus tipus)
        {
            return Segedeszkoz.TeljesNev(szemely, tipus);
        }

        /// <summary>
        /// A sor másolata a mezőértékeivel, környezet és kapcsolatok nélkül
        /// </summary>
        public static EntityObject Clone(this EntityObject sor)
        {
            var masolat = (EntityObject)Activator.CreateInstance(sor.GetType());
            foreach (var p in sor.GetType().GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0
                && (p.PropertyType.IsValueType || p.PropertyType == typeof(string) || p.PropertyType == typeof(byte[]))))
            {
                p.SetValue(masolat, p.GetValue(sor));
            }
            return masolat;
        }

        /// <summary>
        /// A dátum a két határ között van, a határokat is beleértve
        /// </summary>
        public static bool In(this DateTime datum, DateTime tol, DateTime ig)
        {
            return tol <= datum && datum <= ig;
        }

        public static bool In(this DateTime? datum, DateTime tol, DateTime ig)
        {
            return datum.HasValue && datum.Value.In(tol, ig);
        }

        /// <summary>
        /// Egész forintra kerekítve
        /// </summary>
        public static decimal Kerekit(this decimal szam)
        {
            return Math.Round(szam, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Egész forintra kerekítve; üresre 0
        /// </summary>
        public static decimal Kerekit(this decimal? szam)
        {
            return (szam ?? 0).Kerekit();
        }

        /// <summary>
        /// Szám szövegből; üres vagy hibás szövegre 0
        /// </summary>
        public static decimal toDecimal(this string szoveg)
        {
            return Segedeszkoz.toDecimal(szoveg);
        }

        /// <summary>
        /// A táblázat összes cellája, soronként
        /// </summary>
        public static IEnumerable<DataGridViewCell> AllCells(this DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>());
        }

        public static bool NullOrEmpty(this string szoveg)
        {
            return string.IsNullOrEmpty(szoveg);
        }

        public static bool NotNullOrEmpty(this string szoveg)
        {
            return !string.IsNullOrEmpty(szoveg);
        }
    }
}
