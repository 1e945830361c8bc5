/*
 * Turns rows of reference data, each given as an Array, into small record objects with public
 * fields, one class per kind of row. Every constructor reads its cells by position with GetValue
 * and ToString, so the column order of the source must match the field order here. A null cell
 * throws on ToString and a non-numeric cell throws in int.Parse, so one bad cell stops
 * construction of that record.
 */
namespace Ber.Konstans
{
    using System;

    class FEOR
    {
        public string FEORSZAM;
        public string FEORNEV;
        /// <summary>
        /// Needs at least two cells; any extra cells are ignored.
        /// </summary>
        public FEOR(Array sor)
        {
            FEORSZAM = sor.GetValue(0).ToString();
            FEORNEV = sor.GetValue(1).ToString();
        }
    }

    class FEOR93
    {
        public string FEORSZAM;
        public string FEORNEV;
        public FEOR93(Array sor)
        {          
            FEORSZAM = sor.GetValue(0).ToString(); 
            FEORNEV = sor.GetValue(1).ToString();        
        }
    }

    class Orszag
    {
        public string OrszagAzon;
        public string AllamNev;
        public string AllamNye;
        public string ISO3166;
        public Orszag(Array sor)
        {
            OrszagAzon = sor.GetValue(0).ToString();
            AllamNev = sor.GetValue(1).ToString();
            AllamNye = sor.GetValue(2).ToString();
            ISO3166 = sor.GetValue(3).ToString();
        }
    }

    class JOGCIM
    {
        public string JOGCIMAZON;
        public string JOGCIMMEGN;
        public JOGCIM(Array sor)
        {
            JOGCIMAZON = sor.GetValue(0).ToString();
            JOGCIMMEGN = sor.GetValue(1).ToString();
        }
    }

    class Kozterulet
    {
        public string Nev;
        public Kozterulet(Array sor)
        {
            Nev = sor.GetValue(0).ToString();
        }
    }

    class MunkakoriLeiras
    {
        public string FEORSzam;
        public string Leiras;
        public MunkakoriLeiras(Array sor)
        {
            // Only CRLF pairs are removed; a lone \r or \n stays in the text.
            FEORSzam = sor.GetValue(0).ToString().Replace("\r\n", "");
            Leiras = sor.GetValue(1).ToString().Replace("\r\n", "");
        }
    }

    class NYENYI
    {
        public int NYENYIAZ;
        public string NYENYINEV;
        public NYENYI(Array sor)
        {
            // The identifier must parse as an int, or int.Parse throws a FormatException.
            NYENYIAZ = int.Parse(sor.GetValue(0).ToString());
            NYENYINEV = sor.GetValue(1).ToString();
        }
    }

    class NyomtatvanyM
    {
        public string Nyomtatvany1;
        public string Kod;
        public string Adoazon;
        public string Adattipus;
        public int MaxHossz;
        public string Lap;
        public int Sor;
        public int Oszlop;
        public string Dinamikus;
        public string EAzon;
        public string AkcioAzon;
        public bool Kotelezo;
        public string Hibauzenet;
        /// <summary>
        /// Expects thirteen cells in a fixed order; MaxHossz, Sor and Oszlop must be integers.
        /// </summary>
        public NyomtatvanyM(Array sor)
        {
            Nyomtatvany1 = sor.GetValue(0).ToString();
            Kod = sor.GetValue(1).ToString();
            Adoazon = sor.GetValue(2).ToString();
            Adattipus = sor.GetValue(3).ToString();
            MaxHossz = int.Parse(sor.GetValue(4).ToString());
            Lap = sor.GetValue(5).ToString();
            Sor = int.Parse(sor.GetValue(6).ToString());
            Oszlop = int.Parse(sor.GetValue(7).ToString());
            Dinamikus = sor.GetValue(8).ToString();
            EAzon = sor.GetValue(9).ToString();
            AkcioAzon = sor.GetValue(10).ToString();
            // Only the exact text 1 counts as required; 0, empty text, true, or 1 padded with
            // spaces all give false.
            Kotelezo = sor.GetValue(11).ToString()=="1";
            Hibauzenet = sor.GetValue(12).ToString();
        }
    }

    class Iranyitoszam
    {
        public string Szam;
        public string Varos;
        public int MegyeKod;
        public Iranyitoszam(Array sor)
        {
            Szam = sor.GetValue(0).ToString();
            Varos = sor.GetValue(1).ToString();
            // The county code must be an integer, while the postal code stays a string, so leading
            // zeros in its text survive.
            MegyeKod = int.Parse(sor.GetValue(2).ToString());
        }
    }
}
