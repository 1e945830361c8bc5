/*
 * Builds the one report data source for the KimutatasEgyebJuttatas reports from SZEJUT rows whose
 * EGYEBAZ is in the code list. Rows must have an AKTUALIS, non-HOKOZI SZAMFEJT and belong to the
 * current VAzon, and, unless the period is Eves, to IDOSZAK Honap. Optionally only the
 * NemPenzbeni3 SzamitasiMod is kept. Amounts are summed per name, address strings and code, either
 * per Koltseghely (optionally limited to chosen codes) or across them, then sorted by SzemelyNev.
 * The constructor chooses one of three report definitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Ber.Adatbazis;
using Microsoft.Reporting.WinForms;

namespace Ber
{
    public class KimutatasEgyebJuttatasRiport : RiportAlap
    {
        public string SzemelyNev { get; set; }

        public string KoltseghelyKod { get; set; }

        public string KoltseghelyNev { get; set; }

        public string Helyseg { get; set; }

        public string Utca_hazszam { get; set; }

        public decimal Osszeg { get; set; }

        public int Kod { get; set; }

        public string EgyebJutNev { get; set; }
        
        public bool alairasHely_ { get; set; }

        private int Honap;
        private List<int> KodLista;
        private bool AlairasHely;
        private bool CsakBerenkivuli;
        private bool Koltseghelyenkent;
        private bool KoltseghelySzures;
        private List<string> SzurtKodok;

        /// <summary>
        /// KTGUjLapra only matters when koltseghelyenkent is true, where it selects the UJLAP
        /// definition. It is not stored, so AdatForras does not depend on it.
        /// </summary>
        public KimutatasEgyebJuttatasRiport(int honap, List<int> kodLista, bool alairasHely, bool csakBerenkivuli, bool koltseghelyenkent, bool koltseghelySzures, List<string> szurtKodok, bool KTGUjLapra)
        {
            Honap = honap;
            KodLista = kodLista;
            AlairasHely = alairasHely;
            CsakBerenkivuli = csakBerenkivuli;
            Koltseghelyenkent = koltseghelyenkent;
            KoltseghelySzures = koltseghelySzures;
            SzurtKodok = szurtKodok;

            if (koltseghelyenkent)
            {
                if (KTGUjLapra)
                {
                    DefinicioNev = "KimutatasEgyebJuttatasKoltsReportUJLAP.rdlc";
                }
                else
                {
                    DefinicioNev = "KimutatasEgyebJuttatasKoltsReport.rdlc";
                }
            }
            else
            {
                DefinicioNev = "KimutatasEgyebJuttatasReport.rdlc";
            }
            AdatForrasNev = "DataSet";
        }

        public override List<ReportDataSource> AdatForras()
        {
            DB.AlaptablakSzamfejtesekFrissitese(_riportIdoszak != RiportIdoszak.Eves);

            ReportDataSource adatok = new ReportDataSource();
            adatok.Name = AdatForrasNev;

            // Only the code, AKTUALIS and HOKOZI filters come before ToList, and the VAzon, period
            // and SzamitasiMod tests run in memory. When CsakBerenkivuli is false, the
            // SzamitasiMod condition passes every row.
            var q = from p in DB.DbForintBer.SZEJUT.Where(p => KodLista.Contains(p.EGYEBAZ) && p.SZAMFEJT.AKTUALIS && !p.SZAMFEJT.HOKOZI).ToList()
                    where p.SZAMFEJT.JOGVISZONY.SZEMELY.VALLAL.VAzon == Globalis.AktualisVAzon && (_riportIdoszak == RiportIdoszak.Eves || p.SZAMFEJT.IDOSZAK == Honap) && (!CsakBerenkivuli || p.SzamitasiMod == (string)Allando.EgyebjutSzamitasiMod.NemPenzbeni3)
                    select new
                    {
                        // Osszeg uses KeziOsszeg when it is non-null. alairasHely_ holds the
                        // negation of the constructor's alairasHely and is the same on every row.
                        SzemelyNev = p.SZAMFEJT.NevTitulus + p.SZAMFEJT.NevVezeteknev + " " + p.SZAMFEJT.NevUtonev,
                        KoltseghelyKod = p.SZAMFEJT.KTGHELY != null ? p.SZAMFEJT.KTGHELY.Kod : "",
                        KoltseghelyNev = p.SZAMFEJT.KTGHELY != null ? p.SZAMFEJT.KTGHELY.KTGNEV : "",
                        Helyseg = p.SZAMFEJT.JOGVISZONY.SZEMELY.IRSZAM + " " + p.SZAMFEJT.JOGVISZONY.SZEMELY.HELYSEG,
                        Utca_hazszam = p.SZAMFEJT.JOGVISZONY.SZEMELY.KOZTNEV + " " + p.SZAMFEJT.JOGVISZONY.SZEMELY.KOZTER + " " + p.SZAMFEJT.JOGVISZONY.SZEMELY.HAZSZAM,
                        Osszeg = p.KeziOsszeg ?? p.OSSZEG,
                        Kod = p.EGYEBJUT.EGYEBAZ,
                        EgyebJutNev = p.EGYEBJUT.EGYEBNEV,
                        alairasHely_ = !AlairasHely
                    };

            // Unlike KimutatasBerpotlekRiport, there is no separate annual grouping: in Eves mode
            // the sums simply span every IDOSZAK. Both branches produce the same anonymous type,
            // so the dropped Koltseghely columns become "".
            if (Koltseghelyenkent)
            {
                // Rows with the same name, address strings, code and Koltseghely are merged and
                // their Osszeg added. For example, 5000 and 3000 for one person and code under one
                // Koltseghely give a single row of 8000.
                q = from p in q
                    group p by new
                    {
                        SzemelyNev = p.SzemelyNev,
                        KoltseghelyKod = p.KoltseghelyKod,
                        KoltseghelyNev = p.KoltseghelyNev,
                        Helyseg = p.Helyseg,
                        Utca_hazszam = p.Utca_hazszam,
                        Kod = p.Kod,
                        EgyebJutNev = p.EgyebJutNev,
                        alairasHely_ = p.alairasHely_
                    } into pq
                    select new
                    {
                        SzemelyNev = pq.Key.SzemelyNev,
                        KoltseghelyKod = pq.Key.KoltseghelyKod,
                        KoltseghelyNev = pq.Key.KoltseghelyNev,
                        Helyseg = pq.Key.Helyseg,
                        Utca_hazszam = pq.Key.Utca_hazszam,
                        Osszeg = pq.Sum(g => g.Osszeg),
                        Kod = pq.Key.Kod,
                        EgyebJutNev = pq.Key.EgyebJutNev,
                        alairasHely_ = pq.Key.alairasHely_
                    };

                // The filter runs on the grouped KoltseghelyKod. Rows without KTGHELY carry "" and
                // pass only if SzurtKodok contains "".
                if (KoltseghelySzures)
                {
                    q = from a in q
                        where SzurtKodok.Contains(a.KoltseghelyKod)
                        select a;
                }
            }
            else
            {
                // Koltseghely is not in the key, so a person's amounts for a code are summed
                // across all Koltseghely values, and KoltseghelySzures has no effect.
                q = from p in q
                    group p by new
                    {
                        SzemelyNev = p.SzemelyNev,
                        Helyseg = p.Helyseg,
                        Utca_hazszam = p.Utca_hazszam,
                        Kod = p.Kod,
                        EgyebJutNev = p.EgyebJutNev,
                        alairasHely_ = p.alairasHely_
                    } into pq
                    select new
                    {
                        SzemelyNev = pq.Key.SzemelyNev,
                        KoltseghelyKod = "",
                        KoltseghelyNev = "",
                        Helyseg = pq.Key.Helyseg,
                        Utca_hazszam = pq.Key.Utca_hazszam,
                        Osszeg = pq.Sum(g => g.Osszeg),
                        Kod = pq.Key.Kod,
                        EgyebJutNev = pq.Key.EgyebJutNev,
                        alairasHely_ = pq.Key.alairasHely_
                    };
            }

            // Sorted by SzemelyNev alone. The sequence is enumerated lazily, when the report reads
            // it.
            adatok.Value = q.OrderBy(a => a.SzemelyNev);

            return new List<ReportDataSource>() { adatok };
        }
    }
}
