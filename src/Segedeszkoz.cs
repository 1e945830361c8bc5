namespace Ber
{
    using System;
    using System.IO;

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
            return new DateTime(Globalis.SzamfejtesiEvInt, honap, 1);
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
    }
}
