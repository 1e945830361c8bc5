/*
 * Builds the monthly list of changes that must be reported for insured persons. The method walks
 * every jogviszony of the company's persons, ordered by person and then by jogviszony identifier.
 * For each jogviszony it adds, in this order: an entry, the start and end of long absences, job
 * and working-time changes, and an exit. It checks each date against the month's first and last
 * day with In. Each kind of change fills only its own fields of Valtozas.
 */
namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ClassExtensions;

    /// <summary>
    /// A biztosítottak bejelentendő változásai (T1041) egy hónapban
    /// </summary>
    public class BejelentesBiztositottakrol
    {
        public enum ValtozasTipus
        {
            Belepes,
            Kilepes,
            EgyebJarKotJogv,
            BiztSzunetKezd,
            BiztSzunetVeg,
            EgyValSzunetKezd,
            EgyValSzunetVeg,
            MunkakorValt,
            MunkaidoValt,
            MunkakoresIdoValt
        }

        /// <summary>
        /// Which fields are set depends on tipus. The absence dates are set only for the absence
        /// kinds. Meddig, the FEOR codes and the weekly hours are set only for job or working-time
        /// changes. egyebSzamfejtes is set only for EgyebJarKotJogv. Every other field keeps its
        /// default value.
        /// </summary>
        public class Valtozas
        {
            public JOGVISZONY jogviszony;
            public ValtozasTipus tipus;
            public DateTime Bizt_szunet_kezdet;
            public DateTime Bizt_szunet_vege;
            public string FEOR_Regi;
            public string FEOR_Uj;
            public decimal heti_munkaido_Regi;
            public decimal heti_munkaido_Uj;
            public DateTime Meddig;
            public SZAMFEJT egyebSzamfejtes;
        }

        /// <summary>
        /// A cég jogviszonyainak változásai a hónapban, személyenként egymás után: belépés (egyéb jogviszonynál a
        /// hónap számfejtésével), kilépés, huzamos távollét kezdete és vége, munkakör- és munkaidő-változás (a régi
        /// adat utolsó napja a hónapba esik). Az egyszerűsített foglalkoztatás a T1042-n szerepel.
        /// </summary>
        public static List<Valtozas> Valtozasok(VALLAL vallalat, int honap)
        {
            DateTime tol = Segedeszkoz.HonapEleje(honap), ig = Segedeszkoz.HonapVege(honap);
            var valtozasok = new List<Valtozas>();
            // The ordering keeps each person's changes together in the output. Within one
            // jogviszony the changes are grouped by kind, not sorted by date.
            foreach (JOGVISZONY j in vallalat.SZEMELY.SelectMany(sz => sz.JOGVISZONY).OrderBy(j => j.SZEMELYAZ).ThenBy(j => j.JOGAZON))
            {
                if (j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztatas6)
                    continue;
                bool egyeb = j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Egyeb5;
                // For a code 5 jogviszony, egyebSzamfejtes is the first settlement of this month,
                // or null if there is none.
                if (j.BELEPES.In(tol, ig))
                    valtozasok.Add(new Valtozas
                    {
                        jogviszony = j,
                        tipus = egyeb ? ValtozasTipus.EgyebJarKotJogv : ValtozasTipus.Belepes,
                        egyebSzamfejtes = egyeb ? j.SZAMFEJT.FirstOrDefault(sz => sz.IDOSZAK == honap) : null
                    });
                // An absence that starts and ends in the same month produces two entries. The end
                // entry also carries the start date.
                foreach (HuzamosTavollet t in j.HuzamosTavollet.OrderBy(t => t.DATUMTOL))
                {
                    if (t.DATUMTOL.In(tol, ig))
                        valtozasok.Add(new Valtozas { jogviszony = j, tipus = ValtozasTipus.BiztSzunetKezd, Bizt_szunet_kezdet = t.DATUMTOL });
                    if (t.DATUMIG.In(tol, ig))
                        valtozasok.Add(new Valtozas { jogviszony = j, tipus = ValtozasTipus.BiztSzunetVeg, Bizt_szunet_kezdet = t.DATUMTOL, Bizt_szunet_vege = t.DATUMIG.Value });
                }
                var munkakorok = j.EMUNKAKOR.OrderBy(m => m.DATUMIG).ToList();
                var munkaidok = j.EMUNKAIDO.OrderBy(m => m.DATUMIG).ToList();
                // Each history row's DATUMIG is the last day of the old value. Union merges equal
                // dates, so a job change and a working-time change ending on the same day become
                // one MunkakoresIdoValt entry.
                foreach (DateTime meddig in munkakorok.Select(m => m.DATUMIG).Union(munkaidok.Select(m => m.DATUMIG)).Where(d => d.In(tol, ig)).OrderBy(d => d))
                {
                    var munkakor = munkakorok.FirstOrDefault(m => m.DATUMIG == meddig);
                    var munkaido = munkaidok.FirstOrDefault(m => m.DATUMIG == meddig);
                    // The new value comes from the first later history row, or from the
                    // jogviszony's own current value if there is none. Example: job rows ending on
                    // the 10th (FEOR A) and on the 20th (FEOR B), with a current FEOR of C. The
                    // 10th gives A to B, and the 20th gives B to C.
                    var valtozas = new Valtozas
                    {
                        jogviszony = j,
                        tipus = munkakor == null ? ValtozasTipus.MunkaidoValt : munkaido == null ? ValtozasTipus.MunkakorValt : ValtozasTipus.MunkakoresIdoValt,
                        Meddig = meddig,
                        heti_munkaido_Regi = munkaido == null ? j.HETIMIDO : munkaido.HETIMIDO,
                        heti_munkaido_Uj = munkaidok.Where(m => m.DATUMIG > meddig).Select(m => m.HETIMIDO).DefaultIfEmpty(j.HETIMIDO).First(),
                        FEOR_Regi = munkakor == null ? j.FEORSZAM : munkakor.FEORSZAM,
                        FEOR_Uj = munkakorok.Where(m => m.DATUMIG > meddig).Select(m => m.FEORSZAM).DefaultIfEmpty(j.FEORSZAM).First()
                    };
                    valtozasok.Add(valtozas);
                }
                // A code 5 jogviszony gets no exit entry; only its entry is reported.
                if (!egyeb && j.KILEPES.In(tol, ig))
                    valtozasok.Add(new Valtozas { jogviszony = j, tipus = ValtozasTipus.Kilepes });
            }
            return valtozasok;
        }
    }
}
