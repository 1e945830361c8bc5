/*
 * Fills the person-level field dictionary `szem` for sheets 06, 07 and 08 of a form from one
 * payroll record (`SZAMFEJT`). Each method first returns early for certain employment-type codes,
 * then writes or adds into `szem` fields. Sheet 06 adds insurer details, benefit amounts grouped
 * by row code, EHO amounts and imported primary-producer data. Sheet 06 also removes each producer
 * record it uses from the shared `AtvettMgOstermelok` list, so repeated calls consume that list.
 * Sheet 07 derives last year's tax difference and the remainder still owed in months 2 to 8. Sheet
 * 08 writes one or more repeated blocks through `Lap08M08_Ismetlodo`, giving each block the next
 * relationship serial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using ClassExtensions;

namespace Ber
{
    internal partial class Nyomtatvany08 : NyomtatvanyAlap
    {
        /// <summary>
        /// Writes nothing for `EgyszerusitettFoglalkoztatas6`. Many fields use `+=` on `ValueD` or
        /// `ValueD_Ures`, so values already in `szem` are added to, not replaced.
        /// </summary>
        private void Lap08M_06(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama)
        {
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztatas6)
                return;

            // The serial is set before `MLapFejlec` runs, so the header call receives `szem` with
            // slot 1 already selected.
            szem.JogviszonySorszam = 1;
            MLapFejlec("06", sz, szem);

            #region SZEJUT Biztosito azok

            // Only the first `SZEJUT` item that has a `Biztosito` value is used. If its
            // `Biztosito1` is null, no insurer field is written. `KeziOsszeg`, when set, takes
            // precedence over `OSSZEG`, here and in every later sum.
            SZEJUT biz = sz.SZEJUT.FirstOrDefault(ej => ej.Biztosito.HasValue);
            if (biz != null && biz.Biztosito1 != null)
            {
                szem["biztosito_adomentes_osszeg"].ValueD = biz.KeziOsszeg ?? biz.OSSZEG;
                szem["biztosito_nev"].Value = biz.Biztosito1.Nev;
                szem["biztosito_irszam"].Value = biz.Biztosito1.IRSZAM;
                szem["biztosito_helyseg"].Value = biz.Biztosito1.HELYSEG;
                szem["biztosito_koztjelleg"].Value = biz.Biztosito1.KOZTER;
                szem["biztosito_koztnev"].Value = biz.Biztosito1.KOZTNEV;
                szem["biztosito_hazszam"].Value = biz.Biztosito1.HAZSZAM;
                szem["biztosito_epulet"].Value = biz.Biztosito1.EPULET;
                szem["biztosito_lepcsohaz"].Value = biz.Biztosito1.LEPCSO;
                szem["biztosito_emelet"].Value = biz.Biztosito1.EMELET;
                szem["biztosito_ajto"].Value = biz.Biztosito1.AJTO;
            }

            // Sums all row-399 benefit items into the primary-producer amount, each item counting
            // its `KeziOsszeg` if present, otherwise its `OSSZEG`.
            szem["ostermeloi_tev_kif_osszeg"].ValueD_Ures +=
                sz.SZEJUT.Where(ej => ej.N08Sor == Allando.Egyebjut08Sor.Sor_399)
                    .Sum(ej => ej.KeziOsszeg ?? ej.OSSZEG) ?? 0m;
            // A nonzero producer amount forces reason code "1". Only when the amount is zero does
            // an `Egyeb5` record with a nonempty `SZJALenemvonhatoKod` put that code in the field
            // instead.
            if (szem["ostermeloi_tev_kif_osszeg"].ValueD != 0m)
            {
                szem["ostermelo_adoeloleg_levon_elmarad_ok"].Value = "1";
            }
            else if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5 && sz.SZJALenemvonhatoKod.NotNullOrEmpty())
            {
                szem["ostermelo_adoeloleg_levon_elmarad_ok"].Value = sz.SZJALenemvonhatoKod;
            }

            // Imported producer records are matched on tax id, and only the first match is used.
            // Its amount is added on top of the row-399 sum before the reason code is rechecked.
            if (MgOstermelokAtvetele)
            {
                var ostermelok = AtvettMgOstermelok.Where(o => o.Adoazonosito == sz.Adoazonosito);
                if (ostermelok.Count() > 0)
                {
                    var ostermelo = ostermelok.First();
                    szem["mg_adoszama"].Value = ostermelo.Adoszam;
                    szem["ostermelo_igszam"].Value = ostermelo.OstermeloIgazolvanySzam;
                    szem["csaladi_gazd_nyszam"].Value = ostermelo.CsaladiGazdNyilvSzama;
                    szem["ostermeloi_tev_kif_osszeg"].ValueD_Ures += ostermelo.Osszeg;
                    if (szem["ostermeloi_tev_kif_osszeg"].ValueD != 0m)
                        szem["ostermelo_adoeloleg_levon_elmarad_ok"].Value = "1";
                    // Removing the used record means a later call for the same tax id picks up the
                    // next matching record, if there is one. `ostermelok` is a lazy query, so
                    // `First()` here is evaluated before the removal.
                    AtvettMgOstermelok.Remove(ostermelok.First());
                }
            }

            // The termination date is written only when the exit date lies in the payroll period,
            // and never for `SzakmunkasTanulo3` or `Egyeb5`.
            if (sz.Kilepes.HasValue && sz.Kilepes.In(sz.SzamfejtesKezdet, sz.SzamfejtesVeg) &&
                sz.FOGJEL != Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 &&
                sz.FOGJEL != Allando.FoglalkoztatasJellege.Egyeb5)
                szem["munkaviszony_megszunese"].Value = datumforma(sz.Kilepes, false);
            // The 14% pair is added only when its base is non-null.
            if (sz.EHOMunkavallalo14Alap != null)
            {
                szem["EHO14SzazalekAlap"].ValueD += sz.EHOMunkavallalo14Alap.Kerekit();
                szem["EHO14SzazalekOsszeg"].ValueD += sz.EHOMunkavallaloOsszeg.Kerekit();
            }
            // Three sources accumulate into the same 27% base/amount pair. Each part is rounded
            // with `Kerekit` before adding, so the total is a sum of rounded parts.
            szem["EHO27SzazalekAlap"].ValueD_Ures += sz.EHO27SzakmunkasTanuloAlap.Kerekit();
            szem["EHO27SzazalekOsszeg"].ValueD_Ures += sz.EHO27SzakmunkasTanuloOsszeg.Kerekit();
            szem["EHO27SzazalekAlap"].ValueD_Ures += sz.EHO27HallgatoiSzerzAlap.Kerekit();
            szem["EHO27SzazalekOsszeg"].ValueD_Ures += sz.EHO27HallgatoiSzerzOsszeg.Kerekit();
            szem["EHO27SzazalekAlap"].ValueD_Ures += sz.EHO27MunkaltatoOsszevonandoAlap.Kerekit();
            szem["EHO27SzazalekOsszeg"].ValueD_Ures += sz.EHO27MunkaltatoOsszevonando.Kerekit();

            szem["osztalekeloleg_osszege"].ValueD_Ures += sz.NemOsszevonandoOsztalekElolegOsszeg.Kerekit();
            szem["osztalekeloleg_levont_adoja"].ValueD_Ures += sz.NemOsszevonandoOsztalekElolegSZJA.Kerekit();

            // Groups benefit items by row code, summing each group with the `KeziOsszeg`-first
            // rule. Items with a null or empty row code are dropped.
            var egyebjut08Lista = sz.SZEJUT.GroupBy(g => new { g.N08Sor },
                (key, group) => new { N08Sor = key.N08Sor, Osszeg = group.Sum(g => g.KeziOsszeg ?? g.OSSZEG) ?? 0m })
                .Where(g => g.N08Sor != "" && g.N08Sor != null)
                .ToList();

            // Rows 402, 404 and 401 feed three separate EU fields. A row code with no items
            // contributes 0.
            szem["EU_szemely_tiszteletdij"].ValueD_Ures +=
                egyebjut08Lista.Where(e => e.N08Sor == Allando.Egyebjut08Sor.Sor_402).Sum(e => e.Osszeg);
            szem["EU_szemely_ingatlan"].ValueD_Ures +=
                egyebjut08Lista.Where(e => e.N08Sor == Allando.Egyebjut08Sor.Sor_404).Sum(e => e.Osszeg);
            szem["EU_mastagallam_jovedelem"].ValueD_Ures +=
                egyebjut08Lista.Where(e => e.N08Sor == Allando.Egyebjut08Sor.Sor_401).Sum(e => e.Osszeg);

            // The tax-exempt foreign amount can come from two sources: this record's own amount
            // when `KulfoldonDolgozik` is set, plus benefit items with `AdatlapSor` "57".
            if (sz.KulfoldonDolgozik && sz.KulfoldonDolgozikAdomentesOsszeg != null)
            {
                szem["kulf_dolgozik_adomentes_osszeg"].ValueD += sz.KulfoldonDolgozikAdomentesOsszeg.Kerekit();
            }

            var adomentes = sz.SZEJUT.Where(e => e.AdatlapSor == "57").Sum(e => e.KeziOsszeg ?? e.OSSZEG);
            // The second source is added only when it is non-null and nonzero.
            if (adomentes != null && adomentes != 0m)
                szem["kulf_dolgozik_adomentes_osszeg"].ValueD += adomentes.Kerekit();

            #endregion
        }

        /// <summary>
        /// Handles employer tax assessment for last year, and only when
        /// `MunkaltatoiAdomegallapitasValasztott` is set. The header is written at the end in every
        /// case that passes the first check, even if no field was filled.
        /// </summary>
        private void Lap08M_07(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama)
        {
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztatas6)
                return;
            szem.JogviszonySorszam = 1;

            var sze = sz.JOGVISZONY.SZEMELY;
            if (sze.MunkaltatoiAdomegallapitasValasztott)
            {
                // Difference of the rounded amounts: positive means payable, negative means
                // refundable. Example: assessed 120000, withheld 100000 gives 20000 payable. If
                // 130000 was withheld instead, the result is -10000 and 10000 goes to the refund
                // field.
                var eloevi = (sze.ElozoEviSZJAOsszege.Kerekit() - sze.ElozoEviLevontSZJAOsszege.Kerekit());
                // The totals and the difference are written only in the month recorded as the
                // assessment month, and only from month 3 on. The total fields get the unrounded
                // values.
                if (sze.ElozoEviAdomegallapitasHonapja == Honap && Honap > 2)
                {
                    szem["elozoevi_ado_osszeg"].ValueD = sze.ElozoEviSZJAOsszege ?? 0m;
                    szem["elozoevi_levnt_ado_osszeg"].ValueD = sze.ElozoEviLevontSZJAOsszege ?? 0m;
                    if (eloevi > 0m)
                    {
                        szem["elozoevi_fizetendo_ado_osszeg"].ValueD = eloevi;
                    }
                    if (eloevi < 0m)
                    {
                        szem["elozoevi_visszajaro_ado_osszeg"].ValueD = -eloevi;
                    }
                }

                // For a payable difference in months 2 to 8 only, each branch requires a positive
                // withheld or enforced amount for the current month. The remaining amount is the
                // difference minus the withheld amounts of months 2 up to the previous month.
                // Example: difference 30000 with 10000 in each of months 2 and 3, `Honap` 4:
                // remaining is 10000 and paid is month 4's 10000.
                if (eloevi > 0m)
                {
                    if (Honap == 2 &&
                        ((sze.ElozoEviSZJALevontHaviOsszeg02 ?? 0m) > 0m ||
                         (sze.ElozoEviSZJAMeghajtandoHaviOsszeg02 ?? 0m) > 0m))
                    {
                        szem["elozoevi_meg_fizetendo_SZJA"].ValueD = eloevi;
                        szem["elozoevi_befizetett_SZJA"].ValueD = sze.ElozoEviSZJALevontHaviOsszeg02 ?? 0m;
                        szem["elozoevi_T29_adohatralek_osszeg"].ValueD_Ures = sze.ElozoEviSZJAMeghajtandoHaviOsszeg02 ?? 0m;
                    }
                    else if (Honap == 3 &&
                        ((sze.ElozoEviSZJALevontHaviOsszeg03 ?? 0m) > 0m ||
                         (sze.ElozoEviSZJAMeghajtandoHaviOsszeg03 ?? 0m) > 0m))
                    {
                        szem["elozoevi_meg_fizetendo_SZJA"].ValueD = eloevi -
                            (sze.ElozoEviSZJALevontHaviOsszeg02 ?? 0m);
                        szem["elozoevi_befizetett_SZJA"].ValueD = sze.ElozoEviSZJALevontHaviOsszeg03 ?? 0m;
                        szem["elozoevi_T29_adohatralek_osszeg"].ValueD_Ures = sze.ElozoEviSZJAMeghajtandoHaviOsszeg03 ?? 0m;
                    }
                    else if (Honap == 4 &&
                        ((sze.ElozoEviSZJALevontHaviOsszeg04 ?? 0m) > 0m ||
                         (sze.ElozoEviSZJAMeghajtandoHaviOsszeg04 ?? 0m) > 0m))
                    {
                        szem["elozoevi_meg_fizetendo_SZJA"].ValueD = eloevi - (sze.ElozoEviSZJALevontHaviOsszeg02 ?? 0m) -
                            (sze.ElozoEviSZJALevontHaviOsszeg03 ?? 0m);
                        szem["elozoevi_befizetett_SZJA"].ValueD = sze.ElozoEviSZJALevontHaviOsszeg04 ?? 0m;
                        szem["elozoevi_T29_adohatralek_osszeg"].ValueD_Ures = sze.ElozoEviSZJAMeghajtandoHaviOsszeg04 ?? 0m;
                    }
                    else if (Honap == 5 &&
                        ((sze.ElozoEviSZJALevontHaviOsszeg05 ?? 0m) > 0m ||
                         (sze.ElozoEviSZJAMeghajtandoHaviOsszeg05 ?? 0m) > 0m))
                    {
                        szem["elozoevi_meg_fizetendo_SZJA"].ValueD = eloevi - (sze.ElozoEviSZJALevontHaviOsszeg02 ?? 0m) -
                            (sze.ElozoEviSZJALevontHaviOsszeg03 ?? 0m) - (sze.ElozoEviSZJALevontHaviOsszeg04 ?? 0m);
                        szem["elozoevi_befizetett_SZJA"].ValueD = sze.ElozoEviSZJALevontHaviOsszeg05 ?? 0m;
                        szem["elozoevi_T29_adohatralek_osszeg"].ValueD_Ures = sze.ElozoEviSZJAMeghajtandoHaviOsszeg05 ?? 0m;
                    }
                    else if (Honap == 6 &&
                        ((sze.ElozoEviSZJALevontHaviOsszeg06 ?? 0m) > 0m ||
                         (sze.ElozoEviSZJAMeghajtandoHaviOsszeg06 ?? 0m) > 0m))
                    {
                        szem["elozoevi_meg_fizetendo_SZJA"].ValueD = eloevi - (sze.ElozoEviSZJALevontHaviOsszeg02 ?? 0m) -
                            (sze.ElozoEviSZJALevontHaviOsszeg03 ?? 0m) - (sze.ElozoEviSZJALevontHaviOsszeg04 ?? 0m) -
                            (sze.ElozoEviSZJALevontHaviOsszeg05 ?? 0m);
                        szem["elozoevi_befizetett_SZJA"].ValueD = sze.ElozoEviSZJALevontHaviOsszeg06 ?? 0m;
                        szem["elozoevi_T29_adohatralek_osszeg"].ValueD_Ures = sze.ElozoEviSZJAMeghajtandoHaviOsszeg06 ?? 0m;
                    }
                    else if (Honap == 7 &&
                        ((sze.ElozoEviSZJALevontHaviOsszeg07 ?? 0m) > 0m ||
                         (sze.ElozoEviSZJAMeghajtandoHaviOsszeg07 ?? 0m) > 0m))
                    {
                        szem["elozoevi_meg_fizetendo_SZJA"].ValueD = eloevi - (sze.ElozoEviSZJALevontHaviOsszeg02 ?? 0m) -
                            (sze.ElozoEviSZJALevontHaviOsszeg03 ?? 0m) - (sze.ElozoEviSZJALevontHaviOsszeg04 ?? 0m) -
                            (sze.ElozoEviSZJALevontHaviOsszeg05 ?? 0m) - (sze.ElozoEviSZJALevontHaviOsszeg06 ?? 0m);
                        szem["elozoevi_befizetett_SZJA"].ValueD = sze.ElozoEviSZJALevontHaviOsszeg07 ?? 0m;
                        szem["elozoevi_T29_adohatralek_osszeg"].ValueD_Ures = sze.ElozoEviSZJAMeghajtandoHaviOsszeg07 ?? 0m;
                    }
                    else if (Honap == 8 &&
                        ((sze.ElozoEviSZJALevontHaviOsszeg08 ?? 0m) > 0m ||
                         (sze.ElozoEviSZJAMeghajtandoHaviOsszeg08 ?? 0m) > 0m))
                    {
                        szem["elozoevi_meg_fizetendo_SZJA"].ValueD = eloevi - (sze.ElozoEviSZJALevontHaviOsszeg02 ?? 0m) -
                            (sze.ElozoEviSZJALevontHaviOsszeg03 ?? 0m) - (sze.ElozoEviSZJALevontHaviOsszeg04 ?? 0m) -
                            (sze.ElozoEviSZJALevontHaviOsszeg05 ?? 0m) - (sze.ElozoEviSZJALevontHaviOsszeg06 ?? 0m) -
                            (sze.ElozoEviSZJALevontHaviOsszeg07 ?? 0m);
                        szem["elozoevi_befizetett_SZJA"].ValueD = sze.ElozoEviSZJALevontHaviOsszeg08 ?? 0m;
                        szem["elozoevi_T29_adohatralek_osszeg"].ValueD_Ures = sze.ElozoEviSZJAMeghajtandoHaviOsszeg08 ?? 0m;
                    }
                }
            }
            MLapFejlec("07", sz, szem);
        }

        /// <summary>
        /// Apprentices follow their own path. Several other employment cases write nothing.
        /// Otherwise the method writes either blocks driven by the last working day, or at most two
        /// working-time blocks. `jogviszonySzama` is a value parameter, so its increments stay
        /// local.
        /// </summary>
        private void Lap08M_08(SZAMFEJT sz, NyomtatvanyElemDictionary szem, NyomtatvanyElemDictionary ceges, int jogviszonySzama)
        {
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
            {
                // An uninsured apprentice is skipped unless the apprentice contribution field is
                // already filled.
                if (sz.SzakmTanJarulekFizMod == Allando.SzakmunkasTanJarulekFiz.NemBiztositott3 &&
                    !szem["szocho_tanuloszer_osszeg"].KiVanToltve)
                    return;

                szem.JogviszonySorszam = jogviszonySzama;
                bool lapKell = false;
                if (sz.Kilepes.HasValue &&
                    sz.Kilepes.In(sz.SzamfejtesKezdet, sz.SzamfejtesVeg))
                {
                    lapKell = true;
                    szem["mukaviszony_megszunes_datum"].Value = datumforma(sz.Kilepes.Value, false);
                }
                // `Lap08M_08_NemfizetettTavollet` is called even when a termination date already
                // made the sheet necessary. Its true result alone is also enough to require the
                // sheet.
                if (Lap08M_08_NemfizetettTavollet(sz, szem, sz.SzamfejtesKezdet, sz.SzamfejtesVeg, true))
                {
                    lapKell = true;
                }
                if (lapKell)
                {
                    MLapFejlec("08", sz, szem);
                    szem["biztositas_tol_fejlec8"].Value = datumforma(sz.SzamfejtesKezdet, false);
                    szem["biztositas_ig_fejlec8"].Value = datumforma(sz.SzamfejtesVeg, false);
                    // A missing pension code defaults to "0". The serial is zero-padded to three
                    // digits, for example 2 becomes "002".
                    szem["nyugdijkod8"].Value = sz.AlkMinNyugdijKod ?? "0";
                    szem["alk_minosege_azonosito8"].Value = AlkalmazasMinosegeKod(sz);
                    szem["jogviszony_tol_rovid_fejlec8"].Value = JogviszonyTolRovidFejlec(sz);
                    szem["jogviszony_sorszam8"].Value = jogviszonySzama.ToString("D3");
                }
                return;
            }

            if (sz.HallgatoiMunkaszerzodes)
                return;

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Egyeb5)
                return;

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztatas6)
                return;

            if (sz.FOGMOD == Allando.FoglalkoztatasModja.KulfoldiSZMentes4)
                return;

            // Skips a producer/entrepreneur pensioner when the company type is not `Ostermelo3`
            // and no FEOR entry exists for the period.
            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 &&
                sz.FOGMOD == Allando.FoglalkoztatasModja.Nyugdijas3 &&
                vallalat.VTIPUS != Allando.VallalkozasTipusa.Ostermelo3 && Segedeszkoz.OsszefuzFEOR(sz.JOGVISZONY, sz.SzamfejtesKezdet, sz.SzamfejtesVeg).Count == 0)
                return;

            // When the last working day falls in the period's starting month and year, one block
            // is written for the whole period using the relationship's working-time code and
            // weekly hours.
            if (sz.UtolsoMunkanap.HasValue && sz.UtolsoMunkanap.Value.Month == sz.SzamfejtesKezdet.Month && sz.UtolsoMunkanap.Value.Year == sz.SzamfejtesKezdet.Year)
            {
                Lap08M08_Ismetlodo(sz, szem, jogviszonySzama, sz.SzamfejtesKezdet,
                    sz.SzamfejtesVeg, sz.JOGVISZONY.MUNKATR, sz.HETIMIDO);
                // A later exit adds a block from the first day of the next month. The end of that
                // block comes from `Segedeszkoz.Korabbi` applied to 31 December and the exit date.
                // The December check keeps `Month + 1` from reaching 13, which `DateTime` would
                // reject.
                if (sz.Kilepes.HasValue && sz.Kilepes.Value > sz.SzamfejtesVeg && sz.SzamfejtesVeg.Month != 12)
                {
                    jogviszonySzama++;
                    var tol = new DateTime(sz.SzamfejtesVeg.Year, sz.SzamfejtesVeg.Month + 1, 1);
                    var ig = Segedeszkoz.Korabbi(new DateTime(sz.SzamfejtesVeg.Year, 12, 31), sz.Kilepes.Value);
                    Lap08M08_Ismetlodo(sz, szem, jogviszonySzama, tol, ig, sz.JOGVISZONY.MUNKATR, sz.HETIMIDO);
                }
                // An exit after the payroll year adds one more block for the following year, with
                // the next serial. Example: a March period and an exit in June of the next year
                // give serials n, n+1 from April 1, and n+2 from January 1.
                if (sz.Kilepes.HasValue && sz.Kilepes.Value.Year > Globalis.SzamfejtesiEvInt)
                {
                    jogviszonySzama++;
                    var tol = new DateTime(sz.SzamfejtesVeg.Year + 1, 1, 1);
                    var ig = Segedeszkoz.Korabbi(new DateTime(sz.SzamfejtesVeg.Year + 1, 12, 31), sz.Kilepes.Value);
                    Lap08M08_Ismetlodo(sz, szem, jogviszonySzama, tol, ig, sz.JOGVISZONY.MUNKATR, sz.HETIMIDO);
                }
                return;
            }

            // Otherwise each working-time segment gets its own block and serial, in list order.
            var munkaIdoLista = Segedeszkoz.OsszefuzMunkaido(sz.JOGVISZONY, sz.SzamfejtesKezdet, sz.SzamfejtesVeg, false);

            int i = 0;
            foreach (var m in munkaIdoLista)
            {
                Lap08M08_Ismetlodo(sz, szem, jogviszonySzama, m.Kezdet, m.Veg, m.Kod, m.Ertek);
                jogviszonySzama++;
                i++;
                // Stops after the second segment, so a third or later segment is not written.
                if (i == 2)
                    return;
            }
        }
    }
}
