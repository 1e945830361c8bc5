/*
 * Builds the one report data source for KimutatBerPotlekReport.rdlc. It takes SZBERPOT rows whose
 * POTAZON is in the code list and whose SZAMFEJT is AKTUALIS, then keeps only the current VAzon
 * and, unless the period is Eves, only IDOSZAK Honap. Each row is flattened into an anonymous
 * record, then grouped and summed in one of four ways chosen by the Eves period and the
 * Koltseghelyenkent flag, optionally narrowed to chosen KoltseghelyKod values, and sorted by
 * SzemelyNev. The constructor only stores settings, and all querying happens in AdatForras.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Ber.Adatbazis;
using Microsoft.Reporting.WinForms;

namespace Ber
{
    public class KimutatasBerpotlekRiport : RiportAlap
    {
        public string SzemelyNev { get; set; }

        public string KoltseghelyKod { get; set; }

        public string KoltseghelyNev { get; set; }

        public string Adoazonosito { get; set; }

        public int Kod { get; set; }

        public string PotlekNev { get; set; }

        public decimal Oraber { get; set; }

        public decimal Ora { get; set; }

        public decimal Osszeg { get; set; }
        
        /// <summary>
        /// Both flags have the same value on every row, so the report can read them per row, and as
        /// grouping keys they never split a group.
        /// </summary>
        public bool koltseghelyenkent_ { get; set; }
        
        public bool eves_ { get; set; }
        
        /// <summary>
        /// Settings stored by the constructor. Honap matters only outside Eves mode, and SzurtKodok
        /// only when both Koltseghelyenkent and KoltseghelySzures are true. Because the grouping
        /// after ToList is deferred, SzurtKodok is read when the returned rows are enumerated, not
        /// when AdatForras returns.
        /// </summary>
        private int Honap;
        private List<int> KodLista;
        private bool Koltseghelyenkent;
        private bool KoltseghelySzures;
        private List<string> SzurtKodok;

        public KimutatasBerpotlekRiport(int honap, List<int> kodLista, bool koltseghelyenkent, bool koltseghelySzures, List<string> szurtKodok)
        {
            Honap = honap;
            KodLista = kodLista;
            Koltseghelyenkent = koltseghelyenkent;
            KoltseghelySzures = koltseghelySzures;
            SzurtKodok = szurtKodok;

            // AdatForrasNev becomes the ReportDataSource name, which ReportViewer matches against
            // the dataset name in the report definition.
            DefinicioNev = "KimutatBerPotlekReport.rdlc";
            AdatForrasNev = "DataSet";
        }

        public override List<ReportDataSource> AdatForras()
        {
            // Called before the query is built, with true for any period other than Eves.
            DB.AlaptablakSzamfejtesekFrissitese(_riportIdoszak != RiportIdoszak.Eves);

            ReportDataSource adatok = new ReportDataSource();
            adatok.Name = AdatForrasNev;

            // Only the code list and AKTUALIS filters come before ToList. The VAzon and period
            // tests, the navigation through SZAMFEJT, and all later grouping run in memory on the
            // loaded objects.
            var q = from p in DB.DbForintBer.SZBERPOT.Where(p => KodLista.Contains(p.POTAZON) && p.SZAMFEJT.AKTUALIS).ToList()
                    where p.SZAMFEJT.JOGVISZONY.SZEMELY.VALLAL.VAzon == Globalis.AktualisVAzon && (_riportIdoszak == RiportIdoszak.Eves || p.SZAMFEJT.IDOSZAK == Honap)
                    select new
                    {
                        // A manual value wins whenever it is non-null: KeziOraber over ORABER, and
                        // KeziOsszeg over Osszeg.
                        SzemelyNev = p.SZAMFEJT.NevTitulus + p.SZAMFEJT.NevVezeteknev + " " + p.SZAMFEJT.NevUtonev,
                        KoltseghelyKod = p.SZAMFEJT.KTGHELY != null ? p.SZAMFEJT.KTGHELY.Kod : "",
                        KoltseghelyNev = p.SZAMFEJT.KTGHELY != null ? p.SZAMFEJT.KTGHELY.KTGNEV : "",
                        Adoazonosito = p.SZAMFEJT.Adoazonosito,
                        Kod = p.POTLEK.POTAZON,
                        PotlekNev = p.POTLEK.POTNEV,
                        Oraber = p.KeziOraber ?? p.ORABER,
                        Ora = p.ORA,
                        Osszeg = p.KeziOsszeg ?? p.Osszeg,
                        koltseghelyenkent_ = Koltseghelyenkent,
                        eves_ = _riportIdoszak == RiportIdoszak.Eves
                    };

            // Every branch reassigns q. That compiles only because each projection repeats the
            // same property names, types and order, and so yields the same anonymous type. This is
            // why dropped columns are filled with "" and Oraber is cast to decimal?.
            if (_riportIdoszak == RiportIdoszak.Eves)
            {
                if (Koltseghelyenkent)
                {
                    // Annual, per Koltseghely: Oraber is left out of the key and reported as 0, so
                    // rows merge across months and rates. For example, 4 hours at 1000 and 6 hours
                    // at 1200 give one row with Ora 10 and both Osszeg values added.
                    q = from p in q
                        group p by new
                        {
                            SzemelyNev = p.SzemelyNev,
                            KoltseghelyKod = p.KoltseghelyKod,
                            KoltseghelyNev = p.KoltseghelyNev,
                            Adoazonosito = p.Adoazonosito,
                            Kod = p.Kod,
                            PotlekNev = p.PotlekNev,
                            koltseghelyenkent_ = p.koltseghelyenkent_
                        } into pq
                        select new
                        {
                            SzemelyNev = pq.Key.SzemelyNev,
                            KoltseghelyKod = pq.Key.KoltseghelyKod,
                            KoltseghelyNev = pq.Key.KoltseghelyNev,
                            Adoazonosito = pq.Key.Adoazonosito,
                            Kod = pq.Key.Kod,
                            PotlekNev = pq.Key.PotlekNev,
                            Oraber = (decimal?)0,
                            Ora = pq.Sum(g => g.Ora),
                            Osszeg = pq.Sum(g => g.Osszeg),
                            koltseghelyenkent_ = pq.Key.koltseghelyenkent_,
                            eves_ = _riportIdoszak == RiportIdoszak.Eves
                        };

                    // KoltseghelyKod is part of the key, so filtering after grouping keeps the
                    // same rows as filtering before. Rows without KTGHELY carry "" and pass only
                    // if SzurtKodok contains "".
                    if (KoltseghelySzures)
                    {
                        q = from a in q
                            where SzurtKodok.Contains(a.KoltseghelyKod)
                            select a;
                    }
                }
                else
                {
                    // Annual, without Koltseghely: both Koltseghely columns leave the key and
                    // become "", so a person's rows for a code merge across all Koltseghely
                    // values. KoltseghelySzures has no effect here.
                    q = from p in q
                        group p by new
                        {
                            SzemelyNev = p.SzemelyNev,
                            Adoazonosito = p.Adoazonosito,
                            Kod = p.Kod,
                            PotlekNev = p.PotlekNev,
                            koltseghelyenkent_ = p.koltseghelyenkent_
                        } into pq
                        select new
                        {
                            SzemelyNev = pq.Key.SzemelyNev,
                            KoltseghelyKod = "",
                            KoltseghelyNev = "",
                            Adoazonosito = pq.Key.Adoazonosito,
                            Kod = pq.Key.Kod,
                            PotlekNev = pq.Key.PotlekNev,
                            Oraber = (decimal?)0,
                            Ora = pq.Sum(g => g.Ora),
                            Osszeg = pq.Sum(g => g.Osszeg),
                            koltseghelyenkent_ = pq.Key.koltseghelyenkent_,
                            eves_ = _riportIdoszak == RiportIdoszak.Eves
                        };
                }
            }
            else
            {

                if (Koltseghelyenkent)
                {
                    // Monthly, per Koltseghely: Oraber stays in the key, so one person and code at
                    // two rates gives two rows. For example, 2 and 3 hours at 1000 become one row
                    // with Ora 5, while 1 hour at 1200 stays a separate row.
                    q = from p in q
                        group p by new
                        {
                            SzemelyNev = p.SzemelyNev,
                            KoltseghelyKod = p.KoltseghelyKod,
                            KoltseghelyNev = p.KoltseghelyNev,
                            Adoazonosito = p.Adoazonosito,
                            Kod = p.Kod,
                            PotlekNev = p.PotlekNev,
                            Oraber = p.Oraber,
                            koltseghelyenkent_ = p.koltseghelyenkent_
                        } into pq
                        select new
                        {
                            SzemelyNev = pq.Key.SzemelyNev,
                            KoltseghelyKod = pq.Key.KoltseghelyKod,
                            KoltseghelyNev = pq.Key.KoltseghelyNev,
                            Adoazonosito = pq.Key.Adoazonosito,
                            Kod = pq.Key.Kod,
                            PotlekNev = pq.Key.PotlekNev,
                            Oraber = pq.Key.Oraber,
                            Ora = pq.Sum(g => g.Ora),
                            Osszeg = pq.Sum(g => g.Osszeg),
                            koltseghelyenkent_ = pq.Key.koltseghelyenkent_,
                            eves_ = _riportIdoszak == RiportIdoszak.Eves
                        };

                    if (KoltseghelySzures)
                    {
                        q = from a in q
                            where SzurtKodok.Contains(a.KoltseghelyKod)
                            select a;
                    }
                }
                else
                {
                    // Monthly, without Koltseghely: rows merge across Koltseghely values but still
                    // split by Oraber.
                    q = from p in q
                        group p by new
                        {
                            SzemelyNev = p.SzemelyNev,
                            Adoazonosito = p.Adoazonosito,
                            Kod = p.Kod,
                            PotlekNev = p.PotlekNev,
                            Oraber = p.Oraber,
                            koltseghelyenkent_ = p.koltseghelyenkent_
                        } into pq
                        select new
                        {
                            SzemelyNev = pq.Key.SzemelyNev,
                            KoltseghelyKod = "",
                            KoltseghelyNev = "",
                            Adoazonosito = pq.Key.Adoazonosito,
                            Kod = pq.Key.Kod,
                            PotlekNev = pq.Key.PotlekNev,
                            Oraber = pq.Key.Oraber,
                            Ora = pq.Sum(g => g.Ora),
                            Osszeg = pq.Sum(g => g.Osszeg),
                            koltseghelyenkent_ = pq.Key.koltseghelyenkent_,
                            eves_ = _riportIdoszak == RiportIdoszak.Eves
                        };
                }
            }

            // Sorted by SzemelyNev only. OrderBy is stable, so rows with the same name keep their
            // grouping order.
            adatok.Value = q.OrderBy(a => a.SzemelyNev);

            return new List<ReportDataSource>() { adatok };
        }
    }
}
