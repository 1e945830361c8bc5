/*
 * Builds the field values for a personnel record card ("torzskarton.rtf") from one employment
 * record and the person it belongs to. The constructor stores the employment record, and the
 * person taken from it, in inherited fields. Letrehoz then clears the shared field dictionary and
 * registers one text value per field key through MezoHozzaad, reading lookup tables from the
 * shared database context. Most optional sections start with "\n" and collapse to "" when their
 * data is absent, so the report gains no blank lines for them. Some sections depend on the
 * employment type, and the "Speciális esetek" lines are built through SorDatummal.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using System.Linq;
using ClassExtensions;
using static Ber.Allando;
using log4net;

namespace Ber
{
    /// <summary>
    /// Report that fills the inherited field dictionary for a personnel card; the employment record
    /// must be set before Letrehoz runs, because every section reads it or its person.
    /// </summary>
    public class TorzsKarton: RTFRiportAlap
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The person field is set only when a record is given; with null, neither inherited field
        /// gets a value here, and the report file name is set either way.
        /// </summary>
        public TorzsKarton(JOGVISZONY jogv)
        {
            jogviszony = jogv;
            if (jogviszony != null)
            {
                szemely = jogviszony.SZEMELY;
            }

            RiportFileNev = "torzskarton.rtf";
        }

        public override void Letrehoz()
        {
            // Clearing first keeps values from an earlier run of the same instance from leaking
            // into this card.
            MezoErtekek.dict.Clear();
            string elozoNev = Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Elozo);
            // An empty previous name leaves the field empty; otherwise it gets a label and, if a
            // name-change date exists, that date in parentheses.
            if (elozoNev != "")
            {
                elozoNev = "Előző név: " + elozoNev;
                if (szemely.NEVVALTDATUM != null)
                {
                    elozoNev += " (" + szemely.NEVVALTDATUM.toStringSpecHu() + ")";
                }
            }

            MezoHozzaad("ELOZONEV", elozoNev);

            // Allampolgársága
            var allamp = Adatbazis.DB.DbForintBer.ORSZAG.FirstOrDefault(o => o.ORSZAGAZON == szemely.ALLAMPOLG);
            // Registered as empty first so the key exists even when no country row matches the
            // person's citizenship code.
            MezoHozzaad("ALLAMPOLG", "");

            if (allamp != null)
            {
                // When a country matches, a second call with the same key carries the name, code
                // and ISO 3166 code joined by spaces.
                MezoHozzaad("ALLAMPOLG", allamp.ALLAMMEGN + " " + allamp.ORSZAGAZON + " " + allamp.ISO3166);
            }

            // Levelezési cím is
            if (szemely.LEVVAN == true)
            {
                MezoHozzaad("LEVELEZESICIM", "Levelezési cím: " + Segedeszkoz.TeljesLevCim(szemely));
            }
            else
            {
                MezoHozzaad("LEVELEZESICIM", "");
            }

            Allando.IskolaiVegzettseg isk = new Allando.IskolaiVegzettseg();
            // The school-level code is turned into its display text by the lookup object's
            // KeresSzoveg.
            MezoHozzaad("ISKVEGZ", isk.KeresSzoveg(szemely.ISKVEGZ));  // Amelyik nem kell riportba, azokat is legyártatjuk, hátha kellenek

            string bankszamla = "";
            // Only a non-empty account number is formatted and given its own labelled line.
            if (szemely.BANKSZ != "")
            {
                bankszamla = "\nBankszámla: " + Segedeszkoz.BankszamlaszamFormazas(szemely.BANKSZ);
            }

            MezoHozzaad("BANKSZAMLA", bankszamla);

            string telefonEmail = "";

            // The line appears if either phone or e-mail is present, even if the other is empty.
            if ( (szemely.TELEFON.Length > 0) || (szemely.EMAIL.Length > 0) )
            {
                // Padding with 15 spaces and then taking Left(15) gives a fixed-width phone
                // column, e.g. "1234567" becomes "1234567" plus 8 spaces, so "E-mail:" always
                // starts at the same position; longer numbers are cut to 15 characters.
                telefonEmail = "\nTelefon: " + (szemely.TELEFON + "               ").Left(15) + "   E-mail: " + szemely.EMAIL;
            }

            MezoHozzaad("TELEFON_EMAIL", telefonEmail);

            string nyugdijAdatok = "";
            // The pension block is built only when the pension code differs from the "not
            // receiving" value; otherwise the field stays empty.
            if(szemely.NYUGDKOD != NyugdijKod08.NemReszesul0)
            {
                nyugdijAdatok = "\nNyugdíjra vonatkozó adatok:\n";
                nyugdijAdatok += "’08-as kód: " + szemely.NYUGDKOD + " ";
                // The period is printed if either end is set, so one side of the "-" may be empty.
                if ( (szemely.NyugdijasIdoszakKezdet != null) || (szemely.NyugdijasIdoszakVeg != null) )
                    nyugdijAdatok += "Nyugdíjas időszak: " + szemely.NyugdijasIdoszakKezdet.toStringSpecHu() + "-" + szemely.NyugdijasIdoszakVeg.toStringSpecHu()+ " ";
                // A line break is added only when something follows on a second line, so a block
                // with just code and period stays on one line.
                if (szemely.NYUGTSZ != "" || szemely.NyugdijasIdoszakSzuneteltetes == true)
                    nyugdijAdatok += "\n";

                if (szemely.NYUGTSZ != "")
                    nyugdijAdatok += "Nyugdíjas törzsszám: " + szemely.NYUGTSZ + " ";

                if (szemely.NyugdijasIdoszakSzuneteltetes == true)
                    nyugdijAdatok += "Szüneteltetés: " + szemely.NyugdijasIdoszakSzunetKezdet.toStringSpecHu() + "-" + szemely.NyugdijasIdoszakSzunetVeg.toStringSpecHu();


            }

            MezoHozzaad("NYUGDIJAS_ADATOK", nyugdijAdatok);

            string emlekeztetok = "";
            // Reminders are sorted newest first by date, and the counter stops the loop after two,
            // so with three reminders only the two latest appear under the heading.
            if(szemely.EMLEKEZ.Count > 0)
            {
                emlekeztetok += "\nEmlékeztető";
                var i = 0;
                foreach (EMLEKEZ em in szemely.EMLEKEZ.OrderByDescending(em => em.EMLEKD))
                {
                    i = i + 1;
                    emlekeztetok += "\n" + em.EMLEKD.toStringSpecHu() + "  " + em.EMLEKSZ;
                    if (i >= 2)
                        break;
                }

            }

            MezoHozzaad("EMLKEZTETOK", emlekeztetok);

            // A FEOR
            string feor = "";
            // The old-style FEOR code is shown only when it is non-empty.
            if (jogviszony.FEORREGI != "")
            {
                feor = "FEOR-93: " + jogviszony.FEORREGI;
            }
            MezoHozzaad("FEOR93", feor);

            string napiMunkaido = "";

            // ha FE van, sem a téli-sem a napi munkaidőt nem kell megadni

            if (jogviszony.FoglalkozasJellege != Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1.ToString() )
              if (jogviszony.FoglalkozasJellege != Allando.FoglalkoztatasJellege.Egyeb5.ToString() )
                {
                // The bracketed markers are stored literally in this value; only the daily start
                // and end times are filled here.
                napiMunkaido += "\nHeti munkaidő: [!#TELJES_RESZ] [!#HETI_MUNKAIDO] óra     Napimunkaidő: ";

                // napi munkaido
                string sNapKezd = jogviszony.NAPKEZD;
                // A non-blank time is reshaped as first two characters, a dot, last two
                // characters, e.g. "0800" becomes "08.00"; null or blank values go in unchanged.
                if (sNapKezd != null && sNapKezd.Trim() != "")
                {
                    sNapKezd = sNapKezd.Left(2) + "." + Segedeszkoz.Right(sNapKezd, 2);
                }

                string sNapVeg = jogviszony.NAPVEG;
                if (sNapVeg != null && sNapVeg.Trim() != "")
                {
                    sNapVeg = sNapVeg.Left(2) + "." + Segedeszkoz.Right(sNapVeg, 2);
                }

                // Only reached for employment types other than Ostermelo_Vallakozo1 and Egyeb5;
                // for those two the field stays empty.
                napiMunkaido += sNapKezd + "-" + sNapVeg;
            }

            MezoHozzaad("MUNKAIDO", napiMunkaido);


            // Huzamos távollétek

            string huzamosTavolletek = "";

            if (jogviszony.HuzamosTavollet.Count > 0)
            {
                // Absences are listed in start-date order; each one's type name is looked up in
                // the TAVOK table by its code.
                foreach(HuzamosTavollet htavol in jogviszony.HuzamosTavollet.OrderBy(ht => ht.DATUMTOL ))
                {
                    var htz = Adatbazis.DB.DbForintBer.TAVOK.FirstOrDefault(t => t.TAVOKAZ == htavol.TAVOKAZ);

                    // The first absence carries the label; later ones start with 18 spaces, the
                    // width of "Huzamos távollét: ", so names line up in one column.
                    if(huzamosTavolletek == "")
                    {
                        // FixHossz(30) gives the absence name a fixed width so the date ranges
                        // align across lines.
                        huzamosTavolletek = huzamosTavolletek + "\nHuzamos távollét: " + htz.NEV.FixHossz(30) + " " + htavol.DATUMTOL.toStringSpecHu() + "-" + htavol.DATUMIG.toStringSpecHu();
                    }
                    else
                    {
                        huzamosTavolletek = huzamosTavolletek + "\n                  " + htz.NEV.FixHossz(30) + " " + htavol.DATUMTOL.toStringSpecHu() + "-" + htavol.DATUMIG.toStringSpecHu();
                    }
                }
            }

            MezoHozzaad("HUZAMOSTAV", huzamosTavolletek);

            // Munkarend
            string munkarend = "";
            // The working-schedule line appears only for a differing schedule and shows the frame
            // length in months, its start and whether unscheduled hours are handled.
            if (jogviszony.ELTERO == true)
            {
                munkarend += "\n";
                // With no stored frame start, HonapEleje(1, null) supplies the date; either date
                // text is cut to its first 8 characters.
                munkarend += "Eltérő munkarend: " +
                    "-keret:" + jogviszony.KERETHO.ToString() +
                    "-hó,–kezdete: " + (jogviszony.MunkKeretKezdete != null ? jogviszony.MunkKeretKezdete.toStringSpecHu().Left(8) : Segedeszkoz.HonapEleje(1, null).toStringSpecHu().Left(8)) +
                    " Beosztás nélküli órák: " + (jogviszony.BeosztasNelkOrakKezelese == true ? "I" : "N");
            }
            MezoHozzaad("ELTEROMUNKAREND", munkarend);

            // Yes/no settings are written as "I" or "N"; a nullable flag counts as "I" only when
            // it is exactly true.
            MezoHozzaad("ELLEVONMOD", jogviszony.ELLEVONMOD == Allando.SZJAFizetesModja.IgenI.ToString() ? "I" : "N");
            MezoHozzaad("SZEMKEDV", jogviszony.JarSzemelyiKedv == true ? "I" : "N");

            MezoHozzaad("HOZOTTEHO", jogviszony.HozottEHO == true ? "I" : "N");
            MezoHozzaad("EKHO", szemely.HozottEKHO.toStringHu());
            // Dependant counts are written with plain ToString, so zero shows as "0", not as an
            // empty field.
            MezoHozzaad("ELTARTOTT", jogviszony.EltartottakSzama.ToString());
            MezoHozzaad("KELTARTOTT", jogviszony.KedvezEltartottakSzama.ToString());

            string csEMeg = "nincs";
            // The sharing mode is matched by comparing enum names as strings; any mode other than
            // these three, including none, leaves "nincs".
            if (jogviszony.EltartottKedvMegosztasMod.ToString() == Allando.EltartottMegosztasMod.Osszeg2.ToString())
                csEMeg = "összeg -" + jogviszony.EltartottKedvMegosztasErteke.toStringHu();
            else if (jogviszony.EltartottKedvMegosztasMod.ToString() == Allando.EltartottMegosztasMod.GyerekekSzama3.ToString())
                csEMeg = "gyermekek száma -" + jogviszony.EltartottKedvMegosztasErteke.toStringHu();
            else if (jogviszony.EltartottKedvMegosztasMod.ToString() == Allando.EltartottMegosztasMod.OsszegSajatJogv4.ToString())
                csEMeg = "saját jogv. -" + jogviszony.EltartottKedvMegosztasErteke.toStringHu();

            MezoHozzaad("CSKEDVMEG", csEMeg);

            MezoHozzaad("CSKEDVJAR",  jogviszony.CsaladiKedvJarulekokbol ? "I" : "N");
            MezoHozzaad("ELSOHAZASKEDV", jogviszony.JarHazasKedvezmeny ? "I" : "N");
            // The age-discount field is always registered empty so the key exists for the
            // template.
            MezoHozzaad("KORKEDVEZMENY", "");

            // Only the Ostermelo_Vallakozo1 type gets minimum contribution base, membership
            // elsewhere and the 36-hour flag; all other types get these three keys as empty
            // strings.
            if (jogviszony.FoglalkozasJellege == Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1.ToString())
            {
                MezoHozzaad("MINJARALAP", "\nMinimum járulékalap: " + jogviszony.MinimumJarulekAlap );
                // When membership elsewhere is set, the other company's name and formatted tax
                // number follow "I" in parentheses.
                MezoHozzaad("TAGMASIKVALL", "\nTagság másik vállalkozásban: " + (jogviszony.MASHOLTAG == true ? "I (" + jogviszony.MASHOLNEV + "," + Segedeszkoz.AdoszamFormazasa(jogviszony.MASHOLASZ) + ")" : "N") );
                MezoHozzaad("MASHOL36ORAS", "\n36 órát elérő más jogviszony: " + (jogviszony.MASHOL36 == true ? "I" : "N") );
            } else
                {
                MezoHozzaad("MINJARALAP", "" );  
                MezoHozzaad("TAGMASIKVALL", "" );  
                MezoHozzaad("MASHOL36ORAS", "" );  
            }

            string gyedMelletti = "";

            // Work alongside GYED (and below, GYES) is shown with its date range only when the
            // flag is set.
            if(jogviszony.GYEDMelletiMunkavegzes)
            {
                gyedMelletti = "\nGYED melletti munkavégzés: " + jogviszony.GYEDMelletiMunkavegzesDatumTol.toStringSpecHu() + "-" + jogviszony.GYEDMelletiMunkavegzesDatumIg.toStringSpecHu();
            }
            MezoHozzaad("GYEDMUNK", gyedMelletti);

            string gyesMelletti = "";

            if (jogviszony.GYESMelletiMunkavegzes)
            {
                gyesMelletti = "\nGYES melletti munkavégzés: " + jogviszony.GYESMelletiMunkavegzesDatumTol.toStringSpecHu() + "-" + jogviszony.GYESMelletiMunkavegzesDatumIg.toStringSpecHu();
            }
            MezoHozzaad("GYESMUNK", gyesMelletti);

            KoltsegelszamolasiNyilatkozat ktgElsz = new KoltsegelszamolasiNyilatkozat();
            string ktgelsznyil = ktgElsz.KeresSzoveg(jogviszony.KTGELSZ);  // Amelyik nem kell riportba, azokat is legyártatjuk, hátha kellenek
            // An empty declaration text, e.g. from a code the lookup does not find, is shown as
            // "nincs kitöltve" instead of a blank.
            MezoHozzaad("KOLTSNYIL", ktgelsznyil == "" ? "nincs kitöltve" : ktgelsznyil);

            string ontevktgh = "";

            // Both null and zero percentages leave the field empty, so a 0 % share is never
            // printed.
            if(jogviszony.ONALLSZAZ != null && jogviszony.ONALLSZAZ != 0)
            {
                ontevktgh = "   Önálló tev. ktghányad: " + jogviszony.ONALLSZAZ.toStringHu(0, 2) + " %";
            }
            MezoHozzaad("ONTEVKTH", ontevktgh);

            string munkkepesseg_csokkenes = "";
            // Only a positive reduction percentage produces a line; null or 0 leaves it empty.
            if(jogviszony.MunkakepessegCsokkenesSzazalek != null && jogviszony.MunkakepessegCsokkenesSzazalek > 0)
            {
                munkkepesseg_csokkenes = "\nMunkaképesség-csökkenés: " + jogviszony.MunkakepessegCsokkenesSzazalek.toStringHu() + " %";
            }
            
            MezoHozzaad("MUNKKEPCSOKK", munkkepesseg_csokkenes);

            string specialisEsetek = "";
            // Each set flag appends one line in fixed order; the ones with dates pass "" as the
            // parameter and their from/to dates to SorDatummal.
            if (jogviszony.ISKSZOVTAG == true)
            {
                // Called without a parameter, the default null passes the != "" check in
                // SorDatummal, so two extra spaces follow the name.
                specialisEsetek += "\n" + SorDatummal("Iskolaszövetkezeti tag");
            }
            if (jogviszony.KULFDOLG == true)
            {
                specialisEsetek += "\n" + SorDatummal("Külföldön dolgozik", "", jogviszony.KULFDOLGTOL, jogviszony.KULFDOLGIG);
            }
            if (jogviszony.EGYHAZISZEM == true)
            {
                specialisEsetek += "\n" + SorDatummal("Egyházi személy");
            }
            if (jogviszony.OSZTONDIJAS == true)
            {
                specialisEsetek += "\n" + SorDatummal("Ösztöndíjas foglalkoztatás");
            }
            
            if (jogviszony.HallgatoiMunkaszerzodes == true)
            {
                specialisEsetek += "\n" + SorDatummal("Hallgatói munkaszerződés");
            }
            if (jogviszony.SzocSzovetkezetTagja == true)
            {
                specialisEsetek += "\n" + SorDatummal("Szociális szövetkezet", "", jogviszony.SzocSzovetkezetTagjaDatumtol);
            }
            if (jogviszony.Alatt25PalyakezdoKedv == true)
            {
                specialisEsetek += "\n" + SorDatummal("25 év alatti pályakezdő munkavállaló", "", jogviszony.Alatt25PalyakezdoKedvDatumtol);
            }
            if (jogviszony.TartosAllaskeresoKedv == true)
            {
                specialisEsetek += "\n" + SorDatummal("Tartós álláskereső alkalmazása", "", jogviszony.TartosAllaskeresoKedvDatumtol);
            }
            if (jogviszony.SzabadValZonaKedv == true)
            {
                specialisEsetek += "\n" + SorDatummal("Szabad vállalkozási zóna", "", jogviszony.SzabadValZonaKedvDatumtol);
            }
            if (jogviszony.KutatokUtaniKedv == true)
            {
                specialisEsetek += "\n" + SorDatummal("Kutatók utáni kedvezmény", "", jogviszony.KutatokUtaniKedvDatumtol);
            }
            if (jogviszony.KOZCELUFOGL == true)
            {
                specialisEsetek += "\n" + SorDatummal("Közfoglalkoztatási kedvezmény");
            }
            if (jogviszony.RESZMUNKKEDV == true)
            {
                specialisEsetek += "\n" + SorDatummal("Részmunkaidős kedvezmény", "", jogviszony.RESZMUNKDATE);
            }
            if (jogviszony.DoktorjeloltUtaniKedv == true)
            {
                specialisEsetek += "\n" + SorDatummal("Doktorjelöltek utáni kedvezmény", "", jogviszony.DoktorjeloltUtaniKedvDatumtol);
            }
            if (jogviszony.GyedetKovetoKedv == true)
            {
                specialisEsetek += "\n" + SorDatummal("Gyed folyósítást követően", "", jogviszony.GyedetKovetoKedvDatumtol, jogviszony.GyedetKovetoKedvDatumig);
            }
            if (jogviszony.GyedetKoveto3GYKedv == true)
            {
                specialisEsetek += "\n" + SorDatummal("Gyed foly.köv., min.3 gyer.", "", jogviszony.GyedetKoveto3GYKedvDatumtol, jogviszony.GyedetKoveto3GYKedvDatumig);
            }
            if (jogviszony.REHAB == true)
            {
                specialisEsetek += "\n" + SorDatummal("Rehabilitációs kártya", "", jogviszony.REHABTOL, jogviszony.REHABIG);
            }
            if (jogviszony.MegvaltozottMunkakepesseg == true)
            {
                specialisEsetek += "\n" + SorDatummal("Megváltozott munkaképesség", "", jogviszony.MegvaltozottMunkakepessegDatumtol, jogviszony.MegvaltozottMunkakepessegDatumig);
            }
            if (jogviszony.KARRIERHID == true)
            {
                specialisEsetek += "\n" + SorDatummal("Karrier Híd", "", jogviszony.KARRIERHIDTOL, jogviszony.KARRIERHIDIG);
            }

            // The heading is added only if at least one special case was found, so the whole
            // section vanishes otherwise.
            if (specialisEsetek != "")
                specialisEsetek = "\nSpeciális esetek" + specialisEsetek;

            MezoHozzaad("SPECIALISESETEK", specialisEsetek);

            // Leave entitlements are listed only for types other than Ostermelo_Vallakozo1 and
            // Egyeb5; both excluded cases register an empty field.
            if (jogviszony.FoglalkozasJellege != Allando.FoglalkoztatasJellege.Ostermelo_Vallakozo1.ToString())
                if (jogviszony.FoglalkozasJellege != Allando.FoglalkoztatasJellege.Egyeb5.ToString())
                    MezoHozzaad("SZABADSAGOK", "\nSzabadság\n- alap:" + jogviszony.ALAPSZAB.ToString() + " –előző évi:" + jogviszony.SZABELEV.ToString() + " -gyermek után:" + jogviszony.SZABGYER.ToString()  + " -egyéb arányosítandó:" + jogviszony.SzabadsagEgyebAranyositando + " -időarányos:" + jogviszony.SZABTENYL.ToString()  + " -egyéb:" + jogviszony.SZABEGY.ToString());
                else
                    MezoHozzaad("SZABADSAGOK", "");
            else
                MezoHozzaad("SZABADSAGOK", "");

            // For types other than Egyeb5, a calculation mode that is neither T nor A leaves the
            // TavolletiDij field empty.
            if (jogviszony.FoglalkozasJellege != Allando.FoglalkoztatasJellege.Egyeb5.ToString())
            {
                // Set empty first so the key exists when the mode matches neither T nor A; a
                // matching mode then registers the value again under the same key.
                MezoHozzaad("TavolletiDij", "");
                if (jogviszony.TavolletiDijSzamitasiMod == Allando.TavolletiDijSzamMod.TModszerT.ToString())
                    MezoHozzaad("TavolletiDij", "\nTávolléti díj: T");

                if (jogviszony.TavolletiDijSzamitasiMod == Allando.TavolletiDijSzamMod.AModszerA.ToString())
                    MezoHozzaad("TavolletiDij", "\nTávolléti díj: A" + " " + jogviszony.TAVDIJORA.toStringHu(0, 0, true) + "/nap");

            }
            else
                MezoHozzaad("TavolletiDij", "");

            string egyebjuttatasok = "";

            // The benefits table is produced only when the record has benefit rows, ordered by
            // their row key, with a fixed-width header.
            if (jogviszony.JOGEJUT.Count > 0)
            {

                Allando.EgyebjutSzamitasiMod szamitasiMod = new Allando.EgyebjutSzamitasiMod();
                egyebjuttatasok = "\nEgyéb juttatások";
                egyebjuttatasok += "\nKód  Megnevezés                             Összeg Számítási mód";
                foreach (JOGEJUT j in jogviszony.JOGEJUT.OrderBy(j => j.JOGEJUTAZ))
                {
                    // Each row: the code as a 3-wide number, the name padded to 35, the amount 9
                    // wide, then the calculation mode text looked up by KeresSzoveg.
                    egyebjuttatasok += "\n" + ((decimal)j.EGYEBAZ).toStringHu(3, 0) + "  " + j.EGYEBJUT.EGYEBNEV.FixHossz(35) + " " + j.OSSZEG.toStringHu(9) + " " + szamitasiMod.KeresSzoveg(j.EGYEBJUT.SzamitasiMod);
                }

            }
            MezoHozzaad("EGYEBJUTTATASOK", egyebjuttatasok);

            string berpotlekok = "";

            if (jogviszony.JOGPOTLEK.Count > 0)
            {

                berpotlekok = "\nBérpótlékok";
                berpotlekok += "\nKód  Megnevezés                            Mértéke";
                // Allowance rows are ordered by their row key; each shows code, name padded to 35
                // and rate 9 wide.
                foreach (JOGPOTLEK j in jogviszony.JOGPOTLEK.OrderBy(j => j.JOGPOTAZ))
                {
                    berpotlekok += "\n" + ((decimal)j.POTAZON).toStringHu(3,0) + "  " + j.POTLEK.POTNEV.FixHossz(35) + " " + j.POTMERT.toStringHu(9);
                }

            }
            MezoHozzaad("BERPOTLEKOK", berpotlekok);

            string levonasok = "";

            if (jogviszony.JOGLEVON.Count > 0)
            {

                levonasok = "\nLevonások";
                levonasok += "\nKód  Megnevezés                  --Ft--     --%--      Min.      Max.     Összes  Max.n.%";

                // Deductions are ordered by their Sorrend value rather than their key, so the
                // listed order follows that field.
                foreach (JOGLEVON l in jogviszony.JOGLEVON.OrderBy(l => l.Sorrend))
                {
                    // The name is cut or padded to 24 characters and each of the six amounts or
                    // percentages is 9 wide, matching the header columns.
                    levonasok += "\n" + ((decimal)l.LEVAZON).toStringHu(3, 0) + "  " + l.Levonas.LEVNEV.FixHossz(24) + " " + l.LEVFT.toStringHu(9) + " " + l.LEVSZAZ.toStringHu(9) + " " + l.LEVSZMIN.toStringHu(9) + " " + l.SZAZMAX.toStringHu(9) + " " + l.LEVMAX.toStringHu(9) + " " + l.LEVTILTMER.toStringHu(9);
                }

            }
            MezoHozzaad("LEVONASOK", levonasok);

            string tbellatasok = "";
            if (jogviszony.JOGTBELL.Count > 0)
            {
                tbellatasok = "\nTB-ellátások";
                tbellatasok += "\nKód  Megnevezés                          Eltartott              Mértéke ";
                // Social security benefit rows are ordered by key; each may point to a dependant
                // by its code.
                foreach (JOGTBELL ellatas in jogviszony.JOGTBELL.OrderBy(j => j.JOGTBELLAZ))
                {
                    string eltNev = "";
                    ELTARTOTT eltartott = Adatbazis.DB.DbForintBer.ELTARTOTT.FirstOrDefault(el => el.ELTARTAZ == ellatas.ELTARTAZ);
                    // When no dependant row matches, the name column stays blank but is still
                    // padded to 20 characters, keeping the amount column aligned.
                    if (eltartott != null)
                    {
                        eltNev = eltartott.VNEV + " " + eltartott.KNEV;
                    }
                    tbellatasok += "\n" + ((decimal)ellatas.ELLAZON).toStringHu(3, 0) + "  " + ellatas.TBELLATAS.ELLNEV.FixHossz(35) + " " + eltNev.FixHossz(20) + " " + ellatas.ELLATAS.toStringHu(9);
                }
            }
            MezoHozzaad("TBELLATASOK", tbellatasok);

        }

        /// <summary>
        /// Egy riportsor összeállítása névvel, paraméterrel és dátumokkal
        /// </summary>
        private string SorDatummal(string nev, string parameter = null, DateTime? tol=null, DateTime? ig=null)
        {
            // Builds a line as name, two spaces, then optional parameter, from-date and to-date,
            // each followed by a suffix. Example: ("Karrier Híd", "", d1, d2) gives "Karrier Híd
            // " + d1 + "-tól " + d2 + "-ig ".
            string feldolgozott = nev + "  ";

            // Only "" skips this step; the default null passes the check and appends two spaces,
            // since null concatenates as an empty string.
            if (parameter != "")
                feldolgozott += parameter + "  ";

            // A null date adds nothing, so a line can carry only a from-date, only a to-date, or
            // neither.
            if (tol != null)
                feldolgozott += tol.toStringSpecHu() + "-tól ";
            if (ig != null)
                feldolgozott += ig.toStringSpecHu() + "-ig ";

            return feldolgozott;
        }
    }
}
