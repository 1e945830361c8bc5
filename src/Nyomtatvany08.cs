/*
 * Fills two per-person sheets of the form, "0401" and "05", from one payroll record (SZAMFEJT) by
 * writing values into the szem dictionary and, for one amount, into the company-level ceges
 * dictionary. Both methods return early for the EgyszerusitettFoglalkoztatas6 employment type, and
 * before writing fields they set szem.JogviszonySorszam and call MLapFejlec for the page.
 * Lap08M_0401 builds a filtered, birth-date-ordered list of dependants and spreads it over pages
 * of three. Lap08M_05 adds to its fields with +=, so it can run for several records of one
 * relationship, and it computes the totals only when UtolsoSzamfejtesJogviszonyhoz is true.
 */
using System.Collections.Generic;
using ClassExtensions;
using System;
using System.Linq;

namespace Ber
{
    partial class Nyomtatvany08 : NyomtatvanyAlap
    {
        /// <summary>
        /// Writes sheet 0401 only when there is an allowance amount or at least one dependant to
        /// report. Errors about the change date are appended to hibaLista and do not stop the
        /// sheet.
        /// </summary>
        private void Lap08M_0401(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama)
        {
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztatas6.ToString())
                return;

            SZEMELY szemely = sz.JOGVISZONY.SZEMELY;
            // ToList gives a new list, so the extra entries added below do not go into
            // szemely.ELTARTOTT.
            List<ELTARTOTT> eltartottLista = szemely.ELTARTOTT.ToList();

            // Adds entries only when the period from Magzat1Kezdet to Magzat1Veg overlaps the
            // payroll period. A missing start counts as open from DateTime.MinValue and a missing
            // end as open to DateTime.MaxValue, so a null start with an end on the 10th still
            // overlaps a payroll period running from the 1st to the 31st.
            if (sz.JOGVISZONY.Magzat1Szam > 0 && (sz.JOGVISZONY.Magzat1Kezdet ?? DateTime.MinValue) <= sz.SzamfejtesVeg && (sz.JOGVISZONY.Magzat1Veg ?? DateTime.MaxValue) >= sz.SzamfejtesKezdet)
            {
                // Adds one entry per count, so Magzat1Szam = 2 adds two entries. Only
                // JogosultsagJogcim is set on them.
                for (int i = 0; i < sz.JOGVISZONY.Magzat1Szam; i++)
                {
                    ELTARTOTT el = new ELTARTOTT();
                    el.JogosultsagJogcim = Allando.EltartottJogJogcim.Magzat7.ToString();
                    eltartottLista.Add(el);
                }
            }

            // The second range is checked on its own, so both ranges can add entries for the same
            // month.
            if (sz.JOGVISZONY.Magzat2Szam > 0 && (sz.JOGVISZONY.Magzat2Kezdet ?? DateTime.MinValue) <= sz.SzamfejtesVeg && (sz.JOGVISZONY.Magzat2Veg ?? DateTime.MaxValue) >= sz.SzamfejtesKezdet)
            {
                for (int i = 0; i < sz.JOGVISZONY.Magzat2Szam; i++)
                {
                    ELTARTOTT el = new ELTARTOTT();
                    el.JogosultsagJogcim = Allando.EltartottJogJogcim.Magzat7.ToString();
                    eltartottLista.Add(el);
                }
            }

            List<ELTARTOTT> kiirandoEltartottak = new List<ELTARTOTT>();
            // Keeps a dependant if its code this month is not NemSzamit0, or if the code differs
            // from the previous month's. A dependant that has just changed to NemSzamit0 is still
            // reported, while one that was NemSzamit0 in both months is left out.
            foreach (ELTARTOTT el in eltartottLista)
            {
                string eltkod = el.ELTKODHonap(Honap, sz.JOGAZON);
                // Entries with the Magzat7 jogcim always count as Kedvezmenyezett1, whatever
                // ELTKODHonap returns.
                if (el.JogosultsagJogcim == Allando.EltartottJogJogcim.Magzat7.ToString())
                    eltkod = Allando.EltartottTipus.Kedvezmenyezett1.ToString();
                if (eltkod != Allando.EltartottTipus.NemSzamit0.ToString() || el.ELTKODHonap(Honap - 1, sz.JOGAZON) != eltkod)
                    kiirandoEltartottak.Add(el);
            }

