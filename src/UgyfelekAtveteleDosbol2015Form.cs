/*
 * Reads one person's rows from the ALKTB15 and TAGTB15 DBF tables, which cover the year before the
 * payroll year. It writes the results onto an employment record: monthly insurance bases,
 * quarterly contribution bases with month counts, monthly net pay, and twelve monthly dependant
 * and dependant-allowance records. JogviszonyAtvetele runs these steps in a fixed order. The
 * insurance step first deletes the existing quarterly and prior-year records and then rebuilds
 * them, so repeating an import does not double the sums. The TAGTB15 pass adds onto the same
 * monthly objects that the ALKTB15 pass created.
 */
using System;
using System.Linq;
using log4net;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using ClassExtensions;

namespace Ber
{
    public partial class UgyfelekAtveteleDosbol2015Form : UgyfelekAtveteleDosForm
    {
        /// <summary>
        /// The column list includes every column that JogviszonyAtvetele reads from dr.
        /// </summary>
        public UgyfelekAtveteleDosbol2015Form() : base(2015, "SZEMSZAM,VEZNEV,UTONEV,ELTSZAM,KEDVELT,GYERKAT,GYERKMOD,CSJKNEM")
        {
            TesztUjVAzonTextBox.Validating += TesztUjVAzonTextBox_Validating;
            AtutalLevonasKodTextBox.Enter += AtutalLevonasKodTextBox_Enter;
        }

        /// <summary>
        /// Missing or unconvertible counts and the sharing value default to 0, and a null GYERKMOD
        /// falls back to 1. The family allowance counts as taken from contributions unless CSJKNEM
        /// is exactly "N", so an empty field counts as true. The returned warning is shown only
        /// when it is non-empty.
        /// </summary>
        protected override void JogviszonyAtvetele(DataRow dr, SZEMELY szemely, JOGVISZONY jogviszony)
        {
            string SZEMSZAM = dr["SZEMSZAM"].ToString();
            TP_AllaskerJarAdatokAtvetele(jogviszony, SZEMSZAM);
            KeresetiAdatokAtvetele(jogviszony, SZEMSZAM);
            string figyelmeztetes = EltartottakAtvetele(jogviszony, szemely, (Int16?)KonvertalInt(dr["ELTSZAM"].ToString(), "eltartottak száma", 0),
                (Int16?)KonvertalInt(dr["KEDVELT"].ToString(), "kedvezményezett eltartottak száma", 0), KonvertalDecimal(dr["GYERKAT"].ToString(), "eltartott kedvezmény megosztás mértéke", 0),
                (Int16)(KonvertalInt(dr["GYERKMOD"].ToString(), "eltartott kedvezmény megosztás módja", 1) ?? 1), dr["CSJKNEM"].ToString() != "N");
            if (figyelmeztetes != "") Hibauzenet(figyelmeztetes);
        }

