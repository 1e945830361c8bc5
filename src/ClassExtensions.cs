namespace ClassExtensions
{
    using System;
    using System.IO;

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
    }
}
