/*
 * Builds the monthly 08 return from the month's current settlements. They are grouped per person
 * and then per legal relationship, and each settlement fills M sheet fields through the Lap08M
 * methods. An M form is created only for a person with at least one filled field. The company A
 * sheet is filled last, because it carries the count of M forms. The class shares state across
 * calls: the company record, the month, nyomtatvanyLista, which receives every form, and
 * hibaLista, which collects unknown field codes. Letrehoz returns the count of hibaLista.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClassExtensions;

namespace Ber
{
    /// <summary>
    /// A havi 08-as bevallás: a cég A lapja és személyenként egy M lap a hónap számfejtéseiből
    /// </summary>
    internal partial class Nyomtatvany08 : NyomtatvanyAlap
    {
        /// <summary>
        /// Átvett mezőgazdasági őstermelő adata (adóazonosító szerint párosítva)
        /// </summary>
        public class MgOstermelo
        {
            public string Adoazonosito;
            public string Adoszam;
            public string OstermeloIgazolvanySzam;
            public string CsaladiGazdNyilvSzama;
            public decimal Osszeg;
        }

        private VALLAL vallalat;

        private int Honap;

        public bool MgOstermelokAtvetele;

        public List<MgOstermelo> AtvettMgOstermelok = new List<MgOstermelo>();

        /// <summary>
        /// The company record is read once here and reused for every form header and for the A
        /// sheet fields.
        /// </summary>
        public Nyomtatvany08(int honap)
        {
            Nyomtatvanyok = new nyomtatvanyok();
            nyomtatvanyLista = new List<nyomtatvany>();
            vallalat = Adatbazis.DB.vallalat;
            Honap = honap;
        }

        public override int Letrehoz()
        {
            NyomtatvanyElemDictionary ceges = new NyomtatvanyElemDictionary("1708A", this);
            // The A form is created before any M form, so it is the first item in
            // nyomtatvanyLista, whose identifier Ment puts into the file name. Its fields are
            // filled only at the end.
            nyomtatvany nyA = UjNyomtatvany("1708A");

            // Személyenként egy M lap; a lap mezői a személy összes jogviszonyának összes számfejtéséből gyűlnek.
            var szemelyek = Adatbazis.DB.AktualisSzamfejtesek((short)Honap, (short)Honap, true, false)
                .OrderBy(sz => sz.JOGAZON).ThenBy(sz => sz.SzamfejtesKezdet)
                .GroupBy(sz => sz.JOGVISZONY.SZEMELY);
            // Counts only the persons whose M form was actually created.
            int mLapok = 0;
            foreach (var szemelySzamfejtesei in szemelyek)
            {
                NyomtatvanyElemDictionary szem = new NyomtatvanyElemDictionary("1708M", this);
                // Serial numbers restart at 1 for each person and keep rising across that person's
                // legal relationships.
                int jogviszonySzama = 1;
                // For example, if the first relationship's 08 sheets filled jogviszony_sorszam8 on
                // pages 1 and 2, the next settlement starts at serial 3.
                foreach (var jogviszonySzamfejtesei in szemelySzamfejtesei.GroupBy(sz => sz.JOGAZON))
                {
                    // The last settlement of the relationship in start order; only for it does
                    // Lap08M_05 receive true.
                    SZAMFEJT utolso = jogviszonySzamfejtesei.Last();
                    foreach (SZAMFEJT sz in jogviszonySzamfejtesei)
                    {
                        Lap08M_0401(sz, szem, ceges, jogviszonySzama);
                        Lap08M_05(sz, szem, ceges, jogviszonySzama, sz == utolso);
                        Lap08M_06(sz, szem, ceges, jogviszonySzama);
                        Lap08M_07(sz, szem, ceges, jogviszonySzama);
                        Lap08M_08(sz, szem, ceges, jogviszonySzama);
                        // A 08-as lap több jogviszony-sorszámot is felhasználhat; a következő az utolsó utáni.
                        jogviszonySzama = Math.Max(jogviszonySzama, szem.Elemek.Where(e => e.Kod == "jogviszony_sorszam8" && e.KiVanToltve)
                            .Select(e => e.LapSorszam + 1).DefaultIfEmpty(jogviszonySzama).Max());
                    }
                }
                // A person with no filled field gets no M form and is not counted.
                if (szem.Elemek.Any(e => e.KiVanToltve))
                {
                    nyomtatvany nyM = UjNyomtatvany("1708M");
                    // Passing the person puts their name into unknown-field errors. The call also
                    // replaces szem with an empty dictionary.
                    NyomtatvanybaFeltolt(ref nyM, ref szem, szemelySzamfejtesei.Key, true);
                    mLapok++;
                }
            }

            ceges["vallalat_nev"].Value = vallalat.VNEV;
            ceges["adoszam"].Value = vallalat.ADOSZAM;
            ceges["adoazonosito_jel"].Value = Segedeszkoz.EgyeniCegAdoazonosito(vallalat);
            ceges["idoszak_tol"].Value = datumforma(Segedeszkoz.HonapEleje(Honap), false);
            ceges["idoszak_ig"].Value = datumforma(Segedeszkoz.HonapVege(Honap), false);
            ceges["ugyintezo_neve"].Value = vallalat.UGYINT;
            ceges["ugyintezo_telefonszama"].Value = vallalat.TELEFON;
            // ValueD writes the count as an invariant number string; zero still fills the field,
            // since only null clears it.
            ceges["m_lapok_szama"].ValueD = mLapok;
            NyomtatvanybaFeltolt(ref nyA, ref ceges, null, true);
            // The result is the number of collected errors, including unknown field codes from the
            // M forms and the A form.
            return hibaLista.Count;
        }

        private nyomtatvany UjNyomtatvany(string azonosito)
        {
            nyomtatvany ny = new nyomtatvany();
            ny.nyomtatvanyinformacio = new nyomtatvanyinformacio();
            ny.nyomtatvanyinformacio.nyomtatvanyazonosito = azonosito;
            ny.nyomtatvanyinformacio.nyomtatvanyverzio = "1.0";
            ny.nyomtatvanyinformacio.adozo = new adozo();
            ny.nyomtatvanyinformacio.adozo.nev = vallalat.VNEV;
            ny.nyomtatvanyinformacio.adozo.adoszam = vallalat.ADOSZAM;
            // The individual tax ID is put on the header only when it is non-empty.
            if (Segedeszkoz.EgyeniCegAdoazonosito(vallalat) != "")
                ny.nyomtatvanyinformacio.adozo.adoazonosito = Segedeszkoz.EgyeniCegAdoazonosito(vallalat);
            nyomtatvanyLista.Add(ny);
            return ny;
        }

        /// <summary>
        /// A kitöltött lap fejléce: a magánszemély azonosító adatai és a lap adóazonosítója
        /// </summary>
        private void MLapFejlec(string lapKod, SZAMFEJT sz, NyomtatvanyElemDictionary szem)
        {
            SZEMELY szemely = sz.JOGVISZONY.SZEMELY;
            szem["szemely_adoazon_jel"].Value = szemely.ADOAZON;
            szem["csaladi_vnev"].Value = szemely.VEZNEV;
            szem["csaladi_knev"].Value = szemely.UTONEV;
            szem["tajszam"].Value = szemely.TAJ;
            szem["szuletesi_ido"].Value = datumforma(szemely.SZULIDO, false);
            // The sheet-specific tax ID field name is built from lapKod; for example, "08" gives
            // adoazon_08.
            szem["adoazon_" + lapKod].Value = szemely.ADOAZON;
        }

        /// <summary>
        /// A biztosítási jogviszony egy időszakának 08-as lapja a megadott munkaidővel
        /// </summary>
        private void Lap08M08_Ismetlodo(SZAMFEJT sz, NyomtatvanyElemDictionary szem, int jogviszonySzama, DateTime tol, DateTime ig, string munkaidoTipus, decimal? hetiMunkaido)
        {
            // Set before any field access, because the indexer reads JogviszonySorszam to decide
            // which page a dynamic field lands on.
            szem.JogviszonySorszam = jogviszonySzama;
            MLapFejlec("08", sz, szem);
            szem["biztositas_tol_fejlec8"].Value = datumforma(tol, false);
            szem["biztositas_ig_fejlec8"].Value = datumforma(ig, false);
            // A missing pension code is written as "0".
            szem["nyugdijkod8"].Value = sz.AlkMinNyugdijKod ?? "0";
            szem["alk_minosege_azonosito8"].Value = AlkalmazasMinosegeKod(sz);
            szem["jogviszony_tol_rovid_fejlec8"].Value = JogviszonyTolRovidFejlec(sz);
            // A three-digit serial, so 2 becomes 002; Letrehoz reads this field to choose the next
            // serial.
            szem["jogviszony_sorszam8"].Value = jogviszonySzama.ToString("D3");
            if (sz.Kilepes.In(tol, ig))
                szem["mukaviszony_megszunes_datum"].Value = datumforma(sz.Kilepes, false);
            var feor = Segedeszkoz.OsszefuzFEOR(sz.JOGVISZONY, tol, ig);
            // Of the FEOR entries returned for the period, only the last one's code is written.
            if (feor.Count > 0)
                szem["FEOR1kod"].Value = feor.Last().Kod;
            // Any type other than TeljesT counts as part-time and picks the heti_munkaido_resz
            // field pair.
            string munkaido = munkaidoTipus == Allando.MunkaidoTipus.TeljesT ? "heti_munkaido_teljes" : "heti_munkaido_resz";
            szem[munkaido].ValueD = hetiMunkaido;
            szem[munkaido + "_ig"].Value = datumforma(ig, false);
            Lap08M_08_NemfizetettTavollet(sz, szem, tol, ig, true);
        }

        /// <summary>
        /// Az időszakba eső huzamos (nem fizetett) távollétek, legfeljebb három; igaz, ha volt ilyen
        /// </summary>
        private bool Lap08M_08_NemfizetettTavollet(SZAMFEJT sz, NyomtatvanyElemDictionary szem, DateTime tol, DateTime ig, bool kiir)
        {
            int i = 0;
            // An absence with no end date counts as open-ended through DateTime.MaxValue. Sorted
            // by start, at most the first three overlapping absences are used, matching the
            // numbered fields 1 to 3.
            foreach (HuzamosTavollet tavollet in sz.JOGVISZONY.HuzamosTavollet.Where(t => t.DATUMTOL <= ig && (t.DATUMIG ?? DateTime.MaxValue) >= tol).OrderBy(t => t.DATUMTOL).Take(3))
            {
                i++;
                // With kiir false only the count is made, so the caller merely learns whether any
                // absence overlaps the period.
                if (!kiir)
                    continue;
                szem["nem_fizetett_kod_" + i].Value = tavollet.TAVOKAZ.ToString();
                // The start is clipped to tol, so an absence that began earlier shows the period
                // start.
                szem["nem_fizetett_tol_" + i].Value = datumforma(tavollet.DATUMTOL > tol ? tavollet.DATUMTOL : tol, false);
                // An open-ended absence takes ig as its end before Korabbi compares it with ig.
                szem["nem_fizetett_ig_" + i].Value = datumforma(Segedeszkoz.Korabbi(tavollet.DATUMIG ?? ig, ig), false);
            }
            return i > 0;
        }

        private string AlkalmazasMinosegeKod(SZAMFEJT sz)
        {
            return sz.JOGVISZONY.ALKMINAZON;
        }

        /// <summary>
        /// A jogviszony kezdete rövid formában (ééhhnn)
        /// </summary>
        private string JogviszonyTolRovidFejlec(SZAMFEJT sz)
        {
            // A missing entry date gives an empty string.
            return sz.JOGVISZONY.BELEPES.HasValue ? sz.JOGVISZONY.BELEPES.Value.ToString("yyMMdd") : "";
        }
    }
}