        private void TP_AllaskerJarAdatokAtvetele(JOGVISZONY jogviszony, string SZEMSZAM)
        {
            DataTable dtalktb15, dttagtb15;
            decimal BiztAlap = 0, honapokszama = 0;
            EGBiztJarulekElozoEv ebj;
            MunkPJarulekNegyedevek mpn;
            decimal JarulekAlapNM;

            int honap;
            decimal NemRendszeresJarulekAlap = 0, TavolletNapok = 0, KataOsszeg = 0;

            try
            {
                // Single quotes in SZEMSZAM are doubled so the value stays inside the SQL literal,
                // and rows with EZREGI set are left out.
                dtalktb15 = Segedeszkoz.BeolvasDBFTable(vallalatPath, "select SZEMSZAM,HONAP,EBALAP,NEMREND1,NEMREND2,NEMREND3,NEMREND4,NEMREND5,NEMREND6,EUJARP,EUJARM,TAVOL FROM ALKTB15 WHERE EZREGI IS NULL AND SZEMSZAM = '" + (SZEMSZAM ?? "").Replace("'", "''") + "'");

                // ToList takes a snapshot, so the loop does not enumerate the collection it
                // deletes from. Clearing first makes the += sums below start from zero.
                foreach (MunkPJarulekNegyedevek torlendo in jogviszony.MunkPJarulekNegyedevek.ToList())
                {
                    Adatbazis.DB.DbForintBer.DeleteObject(torlendo);
                }
                foreach (EGBiztJarulekElozoEv torlendo in jogviszony.EGBiztJarulekElozoEv.ToList())
                {
                    Adatbazis.DB.DbForintBer.DeleteObject(torlendo);
                }

                foreach (DataRow dr in dtalktb15.Rows)
                {
                    Segedeszkoz.NegyedEv negyedev;
                    honap = KonvertalInt(dr["HONAP"].ToString(), "TP adat", 0) ?? 0;
                    BiztAlap = KonvertalDecimal(dr["EBALAP"].ToString(), "TP adat", 0) ?? 0;
                    // JarulekAlapNM is copied before the EUJARP check, so a zero EUJARP clears
                    // only the insurance base and not the quarterly base.
                    JarulekAlapNM = BiztAlap;

                    if ((KonvertalDecimal(dr["EUJARP"].ToString(), "TP adat", 0) ?? 0) == 0) BiztAlap = 0;
                    if ((KonvertalDecimal(dr["EUJARM"].ToString(), "TP adat", 0) ?? 0) == 0) JarulekAlapNM = 0;
                    TavolletNapok = KonvertalDecimal(dr["TAVOL"].ToString(), "TP adat", 0) ?? 0;

                    NemRendszeresJarulekAlap = 0;
                    for (int i = 1; i <= 6; i++)
                    {
                        NemRendszeresJarulekAlap += KonvertalDecimal(dr["NEMREND" + i.ToString()].ToString(), "TP adat", 0) ?? 0;
                    }

                    if (honap < 1 || honap > 12)
                    {
                        Hibauzenet("Érvénytelen hónap a ALKTB táblában!");
                    }
                    else
                    {
                        ebj = jogviszony.EGBiztJarulekElozoEv.FirstOrDefault(eg => eg.Ho == honap);
                        if (ebj == null) { ebj = new EGBiztJarulekElozoEv(); ebj.Ho = honap; jogviszony.EGBiztJarulekElozoEv.Add(ebj); }
                        // The non-regular part is capped at BiztAlap and the rest counts as
                        // regular, so the two parts always add up to BiztAlap. Example: BiztAlap
                        // 200000 and NEMREND sum 50000 give 50000 and 150000. A NEMREND sum of
                        // 250000 gives 200000 and 0.
                        ebj.NemRendszeresJarulekAlap += Math.Min(NemRendszeresJarulekAlap, BiztAlap);
                        ebj.RendszeresJarulekAlap += BiztAlap - Math.Min(NemRendszeresJarulekAlap, BiztAlap);

                        // Works out which quarter the month falls in, in the year before the
                        // payroll year, so that months of the same quarter add into one record.
                        negyedev = Segedeszkoz.NegyedEvKiszamol(0, new DateTime(Globalis.SzamfejtesiEvInt - 1, honap, 1), false);
                        mpn = jogviszony.MunkPJarulekNegyedevek.FirstOrDefault(mu => mu.Ev == Globalis.SzamfejtesiEvInt - 1 && mu.Negyed == negyedev.Negyed);
                        if (mpn == null) { mpn = new MunkPJarulekNegyedevek(); mpn.Ev = Globalis.SzamfejtesiEvInt - 1; mpn.Negyed = negyedev.Negyed; jogviszony.MunkPJarulekNegyedevek.Add(mpn); }

                        mpn.JarulekAlap += JarulekAlapNM;

                        // The month counts as its fraction not spent on leave. Example: TAVOL 10
                        // in April (30 days) gives 1 - 10/30, about 0.667. The fraction is added
                        // only when the month has a nonzero quarterly base.
                        honapokszama = 1 - TavolletNapok / Segedeszkoz.NaptariNapokSzama(Globalis.SzamfejtesiEvInt - 1, honap);
                        if (JarulekAlapNM != 0) mpn.HonapokSzama += honapokszama;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in this block, not only a missing table, logs and returns. The
                // TAGTB15 pass is then skipped, and sums already added stay in place.
                log.Error("Nincs meg a ALKTB15 tabla", ex);
                return;
            }
            try
            {
                // These rows add onto the monthly records that the ALKTB15 pass may already have
                // created, and they go fully into the regular base.
                dttagtb15 = Segedeszkoz.BeolvasDBFTable(vallalatPath, "select SZEMSZAM,HONAP,EBALAP,EUJARP,KATA FROM TAGTB15 WHERE EZREGI IS NULL AND SZEMSZAM = '" + (SZEMSZAM ?? "").Replace("'", "''") + "'");
                foreach (DataRow dr in dttagtb15.Rows)
                {
                    honap = KonvertalInt(dr["HONAP"].ToString(), "TP adat", 0) ?? 0;
                    BiztAlap = KonvertalDecimal(dr["EBALAP"].ToString(), "TP adat", 0) ?? 0;
                    if ((KonvertalDecimal(dr["EUJARP"].ToString(), "TP adat", 0) ?? 0) == 0) BiztAlap = 0;
                    KataOsszeg = KonvertalDecimal(dr["KATA"].ToString(), "TP adat", 0) ?? 0;

                    if (honap < 1 || honap > 12) { Hibauzenet("Érvénytelen hónap a ALKTB táblában!"); }
                    else
                    {
                        ebj = jogviszony.EGBiztJarulekElozoEv.FirstOrDefault(eg => eg.Ho == honap);
                        if (ebj == null) { ebj = new EGBiztJarulekElozoEv(); ebj.Ho = honap; jogviszony.EGBiztJarulekElozoEv.Add(ebj); }

                        ebj.RendszeresJarulekAlap += BiztAlap;

                        // Only these two exact KATA amounts add a fixed sum to the regular base.
                        // Any other KATA value adds nothing.
                        if (KataOsszeg == 50000)
                        {
                            ebj.RendszeresJarulekAlap += 81300;
                        }
                        else if (KataOsszeg == 75000)
                        {
                            ebj.RendszeresJarulekAlap += 136250;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged, and the ALKTB15 results are kept.
                log.Error("Nincs meg a TAGTB15 tábla", ex);
            }
        }

        /// <summary>
        /// Reads ALKTB15 again for pay data. It sets one TavolletAdatok per month, dated the first
        /// of that month in the previous year, to KIFIZ + LEVONAS. Example: KIFIZ 180000 and
        /// LEVONAS 20000 give 200000. Existing records are not deleted.
        /// </summary>
        private void KeresetiAdatokAtvetele(JOGVISZONY jogviszony, string SZEMSZAM)
        {
            DataTable dt;
            //Szamok
            int honap;

            decimal levonas, kifiz;

            //Objektumok
            DateTime datum;
            TavolletAdatok ta;

            try
            {
                dt = Segedeszkoz.BeolvasDBFTable(vallalatPath, "select SZEMSZAM,HONAP,LEVONAS,KIFIZ FROM ALKTB15 WHERE EZREGI IS NULL AND SZEMSZAM = '" + (SZEMSZAM ?? "").Replace("'", "''") + "'");
                foreach (DataRow dr in dt.Rows)
                {
                    honap = KonvertalInt(dr["HONAP"].ToString(), "TP adat", 0) ?? 0;

                    // A row whose HONAP is outside 1..12 has no month to go to and is skipped.
                    if (honap < 1 || honap > 12) continue;
                    datum = new DateTime(Globalis.SzamfejtesiEvInt - 1, honap, 1);
                    levonas = KonvertalDecimal(dr["LEVONAS"].ToString(), "TP adat", 0) ?? 0;
                    kifiz = KonvertalDecimal(dr["KIFIZ"].ToString(), "TP adat", 0) ?? 0;
                    ta = jogviszony.TavolletAdatok.FirstOrDefault(t => t.Idoszak == datum);
                    if (ta == null) { ta = new TavolletAdatok(); jogviszony.TavolletAdatok.Add(ta); ta.Idoszak = datum; }
                    // This is an assignment and not a sum, so when one month has several rows, the
                    // last row wins.
                    ta.NettoBerOsszeg = kifiz + levonas;

                }
            }
            catch (Exception ex) { log.Error("Nincs meg a ALKTB15 tábla", ex); }
        }

        private void AtutalLevonasKodTextBox_Enter(object sender, EventArgs e)
        {
            // The tooltip is placed just below the text box, at its height.
            toolTip.Show("Ha kitölti, akkor az ilyen kódú levonás esetén a jogviszonyoknál átutalásos bérfizetést jelöl és beírja a bankszámlaszámot.", AtutalLevonasKodTextBox, 0, AtutalLevonasKodTextBox.Height);
        }

        private void TesztUjVAzonTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // e.Cancel is not set, so the error icon appears but focus can still leave the box.
            if (TesztUjVAzonTextBox.ValueDecimal == 0) errorProviderAll.SetError(TesztUjVAzonTextBox, "Nem lehet nulla!");
            else errorProviderAll.SetError(TesztUjVAzonTextBox, "");
        }

        /// <summary>
        /// Prorates an annual amount by the entry date within the previous year, always dividing by
        /// 366. Example: Alap 20 and entry on July 1 give 184 days, 184/366*20 = 10.05, which
        /// rounds to 10. A null Alap gives 0.
        /// </summary>
        private Int16 IdoaranyosSzabadsagIdeiglenes(Int16? Alap, DateTime? Belepes)
        {
            DateTime ejanelso = new DateTime(Globalis.SzamfejtesiEvInt - 1, 1, 1);
            DateTime ejutolso = new DateTime(Globalis.SzamfejtesiEvInt - 1, 12, 31);

            // A null Belepes makes both lifted comparisons false, so it passes through here and is
            // replaced with January 1 on the next line.
            if ((Belepes < ejanelso) || (Belepes > ejutolso)) Belepes = ejanelso;

            //Tisztességesebb módszer a napszámítás:
            decimal ievesnapok = (ejutolso - (DateTime)(Belepes == null ? ejanelso : Belepes)).Days + 1;
            decimal napokarany = ievesnapok.HaNegativLegyenNulla() / 366;

            int napok = (int)Math.Round((napokarany * (Alap == null ? 0 : (Int16)Alap)).HaNegativLegyenNulla(), MidpointRounding.AwayFromZero);
            return (Int16)napok;

        }

        //A bevallásokhoz kell, hogy 2012-től a részletesebbet mentsük az eltartottat
        internal static String EltartottakAtvetele(JOGVISZONY ujJogviszony, SZEMELY ujSzemely, Int16? EltartottakSzama, Int16? KedvezEltartottakSzama, decimal? EltartottKedvMegosztasErteke, Int16 EltartottKedvMegosztasMod
            , bool CsaladiKedvJarulekokbol)
        {
            // Gives every dependant twelve monthly records, all with one type. It adds twelve
            // allowance-sharing records only if the person has any dependant. It returns a warning
            // text when the data needs manual setting.
            String figyelmeztetes = "";
            Boolean KeziBeallitasKell = false;
            var kedv = Allando.EltartottTipus.NemSzamit0;
            // Counts the dependants already coded as Kedvezmenyezett1. The declared counts are
            // checked against this number.
            int gyerekek_sz = ujSzemely.ELTARTOTT.Where(el => el.ELTKOD == (string)Allando.EltartottTipus.Kedvezmenyezett1).Count();

            // The type becomes Kedvezmenyezett1 only when both declared counts match and are
            // nonzero. A mismatch, or a null count (the lifted == is false), leaves NemSzamit0 and
            // flags manual setting.
            if (gyerekek_sz == EltartottakSzama && gyerekek_sz == KedvezEltartottakSzama)
            {
                if (KedvezEltartottakSzama != 0) kedv = Allando.EltartottTipus.Kedvezmenyezett1;
            }
            else
            {
                KeziBeallitasKell = true;
            }

            foreach (ELTARTOTT el in ujSzemely.ELTARTOTT)
            {
                for (int i = 1; i <= 12; i++)
                {
                    JOGEltartott je = new JOGEltartott();
                    je.Honap = i;
                    je.ELTARTAZ = el.ELTARTAZ;
                    ujJogviszony.JOGEltartott.Add(je);

                    je.Tipus = (string)kedv;
                    je.MODDATE = DateTime.Now;
                    je.MODNEV = Globalis.Felhasznalo.Nev;
                }
            }

            // Sharing is flagged when, in mode 3, the value is larger than the number of children,
            // or, in mode 2, larger than the allowance for that count times the count. A null
            // value makes both comparisons false.
            if (
                (EltartottKedvMegosztasMod.ToString() == (string)Allando.EltartottMegosztasMod.GyerekekSzama3 && EltartottKedvMegosztasErteke > gyerekek_sz) ||
                (EltartottKedvMegosztasMod.ToString() == (string)Allando.EltartottMegosztasMod.Osszeg2 && EltartottKedvMegosztasErteke > Segedeszkoz.SZJAGyermekKedvezmeny(gyerekek_sz) * gyerekek_sz) //FIGYELEM: A GYERMEKKEDVEZMÉNY MINDIG AZ AKTUÁLIS ÉVES!!!
                )
            {
                KeziBeallitasKell = true;
            }

            if (ujSzemely.ELTARTOTT.Count() > 0)
            {
                for (int i = 1; i <= 12; i++)
                {
                    JOGEltartottKedvezmeny je = new JOGEltartottKedvezmeny();
                    je.Honap = i;
                    ujJogviszony.JOGEltartottKedvezmeny.Add(je);
                    // Every month gets the same mode, value (null becomes 0) and contribution
                    // flag.
                    je.CsaladiKedvJarulekokbol = CsaladiKedvJarulekokbol;
                    je.KedvMegosztasMod = EltartottKedvMegosztasMod.ToString();
                    je.KedvMegosztasErteke = EltartottKedvMegosztasErteke ?? 0;
                    je.MODDATE = DateTime.Now;
                    je.MODNEV = Globalis.Felhasznalo.Nev;
                }
            }

            // Simplified employment (EgyszerusitettFoglalkoztatas6) never gets the warning.
            if (KeziBeallitasKell && ujJogviszony.FoglalkozasJellege != (string)Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztatas6)
            {
                // This text is the only possible non-empty return value.
                figyelmeztetes = "2016-ban a bevallásokhoz részletesebb adatok kellenek. Kérjük, állítsa be a" +
                    " jogviszony 'Eltartott' fülön a családi kedvezményre vonatkozó részletes adatokat!";
            }

            return figyelmeztetes;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when called from Dispose() and not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
