/*
 * Fills the field tables of an RTF template with a month's TB benefit settlement. Letrehoz runs
 * Szamol, which loads the current month's calculations and flattens their SZTBEL entries into
 * tbellatasok. Szamol then resets the field tables, sums ELLATAS per BEVKOD code and derives the E
 * and F totals from those sums. OsszegekDokumentumba writes the tables into the document
 * afterwards. The two static helpers compute the one-third and 2% amounts from any given list
 * without touching instance state.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ber
{
    public class TBKifizetohelyiElszamolasRiport : RTFRiportAlap
    {
        List<SZAMFEJT> szamfejtesek;
        /// <summary>
        /// Filled only by Szamol; BevallasKodOsszege reads it, so it is valid only after Szamol has
        /// run.
        /// </summary>
        List<SZTBEL> tbellatasok;

        public TBKifizetohelyiElszamolasRiport()
            : base()
        {
            RiportFileNev = "TB_kifhelyi_elszamolas.rtf";
        }

        /// <summary>
        /// Szamol must run first, because it fills MezoErtekek and Mezok before they are written to
        /// the document.
        /// </summary>
        public override void Letrehoz()
        {
            Szamol();
            OsszegekDokumentumba(0, true, false);
        }

        public void Szamol()
        {
            Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(false);
            this.szamfejtesek = Adatbazis.DB.AktualisSzamfejtesek((short)Globalis.AktualisHonapInt, (short)Globalis.AktualisHonapInt, false, false).ToList();
            // SelectMany flattens the entries; a calculation with no SZTBEL adds nothing.
            this.tbellatasok = szamfejtesek.SelectMany(sz => sz.SZTBEL).ToList();

            // Drops the numeric values from an earlier run, so a repeated Letrehoz does not add
            // onto old sums.
            MezoErtekek.dict.Clear();
            Mezok["601001"] = "";
            Mezok["601002"] = "";
            Mezok["601003"] = "";
            Mezok["601012"] = "";
            Mezok["601004"] = "";
            Mezok["601005"] = "";
            Mezok["601006"] = "";
            Mezok["601007"] = "";
            Mezok["601010"] = "";
            Mezok["601011"] = "";
            Mezok["601008"] = "";
            Mezok["601009"] = "";
            Mezok["601301"] = "";
            Mezok["601302"] = "";
            Mezok["601101"] = "";
            Mezok["601102"] = "";
            Mezok["601103"] = "";
            Mezok["601114"] = "";
            Mezok["601104"] = "";
            Mezok["601111"] = "";
            Mezok["601112"] = "";
            Mezok["601105"] = "";
            Mezok["601106"] = "";
            Mezok["601107"] = "";
            Mezok["601108"] = "";
            Mezok["601109"] = "";
            Mezok["601110"] = "";
            Mezok["601503"] = "";
            Mezok["601504"] = "";
            Mezok["601201"] = "";
            Mezok["601203"] = "";
            Mezok["601303"] = "";
            Mezok["601113"] = "";
            Mezok["603001"] = "";
            Mezok["604001"] = "";
            Mezok["604003"] = "";
            Mezok["604004"] = "";
            Mezok["604002"] = "";
            Mezok["E49"] = "";
            Mezok["E50"] = "";
            Mezok["E51"] = "";
            Mezok["E52"] = "";
            Mezok["E53"] = "";
            
            // These five codes start at 0, so the loop's += adds onto 0 when a code matches;
            // otherwise they stay 0 in the subtractions below.
            MezoErtekek["605001"] = 0;
            MezoErtekek["606001"] = 0;
            MezoErtekek["608001"] = 0;
            MezoErtekek["609001"] = 0;
            MezoErtekek["607001"] = 0;

            // Iterates every distinct BEVKOD in the whole TBELLATAS table, not only those used
            // this month; codes without entries this month add 0.
            foreach (var bevkod in Adatbazis.DB.DbForintBer.TBELLATAS.Select(tb => tb.BEVKOD).Distinct())
            {
                MezoErtekek[bevkod] += BevallasKodOsszege(bevkod);
            }

            var ellatasokOsszesen = 
                  MezoErtekek["601001"] + MezoErtekek["601002"] + MezoErtekek["601003"] 
                + MezoErtekek["601004"] + MezoErtekek["601005"] + MezoErtekek["601006"]
                + MezoErtekek["601007"] + MezoErtekek["601010"] + MezoErtekek["601011"]
                + MezoErtekek["601008"] + MezoErtekek["601009"] + MezoErtekek["601301"]
                + MezoErtekek["601302"] + MezoErtekek["601101"] + MezoErtekek["601102"]
                + MezoErtekek["601103"] + MezoErtekek["601104"] + MezoErtekek["601111"]
                + MezoErtekek["601112"] + MezoErtekek["601105"] + MezoErtekek["601106"]
                + MezoErtekek["601107"] + MezoErtekek["601108"] + MezoErtekek["601109"]  
                + MezoErtekek["601110"]
                + MezoErtekek["601503"] + MezoErtekek["601504"] + MezoErtekek["601012"] + MezoErtekek["601014"];

            // Adds 2% of the benefit total; a total of 500000 adds 10000.
            MezoErtekek["601201"] += ellatasokOsszesen * 0.02M;
            Mezok["601203"] = "";

            // With that total, 10000 in 601201 and nothing in 601203, E32 is 510000.
            MezoErtekek["E32"] = MezoErtekek["601201"] + MezoErtekek["601203"] + ellatasokOsszesen;

            // E40 is E32 less the five codes that were set to zero before the loop.
            MezoErtekek["E40"] = MezoErtekek["E32"]
                - (MezoErtekek["605001"] + MezoErtekek["606001"] + MezoErtekek["608001"]
                + MezoErtekek["609001"] + MezoErtekek["607001"]);
            
            // One third of codes 601003 and 601103, the same rule TappenzHozzajarules1per3 applies
            // to a list; 90000 gives 30000.
            MezoErtekek["602001"] = MezoErtekek["601003"] * 1.0M / 3.0M;
            MezoErtekek["602002"] = MezoErtekek["601103"] * 1.0M / 3.0M;
            // E48 adds 601303 and 601113 to E32, then subtracts the deductions, both thirds,
            // 603001 and the four 604 codes.
            MezoErtekek["E48"] = MezoErtekek["E32"] + MezoErtekek["601303"] + MezoErtekek["601113"]
                - (MezoErtekek["605001"] + MezoErtekek["606001"] + MezoErtekek["608001"]
                + MezoErtekek["609001"] + MezoErtekek["607001"] + MezoErtekek["602001"] + MezoErtekek["602002"]
                + MezoErtekek["603001"] + MezoErtekek["604001"] + MezoErtekek["604003"] + MezoErtekek["604004"]
                + MezoErtekek["604002"]);

            //(3) Jelölése a kifizetőhelyi elszámolásban
            MezoErtekek["F11"] = MezoErtekek["E32"];
            // The F fields regroup the same values: F13 bundles four deduction codes, F15 both
            // thirds, F17 the 604 codes and F18 the two added codes.
            MezoErtekek["F12"] = MezoErtekek["605001"];
            MezoErtekek["F13"] = MezoErtekek["606001"] + MezoErtekek["608001"] + MezoErtekek["609001"]
                + MezoErtekek["607001"];
            MezoErtekek["F14"] = MezoErtekek["E40"];
            MezoErtekek["F15"] = MezoErtekek["602001"] + MezoErtekek["602002"];
            Mezok["F16"] = "";
            MezoErtekek["F17"] = MezoErtekek["604001"] + MezoErtekek["604003"] + MezoErtekek["604004"]
                + MezoErtekek["604002"];
            MezoErtekek["F18"] = MezoErtekek["601303"] + MezoErtekek["601113"];
            MezoErtekek["F19"] = MezoErtekek["F11"] + MezoErtekek["F18"]
                - (MezoErtekek["F12"] + MezoErtekek["F13"] + MezoErtekek["F15"]
                + MezoErtekek["F16"] + MezoErtekek["F17"]);

            // Each zero total loses its numeric entry and gets the text "0" in Mezok instead; this
            // runs after F19, which still reads F11 to F18 as numbers.
            if (MezoErtekek["E32"] == 0)
            {
                MezoErtekek.dict.Remove("E32");
                Mezok["E32"] = "0";
            }
            if (MezoErtekek["E40"] == 0)
            {
                MezoErtekek.dict.Remove("E40");
                Mezok["E40"] = "0";
            }
            if (MezoErtekek["E48"] == 0)
            {
                MezoErtekek.dict.Remove("E48");
                Mezok["E48"] = "0";
            }

            if (MezoErtekek["F11"] == 0)
            {
                MezoErtekek.dict.Remove("F11");
                Mezok["F11"] = "0";
            }
            if (MezoErtekek["F12"] == 0)
            {
                MezoErtekek.dict.Remove("F12");
                Mezok["F12"] = "0";
            }
            if (MezoErtekek["F13"] == 0)
            {
                MezoErtekek.dict.Remove("F13");
                Mezok["F13"] = "0";
            }
            if (MezoErtekek["F14"] == 0)
            {
                MezoErtekek.dict.Remove("F14");
                Mezok["F14"] = "0";
            }
            if (MezoErtekek["F15"] == 0)
            {
                MezoErtekek.dict.Remove("F15");
                Mezok["F15"] = "0";
            }
            if (MezoErtekek["F16"] == 0)
            {
                MezoErtekek.dict.Remove("F16");
                Mezok["F16"] = "0";
            }
            if (MezoErtekek["F17"] == 0)
            {
                MezoErtekek.dict.Remove("F17");
                Mezok["F17"] = "0";
            }
            if (MezoErtekek["F18"] == 0)
            {
                MezoErtekek.dict.Remove("F18");
                Mezok["F18"] = "0";
            }
            if (MezoErtekek["F19"] == 0)
            {
                MezoErtekek.dict.Remove("F19");
                Mezok["F19"] = "0";
            }
        }

        /// <summary>
        /// Sums ELLATAS for 601003 and 601103 and divides by 3; 60000 and 30000 give 30000.
        /// </summary>
        public static decimal TappenzHozzajarules1per3(List<SZTBEL> tbellatasok)
        {
            var t = tbellatasok.Where(tb => tb.TBELLATAS.BEVKOD == "601003").Sum(tb => tb.ELLATAS)
                + tbellatasok.Where(tb => tb.TBELLATAS.BEVKOD == "601103").Sum(tb => tb.ELLATAS);
            return t / 3;
        }

        /// <summary>
        /// Returns 2% of ELLATAS over the listed codes; 250000 in matching entries gives 5000.
        /// </summary>
        public static decimal KifizetohelyiKtgTerites(List<SZTBEL> tbellatasok)
        {
            var kodok = new List<string>()
            {
                "601001",
                "601002",
                "601003",
                "601004",
                "601005",
                "601006",
                "601007",
                "601010",
                "601011",
                "601008",
                "601009",
                "601301",
                "601302",
                "601101",
                "601102",
                "601103",
                "601104",
                "601111",
                "601112",
                "601105",
                "601106",
                "601107",
                "601108",
                "601109",
                "601109",
                "601110",
                "601503",
                "601504"
            };

            // Contains is only a membership test, so each entry is summed once however often its
            // code appears in kodok.
            var t = tbellatasok.Where(tb => kodok.Contains(tb.TBELLATAS.BEVKOD)).Sum(tb => tb.ELLATAS);

            return t * 0.02M;
        }

        /// <summary>
        /// Total ELLATAS of the current tbellatasok entries with the given code, or 0 when no entry
        /// has it.
        /// </summary>
        private decimal BevallasKodOsszege(string kod)
        {
            var o = tbellatasok.Where(tb => tb.TBELLATAS.BEVKOD == kod).Sum(tb => (decimal?)tb.ELLATAS);
            if (!o.HasValue)
            {
                return 0;
            }
            return o.Value;
        }
    }
}
