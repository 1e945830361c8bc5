/*
 * Moves one person's previous-year data from the legacy 2016 tables into the current employment
 * and person objects, through the base import form's JogviszonyAtvetele hook. For each legacy
 * employment row it takes the SZEMSZAM key, rebuilds monthly and quarterly contribution bases from
 * ALKTB16 and TAGTB16, stores monthly net pay from ALKTB16, and then copies expected-child and
 * dependant data. Dependant type codes and the two declaration dates are first parked in instance
 * fields, and EltartottakAtvetele reads them, so these steps must stay in this order. Two form
 * handlers show a hint and flag a zero value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using ClassExtensions;
using log4net;

namespace Ber
{
  //A  régi rendszerből történő átvétel
  public partial class UgyfelekAtveteleDosbol2016Form : UgyfelekAtveteleDosForm
  {  
    /// <summary>
    /// Columns read from each legacy employment row; the generated part adds three columns per
    /// month, zero-padded, giving "CSJKNEM01,GYERKAT01,GYERKJV01" up to "...12".
    /// EltartottakAtvetele reads these monthly columns.
    /// </summary>
    private static readonly string RegiJogviszonyMezok = "SZEMSZAM,VEZNEV,UTONEV,MAGZAT1,VARAND1K,VARAND1V,MAGZAT2,VARAND2K,VARAND2V,NYILDAT,NYILVALT," +
      string.Join(",", Enumerable.Range(1, 12).Select(h => "CSJKNEM" + h.ToString("D2") + ",GYERKAT" + h.ToString("D2") + ",GYERKJV" + h.ToString("D2")));

    /// <summary>
    /// Maps each dependant's ELTARTAZ to twelve monthly type codes, where index 0 is month 1; it is
    /// rebuilt for every imported employment.
    /// </summary>
    private Dictionary<int, string[]> eltartottKodokCache;
    /// <summary>
    /// DateTime.MinValue here means the legacy field was empty or could not be parsed, and
    /// EltartottakAtvetele then leaves the target field unchanged.
    /// </summary>
    private DateTime eltartottNyilatkozatValtozasDatum, eltartottNyilatkozatDatum;

    /// <summary>
    /// Passes the year and the column list to the base form, then wires up the two text box
    /// handlers.
    /// </summary>
    public UgyfelekAtveteleDosbol2016Form() : base(2016, RegiJogviszonyMezok)
    {
      TesztUjVAzonTextBox.Validating += TesztUjVAzonTextBox_Validating;
      AtutalLevonasKodTextBox.Enter += AtutalLevonasKodTextBox_Enter;
    }

    protected override void JogviszonyAtvetele(DataRow regiJogviszony, SZEMELY szemely, JOGVISZONY jogviszony)
    {
      string SZEMSZAM = regiJogviszony["SZEMSZAM"].ToString();
      TP_AllaskerJarAdatokAtvetele(jogviszony, SZEMSZAM);
      KeresetiAdatokAtvetele(jogviszony, SZEMSZAM);
      // Every dependant starts with its current ELTKOD for all twelve months, so dependants with
      // no ELT16 row keep their code. ToDictionary throws if two dependants share an ELTARTAZ.
      eltartottKodokCache = szemely.ELTARTOTT.ToDictionary(el => el.ELTARTAZ, el => Enumerable.Repeat(el.ELTKOD, 12).ToArray());
      foreach (DataRow regiEltartott in SzemelySorai("select SZEMSZAM,ADOAZON," + string.Join(",", Enumerable.Range(1, 12).Select(h => "ELTKOD" + h.ToString("D2"))) + " FROM ELT16 WHERE EZREGI IS NULL", SZEMSZAM))
      {
        // Legacy dependant rows are matched to existing dependants only by tax number. An
        // unmatched row is reported and its codes are dropped.
        ELTARTOTT eltartott = szemely.ELTARTOTT.FirstOrDefault(el => el.ADOAZON == regiEltartott["ADOAZON"].ToString());
        if (eltartott == null)
          Hibauzenet("Nem található a " + regiEltartott["ADOAZON"].ToString() + " adóazonosítójú eltartott!");
        else
          eltartottKodokCache[eltartott.ELTARTAZ] = Enumerable.Range(1, 12).Select(h => regiEltartott["ELTKOD" + h.ToString("D2")].ToString()).ToArray();
      }
      // Both dates must be set before EltartottakAtvetele runs, since that method reads them from
      // the fields.
      eltartottNyilatkozatValtozasDatum = KonvertalDatum(regiJogviszony["NYILVALT"].ToString(), "NYILVALT") ?? DateTime.MinValue;
      eltartottNyilatkozatDatum = KonvertalDatum(regiJogviszony["NYILDAT"].ToString(), "NYILDAT") ?? DateTime.MinValue;
      EltartottakAtvetele(regiJogviszony, jogviszony, szemely);
    }

    /// <summary>
    /// An empty string yields null with no message. A non-empty value that fails to parse is
    /// reported by field name and also yields null.
    /// </summary>
    private DateTime? KonvertalDatum(string ertek, string mezonev)
    {
      if (ertek == "") return null;
      DateTime? datum = Segedeszkoz.DatumStringbol(ertek);
      if (datum == null)
        Hibauzenet("Nem konvertálható dátum! Mezőnév:" + mezonev);
      return datum;
    }


    /// <summary>
    /// Doubles every apostrophe so the value can sit inside a quoted SQL literal; null passes
    /// through.
    /// </summary>
    private static string SqlSzoveg(string ertek)
    {
      return ertek == null ? null : ertek.Replace("'", "''");
    }

    private void TP_AllaskerJarAdatokAtvetele(JOGVISZONY jogviszony, string SZEMSZAM)
    {

      DataTable DBFTable;
      decimal BiztAlap, RendszeresJarulekAlap, NemRendszeresKereset;

      try
      {
        DBFTable = Segedeszkoz.BeolvasDBFTable(vallalatPath, "select SZEMSZAM,HONAP,EBALAP,NEMREND1,NEMREND2,NEMREND3,NEMREND4,NEMREND5,NEMREND6,EUJARP,EUJARM,TAVOL FROM ALKTB16 WHERE EZREGI IS NULL AND SZEMSZAM = '" + SqlSzoveg(SZEMSZAM) + "'");
        // The previous quarterly and monthly records are deleted before rebuilding. Looping over a
        // ToList copy keeps the loop unaffected if deletion changes the live collection.
        foreach (MunkPJarulekNegyedevek mn in jogviszony.MunkPJarulekNegyedevek.ToList())
        {
          Adatbazis.DB.DbForintBer.DeleteObject(mn);
        }

        foreach (EGBiztJarulekElozoEv egb in jogviszony.EGBiztJarulekElozoEv.ToList())
        {
          Adatbazis.DB.DbForintBer.DeleteObject(egb);
        } 

        foreach (DataRow DR in DBFTable.Rows)
        {
          // Unparsable numbers fall back to 0 after the conversion has reported them. The month is
          // checked only after every column has been converted.
          int honap = KonvertalInt(DR["HONAP"].ToString(), "TP adat").GetValueOrDefault(0);
          BiztAlap = KonvertalDecimal(DR["EBALAP"].ToString(), "TP adat").GetValueOrDefault(0);
          RendszeresJarulekAlap = BiztAlap;
          // A zero EUJARP clears the base for the monthly split, and a zero EUJARM clears it for
          // the quarterly totals, so one row can count in one place but not the other.
          if ((KonvertalDecimal(DR["EUJARP"].ToString(), "TP adat").GetValueOrDefault(0)) == 0)
            BiztAlap = 0;

          if ((KonvertalDecimal(DR["EUJARM"].ToString(), "TP adat").GetValueOrDefault(0)) == 0)
            RendszeresJarulekAlap = 0;
          decimal TAVOLLET = KonvertalDecimal(DR["TAVOL"].ToString(), "TP adat").GetValueOrDefault(0);

          NemRendszeresKereset = 0;
          {
            //Nem rendszeres kereset
            for (int i = 1; i <= 6; i++)
              NemRendszeresKereset += KonvertalDecimal(DR["NEMREND" + i.ToString()].ToString(), "TP adat").GetValueOrDefault(0);
          }
          if (honap < 1 || honap > 12)
          {
            Hibauzenet("Érvénytelen hónap a ALKTB táblában!");
            continue;
          }
          var ebj = jogviszony.EGBiztJarulekElozoEv.FirstOrDefault(eg => eg.Ho == honap);
          if (ebj == null)
          {
            ebj = new EGBiztJarulekElozoEv();
            ebj.Ho = honap;
            jogviszony.EGBiztJarulekElozoEv.Add(ebj);
          }
          // Non-regular pay fills the base first and the rest counts as regular. Base 300000 with
          // non-regular 50000 gives 50000 and 250000; non-regular 400000 gives 300000 and 0. The
          // += sums repeated rows for a month, and the TAGTB pass below adds to the same records.
          ebj.NemRendszeresJarulekAlap += Math.Min(NemRendszeresKereset, BiztAlap);
          ebj.RendszeresJarulekAlap += BiztAlap - Math.Min(NemRendszeresKereset, BiztAlap);

          {
            // Quarter records are keyed by previous year and quarter, so up to three months add
            // into each record.
            Segedeszkoz.NegyedEv negyedev = Segedeszkoz.NegyedEvKiszamol(0, new DateTime(Globalis.SzamfejtesiEvInt - 1, honap, 1), false);
            MunkPJarulekNegyedevek mpn = jogviszony.MunkPJarulekNegyedevek.FirstOrDefault(mu =>  mu.Ev == Globalis.SzamfejtesiEvInt - 1 && mu.Negyed == negyedev.Negyed);
            if (mpn == null)
            {
              mpn = new MunkPJarulekNegyedevek();
              mpn.Ev = Globalis.SzamfejtesiEvInt - 1;
              mpn.Negyed = negyedev.Negyed;
              jogviszony.MunkPJarulekNegyedevek.Add(mpn);
            }
            mpn.JarulekAlap += RendszeresJarulekAlap;
            // The share of the month not spent absent; 6 absence days in a 30-day month gives 1 -
            // 6/30 = 0.8 of a month. It counts only for months with a regular base.
            decimal seg = 1 - TAVOLLET / Segedeszkoz.NaptariNapokSzama(Globalis.SzamfejtesiEvInt - 1, honap);
            if (RendszeresJarulekAlap != 0)
            {
              mpn.HonapokSzama += seg;
            }
          }

        }
      }
      catch (Exception ex)
      {
        // Any failure in the ALKTB pass, including one partway through the rows, is logged, and
        // the method returns without running the TAGTB pass.
        log.Error("Nincs meg a ALKTB tabla", ex);
        return;
      }
      

      try
      {
        // The second pass adds its base on top of the monthly records built from ALKTB16.
        DBFTable = Segedeszkoz.BeolvasDBFTable(vallalatPath, "select SZEMSZAM,HONAP,EBALAP,EUJARP,KATA FROM TAGTB16 WHERE EZREGI IS NULL AND SZEMSZAM = '" + SqlSzoveg(SZEMSZAM) + "'");
        foreach (DataRow DR in DBFTable.Rows)
        {
          int honap = KonvertalInt(DR["HONAP"].ToString(), "TP adat").GetValueOrDefault(0);
          BiztAlap = KonvertalDecimal(DR["EBALAP"].ToString(), "TP adat").GetValueOrDefault(0);
          if ((KonvertalDecimal(DR["EUJARP"].ToString(), "TP adat").GetValueOrDefault(0)) == 0)
            BiztAlap = 0;
          decimal KAT = KonvertalDecimal(DR["KATA"].ToString(), "TP adat").GetValueOrDefault(0);
          if (honap < 1 || honap > 12)
          {
            Hibauzenet("Érvénytelen hónap a ALKTB táblában!");
            continue;
          }

          var ebj = jogviszony.EGBiztJarulekElozoEv.FirstOrDefault(eg => eg.Ho == honap);
          if (ebj == null)
          {
            ebj = new EGBiztJarulekElozoEv();
            ebj.Ho = honap;
            jogviszony.EGBiztJarulekElozoEv.Add(ebj);
          }
          ebj.RendszeresJarulekAlap += BiztAlap;
          // Only these two KATA values add a fixed extra amount to the regular base; any other
          // value adds nothing.
          if (KAT == 50000)
            ebj.RendszeresJarulekAlap += 81300;
          else if (KAT == 75000)
            ebj.RendszeresJarulekAlap += 136250;
        }
      }
      catch (Exception ex)
      {
        // The exception is logged and not rethrown, so the import continues with the earnings
        // data.
        log.Error("Nincs meg a TAGTB tábla", ex);
      }

      
    }

    private void KeresetiAdatokAtvetele(JOGVISZONY jogviszony, string SZEMSZAM)
    {
      DataTable DBFTable;
      /////////////////////ET rögzítés
      try
      {
        // Reads the same ALKTB16 table again, this time for the deduction and payout columns.
        DBFTable = Segedeszkoz.BeolvasDBFTable(vallalatPath, "select SZEMSZAM,HONAP,LEVONAS,KIFIZ FROM ALKTB16 WHERE EZREGI IS NULL AND SZEMSZAM = '" + SqlSzoveg(SZEMSZAM) + "'");
        foreach (DataRow drET in DBFTable.Rows)
        {
          int honap = KonvertalInt(drET["HONAP"].ToString(), "TP adat").GetValueOrDefault(0);
          // A row whose HONAP is outside 1..12 has no month to go to and is skipped.
          if (honap < 1 || honap > 12) continue;
          DateTime datum = new DateTime(Globalis.SzamfejtesiEvInt - 1, honap, 1);
          decimal levonas = KonvertalDecimal(drET["LEVONAS"].ToString(), "TP adat").GetValueOrDefault(0);
          decimal kifizetes = KonvertalDecimal(drET["KIFIZ"].ToString(), "TP adat").GetValueOrDefault(0);
          // One record per month, keyed by the first day of that month in the previous year.
          TavolletAdatok tavolletAdat = jogviszony.TavolletAdatok.FirstOrDefault(t => t.Idoszak == datum);
          if (tavolletAdat == null)
          {
            tavolletAdat = new TavolletAdatok();
            jogviszony.TavolletAdatok.Add(tavolletAdat);
            tavolletAdat.Idoszak = datum;
          }
          // Plain assignment, so if a month has several rows the last one wins. A payout of 180000
          // with deductions of 70000 stores 250000.
          tavolletAdat.NettoBerOsszeg = kifizetes + levonas;
        }
      }
      catch (Exception ex)
      {
        log.Error("Nincs meg a ALKTB tábla", ex);
      }
    }

    private void AtutalLevonasKodTextBox_Enter(object sender, EventArgs e)
    {
      // The hint appears just under the text box, offset by its height.
      toolTip.Show("Ha kitölti, akkor az ilyen kódú levonás esetén a jogviszonyoknál átutalásos bérfizetést jelöl és beírja a bankszámlaszámot.", AtutalLevonasKodTextBox, 0, AtutalLevonasKodTextBox.Height);
    }

    private void TesztUjVAzonTextBox_Validating(object sender, CancelEventArgs e)
    {
      // This only shows or clears the error icon; e.Cancel is never set, so focus can still leave
      // the box.
      if (TesztUjVAzonTextBox.ValueDecimal == 0)
      {
        errorProviderAll.SetError(TesztUjVAzonTextBox, "Nem lehet nulla!");
      }
      else
      {
        errorProviderAll.SetError(TesztUjVAzonTextBox, "");
      }
    }

    /// <summary>
    /// Prorates an annual leave allowance over the previous year. An entry date outside that year
    /// is moved to 1 January, and a null date is handled the same way further down.
    /// </summary>
    private short IdoaranyosSzabadsagIdeiglenes(short? Alap, DateTime? Belepes)
    {
      DateTime ejanelso = new DateTime(Globalis.SzamfejtesiEvInt - 1,1,1);
      DateTime ejutolso = new DateTime(Globalis.SzamfejtesiEvInt - 1, 12, 31);

      // A null Belepes makes both comparisons false, so it stays null until the ?? below.
      if ((Belepes < ejanelso) || (Belepes > ejutolso))
        Belepes = ejanelso;

      // Counts days inclusively from entry to 31 December and divides by a fixed 366. For example,
      // 183 remaining days give 0.5, so an allowance of 21 becomes 10.5 and rounds away from zero
      // to 11.
      decimal Eltelt = (decimal)(ejutolso - (Belepes ?? ejanelso)).TotalDays + 1;
      Eltelt = Eltelt.HaNegativLegyenNulla();
      decimal szorzo = Eltelt / 366;
      return (short)Math.Round((szorzo * (Alap ?? 0)).HaNegativLegyenNulla(), MidpointRounding.AwayFromZero);
    }

    private void EltartottakAtvetele(DataRow regiJogviszony, JOGVISZONY jogviszony, Ber.SZEMELY szemely)
    {
      //ELTARTOTTAK ÖSSZESÍTŐ ADATAI
      jogviszony.Magzat1Szam = (int?)KonvertalDecimal(regiJogviszony["MAGZAT1"].ToString(), "Magzatok száma(1)", 0);//int?
      // A count of 0 is stored as null, so the date fields are filled only when a real count
      // exists.
      if (jogviszony.Magzat1Szam == 0)
        jogviszony.Magzat1Szam = null;
      if (jogviszony.Magzat1Szam != null)
      {
        jogviszony.Magzat1Kezdet = KonvertalDatum(regiJogviszony["VARAND1K"].ToString(), "VARAND1K");//DateTime?
        if (jogviszony.Magzat1Kezdet == null)
        {
          Hibauzenet("Ha a magzatok száma meg van adva, akkor kötelező kitölteni a kezdődátumot is! (Az év eleje lett beállítva)");
          // A missing start date is reported and replaced by the start of month 1.
          jogviszony.Magzat1Kezdet = Segedeszkoz.HonapEleje(1);
        }
        jogviszony.Magzat1Veg = KonvertalDatum(regiJogviszony["VARAND1V"].ToString(), "VARAND1V");//DateTime?
      }
      jogviszony.Magzat2Szam = (int?)KonvertalDecimal(regiJogviszony["MAGZAT2"].ToString(), "Magzatok száma(2)", 0);//int?
      if (jogviszony.Magzat2Szam == 0)
        jogviszony.Magzat2Szam = null;
      if (jogviszony.Magzat2Szam != null)
      {
        jogviszony.Magzat2Kezdet = KonvertalDatum(regiJogviszony["VARAND2K"].ToString(), "VARAND2K");//DateTime?
        if (jogviszony.Magzat2Kezdet == null)
        {
          Hibauzenet("Ha a magzatok száma meg van adva, akkor kötelező kitölteni a kezdődátumot is! (Az év eleje lett beállítva)");
          jogviszony.Magzat2Kezdet = Segedeszkoz.HonapEleje(1);
        }
        jogviszony.Magzat2Veg = KonvertalDatum(regiJogviszony["VARAND2V"].ToString(), "VARAND2V");//DateTime?
      }
      //Ha a Nyilatkozat adata ki van töltve, akkor azt beállítom, hogy a státusz jó legyen
      if (eltartottNyilatkozatValtozasDatum != DateTime.MinValue)
        jogviszony.EltartottKedvNyilatDatum = eltartottNyilatkozatValtozasDatum;
      if (eltartottNyilatkozatDatum != DateTime.MinValue)
        jogviszony.EltartottKedvNyilatBekovDatum = eltartottNyilatkozatDatum;

      //ELTARTOTTAK
      foreach (ELTARTOTT ELT in szemely.ELTARTOTT)
        for (int i = 1; i <= 12; i++)
        {
          JOGEltartott jelt = new JOGEltartott();
          jelt.Honap = i;
          jelt.ELTARTAZ = ELT.ELTARTAZ;
          // The lookup cannot miss, because the cache was built from this same ELTARTOTT
          // collection in JogviszonyAtvetele.
          jelt.Tipus = eltartottKodokCache[jelt.ELTARTAZ][i - 1];

          // Twelve new rows are added per dependant each time this runs.
          jogviszony.JOGEltartott.Add(jelt);
          jelt.MODDATE = DateTime.Now;
          jelt.MODNEV = Globalis.Felhasznalo.Nev;
        }
      //Ha van eltartott
      if (szemely.ELTARTOTT.Count() > 0)
        for (int i = 1; i <= 12; i++)
        {
          JOGEltartottKedvezmeny jeltK = new JOGEltartottKedvezmeny();
          jeltK.Honap = i;
          jogviszony.JOGEltartottKedvezmeny.Add(jeltK);
          // Anything except "N", including an empty field, turns the benefit on.
          jeltK.CsaladiKedvJarulekokbol = regiJogviszony["CSJKNEM" + i.ToString("D2")].ToString() != "N";
          decimal? GYERKAT = KonvertalDecimal(regiJogviszony["GYERKAT" + i.ToString("D2")].ToString(), "eltartott kedvezmény megosztás mértéke", 0);
          // A null or zero sharing value means no sharing. Otherwise the "X" flag in GYERKJV picks
          // the own-employment amount mode, and any other value picks plain amount sharing.
          if (GYERKAT == null || GYERKAT == 0)
            jeltK.KedvMegosztasMod = Allando.EltartottMegosztasMod.Nincs1;
          else
          {
            if (regiJogviszony["GYERKJV" + i.ToString("D2")].ToString() == "X")
              jeltK.KedvMegosztasMod = Allando.EltartottMegosztasMod.OsszegSajatJogv4;
            else
              jeltK.KedvMegosztasMod = Allando.EltartottMegosztasMod.Osszeg2;
          }
          jeltK.KedvMegosztasErteke = GYERKAT ?? 0;
          jeltK.MODDATE = DateTime.Now;
          jeltK.MODNEV = Globalis.Felhasznalo.Nev;
        }

    }
    #region Disposal helper

    /// <summary>
    /// Disposes the designer components when called from Dispose(), then lets the base form clean
    /// up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion
  }
}
