/*
 * Builds the OTP 178-character transfer file: a 01 header with the payer's account digits, today's
 * date and the due date, one 02 record per item, then a 03 trailer with the item count and total.
 * The due date comes only through the two-argument Elkeszit, because the header reads it while the
 * base class writes the file.
 */
namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ClassExtensions;
    using Ber.CustomControls.AtutalasiMegbizasControl;

    /// <summary>
    /// OTP csoportos átutalás: 178 karakteres rekordok; fejrekord (01) a fizető számlájával és az esedékességgel,
    /// tételenként egy tételrekord (02), a végén a tételszám és az összeg (03)
    /// </summary>
    class EOTP178Utalas : EUtalasAlap
    {
        private DateTime Esedekesseg;

        public EOTP178Utalas(List<AtutalandoElem> atutalandok)
            : base(atutalandok, "178")
        {
        }

        public bool Elkeszit(string MentesiUtvonal, DateTime esedekesseg)
        {
            Esedekesseg = esedekesseg;
            return Elkeszit(MentesiUtvonal);
        }

        protected override string Fejlec
        {
            get
            {
                return ("01ATUTAL" + FizetoSzamla(Atutalandok[0]).FixHossz(24) + DateTime.Today.ToString("yyyyMMdd") +
                        Esedekesseg.ToString("yyyyMMdd")).FixHossz(178);
            }
        }

        protected override IEnumerable<string> Sorok()
        {
            // The trailer follows the header and items; for example, three items totalling 150000
            // give 03, 000003 and 0000000000150000.
            return base.Sorok().Concat(new[]
            {
                ("03" + Nullakkal(Atutalandok.Count.ToString(), 6) + Nullakkal(Forint(Atutalandok.Sum(a => (long)a.Osszeg)), 16)).FixHossz(178)
            });
        }

        protected override string Sor(AtutalandoElem elem)
        {
            // The sequence number is the item's first position in the list plus one, and an amount
            // of 12345.67 is written as 0000012345.
            return ("02" + Nullakkal((Atutalandok.IndexOf(elem) + 1).ToString(), 6) + KedvSzamla(elem).FixHossz(24) +
                    Nullakkal(Forint(elem.Osszeg), 10) + elem.Kedvezmenyezett.FixHossz(35) + elem.Kozlemeny.FixHossz(70)).FixHossz(178);
        }
    }
}
