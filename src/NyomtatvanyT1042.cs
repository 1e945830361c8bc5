/*
 * Builds one form with the identifier 17T1042E from the list jogviszonyok and the company record,
 * then saves the database. Letrehoz creates a single nyomtatvany and fills its header and main
 * sheet. It then writes one 26 sheet per employment in list order, pushing the shared
 * NyomtatvanyElemDictionary into the form after each sheet. jogviszonyok must be assigned before
 * Letrehoz runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;

namespace Ber
{
    class NyomtatvanyT1042 : NyomtatvanyAlap
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        VALLAL vallalat;

        /// <summary>
        /// Employments to report, one 26 sheet each; Letrehoz and LetrehozFoLap read it without a
        /// null check.
        /// </summary>
        public List<JOGVISZONY> jogviszonyok { get; set; }

        public NyomtatvanyT1042()
        {
            Nyomtatvanyok = new nyomtatvanyok();
            nyomtatvanyLista = new List<nyomtatvany>();
            vallalat = Adatbazis.DB.vallalat;
        }

        public override int Letrehoz()
        {
            NyomtatvanyElemDictionary elemek = new NyomtatvanyElemDictionary("17T1042E", this);

            nyomtatvany ny = new nyomtatvany();
            nyomtatvanyLista.Add(ny);
            FejlecKitoltes(ny);
            LetrehozFoLap(elemek);
            NyomtatvanybaFeltolt(ref ny, ref elemek, null, true);

            int lapsorszam = 1;
            foreach (JOGVISZONY jogviszony in jogviszonyok)
            {
                Letrehoz26osLap(elemek, lapsorszam++, jogviszony);
                NyomtatvanybaFeltolt(ref ny, ref elemek, jogviszony.SZEMELY, true);
            }

     
            // Saved once after every sheet is pushed; the returned count does not prevent the
            // save.
            Adatbazis.DB.SaveDB(true, true, false);
            
            return hibaLista.Count;
        }

        private void FejlecKitoltes(nyomtatvany ny)
        {
            ny.nyomtatvanyinformacio = new nyomtatvanyinformacio();
            ny.nyomtatvanyinformacio.nyomtatvanyazonosito = "17T1042E";
            ny.nyomtatvanyinformacio.nyomtatvanyverzio = "1.0";
            ny.nyomtatvanyinformacio.adozo = new adozo();
            ny.nyomtatvanyinformacio.adozo.adoszam = vallalat.ADOSZAM;
            // Unlike the 17T1041 header, no company name is set here; adoazonosito is assigned
            // only for non-empty text.
            if (Segedeszkoz.EgyeniCegAdoazonosito(vallalat) != "")
            {
                ny.nyomtatvanyinformacio.adozo.adoazonosito = Segedeszkoz.EgyeniCegAdoazonosito(vallalat);
            }
        }


        public int LetrehozFoLap(NyomtatvanyElemDictionary ny)
        {
            ny["munk_adoszam"].Value = vallalat.ADOSZAM;
            ny["munk_adoazon"].Value = Segedeszkoz.EgyeniCegAdoazonosito(vallalat);
            // Stored as text, equal to the number of 26 sheets Letrehoz writes.
            ny["lap26_szama"].Value = jogviszonyok.Count.ToString();
            ny["ugyintezo_neve"].Value = vallalat.UGYINT;
            ny["ugyintezo_telefonszama"].Value = vallalat.TELEFON;
            
            return hibaLista.Count;
        }

        public int Letrehoz26osLap(NyomtatvanyElemDictionary ny, int lapSorszam, JOGVISZONY jogviszony)
        {
            ny.JogviszonySorszam = lapSorszam;


            ny["munk_adoszam_lap26"].Value = vallalat.ADOSZAM;
            ny["munk_adoazon_lap26"].Value = Segedeszkoz.EgyeniCegAdoazonosito(vallalat);
            
            ny["munkavallalo_nev"].Value = Segedeszkoz.TeljesNev(jogviszony.SZEMELY, Segedeszkoz.NevTipus.Mostani);
            ny["munkavallalo_adoazon"].Value = jogviszony.SZEMELY.ADOAZON;
            ny["TAJ"].Value = jogviszony.SZEMELY.TAJ;
            // Anything other than true leaves the key empty.
            ny["mas_tagallam_bizt"].Value = jogviszony.MasikTagallambanBiztositott == true ? "X" : "";
            // Every employment on this form is reported with "U".
            ny["bejelentes_jelleg"].Value = "U";
            string foglJellegKod = SzamfejtesEgyszerusitett.FoglModbolEgyszFoglJellegKod(jogviszony.FOGMOD);
            // The code from FoglModbolEgyszFoglJellegKod gets a leading "0"; for example, "4"
            // becomes "04".
            ny["fogl_kod"].Value = "0" + foglJellegKod;
            ny["fogl_kezdet"].Value = jogviszony.BELEPES.HasValue ? datumforma(jogviszony.BELEPES.Value, false) : "";

            // Only the first SZAMFEJT entry, in collection order, supplies the worked days.
            var szfej = jogviszony.SZAMFEJT.FirstOrDefault();
            if (szfej != null)
            {
                ny["napok_szama"].ValueD = szfej.LedolgozottNapokSzama;
            }
            else
            {
                // A missing entry date is replaced by the first day of the year, a missing exit
                // date by the last day of the year, before the days are counted.
                ny["napok_szama"].ValueD = Segedeszkoz.NaptariNapokSzama(jogviszony.BELEPES ?? Allando.EvElsoNapja, jogviszony.KILEPES ?? Allando.EvUtolsoNapja);
            }

        
            return hibaLista.Count;
        }
    }
}
