/*
 * Builds the text of an RTF report on simplified-employment workers from the given list of
 * employment records. For each record, in list order, it appends a numbered block of lines: name,
 * tax ID, formatted social security number, employment type, period, number of days and the kind
 * of mandatory wage. The whole text is stored under the single field EGYSZ_FOGLALKOZTATOTTAK.
 * Payroll base tables are refreshed and earlier field values are cleared before any text is built.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClassExtensions;

namespace Ber
{
    public class BejelentesEgyszFoglLista : RTFRiportAlap
    {
        List<JOGVISZONY> jogviszonyok;

        public BejelentesEgyszFoglLista(List<JOGVISZONY> Jogviszonyok)
        {
            jogviszonyok = Jogviszonyok;
            RiportFileNev = "lista_egyszerusitett_foglalkoztatott_bejelenteserol.rtf";
        }

        public override void Letrehoz()
        {
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(false);
            // Clearing first means that only this run's field reaches the report.
            MezoErtekek.dict.Clear();
          
            int Sorsz = 1;
            string felsorolas = "";
            foreach (var jog in jogviszonyok)
            {
                // The szemely and szamfejt members are overwritten on every pass, so after the
                // loop they hold the last record's values.
                szemely = jog.SZEMELY;

                felsorolas += string.Format("{0}.foglalkoztatott adatai: \r\n", Sorsz);
                felsorolas += string.Format("- név: {0}\r\n", szemely.TeljesNev(Segedeszkoz.NevTipus.Mostani));
                felsorolas += string.Format("- adóazonosító jel:  {0}\t- TAJ: {1}\r\n", jog.SZEMELY.ADOAZON,
                                   Segedeszkoz.TAJFormazas(jog.SZEMELY.TAJ));
                string szovegesfogmod = new Allando.FoglalkoztatasModja().KeresSzoveg(jog.FOGMOD);
                felsorolas += string.Format("- egyszerűsített fogl.típusa: {0}\r\n", szovegesfogmod);
                felsorolas += string.Format("- időszak: {0} - {1}\r\n", jog.BELEPES.toStringSpecHu(), jog.KILEPES.toStringSpecHu());
                // Only the first payroll record is used for the day count; it is null when the
                // record has none.
                szamfejt = jog.SZAMFEJT.FirstOrDefault();

                decimal LedolgozottNapok = 0;
                if (szamfejt != null)
                {
                    LedolgozottNapok = szamfejt.LedolgozottNapokSzama;
                }
                else
                {
                    // Without a payroll record the calendar days of the period are shown; a
                    // missing entry date falls back to Allando.EvElsoNapja, a missing exit date
                    // to Allando.EvUtolsoNapja.
                    LedolgozottNapok = Segedeszkoz.NaptariNapokSzama(jog.BELEPES ?? Allando.EvElsoNapja,
                        jog.KILEPES ?? Allando.EvUtolsoNapja);
                }
                felsorolas += string.Format("- foglalkoztatás napjainak száma: {0}\r\n", LedolgozottNapok.toStringHu());
                // Any value other than GarantalberminimumG, including an unset one, prints as
                // minimum wage.
                string KotelezoBerSzoveg = "minimálbér";
                if (jog.EgyszKotelezoenFizBer == Allando.KotelezoenFizetendoBer.GarantalberminimumG)
                    KotelezoBerSzoveg = "garantált bérminimum";
                felsorolas += string.Format("- kötelezően fizetendő bér: {0}\r\n", KotelezoBerSzoveg);
                // The empty line separates consecutive worker blocks.
                felsorolas += "\r\n";

                Sorsz++;
            }

            MezoHozzaad("EGYSZ_FOGLALKOZTATOTTAK", felsorolas);
        }
    }
}