            if (sz.EltartottKedvezmenyErteke == 0 && kiirandoEltartottak.Count == 0)
                return;

            // Page 1 gets its header here so the shared fields below have a page even when no
            // dependant rows follow.
            szem.JogviszonySorszam = 1;
            //minden kitöltött lapnál kötelező:
            MLapFejlec("0401", sz, szem);
            szem["oldalszam_0401"].ValueD = 1;

            if ((sz.EltartottKedvezmenyErteke + sz.CsaladiKedvNyugdijjarOsszeg + sz.CsaladiKedvPenzbenijarOsszeg + sz.CsaladiKedvTermbenijarOsszeg != 0) || kiirandoEltartottak.Count > 0)
            {
                // "1" when the sharing mode is Nincs1 or OsszegSajatJogv4, and "2" for every other
                // mode.
                szem["csaladi_kedvezemny_megosztas"].Value = (sz.EltartottKedvMegosztasMod.ToString() == Allando.EltartottMegosztasMod.Nincs1.ToString()  || sz.EltartottKedvMegosztasMod.ToString() == Allando.EltartottMegosztasMod.OsszegSajatJogv4.ToString()) ? "1" : "2";
                // Zero defaults are written only into fields not yet filled (KiVanToltve), so
                // earlier values are kept.
                if (!szem["csaladi_kedvezmeny"].KiVanToltve) szem["csaladi_kedvezmeny"].ValueD = 0;
                if (!szem["levont_adoeloleg"].KiVanToltve) szem["levont_adoeloleg"].ValueD = 0;
                if (!szem["tenyleges_levont_adoeloleg"].KiVanToltve) szem["tenyleges_levont_adoeloleg"].ValueD = 0;
                if (sz.EltartottKedvMegosztasMod.ToString() != Allando.EltartottMegosztasMod.Nincs1.ToString() && sz.EltartottKedvMegosztasMod.ToString() !=  Allando.EltartottMegosztasMod.OsszegSajatJogv4.ToString())             //haza nem önálló
                {
                    szem["csaladik_hazast_adoazon"].Value = szemely.HazasTAdoazonosito;
                    szem["csaladik_hazast_nev"].Value = (szemely.HazasTVezeteknev + " " + szemely.HazasTUtonev).Trim();
                    // Osszeg2 writes the stored shared amount, with null giving 0. GyerekekSzama3
                    // writes the maximum computed by Szamfejtes.CsaladiKedvezmenyMaximuma. Any
                    // other sharing mode leaves csaladik_erv_osszeg unwritten.
                    if (sz.EltartottKedvMegosztasMod == Allando.EltartottMegosztasMod.Osszeg2.ToString())
                        szem["csaladik_erv_osszeg"].ValueD = sz.EltartottKedvMegosztasErteke ?? 0;
                    else if (sz.EltartottKedvMegosztasMod == Allando.EltartottMegosztasMod.GyerekekSzama3.ToString())
                    {
                        decimal kedvezmenyMaximuma;
                        Szamfejtes.CsaladiKedvezmenyMaximuma(out kedvezmenyMaximuma, sz.JOGVISZONY);
                        szem["csaladik_erv_osszeg"].ValueD = kedvezmenyMaximuma;
                    }
                }
            }

