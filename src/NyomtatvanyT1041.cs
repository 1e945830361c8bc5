/*
 * Builds one electronic form with the identifier 17T1041 from the list valtozasok and the company
 * record in Adatbazis.DB.vallalat, then saves the database. Letrehoz drives the work. It creates a
 * single nyomtatvany and fills its header and main sheet. Then, for each change in list order, it
 * fills a 13 sheet, and when the person differs from the previous change it also fills 1301
 * sheets. All sheets are written into one shared NyomtatvanyElemDictionary, which
 * NyomtatvanybaFeltolt pushes into the nyomtatvany after each step. valtozasok must be assigned
 * before Letrehoz is called, and every fill method returns the current count of hibaLista.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;

namespace Ber
{
    class NyomtatvanyT1041 : NyomtatvanyAlap
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Company record taken from Adatbazis.DB.vallalat in the constructor and used by every
        /// sheet for the company's name, tax numbers, address and contact fields.
        /// </summary>
        private VALLAL vallalat;

        /// <summary>
        /// Changes to report, one 13 sheet each, in list order; Letrehoz and LetrehozFoLap read it
        /// without a null check, so it must be assigned before Letrehoz runs.
        /// </summary>
        public List<BejelentesBiztositottakrol.Valtozas> valtozasok { get; set; }

        public NyomtatvanyT1041()
        {
            Nyomtatvanyok = new nyomtatvanyok();
            nyomtatvanyLista = new List<nyomtatvany>();
            vallalat = Adatbazis.DB.vallalat;
        }

        /// <summary>
        /// Returns hibaLista.Count after the save; the database is saved whatever that count is.
        /// </summary>
        public override int Letrehoz()
        {
            NyomtatvanyElemDictionary elemek = new NyomtatvanyElemDictionary("17T1041", this);

            nyomtatvany ny = new nyomtatvany();
            nyomtatvanyLista.Add(ny);
            FejlecKitoltes(ny);
            LetrehozFoLap(elemek);
            // The main sheet is pushed with no person attached, before any per-change data goes
            // into the same dictionary.
            NyomtatvanybaFeltolt(ref ny, ref elemek, null, true);

            int sorszam = 1;
            int potlapokSzama = 0;
            // Starts at -1 so the first change always counts as a new person, unless a person id
            // is -1. Only the previous change is compared, so one person's changes are grouped
            // only when adjacent; if the same person appears again after someone else,
            // Letrehoz1301asLap runs again for them.
            int elozoszemelyazon = -1;
            foreach (BejelentesBiztositottakrol.Valtozas valtozas in valtozasok)
            {

                // sorszam numbers the 13 sheets 1, 2, 3 and so on in list order, one per change,
                // whatever its type.
                Letrehoz13asLap(elemek, sorszam++, valtozas);
                if(valtozas.jogviszony.SZEMELYAZ != elozoszemelyazon)
                    Letrehoz1301asLap(elemek, ref potlapokSzama, valtozas);

                // Each change is pushed with its person only after both its 13 sheet and any 1301
                // sheets are in the dictionary.
                NyomtatvanybaFeltolt(ref ny, ref elemek, valtozas.jogviszony.SZEMELY, true);
                elozoszemelyazon = valtozas.jogviszony.SZEMELYAZ;
            }
            
            // potlapokSzama now holds how many 1301 sheets Fejlec1301 opened across all persons.
            // For example, two entering persons with 3 and 6 education entries give 1 + 2 = 3.
            // Unlike potlapok_szama on the main sheet, which is set to the number of changes, this
            // value needs the extra push below to reach the form.
            elemek["potlapszam"].ValueD_Ures = potlapokSzama;
            NyomtatvanybaFeltolt(ref ny, ref elemek, null, true);

            // The database is saved once, after the whole form is built.
            Adatbazis.DB.SaveDB(true, true, false);
            
            return hibaLista.Count;
        }

        private void FejlecKitoltes(nyomtatvany ny)
        {
            ny.nyomtatvanyinformacio = new nyomtatvanyinformacio();
            ny.nyomtatvanyinformacio.nyomtatvanyazonosito = "17T1041";
            ny.nyomtatvanyinformacio.nyomtatvanyverzio = "1.0";
            ny.nyomtatvanyinformacio.adozo = new adozo();
            ny.nyomtatvanyinformacio.adozo.nev = vallalat.VNEV;
            ny.nyomtatvanyinformacio.adozo.adoszam = vallalat.ADOSZAM;
            // adoazonosito is assigned only when EgyeniCegAdoazonosito returns non-empty text;
            // otherwise the property keeps whatever new adozo() gave it.
            if (Segedeszkoz.EgyeniCegAdoazonosito(vallalat) != "")
            {
                ny.nyomtatvanyinformacio.adozo.adoazonosito = Segedeszkoz.EgyeniCegAdoazonosito(vallalat);
            }
        }


        /// <summary>
        /// Fills the main sheet; apart from potlapok_szama and kelt_datum, every value comes
        /// straight from vallalat.
        /// </summary>
        public int LetrehozFoLap(NyomtatvanyElemDictionary ny)
        {
            ny["adózó_neve"].Value = vallalat.VNEV;
            ny["adoszam"].Value = vallalat.ADOSZAM;
            ny["adoazonosito"].Value = Segedeszkoz.EgyeniCegAdoazonosito(vallalat);
            ny["szekhely_telephely"].Value = "1"; //mindig székhelyet jelentünk
            ny["székhely_város"].Value = vallalat.HELYSEG;
            ny["székhely_irsz"].Value = vallalat.IRSZAM;
            ny["székhely_közter"].Value = vallalat.UTCA;
            ny["székhely_jelleg"].Value = vallalat.KOZTER;
            ny["székhely_hsz"].Value = vallalat.HAZSZAM;
            ny["székhely_ép"].Value = vallalat.EPULET;
            ny["székhely_lp"].Value = vallalat.LEPCSO;
            ny["székhely_em"].Value = vallalat.EMELET;
            ny["székhely_ajtó"].Value = vallalat.AJTO;
            // One per change, matching the number of 13 sheets Letrehoz fills.
            ny["potlapok_szama"].ValueD = valtozasok.Count;
            ny["kelt_hely"].Value = vallalat.HELYSEG;
            // The signing date is the current payroll date held in Globalis, not the system date.
            ny["kelt_datum"].Value = datumforma(Globalis.AktualisSzamfejtesiDatum, false);
            ny["ugyintezo_neve"].Value = vallalat.UGYINT;
            ny["ugyintezo_telefonszama"].Value = vallalat.TELEFON;
            ny["adózó_meghatalmazott_neve"].Value = vallalat.MJNEV;

            return hibaLista.Count;
        }

        public int Letrehoz13asLap(NyomtatvanyElemDictionary ny, int lapSorszam, BejelentesBiztositottakrol.Valtozas valtozas)
        {
        
            // Set before any key is written, so the values below go with sheet lapSorszam;
            // Letrehoz1301asLap later overwrites it for its own sheets.
            ny.JogviszonySorszam = lapSorszam;

            ny["13P_adozo_neve"].Value = vallalat.VNEV;
            ny["13P_adoszam"].Value = vallalat.ADOSZAM;
            ny["13P_adoazonosito"].Value = Segedeszkoz.EgyeniCegAdoazonosito(vallalat);
            // Belepes and EgyebJarKotJogv are reported with "U" and every other type with "V";
            // Letrehoz1301asLap uses the same two types to decide whether to write education
            // sheets.
            if(valtozas.tipus == BejelentesBiztositottakrol.ValtozasTipus.Belepes || valtozas.tipus == BejelentesBiztositottakrol.ValtozasTipus.EgyebJarKotJogv)
                ny["bejelentes_jellege"].Value = "U";
            else
                ny["bejelentes_jellege"].Value = "V";
            ny["biztositott_adoazon"].Value = valtozas.jogviszony.SZEMELY.ADOAZON;
            ny["TAJ"].Value = valtozas.jogviszony.SZEMELY.TAJ;
            ny["vez_nev"].Value = valtozas.jogviszony.SZEMELY.VEZNEV;
            // Both given-name keys are derived from the single UTONEV field through Nev1 and Nev2;
            // the birth name and the mother's name follow the same pattern.
            ny["utonev_1"].Value = Segedeszkoz.Nev1(valtozas.jogviszony.SZEMELY.UTONEV);
            ny["utonev_2"].Value = Segedeszkoz.Nev2(valtozas.jogviszony.SZEMELY.UTONEV);

            ny["szuletesi_vez_nev"].Value = valtozas.jogviszony.SZEMELY.LVEZNEV;
            ny["szuletesi_utonev_1"].Value = Segedeszkoz.Nev1(valtozas.jogviszony.SZEMELY.LUTONEV);
            ny["szuletesi_utonev_2"].Value = Segedeszkoz.Nev2(valtozas.jogviszony.SZEMELY.LUTONEV);
            // A missing birth date becomes an empty string rather than a formatted date.
            ny["szulido"].Value = valtozas.jogviszony.SZEMELY.SZULIDO.HasValue ? datumforma(valtozas.jogviszony.SZEMELY.SZULIDO.Value, false) : "";
            ny["szulhely"].Value = valtozas.jogviszony.SZEMELY.SZULHELY;
            
            // The first ORSZAG whose ORSZAGAZON equals ALLAMPOLG is used; when none matches, this
            // call leaves both citizenship keys untouched.
            ORSZAG orszag = Adatbazis.DB.DbForintBer.ORSZAG.Where(o => o.ORSZAGAZON == valtozas.jogviszony.SZEMELY.ALLAMPOLG).FirstOrDefault();
            if (orszag != null)
            {
                ny["állampolgárságország"].Value = orszag.ALLAMMEGN;
                ny["állampolgárságkód"].Value = orszag.ISO3166;
            }

            ny["anyja_vez_nev"].Value = valtozas.jogviszony.SZEMELY.AVEZNEV;
            ny["anyja_utonev_1"].Value = Segedeszkoz.Nev1(valtozas.jogviszony.SZEMELY.AUTONEV);
            ny["anyja_utonev_2"].Value = Segedeszkoz.Nev2(valtozas.jogviszony.SZEMELY.AUTONEV);

            // At most one of the following blocks applies per change. The four pause types,
            // Kilepes and Belepes form one chain. MunkakorValt, MunkaidoValt, MunkakoresIdoValt
            // and EgyebJarKotJogv are tested afterwards in separate ifs.
            if (valtozas.tipus == BejelentesBiztositottakrol.ValtozasTipus.BiztSzunetKezd || valtozas.tipus == BejelentesBiztositottakrol.ValtozasTipus.BiztSzunetVeg
                || valtozas.tipus == BejelentesBiztositottakrol.ValtozasTipus.EgyValSzunetKezd || valtozas.tipus == BejelentesBiztositottakrol.ValtozasTipus.EgyValSzunetVeg)
            {
                ny["jogv_kezdet_regi"].Value = valtozas.jogviszony.BELEPES.HasValue ? datumforma(valtozas.jogviszony.BELEPES.Value, false) : "";
                ny["jogv_kod_regi"].Value = valtozas.jogviszony.JOGCIMAZON;
                ny["jogv_kod_nev_regi"].Value = Segedeszkoz.JogvKodMegnevezes(valtozas.jogviszony.JOGCIMAZON);
                // The old job code goes to the feor08 keys when FEORSZAM is non-empty; otherwise
                // FEORREGI goes to the feor93 keys.
                if (valtozas.jogviszony.FEORSZAM != "")
                {
                    ny["feor08_regi"].Value = valtozas.jogviszony.FEORSZAM;
                    ny["feor08_nev_regi"].Value = Segedeszkoz.FEORMegnevezes(valtozas.jogviszony.FEORSZAM,false);
                }
                else
                {
                    ny["feor93_regi"].Value = valtozas.jogviszony.FEORREGI;
                    ny["feor93_nev_regi"].Value = Segedeszkoz.FEORMegnevezes(valtozas.jogviszony.FEORREGI, false);
                }
                ny["heti_mukaora_regi"].ValueD = valtozas.jogviszony.HETIMIDO;
                // Start types put the pause start into both bizt_szunet_kezd_uj and
                // hately_datum_uj. End types report the start as old and the end as new, and take
                // the effective date from the end.
                if (valtozas.tipus == BejelentesBiztositottakrol.ValtozasTipus.BiztSzunetKezd || valtozas.tipus == BejelentesBiztositottakrol.ValtozasTipus.EgyValSzunetKezd)
                {
                    ny["bizt_szunet_kezd_uj"].Value = datumforma(valtozas.Bizt_szunet_kezdet, false);
                    ny["hately_datum_uj"].Value = datumforma(valtozas.Bizt_szunet_kezdet, false);
                }
                else
                {
                    ny["bizt_szunet_kezd_regi"].Value = datumforma(valtozas.Bizt_szunet_kezdet, false);
                    ny["bizt_szunet_vege_uj"].Value = datumforma(valtozas.Bizt_szunet_vege, false);
                    ny["hately_datum_uj"].Value = datumforma(valtozas.Bizt_szunet_vege, false);
                }
               
            }
            else if (valtozas.tipus == BejelentesBiztositottakrol.ValtozasTipus.Kilepes)
            {
                ny["jogv_kezdet_regi"].Value = valtozas.jogviszony.BELEPES.HasValue ? datumforma(valtozas.jogviszony.BELEPES.Value, false) : "";
                ny["jogv_vege_uj"].Value = valtozas.jogviszony.KILEPES.HasValue ? datumforma(valtozas.jogviszony.KILEPES.Value, false) : "";
                ny["jogv_kod_regi"].Value = valtozas.jogviszony.JOGCIMAZON;
                ny["jogv_kod_nev_regi"].Value = Segedeszkoz.JogvKodMegnevezes(valtozas.jogviszony.JOGCIMAZON);
                if (valtozas.jogviszony.FEORSZAM != "")
                {
                    ny["feor08_regi"].Value = valtozas.jogviszony.FEORSZAM;
                    ny["feor08_nev_regi"].Value = Segedeszkoz.FEORMegnevezes(valtozas.jogviszony.FEORSZAM, false);
                }
                else
                {
                    ny["feor93_regi"].Value = valtozas.jogviszony.FEORREGI;
                    ny["feor93_nev_regi"].Value = Segedeszkoz.FEORMegnevezes(valtozas.jogviszony.FEORREGI, false);
                }
                ny["heti_mukaora_regi"].ValueD = valtozas.jogviszony.HETIMIDO;
                // The effective date is the same string as the exit date, so it is empty when
                // KILEPES has no value.
                ny["hately_datum_uj"].Value = (string)ny["jogv_vege_uj"];  
            }
            else if (valtozas.tipus == BejelentesBiztositottakrol.ValtozasTipus.Belepes)
            {
                ny["jogv_kezdet_uj"].Value = valtozas.jogviszony.BELEPES.HasValue ? datumforma(valtozas.jogviszony.BELEPES.Value, false) : "";
                ny["jogv_kod_uj"].Value = valtozas.jogviszony.JOGCIMAZON;
                ny["jogv_kod_nev_uj"].Value = Segedeszkoz.JogvKodMegnevezes(valtozas.jogviszony.JOGCIMAZON);
                // Unlike the other branches, there is no feor93 fallback here: when FEORSZAM is
                // empty, no new job code is written.
                if (valtozas.jogviszony.FEORSZAM != "")
                {
                    ny["feor08_uj"].Value = valtozas.jogviszony.FEORSZAM;
                    ny["feor08_nev_uj"].Value = Segedeszkoz.FEORMegnevezes(valtozas.jogviszony.FEORSZAM, false);
                }
                ny["heti_mukaora_uj"].ValueD = valtozas.jogviszony.HETIMIDO;
            }

            if (valtozas.tipus == BejelentesBiztositottakrol.ValtozasTipus.MunkakorValt)
            {
                ny["jogv_kezdet_regi"].Value = valtozas.jogviszony.BELEPES.HasValue ? datumforma(valtozas.jogviszony.BELEPES.Value, false) : "";
                ny["jogv_kod_regi"].Value = valtozas.jogviszony.JOGCIMAZON;
                ny["jogv_kod_nev_regi"].Value = Segedeszkoz.JogvKodMegnevezes(valtozas.jogviszony.JOGCIMAZON);
                // Here the old code comes from the change itself. Which keys receive it depends on
                // whether the lookup with true returns non-empty text, not on FEORSZAM.
                if (Segedeszkoz.FEORMegnevezes(valtozas.FEOR_Regi, true) != "")
                {
                    ny["feor08_regi"].Value = valtozas.FEOR_Regi;
                    ny["feor08_nev_regi"].Value = Segedeszkoz.FEORMegnevezes(valtozas.FEOR_Regi, false);
                }
                else
                {
                    ny["feor93_regi"].Value = valtozas.FEOR_Regi;
                    ny["feor93_nev_regi"].Value = Segedeszkoz.FEORMegnevezes(valtozas.FEOR_Regi, false);
                }
                ny["feor08_uj"].Value = valtozas.FEOR_Uj;
                ny["feor08_nev_uj"].Value = Segedeszkoz.FEORMegnevezes(valtozas.FEOR_Uj, true);
                ny["heti_mukaora_regi"].ValueD = valtozas.jogviszony.HETIMIDO;
                // The effective date is the day after Meddig; for example, a Meddig on the last
                // day of a month gives the first day of the next month.
                ny["hately_datum_uj"].Value = datumforma(valtozas.Meddig.AddDays(1), false);
            }
            if (valtozas.tipus == BejelentesBiztositottakrol.ValtozasTipus.MunkaidoValt)
            {
                ny["jogv_kezdet_regi"].Value = valtozas.jogviszony.BELEPES.HasValue ? datumforma(valtozas.jogviszony.BELEPES.Value, false) : "";
                ny["jogv_kod_regi"].Value = valtozas.jogviszony.JOGCIMAZON;
                ny["jogv_kod_nev_regi"].Value = Segedeszkoz.JogvKodMegnevezes(valtozas.jogviszony.JOGCIMAZON);
                if (valtozas.jogviszony.FEORSZAM != "")
                {
                    ny["feor08_regi"].Value = valtozas.jogviszony.FEORSZAM;
                    ny["feor08_nev_regi"].Value = Segedeszkoz.FEORMegnevezes(valtozas.jogviszony.FEORSZAM, false);
                }
                else
                {
                    ny["feor93_regi"].Value = valtozas.jogviszony.FEORREGI;
                    ny["feor93_nev_regi"].Value = Segedeszkoz.FEORMegnevezes(valtozas.jogviszony.FEORREGI, false);
                }
                // Unlike MunkakorValt, the hours come from the change's old and new values, not
                // from the employment record.
                ny["heti_mukaora_regi"].ValueD = valtozas.heti_munkaido_Regi;
                ny["heti_mukaora_uj"].ValueD = valtozas.heti_munkaido_Uj;
                ny["hately_datum_uj"].Value = datumforma(valtozas.Meddig.AddDays(1), false);
            }
            if(valtozas.tipus == BejelentesBiztositottakrol.ValtozasTipus.MunkakoresIdoValt)
            {
                ny["jogv_kezdet_regi"].Value = valtozas.jogviszony.BELEPES.HasValue ? datumforma(valtozas.jogviszony.BELEPES.Value, false) : "";
                ny["jogv_kod_regi"].Value = valtozas.jogviszony.JOGCIMAZON;
                ny["jogv_kod_nev_regi"].Value = Segedeszkoz.JogvKodMegnevezes(valtozas.jogviszony.JOGCIMAZON);
                if (Segedeszkoz.FEORMegnevezes(valtozas.FEOR_Regi, true) != "")
                {
                    ny["feor08_regi"].Value = valtozas.FEOR_Regi;
                    ny["feor08_nev_regi"].Value = Segedeszkoz.FEORMegnevezes(valtozas.FEOR_Regi, false);
                }
                else
                {
                    ny["feor93_regi"].Value = valtozas.FEOR_Regi;
                    ny["feor93_nev_regi"].Value = Segedeszkoz.FEORMegnevezes(valtozas.FEOR_Regi, false);
                }
                ny["feor08_uj"].Value = valtozas.FEOR_Uj;
                ny["feor08_nev_uj"].Value = Segedeszkoz.FEORMegnevezes(valtozas.FEOR_Uj, true);
                ny["heti_mukaora_regi"].ValueD = valtozas.heti_munkaido_Regi;
                ny["heti_mukaora_uj"].ValueD = valtozas.heti_munkaido_Uj;
                ny["hately_datum_uj"].Value = datumforma(valtozas.Meddig.AddDays(1), false);
            }
            else if (valtozas.tipus == BejelentesBiztositottakrol.ValtozasTipus.EgyebJarKotJogv)
            {
                // Without egyebSzamfejtes the new employment keys stay unset and the case is only
                // logged, not added to hibaLista, so the returned count does not reflect it.
                if (valtozas.egyebSzamfejtes != null)
                {
                    ny["jogv_kezdet_uj"].Value = datumforma(valtozas.egyebSzamfejtes.SzamfejtesKezdet, false);
                    ny["jogv_vege_uj"].Value = datumforma(valtozas.egyebSzamfejtes.SzamfejtesVeg, false);
                    ny["jogv_kod_uj"].Value = valtozas.jogviszony.JOGCIMAZON;
                    ny["jogv_kod_nev_uj"].Value = Segedeszkoz.JogvKodMegnevezes(valtozas.jogviszony.JOGCIMAZON);
                    if (valtozas.jogviszony.FEORSZAM != "")
                    {
                        ny["feor08_uj"].Value = valtozas.jogviszony.FEORSZAM;
                        ny["feor08_nev_uj"].Value = Segedeszkoz.FEORMegnevezes(valtozas.jogviszony.FEORSZAM, false);
                    }
                }
                else
                { log.Error("jarkot egyeb jogv szamfejtes nelkul!"); }
            }

            // This reset runs after all type blocks, so for these two employment kinds it clears
            // any hours set above; moving it earlier would let those hours reach the form.
            if (valtozas.jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 || valtozas.jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Egyeb5)
            {
                ny["heti_mukaora_regi"].Value = null;
                ny["heti_mukaora_uj"].Value = null;
            }
            
            return hibaLista.Count; 
        }

        public int Letrehoz1301asLap(NyomtatvanyElemDictionary ny, ref int potlapSorszam, BejelentesBiztositottakrol.Valtozas valtozas)
        {
            // Education sheets are written only for Belepes and EgyebJarKotJogv; any other type
            // returns at once without touching potlapSorszam.
            if (valtozas.tipus != BejelentesBiztositottakrol.ValtozasTipus.Belepes && valtozas.tipus != BejelentesBiztositottakrol.ValtozasTipus.EgyebJarKotJogv)
                return hibaLista.Count;

            // The first header is opened before the loop, so a person with no education entries
            // still gets one 1301 sheet.
            Fejlec1301(ny, ref potlapSorszam, valtozas);            
            
            int i = 1;
            // With six entries, entries 1 to 4 fill slots 1 to 4, the fourth opens a second header
            // and i restarts, so entries 5 and 6 land in slots 1 and 2 of the next sheet. With
            // exactly four entries, the fourth is the last one and no empty sheet is opened.
            foreach (Vegzettseg vegz in valtozas.jogviszony.SZEMELY.Vegzettseg)
            {
                ny["vegz_nev" + i].Value = vegz.Megnevezes;
                ny["intezmenynev" + i].Value = vegz.IntezmenyNev;
                ny["okiratszam" + i].Value = vegz.OkiratSzam;
                // A 1301 sheet holds four education entries. After the fourth, when more entries
                // follow, a new sheet header is started and numbering restarts at 1.
                if (i == 4 && vegz != valtozas.jogviszony.SZEMELY.Vegzettseg.Last())
                {
                    Fejlec1301(ny, ref potlapSorszam, valtozas);
                    i = 0;
                }
                i++;
            }
            return hibaLista.Count;
        }

        /// <summary>
        /// Opens a new 1301 sheet. It advances the counter passed by reference, so numbering
        /// carries on across persons, and it repeats the company and person identity on the sheet.
        /// </summary>
        private void Fejlec1301(NyomtatvanyElemDictionary ny, ref int potlapSorszam, BejelentesBiztositottakrol.Valtozas valtozas)
        {
            potlapSorszam++;
            // JogviszonySorszam, which Letrehoz13asLap set to the 13 sheet number, now carries the
            // 1301 sheet number for the keys written after it.
            ny.JogviszonySorszam = potlapSorszam;
            ny["potlap_sorszam"].ValueD = ny.JogviszonySorszam;

            ny["1301P_adozo_neve"].Value = vallalat.VNEV;
            ny["1301P_adoszam"].Value = vallalat.ADOSZAM;
            ny["1301P_adoazonosito"].Value = Segedeszkoz.EgyeniCegAdoazonosito(vallalat);

            ny["1301_biztositott_adoazon"].Value = valtozas.jogviszony.SZEMELY.ADOAZON;
            ny["1301_TAJ"].Value = valtozas.jogviszony.SZEMELY.TAJ;
            ny["1301_vez_nev"].Value = valtozas.jogviszony.SZEMELY.VEZNEV;
            ny["1301_utonev_1"].Value = Segedeszkoz.Nev1(valtozas.jogviszony.SZEMELY.UTONEV);
            ny["1301_utonev_2"].Value = Segedeszkoz.Nev2(valtozas.jogviszony.SZEMELY.UTONEV);
        }
    }
}
