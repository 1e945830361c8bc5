/*
 * Builds a person's yearly personal income tax certificate data from their employment relations.
 * Letrehoz selects the relevant relations and deletes the old certificate field rows. It then
 * feeds a KilepoAdatlapRiport over those relations and turns its fields, the current payroll rows
 * and brought-in leaving-sheet amounts into labelled SZJAAdatlapAdat rows and one SzemelySZJAAdat
 * record. The instance fields hold the person and the report, so Letrehoz must run before
 * AdatlapMezoHozzaad or KilepobolMasol. Dependent codes, spouse data and monthly first-marriage
 * codes come from helpers that each choose their own relation.
 */
using ClassExtensions;
using log4net;
using log4net.Repository.Hierarchy;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Ber
{
    /// <summary>
    /// Stateful builder: one Letrehoz call fills the two instance fields and then writes through
    /// them, so an instance should not be shared by concurrent calls.
    /// </summary>
    class SZJAAdatok
    {
        /// <summary>
        /// Person being processed; set at the start of Letrehoz and used by the row-adding helpers.
        /// </summary>
        private SZEMELY szemely;
        /// <summary>
        /// Report built in Letrehoz over the selected relations; its Mezok values are the source
        /// for every copied field.
        /// </summary>
        private KilepoAdatlapRiport kilepo;
        /// <summary>
        /// Logger named after this class; used when a copied field is neither numeric nor allowed
        /// as text.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Rebuilds the certificate data for sz. nincsUjSzemelySZJAAdat true keeps and reuses the
        /// existing first record instead of deleting them all. megszuntJogviszonyokatIs true also
        /// includes relations that ended during the year, not only those still open after its last
        /// day.
        /// </summary>
        public void Letrehoz(SZEMELY sz, bool nincsUjSzemelySZJAAdat = false, bool megszuntJogviszonyokatIs = false)
        {
            szemely = sz;
            var SzJAAdat = sz.SzemelySZJAAdat.FirstOrDefault();
            if (sz.SzemelySZJAAdat.Count != 0 && !nincsUjSzemelySZJAAdat)
            {
                //Korábbi aktuális adat törlése
                foreach (var adat in sz.SzemelySZJAAdat.ToList())
                {
                    // Every existing record is deleted, not only the first, so afterwards at most
                    // one new record exists.
                    Adatbazis.DB.DbForintBer.DeleteObject(adat);
                }
                SzJAAdat = null;
            }

            if (SzJAAdat == null)

            {
                SzJAAdat = new SzemelySZJAAdat();
            }

            IEnumerable<JOGVISZONY> jogviszonyok;

            if (megszuntJogviszonyokatIs)
            {
                // Relations of type EgyszerusitettFoglalkoztatas6 are always left out. Here a
                // relation counts if it is open or its KILEPES is on or after the year's first
                // day.
                jogviszonyok = sz.JOGVISZONY.Where(j => j.FoglalkozasJellege != Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztatas6 && (!j.KILEPES.HasValue || j.KILEPES >= Allando.EvElsoNapja));
            }
            else
            {
                // Default mode: only relations that are open or whose KILEPES falls after the
                // year's last day.
                jogviszonyok = sz.JOGVISZONY.Where(j => j.FoglalkozasJellege != Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztatas6 && (!j.KILEPES.HasValue || j.KILEPES > Allando.EvUtolsoNapja));
            }

            if (sz.VALLAL.VTIPUS == Allando.VallalkozasTipusa.Egyeni2 || sz.VALLAL.VTIPUS == Allando.VallalkozasTipusa.Ostermelo3)
            {
                // For the Egyeni2 and Ostermelo3 business types, relations of kind
                // Ostermelo_Vallakozo1 are dropped too.
                jogviszonyok = jogviszonyok.Where(j => j.FoglalkozasJellege != Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1);
            }

            if (jogviszonyok.Count() == 0)
            {
                // With no relation left, the old field rows are kept but their values are cleared.
                // The method returns before a record is added to the person, and before the
                // existing rows are deleted further down.
                foreach (var item in sz.SZJAAdatlapAdat.ToList())
                {
                    item.SzamErtek = null;
                    item.StringErtek = null;
                }
                return;
            }


            // Any relation that is not Egyeb5 gives Munkaltatoi_M; only when all are Egyeb5 is it
            // Kifizetoi_K.
            if (jogviszonyok.FirstOrDefault(j => j.FoglalkozasJellege != Allando.FoglalkoztatasJellege.Egyeb5) != null)
            {
                SzJAAdat.IgazolasTipus = Allando.SZJAIgazolasTipus.Munkaltatoi_M;
            }
            else
            {
                SzJAAdat.IgazolasTipus = Allando.SZJAIgazolasTipus.Kifizetoi_K;
            }

            // Overrides the type with Egyeb_E when no relation stays open past the year's end. The
            // default filter admits only such relations, so this case can only arise when
            // megszuntJogviszonyokatIs is true.
            if (jogviszonyok.FirstOrDefault(j => !j.KILEPES.HasValue || j.KILEPES > Allando.EvUtolsoNapja) == null)
            {
                SzJAAdat.IgazolasTipus = Allando.SZJAIgazolasTipus.Egyeb_E;
            }

            SzJAAdat.AdomegallapitasHonapja = null;
            SzJAAdat.MunkaltatoiElszamolas = false;
            SzJAAdat.MunkaltatoNemVallaja = false;
            SzJAAdat.Jelleg = Allando.SZJASzolgaltatasJelleg.Eredeti_E;

            // Marks that brought-in leaving-sheet data exists when any selected relation has at
            // least one KilepoAdatlapAdat row.
            if (jogviszonyok.Any(j => j.KilepoAdatlapAdat.Count > 0))
            {
                SzJAAdat.VanHozottAdat = true;
            }
            else
            {
                SzJAAdat.VanHozottAdat = false;
            }


            //Űrlap adat torlése
            foreach (var item in sz.SZJAAdatlapAdat.ToList())
            {
                // All field rows are deleted here and re-added below, so a rerun never mixes old
                // and new values.
                Adatbazis.DB.DbForintBer.DeleteObject(item);
            }

            #region Számfejtés havi bontása

            // Only payroll rows with AKTUALIS set and HOKOZI clear feed the monthly totals below.
            List<SZAMFEJT> szf = jogviszonyok.SelectMany(j => j.SZAMFEJT).Where(s => s.AKTUALIS && !s.HOKOZI).ToList();

            #endregion Számfejtés havi bontása

            // The report must compute and create its fields before Mezok is read. Both calls run
            // with the relation keys of the selection above.
            kilepo = new KilepoAdatlapRiport(jogviszonyok.Select(j => j.JOGAZON).ToList());

            kilepo.Szamol(false);
            kilepo.Letrehoz();

            // 1-D is copied when it converts to a nonzero number. Otherwise it gets an explicit
            // row with a null value, so exactly one 1-D row is always added.
            if (Segedeszkoz.toDecimal(kilepo.Mezok["1-D"]) != 0)
            {
                KilepobolMasol("1-D");
            }
            else
            {
                AdatlapMezoHozzaad(cimke: "1-D", szamErtek: null);
            }
            // KilepobolMasol skips fields whose report value is an empty string, so these rows
            // appear only when the report filled them.
            KilepobolMasol("2-B");
            KilepobolMasol("2-C");
            KilepobolMasol("2-D");
            KilepobolMasol("3-B");
            KilepobolMasol("3-C");
            KilepobolMasol("3-D");
            KilepobolMasol("4-D");
            KilepobolMasol("5-D");
            KilepobolMasol("6-B");
            KilepobolMasol("6-C");
            KilepobolMasol("6-D");
            KilepobolMasol("7-B");
            KilepobolMasol("7-C");
            KilepobolMasol("7-D");
            KilepobolMasol("8-B");
            KilepobolMasol("8-C");
            KilepobolMasol("8-D");
            KilepobolMasol("14-B");
            KilepobolMasol("14-C");
            KilepobolMasol("14-D");
            KilepobolMasol("16-B");
            KilepobolMasol("16-C");
            KilepobolMasol("16-D");
            KilepobolMasol("17-B");
            KilepobolMasol("17-C");
            KilepobolMasol("17-D");

            // The combined income is the sum of the D column of rows 1 to 7, 14, 16 and 17. Row 8
            // is copied above but not added here.
            var osszevontJovedelem = Segedeszkoz.toDecimal(kilepo.Mezok["1-D"]) + Segedeszkoz.toDecimal(kilepo.Mezok["2-D"]) + Segedeszkoz.toDecimal(kilepo.Mezok["3-D"]) + Segedeszkoz.toDecimal(kilepo.Mezok["4-D"]) + Segedeszkoz.toDecimal(kilepo.Mezok["5-D"]) + Segedeszkoz.toDecimal(kilepo.Mezok["6-D"]) + Segedeszkoz.toDecimal(kilepo.Mezok["7-D"]) + Segedeszkoz.toDecimal(kilepo.Mezok["14-D"]) + Segedeszkoz.toDecimal(kilepo.Mezok["16-D"]) + Segedeszkoz.toDecimal(kilepo.Mezok["17-D"]);

            // 18-D is always written, even when it is zero, since it is computed and not copied.
            AdatlapMezoHozzaad(cimke: "18-D", szamErtek: osszevontJovedelem);

            // Report field 65-D is stored under the label 65-B.
            KilepobolMasol("65-D", SZJAM30Nev: "65-B");
            KilepobolMasol("165-B");
            KilepobolMasol("165-C");
            KilepobolMasol("165-D");
            KilepobolMasol("165-E");
            KilepobolMasol("167-B");
            KilepobolMasol("167-C");
            KilepobolMasol("167-D");
            KilepobolMasol("167-E");
            KilepobolMasol("168-B");
            KilepobolMasol("168-C");
            KilepobolMasol("168-D");
            KilepobolMasol("168-E");
            KilepobolMasol("173-B");
            KilepobolMasol("173-C");
            KilepobolMasol("173-D");
            KilepobolMasol("173-E");
            // 175-A is the only field that may be stored as text when it is not numeric, instead
            // of the error marker.
            KilepobolMasol("175-A", "175-A", true);
            KilepobolMasol("175-B");
            KilepobolMasol("175-C");
            KilepobolMasol("175-D");
            KilepobolMasol("175-E");
            KilepobolMasol("176-B");
            KilepobolMasol("176-C");
            KilepobolMasol("176-D");
            KilepobolMasol("176-E");
            KilepobolMasol("67-E");
            KilepobolMasol("610-B");
            KilepobolMasol("611-B");
            // Report field 49-B is stored under the label 45-B.
            KilepobolMasol("49-B", "45-B");
            KilepobolMasol("55-B");
            KilepobolMasol("56-A");
            KilepobolMasol("56-B");
            KilepobolMasol("57-B");

            #region SZJA30 havi bontásu adatok

            // Year totals for the four monthly columns; they become the IV_13 rows after the loop.
            decimal szjANyugCs = 0;
            decimal szjAJarulekCs = 0;
            decimal szjACsaladiKed = 0;
            decimal szjAJarulekAlapCs = 0;

            //Összesítés az összesen oszlopban
            var kilepoMezok = jogviszonyok.SelectMany(j => j.KilepoAdatlapAdat).GroupBy(hk => new { hk.Cimke }, (key, group) => new { Cimke = key.Cimke, Osszeg = group.Sum(hk => hk.SzamErtek) }).ToList();

            // Each month adds four rows IV_m-A to IV_m-D, each holding the payroll amount plus any
            // brought-in amount with the same label. The totals in the grouped list are summed
            // across all selected relations.
            for (int honap = 1; honap <= 12; honap++)
            {
                var honapSzamfj = szf.Where(s => s.IDOSZAK == honap);

                // Column A is the pension contribution base. A month with no payroll rows yields
                // 0.
                decimal szfNyugAlap = honapSzamfj.Sum(s => (decimal?)s.NyugdijJarulekAlap) ?? 0;
                // Column B is the sum of six contribution amounts: pension, two health
                // contributions and the three family-allowance amounts.
                decimal szfNyugElvonas = honapSzamfj.Sum(s => (decimal?)(s.NyugdijjJarulekOsszeg + s.TermEgeszsegBiztJarulekOsszeg + s.PenzbeliEgeszsegBiztJarulekOsszeg + s.CsaladiKedvTermbenijarOsszeg + s.CsaladiKedvPenzbenijarOsszeg + s.CsaladiKedvNyugdijjarOsszeg)) ?? 0;

                // Column D starts as a copy of B taken before B's brought-in amount is added.
                // Brought-in B therefore never reaches D.
                decimal szfJarulekAlap = szfNyugElvonas;

                var hozottA = kilepoMezok.Where(h => h.Cimke == "IV_" + honap + "-A").FirstOrDefault();
                if (hozottA != null) szfNyugAlap += hozottA.Osszeg ?? 0;
                AdatlapMezoHozzaad("IV_" + honap + "-A", szfNyugAlap);
                szjANyugCs += szfNyugAlap;

                var hozottB = kilepoMezok.Where(h => h.Cimke == "IV_" + honap + "-B").FirstOrDefault();
                if (hozottB != null) szfNyugElvonas += hozottB.Osszeg ?? 0;
                AdatlapMezoHozzaad("IV_" + honap + "-B", szfNyugElvonas);
                szjAJarulekCs += szfNyugElvonas;

                // Column C is the three family-allowance amounts alone.
                decimal eCsaladiKedvElvonasHo = honapSzamfj.Sum(s => (decimal?)(s.CsaladiKedvTermbenijarOsszeg + s.CsaladiKedvPenzbenijarOsszeg + s.CsaladiKedvNyugdijjarOsszeg)) ?? 0;

                // Taking C out of D leaves pension plus both health contributions. Example:
                // pension 10000, health 700 and 300, allowances 2000 give B 13000, C 2000 and D
                // 11000; a brought-in B of 500 makes B 13500 while D stays 11000.
                szfJarulekAlap -= eCsaladiKedvElvonasHo;

                var hozottC = kilepoMezok.Where(h => h.Cimke == "IV_" + honap + "-C").FirstOrDefault();
                if (hozottC != null) eCsaladiKedvElvonasHo += hozottC.Osszeg ?? 0;
                AdatlapMezoHozzaad("IV_" + honap + "-C", eCsaladiKedvElvonasHo);
                szjACsaladiKed += eCsaladiKedvElvonasHo;

                var hozottD = kilepoMezok.Where(h => h.Cimke == "IV_" + honap + "-D").FirstOrDefault();

                // D only gains its own brought-in IV_m-D amount.
                if (hozottD != null) szfJarulekAlap += hozottD.Osszeg ?? 0;
                AdatlapMezoHozzaad("IV_" + honap + "-D", szfJarulekAlap);
                szjAJarulekAlapCs += szfJarulekAlap;

            }
            AdatlapMezoHozzaad("IV_13-A", szjANyugCs);
            AdatlapMezoHozzaad("IV_13-B", szjAJarulekCs);
            AdatlapMezoHozzaad("IV_13-C", szjACsaladiKed);
            AdatlapMezoHozzaad("IV_13-D", szjAJarulekAlapCs);

            #endregion SZJA30 havi bontásu adatok

            // These report values are read again as numbers for the tax figure. 49-B is both
            // subtracted from the tax and stored as the personal allowance.
            decimal kedvHozottEv = Segedeszkoz.toDecimal(kilepo.Mezok["49-B"]);
            decimal csaladiKedvezmeny = Segedeszkoz.toDecimal(kilepo.Mezok["610-B"]);
            decimal elsoHazasokKedvezmenye = Segedeszkoz.toDecimal(kilepo.Mezok["611-B"]);
            decimal levontAdoelolegEv = Segedeszkoz.toDecimal(kilepo.Mezok["65-D"]);
            decimal kulonadozoLevontAdo = Segedeszkoz.toDecimal(kilepo.Mezok["67-E"]);
            decimal kulonadozoAdoalap = Segedeszkoz.toDecimal(kilepo.Mezok["176-C"]);

            //EVES ADO szamitasa
            decimal evesAdo = ((osszevontJovedelem + kulonadozoAdoalap - csaladiKedvezmeny - elsoHazasokKedvezmenye) * 0.15m).Kerekit() - kedvHozottEv;

            //NEMA Adatlap: Levontadó
            decimal NAdatlapLevontAdoeloleg = levontAdoelolegEv + kulonadozoLevontAdo;

            //Mezők frissítése

            SzJAAdat.N08EvesAdo = evesAdo;
            // The deducted advance shown is the 65-D advance plus the 67-E separately taxed
            // deduction.
            SzJAAdat.N08LevontAdoeloleg = NAdatlapLevontAdoeloleg;
            SzJAAdat.M29_SzemelyiKedv = kedvHozottEv;

            SzJAAdat.M29_nyugszerz_adozoSzmalaszam = szemely.BANKSZ;
            SzJAAdat.M29_nyugszerz_adozoBanknev = szemely.SzamlavezetoBankNeve;

            #region Családi kedv

            // Cannot be null here: the early return guarantees at least one relation, and the
            // helper's final fallback returns the person's first relation.
            var jv = EltartottRelevansJogviszony(szemely);

            foreach (var e in szemely.ELTARTOTT)
            {
                // Each dependent gets twelve monthly codes, all read against the same chosen
                // relation.
                e.CsaladiKedv01 = e.ELTKODHonap(1, jv);
                e.CsaladiKedv02 = e.ELTKODHonap(2, jv);
                e.CsaladiKedv03 = e.ELTKODHonap(3, jv);
                e.CsaladiKedv04 = e.ELTKODHonap(4, jv);
                e.CsaladiKedv05 = e.ELTKODHonap(5, jv);
                e.CsaladiKedv06 = e.ELTKODHonap(6, jv);
                e.CsaladiKedv07 = e.ELTKODHonap(7, jv);
                e.CsaladiKedv08 = e.ELTKODHonap(8, jv);
                e.CsaladiKedv09 = e.ELTKODHonap(9, jv);
                e.CsaladiKedv10 = e.ELTKODHonap(10, jv);
                e.CsaladiKedv11 = e.ELTKODHonap(11, jv);
                e.CsaladiKedv12 = e.ELTKODHonap(12, jv);
            }

            // Both pregnancy periods come from the chosen dependent relation; missing counts
            // become 0.
            SzJAAdat.Varandos1TolDatum = jv.Magzat1Kezdet;
            SzJAAdat.Varandos1IgDatum = jv.Magzat1Veg;
            SzJAAdat.Varoandos1MagazatSzam = jv.Magzat1Szam ?? 0;
            SzJAAdat.Varandos2TolDatum = jv.Magzat2Kezdet;
            SzJAAdat.Varandos2IgDatum = jv.Magzat2Veg;
            SzJAAdat.Varoandos2MagazatSzam = jv.Magzat2Szam ?? 0;

            // Spouse fields are cleared first, so they stay empty unless a branch below fills
            // them.
            SzJAAdat.CsKedvMegoszt1Adoazon = "";
            SzJAAdat.CsKedvMegoszt1Nev = "";
            SzJAAdat.HazasTarsAdozaon = "";
            SzJAAdat.HazasTarsNev = "";

            if (szemely.HazasTTipus != Allando.HazastarsTipus.Nincs0)
            {
                // The spouse is named as the sharing partner only when a selected relation has
                // CsaladiKedvJarulekokbol set. The name is trimmed and cut to 40 characters.
                if (jogviszonyok.Any(j => j.CsaladiKedvJarulekokbol))
                {

                    SzJAAdat.CsKedvMegoszt1Adoazon = szemely.HazasTAdoazonosito;
                    SzJAAdat.CsKedvMegoszt1Nev = (szemely.HazasTVezeteknev + " " + szemely.HazasTUtonev).Trim().Left(40);
                }

                // The spouse is named for the first-marriage allowance only when a selected
                // relation has JarHazasKedvezmeny set.
                if (jogviszonyok.Any(j => j.JarHazasKedvezmeny))
                {
                    SzJAAdat.HazasTarsAdozaon = szemely.HazasTAdoazonosito;
                    SzJAAdat.HazasTarsNev = (szemely.HazasTVezeteknev + " " + szemely.HazasTUtonev).Trim().Left(40);
                }
            }

            SzJAAdat.CSKedvMegosztasHo1 = "";
            SzJAAdat.CsKedvMegoszt1Koz = false;
            bool megosztott = false;

            // Builds a 12-character mask, X for a month with a sharing mode other than Nincs1,
            // else a space. Sharing in January and February alone gives "XX" followed by ten
            // spaces.
            for (int ho = 1; ho <= 12; ho++)
            {
                if (jv.EltartottKedvMegosztasModH(ho) != Allando.EltartottMegosztasMod.Nincs1)
                {
                    SzJAAdat.CSKedvMegosztasHo1 += "X";
                    megosztott = true;
                }
                else
                {
                    SzJAAdat.CSKedvMegosztasHo1 += " ";
                }
            }

            // CsKedvMegoszt1Koz is cleared with the mask above and set again only when a month is
            // shared, so a reused record does not keep an old true value.
            if (megosztott)
            {
                SzJAAdat.CsKedvMegoszt1Koz = true;
            }

            #endregion Családi kedv

            #region EHKedv

            // Each month calls ElsoHazasKedvezmeny, which resolves its relation again from all of
            // the person's relations, not only the selected ones.
            SzJAAdat.M29_EHKedv01 = ElsoHazasKedvezmeny(szemely, 1);
            SzJAAdat.M29_EHKedv02 = ElsoHazasKedvezmeny(szemely, 2);
            SzJAAdat.M29_EHKedv03 = ElsoHazasKedvezmeny(szemely, 3);
            SzJAAdat.M29_EHKedv04 = ElsoHazasKedvezmeny(szemely, 4);
            SzJAAdat.M29_EHKedv05 = ElsoHazasKedvezmeny(szemely, 5);
            SzJAAdat.M29_EHKedv06 = ElsoHazasKedvezmeny(szemely, 6);

            SzJAAdat.M29_EHKedv07 = ElsoHazasKedvezmeny(szemely, 7);
            SzJAAdat.M29_EHKedv08 = ElsoHazasKedvezmeny(szemely, 8);
            SzJAAdat.M29_EHKedv09 = ElsoHazasKedvezmeny(szemely, 9);
            SzJAAdat.M29_EHKedv10 = ElsoHazasKedvezmeny(szemely, 10);
            SzJAAdat.M29_EHKedv11 = ElsoHazasKedvezmeny(szemely, 11);
            SzJAAdat.M29_EHKedv12 = ElsoHazasKedvezmeny(szemely, 12);

            #endregion EHKedv

            SzJAAdat.K91Jogviszony = Allando.SZJAK91Jogviszony.SZJAK91_Szemelyes_1;

            // A newly created record is detached and is attached to the person here. A reused
            // record is already in the collection and is not added twice.
            if (SzJAAdat.EntityState == System.Data.EntityState.Detached)
            {
                sz.SzemelySZJAAdat.Add(SzJAAdat);
            }
        }



        /// <summary>
        /// SZJAAdatlapAdat hozzáadása
        /// </summary>
        /// <param name="cimke"></param>
        /// <param name="szamErtek"></param>
        private void AdatlapMezoHozzaad(string cimke, decimal? szamErtek)
        {
            // Always adds a new row with no check for an existing label, so calling it twice for
            // one label gives two rows.
            SZJAAdatlapAdat mezo = new SZJAAdatlapAdat();

            mezo.Cimke = cimke;
            mezo.SzamErtek = szamErtek;

            szemely.SZJAAdatlapAdat.Add(mezo);
        }

        /// <summary>
        /// Kilépőből adat átvétele az SZJAAdatlapAdat-ba
        /// </summary>
        /// <param name="kilepoMezoNev"></param>
        /// <param name="SZJAM30Nev"></param>
        private void KilepobolMasol(string kilepoMezoNev, string SZJAM30Nev = "", bool stringetMasol = false)
        {
            // Empty report values add no row. Otherwise the row takes SZJAM30Nev as its label, or
            // the report field name when no label is given.
            if (kilepo.Mezok[kilepoMezoNev] != "")
            {
                if (SZJAM30Nev == "") SZJAM30Nev = kilepoMezoNev;
                SZJAAdatlapAdat mezo = new SZJAAdatlapAdat();
                mezo.Cimke = SZJAM30Nev;
                // Numeric values go to SzamErtek. Non-numeric ones are kept as text only when
                // stringetMasol is set; otherwise the row gets the marker text "HIBA!" and the
                // field name is logged.
                if (Segedeszkoz.tryToDecimal(kilepo.Mezok[kilepoMezoNev]))
                {
                    mezo.SzamErtek = Segedeszkoz.toDecimal(kilepo.Mezok[kilepoMezoNev]);
                }
                else
                {
                    if(stringetMasol)
                    {
                        mezo.StringErtek = kilepo.Mezok[kilepoMezoNev];
                    } else
                    {
                        log.Error("Nem sikerült a kilepő adatlap mező átalakítása:"+ kilepoMezoNev);
                        mezo.StringErtek = "HIBA!";
                    }
                    
                }

                szemely.SZJAAdatlapAdat.Add(mezo);
            }
        }

        /// <summary>
        /// Eltartoak nulladik hónapra vonatkozó relevans jogviszonya.
        /// Jelenlegi jogviszony vagy legutolsó jogviszonyta amin eltartott volt. Ha nem alkalmazott akkor az összes jogviszony közül.
        /// Idáig működik, ha nem szerines akkor összes jogviszony közül.
        /// </summary>
        /// <param name="szemely"></param>
        /// <returns></returns>
        private static JOGVISZONY EltartottRelevansJogviszony(SZEMELY szemely)
        {
            // Collects the distinct relations that have at least one linked dependent whose Tipus
            // is not NemSzamit0.
            var jvListafull = szemely.JOGVISZONY.SelectMany(j => j.JOGEltartott).Where(je => je.Tipus != Allando.EltartottTipus.NemSzamit0).Select(je => je.JOGVISZONY).Distinct();
            var jvLista = jvListafull.Where(j => j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Alkalmazott2);

            // The order of choice is: an open Alkalmazott2 relation, then the one with the latest
            // KILEPES, then any dependent-linked relation, then the person's first relation.
            var valasztott = jvLista.FirstOrDefault(j => !j.KILEPES.HasValue);  //Van-e folyamatban lévő alkalmazotti
            if (valasztott != null)
                return valasztott;

            // When this line runs no open Alkalmazott2 relation exists, so every candidate here
            // has a KILEPES.
            valasztott = jvLista.OrderByDescending(j => j.KILEPES).FirstOrDefault();  //Legutolsó alkalmazotti
            if (valasztott != null)
                return valasztott;

            valasztott = jvListafull.FirstOrDefault(); //Bármelyik eltarottas jogviszony van-e 
            if (valasztott != null)
                return valasztott;

            return szemely.JOGVISZONY.FirstOrDefault(); //Bármelyik jogviszony
        }
          
        /// <summary>
        /// Visszaadja első házasok kedzvezményének relevans jogviszonyát. Szerintem személyhez kötött, úzletieseknél is csak egyszer adható. 
        /// Jelenlegi jogviszony vagy legutolsó jogviszonyta amin Elsohazasok csaladiklegzmenyse.Ha nem alkalmazott akkor az összes jogviszony közül.
        /// </summary>
        /// <param name="szemely"></param>
        /// <returns></returns>
        private static JOGVISZONY HazasRelevansJogviszony(SZEMELY szemely)
        {
            // Candidates are all of the person's relations with JarHazasKedvezmeny set. The same
            // open, then latest-ended, Alkalmazott2 preference applies, and the result is null
            // when there are none.
            var jvListafull = szemely.JOGVISZONY.Where(je => je.JarHazasKedvezmeny);
            var jvLista = jvListafull.Where(j => j.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Alkalmazott2);

            var valasztott = jvLista.FirstOrDefault(j => !j.KILEPES.HasValue);  //Van-e folyamatban lévő alkalmazotti
            if (valasztott != null)
                return valasztott;

            valasztott = jvLista.OrderByDescending(j => j.KILEPES).FirstOrDefault();  //Legutolsó alkalmazotti
            if (valasztott != null)
                return valasztott;

            return jvListafull.FirstOrDefault();  //Bármelyik jogosult jogviszony
        }

        /// <summary>
        ///  FirstHusbandWifePerson(scod)
        /// </summary>
        /// <param name="sz"></param>
        /// <param name="honap"></param>
        /// <returns></returns>
        public static string ElsoHazasKedvezmeny(SZEMELY sz, int honap)
        {
            // Returns a first-marriage code for one month. NemJogosult is returned when no
            // eligible relation exists or the month's start from HonapEleje falls outside
            // HazasKedvKezdete to HazasKedvVege.
            var jv = HazasRelevansJogviszony(sz);

            if (jv == null)
            {
                return Allando.SZJAElsohazasKod.NemJogosult;
            }
            var ho = Segedeszkoz.HonapEleje(honap);

            if (jv.HazasKedvKezdete > ho)
            {
                return Allando.SZJAElsohazasKod.NemJogosult;
            }

            if (jv.HazasKedvVege < ho)
            {
                return Allando.SZJAElsohazasKod.NemJogosult;
            }

            // Inside the period, HazasKedvMaxOsszeg picks the code: 0 gives TeljesO2, exactly
            // 33335 gives TeljesEn1, any other value gives Megosztva3.
            if (jv.HazasKedvMaxOsszeg == 0)
            {
                return Allando.SZJAElsohazasKod.TeljesO2;
            }
            else if (jv.HazasKedvMaxOsszeg == 33335)
            {
                return Allando.SZJAElsohazasKod.TeljesEn1;
            }
            else
            {
                return Allando.SZJAElsohazasKod.Megosztva3;
            }
        }
    }
}
