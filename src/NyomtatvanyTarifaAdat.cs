/*
 * Builds a Tarifa.tarifa_2008 object from company data and payroll records, then writes it to disk
 * as XML. Letrehoz must run before LemezreMent, because it fills Tarifa.borito and stores its flag
 * arguments in fields that the row builders read. Letrehoz builds one lap with header fields. It
 * then calls AdatsorokKitoltese, which filters SZAMFEJT records, tallies headcounts through ref
 * counters and picks which records get a row. AdatsorKitoltese turns each picked record into
 * fields V01–V26. LemezreMent serializes the whole Tarifa object in Windows-1250 and returns an
 * empty string on success or an error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Objects;
using System.IO;
using System.Reflection;

using ClassExtensions;
using System.Xml.Serialization;

namespace Ber
{
    class NyomtatvanyTarifaAdat
    {
        /// <summary>
        /// Root object that LemezreMent serializes; Letrehoz replaces its borito each time it runs.
        /// </summary>
        Ber.Tarifa.tarifa_2008 Tarifa;
        /// <summary>
        /// Set by Letrehoz and read later by AdatsorokKitoltese (row selection) and
        /// AdatsorKitoltese (V10), so they only hold meaning after Letrehoz has run.
        /// </summary>
        bool Letszam50feletti,ReszmunkLetszam10alatt ,EtkezesreszeMunkaido;
        string Telepules,AllamiArany,KulfoldiArany;

        public NyomtatvanyTarifaAdat()
        {
            Tarifa = new Tarifa.tarifa_2008();
        }
        /// <summary>
        /// Fills Tarifa in place and returns true whenever it completes; any exception from the
        /// database or the helpers propagates to the caller.
        /// </summary>
        public bool Letrehoz(string telepules, bool letszam50feletti, bool reszmunkLetszam10alatt, bool etkezesreszeMunkaido, string allamiArany, string kulfoldiArany)
        {
            

            Telepules = telepules;
            Letszam50feletti = letszam50feletti;
            ReszmunkLetszam10alatt = reszmunkLetszam10alatt;
            EtkezesreszeMunkaido = etkezesreszeMunkaido;
            AllamiArany = allamiArany;
            KulfoldiArany = kulfoldiArany;

            // A fresh borito on every call means calling Letrehoz again rebuilds the form rather
            // than adding to the old one.
            Tarifa.borito = new Tarifa.borito();
            List<Ber.Tarifa.field> fields = new List<Tarifa.field>();

            string Szakagazat = "";
            // Szakagazat takes the four characters at index 8–11 of KSHSZAM, and only when KSHSZAM
            // is at least 12 long; a shorter KSHSZAM leaves it empty in both the lap and borito
            // fields.
            if (Adatbazis.DB.vallalat.KSHSZAM.Length >= 12)
                Szakagazat = Adatbazis.DB.vallalat.KSHSZAM.Substring(8, 4);

            Ber.Tarifa.lap lap1 = new Tarifa.lap();
            Tarifa.borito.adatlap = new Tarifa.lap[] { lap1 };

            // The same list is reused for both field groups; each ToArray makes a separate array,
            // so clearing the list afterwards does not affect data already assigned.
            fields.Clear();
            fields.Add(UjMezo("Sorszam", "1"));
            fields.Add(UjMezo("Szakagazat", Szakagazat));
            fields.Add(UjMezo("Telepules", Telepules));
            fields.Add(UjMezo("SzakagazatNev", ""));
            fields.Add(UjMezo("TelepulesNev", Adatbazis.DB.vallalat.HELYSEG));

            lap1.data = fields.ToArray();

            // These counters start at zero and are filled by AdatsorokKitoltese through ref, so
            // the borito totals can only be built after the rows.
            int Teljes=0,TeljesFizikai=0,TeljesSzellemi=0,Resz=0,ReszFizikai=0,ReszSzellemi=0;
            lap1.adatsor = AdatsorokKitoltese(ref Teljes, ref TeljesFizikai, ref TeljesSzellemi, ref Resz, ref ReszFizikai, ref ReszSzellemi ).ToArray();
            
            fields.Clear();
            fields.Add(UjMezo("Nev", Adatbazis.DB.vallalat.VNEV));
            fields.Add(UjMezo("Cim", Segedeszkoz.TeljesCim(Adatbazis.DB.vallalat)));
            // Only the first eight characters of ADOSZAM are reported.
            fields.Add(UjMezo("Szamjel", Adatbazis.DB.vallalat.ADOSZAM.Left(8)));
            fields.Add(UjMezo("Szakagazat",Szakagazat));
            fields.Add(UjMezo("Teljes", Teljes.ToString()));
            fields.Add(UjMezo("TeljesFizikai", TeljesFizikai.ToString()));
            fields.Add(UjMezo("TeljesSzellemi", TeljesSzellemi.ToString()));
            fields.Add(UjMezo("Resz", Resz.ToString()));
            fields.Add(UjMezo("ReszFizikai", ReszFizikai.ToString()));
            fields.Add(UjMezo("ReszSzellemi", ReszSzellemi.ToString()));
            fields.Add(UjMezo("BelAra", AllamiArany));
            fields.Add(UjMezo("KulAra", KulfoldiArany));
            fields.Add(UjMezo("BerMeg1", "2"));
            fields.Add(UjMezo("BerMeg2", "2"));
            fields.Add(UjMezo("BerMeg3", "2"));

            Tarifa.borito.data = fields.ToArray();

            return true;
        }

        /// <summary>
        /// Tallies headcounts into the ref counters and returns the rows for the selected records.
        /// Every record that passes the eligibility filters is counted, even when the sampling step
        /// below leaves it without a row.
        /// </summary>
        List<Tarifa.datarow> AdatsorokKitoltese(ref int teljes, ref int teljesFizikai, ref int teljesSzellemi, ref int resz, ref int reszFizikai, ref int reszSzellemi)
        {
            List<Tarifa.datarow> datarows = new List<Ber.Tarifa.datarow>();
            IEnumerable<SZAMFEJT> szamfej = Adatbazis.DB.Szamfejtesek(5, 5, false, false);
            // Numbers only the records that actually get a row, so V01 runs 1, 2, 3… without gaps.
            int sorszam = 1;

            


            foreach (SZAMFEJT sz in szamfej)
            {
                // Skips the four listed FOGJEL kinds and anyone with KulfoldonDolgozik set;
                // everyone else goes on to the attendance check.
                if (sz.FOGJEL != Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1 && sz.FOGJEL != Allando.FoglalkoztatasJellege.Egyeb5 && sz.FOGJEL != Allando.FoglalkoztatasJellege.EgyszerusitettFoglalkoztatas6 && sz.FOGJEL != Allando.FoglalkoztatasJellege.Bedolgozo7 && !sz.KulfoldonDolgozik)
                {
                    // The worked days (the manual value when present, otherwise the computed one)
                    // plus paid-absence days must reach MunkaEsUnnepnapokSzamaCeges minus 3. For
                    // example, with 21 company days, 17 worked plus 1 absent passes (18 ≥ 18) and
                    // 17 plus 0 fails. SzakmunkasTanulo3 records also need HaviBer of at least
                    // 111000.
                    if (sz.KeziLedolgozottNapokSzama.GetValueOrDefault(sz.LedolgozottNapokSzama) + sz.FizTavolletNapokSzama >= sz.MunkaEsUnnepnapokSzamaCeges-3 && (sz.FOGJEL != Allando.FoglalkoztatasJellege.SzakmunkasTanulo3 || sz.HaviBer >= 111000))
                    {
                        if (sz.HETIMIDO >= 15)
                        {
                            // Both lookups take the first entry of the helper's result, so the
                            // code depends on at least one entry existing; First throws on an
                            // empty sequence.
                            string AktualisMunkaidoTipus = Segedeszkoz.OsszefuzMunkaido(sz.JOGVISZONY, Segedeszkoz.HonapVege(5), Segedeszkoz.HonapVege(5),false).First().Kod;
                            string AktualisFEOR = Segedeszkoz.OsszefuzFEOR(sz.JOGVISZONY, Segedeszkoz.HonapVege(5), Segedeszkoz.HonapVege(5)).First().Kod;

                            // Anything other than TeljesT counts as resz, including types that are
                            // not ReszR.
                            if (AktualisMunkaidoTipus == Allando.MunkaidoTipus.TeljesT)
                            {
                                teljes++;
                                // FEOR codes starting with 03 or 5–9 feed the Fizikai counter, and
                                // codes starting with 01, 02 or 1–4 feed the Szellemi counter. A
                                // code like 04xx adds only to the total, so Fizikai plus Szellemi
                                // can be less than the total.
                                if (AktualisFEOR.Left(2) == "03" || AktualisFEOR.Left(1)=="5" || AktualisFEOR.Left(1)=="6" || AktualisFEOR.Left(1)=="7" || AktualisFEOR.Left(1)=="8" || AktualisFEOR.Left(1)=="9")
                                    teljesFizikai++;
                                else if(AktualisFEOR.Left(2)=="01" || AktualisFEOR.Left(2)=="02" || AktualisFEOR.Left(1)=="1" || AktualisFEOR.Left(1)=="2" || AktualisFEOR.Left(1)=="3" || AktualisFEOR.Left(1)=="4")
                                    teljesSzellemi++;
                            }
                            else
                            {
                                resz++;
                                if (AktualisFEOR.Left(2) == "03" || AktualisFEOR.Left(1) == "5" || AktualisFEOR.Left(1) == "6" || AktualisFEOR.Left(1) == "7" || AktualisFEOR.Left(1) == "8" || AktualisFEOR.Left(1) == "9")
                                    reszFizikai++;
                                else if (AktualisFEOR.Left(2) == "01" || AktualisFEOR.Left(2) == "02" || AktualisFEOR.Left(1) == "1" || AktualisFEOR.Left(1) == "2" || AktualisFEOR.Left(1) == "3" || AktualisFEOR.Left(1) == "4")
                                    reszSzellemi++;
                            }

                            bool Bentvan = false;

                            // When Letszam50feletti is false, every eligible record gets a row.
                            // Otherwise a row is written when ReszmunkLetszam10alatt holds and the
                            // type is ReszR, or when the birth day matches the listed days for the
                            // record's FEOR group. Records whose FEOR falls in neither group get
                            // no row.
                            if (Letszam50feletti)
                            {
                                if (ReszmunkLetszam10alatt && AktualisMunkaidoTipus==Allando.MunkaidoTipus.ReszR)                                
                                    Bentvan = true;                                
                                else
                                {
                                    if (AktualisFEOR.Left(2) == "03" || AktualisFEOR.Left(1) == "5" || AktualisFEOR.Left(1) == "6" || AktualisFEOR.Left(1) == "7" || AktualisFEOR.Left(1) == "8" || AktualisFEOR.Left(1) == "9")
                                    {
                                        // Fizikai FEOR codes are picked on birth days 5 and 15,
                                        // and Szellemi codes on 5, 15 and 25.
                                        if (sz.SzuletesiIdo.Day == 5 || sz.SzuletesiIdo.Day == 15)
                                            Bentvan = true;
                                    }
                                    else if (AktualisFEOR.Left(2) == "01" || AktualisFEOR.Left(2) == "02" || AktualisFEOR.Left(1) == "1" || AktualisFEOR.Left(1) == "2" || AktualisFEOR.Left(1) == "3" || AktualisFEOR.Left(1) == "4")
                                    {
                                        if (sz.SzuletesiIdo.Day == 5 || sz.SzuletesiIdo.Day == 15 || sz.SzuletesiIdo.Day == 25)
                                            Bentvan = true;
                                    }                                    
                                }
                            }
                            else
                                Bentvan = true;

                            if (Bentvan)
                            {
                                Ber.Tarifa.datarow datarow = new Tarifa.datarow();
                                // The postfix increment hands the current number to this row and
                                // only then advances, so the next selected record gets the
                                // following number.
                                datarow.data = AdatsorKitoltese(sz, sorszam++, AktualisMunkaidoTipus, AktualisFEOR).ToArray();
                                datarows.Add(datarow);
                            }

                        }
                    }
                }

            }

            return datarows;
        }

        /// <summary>
        /// Emits the fields in a fixed order that matches the layout serialized into the file.
        /// Cases no branch covers get the literal "HIBA" instead of an exception.
        /// </summary>
        List<Ber.Tarifa.field> AdatsorKitoltese(SZAMFEJT sz, int sorszam, string teljesReszMunka, string AktualisFEOR)
        {
            List<Ber.Tarifa.field> datarow = new List<Tarifa.field>();

            datarow.Add(UjMezo("V01", sorszam.ToString()));

            // V02 pairs FOGJEL, FOGMOD and the work-time type. Alkalmazott2 or SzakmunkasTanulo3
            // that are not Nyugdijas3 give 1 or 2, Alkalmazott2 with Nyugdijas3 gives 3 or 4, and
            // Kozfoglalkoztatott4 gives 7 or 8. A SzakmunkasTanulo3 with Nyugdijas3, or any type
            // other than TeljesT or ReszR, gives HIBA.
            if ((sz.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 || sz.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3) && teljesReszMunka == Allando.MunkaidoTipus.TeljesT && sz.FOGMOD!=Allando.FoglalkoztatasModja.Nyugdijas3)
                datarow.Add(UjMezo("V02", "1"));
            else if ((sz.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 || sz.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3) && teljesReszMunka == Allando.MunkaidoTipus.ReszR && sz.FOGMOD!=Allando.FoglalkoztatasModja.Nyugdijas3)
                datarow.Add(UjMezo("V02", "2"));
            else if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 && teljesReszMunka == Allando.MunkaidoTipus.TeljesT && sz.FOGMOD==Allando.FoglalkoztatasModja.Nyugdijas3)
                datarow.Add(UjMezo("V02", "3"));
            else if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 && teljesReszMunka == Allando.MunkaidoTipus.ReszR && sz.FOGMOD==Allando.FoglalkoztatasModja.Nyugdijas3)
                datarow.Add(UjMezo("V02", "4"));
            else if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4 && teljesReszMunka == Allando.MunkaidoTipus.TeljesT)
                datarow.Add(UjMezo("V02", "7"));
            else if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4 && teljesReszMunka == Allando.MunkaidoTipus.ReszR)
                datarow.Add(UjMezo("V02", "8"));
            else
                datarow.Add(UjMezo("V02", "HIBA"));

            // Only an explicit true gives "1"; false and null both give "2".
            if (sz.JOGVISZONY.SZEMELY.NEME == true)
                datarow.Add(UjMezo("V03", "1"));
            else
                datarow.Add(UjMezo("V03", "2"));

            // Two-digit year plus two-digit month of birth: 1985-03-xx gives "85" + "03" = "8503".
            datarow.Add(UjMezo("V04", Segedeszkoz.Right(sz.SzuletesiIdo.Year.ToString("D4"), 2) + sz.SzuletesiIdo.Month.ToString("D2")));

            if (sz.FOGJEL == Allando.FoglalkoztatasJellege.Alkalmazott2 || sz.FOGJEL == Allando.FoglalkoztatasJellege.Kozfoglalkoztatott4)
            {
                // V05 is "2" only when KILEPOK is set and its text equals HatarozSzerzLejar8; a
                // missing KILEPOK or any other value gives "1".
                if (sz.JOGVISZONY.KILEPOK != null)
                    if (sz.JOGVISZONY.KILEPOK.Value.ToString() == Allando.KilepesOk.HatarozSzerzLejar8)                    
                        datarow.Add(UjMezo("V05", "2"));                    
                    else
                        datarow.Add(UjMezo("V05", "1"));
                else
                    datarow.Add(UjMezo("V05", "1"));
            }
            else if (sz.FOGJEL == Allando.FoglalkoztatasJellege.SzakmunkasTanulo3)
            {
                datarow.Add(UjMezo("V05", "3"));
            }
            else
                datarow.Add(UjMezo("V05", "HIBA"));

            // The +1 counts the starting month as well, so a difference of 26 months gives 27.
            int  MunkaviszonyHonapokSzama =Segedeszkoz.MonthDifference(Segedeszkoz.HonapVege(5),sz.Belepes)+1;

            // Encodes the count as years then months, two digits each: 27 months gives 27/12 = 2
            // and 27%12 = 3, so the result is "0203".
            datarow.Add(UjMezo("V06", (MunkaviszonyHonapokSzama/12).ToString("D2") + (MunkaviszonyHonapokSzama%12).ToString("D2")));
            

            // Only a record with Kilepes set and KILEPOK equal to HatarozSzerzLejar8 reports the
            // raw ALAPSZAB, with null treated as 0. Every other case uses IdoaranyosSzabadsag. D2
            // is a minimum width, so values of 100 or more produce three digits.
            if (sz.Kilepes != null)
            {
                if (sz.JOGVISZONY.KILEPOK != null)
                    if (sz.JOGVISZONY.KILEPOK.Value.ToString() == Allando.KilepesOk.HatarozSzerzLejar8)                    
                        datarow.Add(UjMezo("V07", (sz.JOGVISZONY.ALAPSZAB ?? 0).ToString("D2")));
                    else
                        datarow.Add(UjMezo("V07", Segedeszkoz.IdoaranyosSzabadsag(sz.JOGVISZONY, sz.JOGVISZONY.ALAPSZAB, sz.JOGVISZONY.SZABGYER, sz.JOGVISZONY.SzabadsagEgyebAranyositando, 0, sz.JOGVISZONY.SZABEGY, sz.JOGVISZONY.BELEPES, sz.JOGVISZONY.KILEPES).ToString("D2")));
                else
                    datarow.Add(UjMezo("V07", Segedeszkoz.IdoaranyosSzabadsag(sz.JOGVISZONY, sz.JOGVISZONY.ALAPSZAB, sz.JOGVISZONY.SZABGYER, sz.JOGVISZONY.SzabadsagEgyebAranyositando, 0, sz.JOGVISZONY.SZABEGY, sz.JOGVISZONY.BELEPES, sz.JOGVISZONY.KILEPES).ToString("D2")));

            }
            else
                datarow.Add(UjMezo("V07",
                    Segedeszkoz.IdoaranyosSzabadsag(sz.JOGVISZONY, sz.JOGVISZONY.ALAPSZAB, sz.JOGVISZONY.SZABGYER, sz.JOGVISZONY.SzabadsagEgyebAranyositando, 0, sz.JOGVISZONY.SZABEGY, sz.JOGVISZONY.BELEPES, sz.JOGVISZONY.KILEPES).ToString("D2")));



            // The value goes through Kerekit and the int cast then drops any fraction left before
            // formatting.
            datarow.Add(UjMezo("V08", ((int)sz.HETIMIDO.Kerekit()).ToString("D2")));
            // Hours are the manual or computed worked hours plus paid-absence days times
            // HETIMIDO/5. For example, 160 + 2 × 40 / 5 = 176 gives "176".
            datarow.Add(UjMezo("V09", ((int)(sz.KeziLedolgozottOrakSzama.GetValueOrDefault(sz.LedolgozottOrakSzama) + sz.FizTavolletNapokSzama * sz.HETIMIDO / 5).Kerekit()).ToString("D3")));

            if (EtkezesreszeMunkaido)
                datarow.Add(UjMezo("V10", "1"));
            else
                datarow.Add(UjMezo("V10", "2"));


            // Adds up the hours of Tulora1 supplements; an empty set sums to 0.
            decimal tul=sz.SZBERPOT.Where(b=>b.POTLEK.POTLJELL==Allando.BerpotlekJelleg.Tulora1).Sum(b=>b.ORA)??0;
            datarow.Add(UjMezo("V11", ((int)tul.Kerekit()).ToString("D2")));

            // The month is reported only for entries in the year before SzamfejtesiEvInt; any
            // other year gets a single space.
            if (sz.Belepes.Year == Globalis.SzamfejtesiEvInt - 1)
                datarow.Add(UjMezo("V12", sz.Belepes.Month.ToString("D2")));
            else
                datarow.Add(UjMezo("V12", " "));


            // Maps ISKVEGZ to V13 codes. Altalanos1 and Ismeretlen share "20", KozepMeghSzakkepz7
            // is "51", and any unlisted value gives HIBA.
            if (sz.JOGVISZONY.SZEMELY.ISKVEGZ == Allando.IskolaiVegzettseg.Altalanos7o0)
                datarow.Add(UjMezo("V13", "10"));
            else if (sz.JOGVISZONY.SZEMELY.ISKVEGZ == Allando.IskolaiVegzettseg.Altalanos1 || sz.JOGVISZONY.SZEMELY.ISKVEGZ == Allando.IskolaiVegzettseg.Ismeretlen)
                datarow.Add(UjMezo("V13", "20"));
            else if (sz.JOGVISZONY.SZEMELY.ISKVEGZ == Allando.IskolaiVegzettseg.SzakIskola3)
                datarow.Add(UjMezo("V13", "30"));
            else if (sz.JOGVISZONY.SZEMELY.ISKVEGZ == Allando.IskolaiVegzettseg.Szakmunkas2)
                datarow.Add(UjMezo("V13", "40"));
            else if (sz.JOGVISZONY.SZEMELY.ISKVEGZ == Allando.IskolaiVegzettseg.Szakkozep4)
                datarow.Add(UjMezo("V13", "50"));
            else if (sz.JOGVISZONY.SZEMELY.ISKVEGZ == Allando.IskolaiVegzettseg.Gimnazium6)
                datarow.Add(UjMezo("V13", "60"));
            else if (sz.JOGVISZONY.SZEMELY.ISKVEGZ == Allando.IskolaiVegzettseg.Technikum5)
                datarow.Add(UjMezo("V13", "70"));
            else if (sz.JOGVISZONY.SZEMELY.ISKVEGZ == Allando.IskolaiVegzettseg.Foiskola8)
                datarow.Add(UjMezo("V13", "80"));
            else if (sz.JOGVISZONY.SZEMELY.ISKVEGZ == Allando.IskolaiVegzettseg.Egyetem9)
                datarow.Add(UjMezo("V13", "90"));
            else if (sz.JOGVISZONY.SZEMELY.ISKVEGZ == Allando.IskolaiVegzettseg.KozepMeghSzakkepz7)
                datarow.Add(UjMezo("V13", "51"));
            else
                datarow.Add(UjMezo("V13", "HIBA"));


            datarow.Add(UjMezo("V14", AktualisFEOR));
            // The order of these tests decides the result, since the first match wins. FEOR "2511"
            // with Egyetem9 gives 37 and with Gimnazium6 gives 32. With an ISKVEGZ outside both
            // lists it matches none of the later prefixes and gives HIBA.
            if (AktualisFEOR.Left(1) == "1")
                datarow.Add(UjMezo("V15", "11"));
            else if ((AktualisFEOR.Left(1)=="2" || AktualisFEOR.Left(1)=="3") && (sz.JOGVISZONY.SZEMELY.ISKVEGZ==Allando.IskolaiVegzettseg.Foiskola8 ||sz.JOGVISZONY.SZEMELY.ISKVEGZ==Allando.IskolaiVegzettseg.Egyetem9))
                datarow.Add(UjMezo("V15", "37"));
            else if (AktualisFEOR.Left(2) == "01")
                datarow.Add(UjMezo("V15", "37"));
            else if ((AktualisFEOR.Left(1) == "2" || AktualisFEOR.Left(1) == "3") && (
                sz.JOGVISZONY.SZEMELY.ISKVEGZ==Allando.IskolaiVegzettseg.Altalanos1 ||
                sz.JOGVISZONY.SZEMELY.ISKVEGZ==Allando.IskolaiVegzettseg.Szakmunkas2 ||
                sz.JOGVISZONY.SZEMELY.ISKVEGZ==Allando.IskolaiVegzettseg.SzakIskola3 ||
                sz.JOGVISZONY.SZEMELY.ISKVEGZ==Allando.IskolaiVegzettseg.Szakkozep4 ||
                sz.JOGVISZONY.SZEMELY.ISKVEGZ==Allando.IskolaiVegzettseg.Technikum5 ||
                sz.JOGVISZONY.SZEMELY.ISKVEGZ==Allando.IskolaiVegzettseg.Gimnazium6 ||
                sz.JOGVISZONY.SZEMELY.ISKVEGZ==Allando.IskolaiVegzettseg.KozepMeghSzakkepz7 ||
                sz.JOGVISZONY.SZEMELY.ISKVEGZ==Allando.IskolaiVegzettseg.Ismeretlen ||
                sz.JOGVISZONY.SZEMELY.ISKVEGZ==Allando.IskolaiVegzettseg.Altalanos7o0))
                datarow.Add(UjMezo("V15", "32"));
            else if (AktualisFEOR.Left(2)=="02")
                datarow.Add(UjMezo("V15", "32"));
            else if (AktualisFEOR.Left(1)=="5" || AktualisFEOR.Left(1)=="6")
                datarow.Add(UjMezo("V15", "32"));
            else if (AktualisFEOR.Left(1)=="4")
                datarow.Add(UjMezo("V15", "42"));
            else if (AktualisFEOR.Left(1)=="7" || AktualisFEOR.Left(1)=="8")
                datarow.Add(UjMezo("V15", "55"));
            else if (AktualisFEOR.Left(2) == "03")
                datarow.Add(UjMezo("V15", "55"));
            else if (AktualisFEOR.Left(1)=="9")
                datarow.Add(UjMezo("V15", "51"));
            else
                datarow.Add(UjMezo("V15", "HIBA"));


            // A zero hourly wage is written as an empty value rather than zeros.
            if (sz.OraBer != 0)
                datarow.Add(UjMezo("V16", ((int)sz.OraBer.Kerekit()).ToString("D4")));
            else
                datarow.Add(UjMezo("V16", ""));

            // V17 is the seven-digit monthly wage when HaviBer is set, "0" when both wages are
            // zero, and empty for hourly-only records.
            if (sz.HaviBer != 0)
                datarow.Add(UjMezo("V17", ((int)sz.HaviBer.Kerekit()).ToString("D7")));
            else if (sz.HaviBer == 0 && sz.OraBer == 0)
                datarow.Add(UjMezo("V17", "0"));
            else
                datarow.Add(UjMezo("V17", ""));

            datarow.Add(UjMezo("V19", ""));

            // Only Jutalek4 items count, and each item's KeziOsszeg replaces its OSSZEG when
            // present.
            decimal NemRendszeresJovedelemOsszesen = sz.SZNEMREND.Where(nr => nr.NEMRJELL == Allando.NemRendszJelleg.Jutalek4).Sum(nr => nr.KeziOsszeg ?? nr.OSSZEG)??0;
            datarow.Add(UjMezo("V20", ((int)NemRendszeresJovedelemOsszesen.Kerekit()).ToString("D7")));

            // V21, V22 and V23 each add up one POTLJELL kind, with the manual amount taking
            // precedence per item.
            decimal PotlekOsszeg = sz.SZBERPOT.Where(b => b.POTLEK.POTLJELL == Allando.BerpotlekJelleg.Tulora1).Sum(b => b.KeziOsszeg ?? b.Osszeg) ?? 0;
            datarow.Add(UjMezo("V21", ((int)PotlekOsszeg.Kerekit()).ToString("D6")));


            decimal MuszakpotlekSzj34Osszeg = sz.SZBERPOT.Where(b => b.POTLEK.POTLJELL == Allando.BerpotlekJelleg.Muszakpotlek2).Sum(b => b.KeziOsszeg ?? b.Osszeg) ?? 0;
            datarow.Add(UjMezo("V22", ((int)MuszakpotlekSzj34Osszeg.Kerekit()).ToString("D6")));

            decimal EgyebSzj35Osszeg = sz.SZBERPOT.Where(b => b.POTLEK.POTLJELL == Allando.BerpotlekJelleg.Egyeb0).Sum(b => b.KeziOsszeg ?? b.Osszeg) ?? 0;
            datarow.Add(UjMezo("V23", ((int)EgyebSzj35Osszeg.Kerekit()).ToString("D6")));


            // Osszevon1 items contribute their tax base (the manual one first), and items that are
            // neither Osszevon1 nor NemOsszevon2 contribute their amount. NemOsszevon2 items are
            // left out.
            decimal EgyebJovedelem = sz.SZEJUT.Where(szj => szj.SzamitasiMod == Allando.EgyebjutSzamitasiMod.Osszevon1).Sum(szj => (decimal?)(szj.KeziAdoAlap ?? szj.AdoAlap)) ?? 0;
            EgyebJovedelem += sz.SZEJUT.Where(szj => szj.SzamitasiMod != Allando.EgyebjutSzamitasiMod.Osszevon1 && szj.SzamitasiMod != Allando.EgyebjutSzamitasiMod.NemOsszevon2).Sum(szj => szj.KeziOsszeg ?? szj.OSSZEG) ?? 0;
            datarow.Add(UjMezo("V24", ((int)EgyebJovedelem.Kerekit()).ToString("D7")));


            // V18 needs EgyebJovedelem from V24, so it is added after V24. The field list, and the
            // serialized order that follows it, therefore reads V24, V18, V25.
            decimal SzemelyJovedeleme = sz.OsszesBer + sz.BetegSzabEllatasDija + sz.NemRendszeresJovedelemDija + EgyebJovedelem;
            datarow.Add(UjMezo("V18", ((int)SzemelyJovedeleme.Kerekit()).ToString("D7")));
            datarow.Add(UjMezo("V25", ""));

            // Adds up NemRendszeresJarulekAlap across all EGBiztJarulekElozoEv entries of the
            // JOGVISZONY, formatted to at least eight digits.
            decimal NemRendszeresOsszeg =sz.JOGVISZONY.EGBiztJarulekElozoEv.Sum(eg=>eg.NemRendszeresJarulekAlap);
            datarow.Add(UjMezo("V26", ((int)NemRendszeresOsszeg.Kerekit()).ToString("D8")));
            
            return datarow;
        }

        /// <summary>
        /// Wraps one name/value pair as a field; every header and row value passes through here as
        /// a string.
        /// </summary>
        private Ber.Tarifa.field UjMezo(string Nev, string Ertek)
        {
            return new Tarifa.field() { name = Nev, Value = Ertek };
        }

        /// <summary>
        /// Writes Tarifa to FileNev and returns an empty string on success. On failure it logs,
        /// shows a message box and returns the inner exception's message or a fixed text, so
        /// callers must check the returned string.
        /// </summary>
        public string LemezreMent(string FileNev)
        {
            try
            {
                // Creates the target directory before the writer opens the file.
                if (!File.Exists(FileNev.GetDirectoryNameEx()))
                    Directory.CreateDirectory(FileNev.GetDirectoryNameEx());

                XmlSerializer serializer = new XmlSerializer(typeof(Ber.Tarifa.tarifa_2008));
                // Passing false overwrites an existing file, and the text is encoded as
                // Windows-1250.
                using (StreamWriter writer = new StreamWriter(FileNev, false, System.Text.Encoding.GetEncoding("Windows-1250")))
                {
                    serializer.Serialize(writer, this.Tarifa);
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                log.Error("Hiba a tarifa adatszolgáltatás nyomtatvány irasa kozben", ex);
                MsgBox.Show(string.Format("Hiba a nyomtatvány mentése közben!: {0}({1})", ex.Message, ex.InnerException != null ? ex.InnerException.Message : ""), "Hiba", MsgButtons.OK, MsgBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "");
                return ex.InnerException == null ? "File írási hiba!" : ex.InnerException.Message;
            }

            return "";            
        }
        /// <summary>
        /// The logger is named after the declaring type, resolved through reflection when the class
        /// is initialized.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