            // A single enumerator is shared across all pages, so each dependant is read once and
            // the pages continue in birth-date order.
            IEnumerator<ELTARTOTT> eltartottak = kiirandoEltartottak.OrderBy(el => el.SZULIDO).GetEnumerator();
            // (Count + 2) / 3 rounds the page count up. With 7 dependants that is 9 / 3 = 3 pages
            // holding 3, 3 and 1 rows. With 0 dependants the loop does not run, and only the page
            // 1 header written above exists.
            for (int iter = 1; iter <= (kiirandoEltartottak.Count + 2) / 3; iter++)
            {
                // The page index is set before MLapFejlec, so page 1's header is written again
                // here with the same index.
                szem.JogviszonySorszam = iter;
                //minden kitöltött lapnál kötelező:
                MLapFejlec("0401", sz, szem);
                szem["oldalszam_0401"].ValueD = iter;

                // Slot i becomes the "1_", "2_" or "3_" prefix of the field keys on the current
                // page.
                for (int i = 1; i <= 3; i++)
                {
                    // Stops filling the last page once the list is used up.
                    if (!eltartottak.MoveNext())
                        break;
                    ELTARTOTT el = eltartottak.Current;

                    // Computes the code the same way as the filter above, so the printed code
                    // matches the one used to choose the row.
                    string eltkod = el.ELTKODHonap(Honap, sz.JOGAZON);
                    if (el.JogosultsagJogcim == Allando.EltartottJogJogcim.Magzat7.ToString())
                        eltkod = Allando.EltartottTipus.Kedvezmenyezett1.ToString();

                    szem[i.ToString() + "_" + "csaladik_gyer_adoazon"].Value = el.ADOAZON;
                    szem[i.ToString() + "_" + "csaladik_gyer_nev"].Value = Segedeszkoz.TeljesNevEltartott(el, Segedeszkoz.NevTipus.Mostani);
                    szem[i.ToString() + "_" + "csaladik_gyer_szulido"].Value = el.SZULIDO.HasValue ? datumforma(el.SZULIDO.Value, false) : "";                //A teljes születési dátum, azaz egész év, hóanap és nap, ha szerepel a rendelésben.
                    szem[i.ToString() + "_" + "csaladik_gyer_szulhely"].Value = el.SZULHELY;                                                                 //Az eltartott születési helye, ha szerepel a rendelésben.
                    szem[i.ToString() + "_" + "csaladik_gyer_anyja_neve"].Value = Segedeszkoz.TeljesNevEltartott(el, Segedeszkoz.NevTipus.Anyja);             //Az eltartott anyjának születési vezeték- és keresztneve, ha szerepel a rendelésben.
                    szem[i.ToString() + "_" + "csaladik_gyer_irszam"].Value = el.IRSZAM;                                                                     //Az eltartott lakóhelyi címének irányítószáma, ha szerepel a rendelésben.
                    szem[i.ToString() + "_" + "csaladik_gyer_varos"].Value = el.HELYSEG;                                                                     //Az eltartott lakóhelyi címének községe, ha szerepel a rendelésben.
                    szem[i.ToString() + "_" + "csaladik_gyer_koztnev"].Value = el.KOZTER;                                                                    //Az eltartott lakóhelyi címének utca neve, ha szerepel a rendelésben.
                    szem[i.ToString() + "_" + "csaladik_gyer_koztjelleg"].Value = el.KOZTJEL;                                                                //Az eltartott lakóhelyi címének köztér jellege, ha szerepel a rendelésben.
                    szem[i.ToString() + "_" + "csaladik_gyer_hazszam"].Value = el.HAZSZAM;                                                                   //Az eltartott lakóhelyi címének házszáma, ha szerepel a rendelésben.
                    szem[i.ToString() + "_" + "csaladik_gyer_epulet"].Value = el.EPULET;                                                                     //Az eltartott lakóhelyi címének épület, ha szerepel az rendelésben.
                    szem[i.ToString() + "_" + "csaladik_gyer_lepcso"].Value = el.LEPCSO;                                                                     //Az eltartott lakóhelyi címének lépcső, ha szerepel a rendelésben.
                    szem[i.ToString() + "_" + "csaladik_gyer_emelet"].Value = el.EMELET;                                                                     //Az eltartott lakóhelyi címének emelet, ha szerepel a rendelésben.
                    szem[i.ToString() + "_" + "csaladik_gyer_ajto"].Value = el.AJTO;                                                                         //Az eltartott lakóhelyi címének ajtó, ha szerepel a rendelésben.
                    szem[i.ToString() + "_" + "csaladik_gyer_eltkod"].Value = eltkod;                                                                        //Az eltartott jogosultság jellege.
                    // The jogcim is written only for codes other than NemSzamit0 and Eltartott2.
                    // An empty jogcim defaults to GyermekUtan4.
                    if (eltkod != Allando.EltartottTipus.NemSzamit0.ToString() && eltkod != Allando.EltartottTipus.Eltartott2.ToString())
                        szem[i.ToString() + "_" + "csaladik_gyer_jogcim"].Value = el.JogosultsagJogcim.NullOrEmpty() ? Allando.EltartottJogJogcim.GyermekUtan4.ToString() : el.JogosultsagJogcim;                                    //Az eltartott jogosultság jogcíme kódolt formában, ha a jogosultság jellege nem 0 vagy nem 2-es.
                    // In month 1 no comparison with a previous month is made, so no change date is
                    // checked or written.
                    if (Honap != 1)           //Ha az eltartottkód változott, akkor ezt be kell írni
                    {
                        string elozoEltkod = el.ELTKODHonap(Honap - 1, sz.JOGAZON);
                        if (eltkod != elozoEltkod)              //változott
                        {
                            // A changed status needs a change date that falls in the current
                            // month. If it does not, an error is recorded and the change date is
                            // left empty; the rest of the row is still written.
                            if (sz.JOGVISZONY.EltartottKedvNyilatBekovDatum == null)
                                hibaLista.Add(Segedeszkoz.TeljesNev(sz) + ":ha az eltartotti minőség változik, akkor a változás bekövetkezésének időpontja kötelezően kitöltendő!");
                            else if (sz.JOGVISZONY.EltartottKedvNyilatBekovDatum.Value.Month != Honap)
                                hibaLista.Add(Segedeszkoz.TeljesNev(sz) + ":ha az eltartotti minőség változik, akkor a változás bekövetkezésének időpontja a tárgyhónapba kell essen!");
                            else
                            {
                                szem[i.ToString() + "_" + "csaladik_gyer_valtozas_datum"].Value = datumforma(sz.JOGVISZONY.EltartottKedvNyilatBekovDatum, false);       //Az a dátum, amelytől kezdődően megváltozott az eltartott kedvezményre való jogosultságának nyilvántatása.
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes sheet 05. Page 1's header is always written, even when none of the amounts below
        /// is nonzero.
        /// </summary>
        private void Lap08M_05(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama, bool UtolsoSzamfejtesJogviszonyhoz)
        {
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztatas6.ToString())
                return;

            szem.JogviszonySorszam = 1;
            //minden kitöltött lapnál kötelező:
            MLapFejlec("05", sz, szem);

            // With no SZOCHO allowance claimed, the full rounded base and amount are added. For
            // SzakmunkasTanulo3 with fee mode ElsoFelevtol1 or MasodikFelevtol2, the amount is
            // also added to the apprentice field and to the company-level total.
            if (!Szamfejtes.VaneIgenybevettSzochoKedv(sz))
            {
                szem["szocho_adoalap"].ValueD_Ures += sz.SzocHoAdoAlap.Kerekit();
                szem["szocho_osszeg"].ValueD_Ures += sz.SzocHoOsszeg.Kerekit();
                if (sz.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3.ToString() &&
                    (sz.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.ElsoFelevtol1.ToString() || 
                    sz.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.MasodikFelevtol2.ToString()))
                {
                    szem["szocho_tanuloszer_osszeg"].ValueD += sz.SzocHoOsszeg.Kerekit();
                    ceges["tanulok_szocho_ado"].ValueD += sz.SzocHoOsszeg.Kerekit();

                }
            }
            else
            {
                // When an allowance is claimed, amounts are added only if
                // HonapbanLejaroRehabkartyaAranySzaz is set; otherwise this branch adds nothing.
                if (sz.HonapbanLejaroRehabkartyaAranySzaz != null)
                {
                    // Only the part not covered by the percentage is taxed. With 40 and a base of
                    // 200000, the added base is 60% = 120000.
                    szem["szocho_adoalap"].ValueD_Ures += (((100 - sz.HonapbanLejaroRehabkartyaAranySzaz) * sz.SzocHoAdoAlap) / 100).Kerekit();
                    // The amount is computed from the unrounded share times 27/100, so in the
                    // example it is 120000 * 27 / 100 = 32400.
                    szem["szocho_osszeg"].ValueD_Ures += (((100 - sz.HonapbanLejaroRehabkartyaAranySzaz) * sz.SzocHoAdoAlap / 100) * 27 / 100).Kerekit();
                }
            }

            // Groups the SZEJUT rows by AdatlapSor. Each row's manual amount and manual base
            // (KeziOsszeg, KeziAdoAlap) take precedence over the computed ones, and groups with an
            // empty or null AdatlapSor are dropped.
            var adatlapSorok = sz.SZEJUT.GroupBy
            (
                g => new { g.AdatlapSor },
                (key, group) => new
                {
                    AdatlapSor = key.AdatlapSor,
                    Osszeg = group.Sum(g => g.KeziOsszeg ?? g.OSSZEG),
                    Adoalap = group.Sum(g => g.KeziAdoAlap ?? g.AdoAlap),
                    Ado = group.Sum(g => g.SZJAMerteke) ?? 0
                }
            ).Where(g => g.AdatlapSor != "" && g.AdatlapSor != null).ToList();

            // Every category below follows the same pattern: the gross sum of its AdatlapSor code
            // is added first, and the tax fields are added only when the accumulated gross is
            // nonzero and this record has rows with that code. The second check stops tax from
            // being added for a record that has no rows of that category while an earlier call
            // left a gross amount.
            szem["osztalek_brutto_osszeg"].ValueD_Ures += adatlapSorok.Where(e => e.AdatlapSor == "167").Sum(e => e.Osszeg).Kerekit();
            if (szem["osztalek_brutto_osszeg"].ValueD != 0)
            {
                if (adatlapSorok.Where(e => e.AdatlapSor == "167").Count() != 0)
                {
                    // The tax is NemOsszevonandoSZJA_ plus SZJALenemvonhatoOsszeg. The advance
                    // withheld is NemOsszevonandoSZJA_ minus EgyebOsztalekElolegAdoja when
                    // SZJALenemvonhatoKod is empty, otherwise NemOsszevonandoSZJA_ alone.
                    szem["osztalek_SZJA"].ValueD += (sz.NemOsszevonandoSZJA_ + sz.SZJALenemvonhatoOsszeg).Kerekit();
                    szem["osztalek_elolegkent_levont_SZJA"].ValueD += sz.NemOsszevonandoSZJA_.Kerekit() - (sz.SZJALenemvonhatoKod.NullOrEmpty() ? sz.EgyebOsztalekElolegAdoja.Kerekit() : 0);

                }
            }
            szem["privatizacio_brutto_osszeg"].ValueD_Ures += adatlapSorok.Where(e => e.AdatlapSor == "168").Sum(e => e.Osszeg).Kerekit();
            if (szem["privatizacio_brutto_osszeg"].ValueD != 0)
            {
                if (adatlapSorok.Where(e => e.AdatlapSor == "168").Count() != 0)
                {

                    // Unlike osztalek, this category also adds a tax base, taken from the grouped
                    // Adoalap sum.
                    szem["privatizacio_ado_alapja"].ValueD += adatlapSorok.Where(e => e.AdatlapSor == "168").Sum(e => e.Adoalap).Kerekit();
                    szem["privatizacio_ado"].ValueD += (sz.NemOsszevonandoSZJA_ + sz.SZJALenemvonhatoOsszeg).Kerekit();
                    szem["privatizacio_levont_ado"].ValueD += sz.NemOsszevonandoSZJA_.Kerekit();

                }
            }
            szem["vallakozasbol_kivont_brutto_osszeg"].ValueD_Ures += adatlapSorok.Where(e => e.AdatlapSor == "173").Sum(e => e.Osszeg).Kerekit();
            if (szem["vallakozasbol_kivont_brutto_osszeg"].ValueD != 0)
            {
                if (adatlapSorok.Where(e => e.AdatlapSor == "173").Count() != 0)
                {

                    // This category has no tax-base field and writes only the tax and the tax
                    // withheld.
                    szem["vallakozasbol_kivont_ado"].ValueD += (sz.NemOsszevonandoSZJA_ + sz.SZJALenemvonhatoOsszeg).Kerekit();
                    szem["vallakozasbol_kivont_levont_ado"].ValueD += sz.NemOsszevonandoSZJA_.Kerekit();

                }
            }
            szem["arfolyam_nyer_brutto_osszeg"].ValueD_Ures += adatlapSorok.Where(e => e.AdatlapSor == "165").Sum(e => e.Osszeg).Kerekit();
            if (szem["arfolyam_nyer_brutto_osszeg"].ValueD != 0)
            {
                if (adatlapSorok.Where(e => e.AdatlapSor == "165").Count() != 0)
                {
                    // Like privatizacio, this category adds the grouped tax base along with the
                    // tax and the tax withheld.
                    szem["arfolyam_nyer_ado_alapja"].ValueD += adatlapSorok.Where(e => e.AdatlapSor == "165").Sum(e => e.Adoalap).Kerekit();
                    szem["arfolyam_nyer_ado"].ValueD += (sz.NemOsszevonandoSZJA_ + sz.SZJALenemvonhatoOsszeg).Kerekit();
                    szem["arfolyam_nyer__levont_ado"].ValueD += sz.NemOsszevonandoSZJA_.Kerekit();
                }
            }
     
            // The totals are assigned with = from the accumulated category fields, so they are
            // written once, after the last record of the relationship.
            if (UtolsoSzamfejtesJogviszonyhoz)
            {
                szem["kulon_adozo_osszeg_osszesen"].ValueD_Ures = szem["osztalek_brutto_osszeg"].ValueD + szem["privatizacio_brutto_osszeg"].ValueD
                                                                  + szem["vallakozasbol_kivont_brutto_osszeg"].ValueD + szem["arfolyam_nyer_brutto_osszeg"].ValueD;
                if (szem["kulon_adozo_osszeg_osszesen"].ValueD != 0)
                {
                    szem["kulon_adozo_ado_osszesen"].ValueD = szem["osztalek_SZJA"].ValueD + szem["privatizacio_ado"].ValueD
                                                              + szem["vallakozasbol_kivont_ado"].ValueD + szem["arfolyam_nyer_ado"].ValueD;
                    // The base total is written only when privatizacio or arfolyam_nyer has a
                    // gross amount, because those are the only categories with a tax-base field.
                    if (szem["privatizacio_brutto_osszeg"].ValueD != 0 || szem["arfolyam_nyer_brutto_osszeg"].ValueD != 0)
                        szem["kulon_adozo_alap_osszesen"].ValueD = szem["privatizacio_ado_alapja"].ValueD + szem["arfolyam_nyer_ado_alapja"].ValueD;
                    szem["kulon_adozo_levont_osszeg_osszesen"].ValueD = szem["osztalek_elolegkent_levont_SZJA"].ValueD + szem["privatizacio_levont_ado"].ValueD
                                                                        + szem["vallakozasbol_kivont_levont_ado"].ValueD + szem["arfolyam_nyer__levont_ado"].ValueD;
                }
            }
        }
    }
}
