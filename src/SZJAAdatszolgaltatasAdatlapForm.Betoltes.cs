using ClassExtensions;
using log4net;
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Ber
{
    public partial class SZJAAdatszolgaltatasAdatlapForm : OsForm
    {
        /// <summary>
        /// Logger named after the declaring class of this method, which is the form.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Az M30 sorai: sor, megnevezés és a kitölthető oszlopok; a cella címkéje "sor-oszlop"
        /// </summary>
        private static readonly string[][] m30Sorok =
        {
            new[] { "1", "Bérjövedelem", "D" }, new[] { "2", "", "BCD" }, new[] { "3", "", "BCD" }, new[] { "4", "", "D" }, new[] { "5", "", "D" },
            new[] { "6", "", "BCD" }, new[] { "7", "", "BCD" }, new[] { "8", "", "BCD" }, new[] { "14", "", "BCD" }, new[] { "16", "", "BCD" },
            new[] { "17", "", "BCD" }, new[] { "18", "Összevont adóalapba tartozó jövedelem", "D" }, new[] { "45", "Személyi kedvezmény", "B" },
            new[] { "55", "", "B" }, new[] { "56", "", "AB" }, new[] { "57", "", "B" }, new[] { "65", "Levont adóelőleg", "B" },
            new[] { "610", "Családi kedvezmény", "B" }, new[] { "611", "Első házasok kedvezménye", "B" }, new[] { "165", "", "BCDE" },
            new[] { "167", "", "BCDE" }, new[] { "168", "", "BCDE" }, new[] { "173", "", "BCDE" }, new[] { "175", "", "ABCDE" },
            new[] { "176", "Különadózó jövedelmek összesen", "BCDE" }, new[] { "67", "Különadózó jövedelmek levont adója", "E" }
        };

        /// <summary>
        /// A számolt cellák: csak olvashatók
        /// </summary>
        private static readonly string[] szamoltMezok =
        {
            "2-D", "3-D", "6-D", "7-D", "8-D", "14-D", "16-D", "17-D", "18-D", "165-D", "168-D", "176-B", "176-C", "176-D", "176-E", "67-E",
            "IV_13-A", "IV_13-B", "IV_13-C", "IV_13-D"
        };

        /// <summary>
        /// The person being edited; the constructor reads its SzemelySZJAAdat and may add to it.
        /// </summary>
        private readonly SZEMELY szemely;

        public delegate void BezarEventHandler();

        /// <summary>
        /// Starts with an empty delegate, so raising the event needs no null check.
        /// </summary>
        public event BezarEventHandler BezarEvent = delegate { };

        /// <summary>
        /// A személy adatlapja; ha még nincs, a számfejtésekből készül és mentődik
        /// </summary>
        public SZJAAdatszolgaltatasAdatlapForm(SZEMELY szemely)
        {
            // The designer controls must exist before the grid and fields below are filled.
            InitializeComponent();
            this.szemely = szemely;
            // Data is built only for a person without a record; an existing record is never
            // regenerated here.
            if (szemely.SzemelySZJAAdat.Count == 0)
            {
                // If SZJAAdatok.Letrehoz still leaves no record, an empty one is added so that
                // First below cannot throw.
                new SZJAAdatok().Letrehoz(szemely);
                if (szemely.SzemelySZJAAdat.Count == 0)
                {
                    szemely.SzemelySZJAAdat.Add(new SzemelySZJAAdat());
                }
                // Saved right away, before the form is shown, so the new record is written whether
                // the user confirms or cancels.
                Adatbazis.DB.SaveDB(true, true);
            }
            // Only the first record is edited, the same one NyomtatvanyM29 reads.
            adat = szemely.SzemelySZJAAdat.First();
            Text += " - " + Segedeszkoz.TeljesNev(szemely, Segedeszkoz.NevTipus.Mostani);
            // Through OsForm's key handling, Esc clicks the cancel button and Ctrl+Enter clicks
            // OK.
            BillentyukezelesOsFormon = true;
            EscGomb = megseButton;
            CtrlEnterGomb = okButton;
            // The grid rows must exist before AdatokGridFeltoltese fills them.
            AdatokGridLetrehozasa();
            AdatokGridFeltoltese();
            AdatokBetoltese();
        }

        /// <summary>
        /// Az M30 táblázat oszlopai és sorai (a IV. rész havi soraival); a kitölthető cellák Tag-je a mező címkéje
        /// </summary>
        private void AdatokGridLetrehozasa()
        {
            // Clearing both collections lets the layout be rebuilt from scratch if this is called
            // again.
            AdatokGridView.Rows.Clear();
            AdatokGridView.Columns.Clear();
            foreach (var oszlop in new[] { "Sor", "Megnevezés", "A", "B", "C", "D", "E" })
            {
                // Sorting is disabled so the rows stay in form order.
                AdatokGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = oszlop, HeaderText = oszlop, SortMode = DataGridViewColumnSortMode.NotSortable, Width = oszlop == "Megnevezés" ? 280 : oszlop == "Sor" ? 60 : 115 });
            }
            // Each row becomes { label prefix, row caption, description, fillable columns }, and
            // M30 rows use their number for both prefix and caption. The part-IV rows get prefixes
            // IV_1 to IV_13, captions "IV. 1" to "IV. 13", the hu-HU month name (or Összesen for
            // 13) and columns A to D.
            var sorok = m30Sorok.Select(s => new[] { s[0], s[0], s[1], s[2] })
                .Concat(Enumerable.Range(1, 13).Select(h => new[] { "IV_" + h, "IV. " + h, h == 13 ? "Összesen" : CultureInfo.GetCultureInfo("hu-HU").DateTimeFormat.GetMonthName(h), "ABCD" }));
            foreach (var sor in sorok)
            {
                // Only the caption and description are filled in; the value cells start empty.
                var row = AdatokGridView.Rows[AdatokGridView.Rows.Add(sor[1], sor[2])];
                row.Cells[0].ReadOnly = row.Cells[1].ReadOnly = true;
                // Columns 2 to 6 are A to E; the first two columns are always read-only.
                for (int i = 2; i < 7; i++)
                {
                    string oszlop = AdatokGridView.Columns[i].Name;
                    var cella = row.Cells[i];
                    // A letter in the fillable set makes the cell a field: row 56 with AB gets
                    // Tags 56-A and 56-B, while its C to E cells are grey and locked.
                    if (sor[3].Contains(oszlop))
                    {
                        cella.Tag = sor[0] + "-" + oszlop;
                        cella.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        // Listed cells are calculated, so they are locked and yellow; the part-IV
                        // total row yields IV_13-A to IV_13-D, which are all listed, so that whole
                        // row is read-only.
                        cella.ReadOnly = szamoltMezok.Contains(cella.Tag.ToString());
                        cella.Style.BackColor = cella.ReadOnly ? Color.LightYellow : Color.White;
                    }
                    else
                    {
                        cella.ReadOnly = true;
                        cella.Style.BackColor = Color.Gainsboro;
                    }
                }
            }
        }

        /// <summary>
        /// Az adatlap fejléce, a kedvezmények, az M29 és az adóelszámolás adatai a mezőkbe
        /// </summary>
        private void AdatokBetoltese()
        {
            TipusListaControl.ListaMegadas(new Allando.SZJAIgazolasTipus());
            TipusListaControl.KivalasztottAzon = adat.IgazolasTipus;
            JellegListaControl.ListaMegadas(new Allando.SZJASzolgaltatasJelleg());
            JellegListaControl.KivalasztottAzon = adat.Jelleg;
            HozottAdatChBox.Text = adat.VanHozottAdat ? "X" : "";
            MunkaltatoiElszamolasChBox.Text = adat.MunkaltatoiElszamolas ? "I" : "N";
            // Runs the box's Validating and Validated handlers at once, so whatever they change
            // follows the loaded value.
            ValidateControl(MunkaltatoiElszamolasChBox);
            RendNyilSzamaUpDown.Value = adat.RendelkezoNyilatkozatokSzama;

            CsKedvMegosztAdoazon1TextBox.Text = adat.CsKedvMegoszt1Adoazon;
            CsKedvMegosztNev1TextBox.Text = adat.CsKedvMegoszt1Nev;
            CsKedvMegoszt1KozChBox.Text = adat.CsKedvMegoszt1Koz ? "X" : "";
            CsKedvMegoszt1MegosztChBox.Text = adat.CsKedvMegoszt1Megoszt ? "X" : "";
            CsKedvMegosztAdoazon2TextBox.Text = adat.CsKedvMegoszt2Adoazon;
            CsKedvMegosztNev2TextBox.Text = adat.CsKedvMegoszt2Nev;
            CsKedvMegoszt2KozChBox.Text = adat.CsKedvMegoszt2Koz ? "X" : "";
            CsKedvMegoszt2MegosztChBox.Text = adat.CsKedvMegoszt2Megoszt ? "X" : "";
            JoszErvCsJarKedv20CalcBox.ValueDecimal = adat.JoszErvCsJarKedv;
            ErvKivantCsJarKedvOsszeg23CalcBox.ValueDecimal = adat.ErvKivantCsJarKedvOsszeg;
            var honapok1 = new[] { ho1ChBox1, ho2ChBox1, ho3ChBox1, ho4ChBox1, ho5ChBox1, ho6ChBox1, ho7ChBox1, ho8ChBox1, ho9ChBox1, ho10ChBox1, ho11ChBox1, ho12ChBox1 };
            var honapok2 = new[] { ho1ChBox2, ho2ChBox2, ho3ChBox2, ho4ChBox2, ho5ChBox2, ho6ChBox2, ho7ChBox2, ho8ChBox2, ho9ChBox2, ho10ChBox2, ho11ChBox2, ho12ChBox2 };
            for (int i = 0; i < 12; i++)
            {
                // Character i of each monthly string marks month i + 1; a null string is treated
                // as empty, and Trim turns a blank into an empty box.
                honapok1[i].Text = (adat.CSKedvMegosztasHo1 ?? "").FixHossz(12).Substring(i, 1).Trim();
                honapok2[i].Text = (adat.CSKedvMegosztasHo2 ?? "").FixHossz(12).Substring(i, 1).Trim();
            }

            ElsoHazasokGridView.Rows.Clear();
            // A single row of twelve cells, months 01 to 12 in column order.
            ElsoHazasokGridView.Rows.Add(adat.M29_EHKedv01, adat.M29_EHKedv02, adat.M29_EHKedv03, adat.M29_EHKedv04, adat.M29_EHKedv05, adat.M29_EHKedv06,
                adat.M29_EHKedv07, adat.M29_EHKedv08, adat.M29_EHKedv09, adat.M29_EHKedv10, adat.M29_EHKedv11, adat.M29_EHKedv12);
            HTAdoazonTextBox.Text = adat.HazasTarsAdozaon;
            HTNevTextBox.Text = adat.HazasTarsNev;
            // Kept as text so that an unset ExtraDecimal1 shows as empty instead of 0; in that
            // case NyomtatvanyM29 falls back to field 611-B.
            M29_ElsoHazasKedvCalcBox.Text = adat.ExtraDecimal1.HasValue ? adat.ExtraDecimal1.Value.ToString("#,0.##", CultureInfo.GetCultureInfo("hu-HU")) : "";

            M29_SzemelyiKedvCalcBox.ValueDecimal = adat.M29_SzemelyiKedv;
            LakasBerbeadCsokTetelCalcBox.ValueDecimal = adat.M29_LakasBerbeadCsokTetel;
            VanOnkentesPenztarChBox.Text = adat.M29_VanOnk ? "X" : "";
            // The handler is called by hand with null arguments, because assigning the same text
            // the box already has raises no TextChanged event.
            VanOnkentesPenztarChBox_TextChanged(null, null);
            M29_onk_befiz_20_CalcBox.ValueDecimal = adat.M29_onk_befiz_20;
            M29_onk_egbizt_befiz_20_CalcBox.ValueDecimal = adat.M29_onk_egbizt_befiz_20;
            M29_onk_egbizt_lekot_10_CalcBox.ValueDecimal = adat.M29_onk_egbizt_lekot_10;
            M29_onk_egbizt_prev_10_CalcBox.ValueDecimal = adat.M29_onk_egbizt_prev_10;
            M29_onk_osszevont_adoalap_osszeg_CalcBox.ValueDecimal = adat.M29_onk_osszevont_adoalap_osszeg;
            M29_onk_penzterNeve_TextBox.Text = adat.M29_onk_penzterNeve;
            M29_onk_penztarAdoszam_TextBox.Text = adat.M29_onk_penztarAdoszam;
            M29_onk_penztarSzmalaszam_TextBox.Text = adat.M29_onk_penztarSzmalaszam;
            M29_onk_nemTagja_ChBox.Text = adat.M29_onk_nemTagja ? "X" : "";

            VanMegszuntNyugdijpChBox.Text = adat.M29_VanNyugmegsz ? "X" : "";
            // As above, this brings the pension-fund section into line with the loaded flag.
            VanMegszuntNyugdijpChBox_TextChanged(null, null);
            M29_nyugmegsz_kifizeztes_CalcBox.ValueDecimal = adat.M29_nyugmegsz_kifizeztes;
            M29_nyugmegsz_osszevont_adoalap_osszeg_CalcBox.ValueDecimal = adat.M29_nyugmegsz_osszevont_adoalap_osszeg;
            M29_nyugmegsz_PenzterNeve_TextBox.Text = adat.M29_nyugmegsz_PenzterNeve;
            M29_nyugmegsz_PenztarAdoszam_TextBox.Text = adat.M29_nyugmegsz_PenztarAdoszam;
            M29_nyugmegsz_PenztarSzmalaszam_TextBox.Text = adat.M29_nyugmegsz_PenztarSzmalaszam;
            M29_nyugmegsz_nemTagja_ChBox.Text = adat.M29_nyugmegsz_nemTagja ? "X" : "";
            VanNyugbiztSzerzChBox.Text = adat.M29_VanNyugbiztSzerz ? "X" : "";
            // As above, for the pension-insurance section.
            VanNyugbiztSzerzChBox_TextChanged(null, null);
            M29_nyugszerz_befiz20_CalcBox.ValueDecimal = adat.M29_nyugszerz_befiz20;
            M29_nyugszerz_osszevont_adoalap_CalcBox.ValueDecimal = adat.M29_nyugszerz_osszevont_adoalap;
            M29_nyugszerz_penzterNeve_TextBox.Text = adat.M29_nyugszerz_penzterNeve;
            M29_nyugszerz_penztarAdoszam_TextBox.Text = adat.M29_nyugszerz_penztarAdoszam;
            M29_nyugszerz_penztarSzmalaszam_TextBox.Text = adat.M29_nyugszerz_penztarSzmalaszam;
            M29_nyugszerz_SzerzSzamTextBox.Text = adat.M29_nyugszerz_SzerzSzam;
            M29_nyugszerz_adozoSzmalaszam_TextBox.Text = adat.M29_nyugszerz_adozoSzmalaszam;
            M29_nyugszerz_adozoBanknev_TextBox.Text = adat.M29_nyugszerz_adozoBanknev;

            MgOstermeloChBox.Text = adat.M29_MgOstermelo ? "X" : "";
            // As above, for the smallholder section.
            MgOstermeloChBox_TextChanged(null, null);
            M29_mgost_BevetelCalcBox.ValueDecimal = adat.M29_mgost_Bevetel;
            M29_mgost_koltsegCalcBox.ValueDecimal = adat.M29_mgost_koltseg;
            M29_mgost_tamogatasTeruletCalcBox.ValueDecimal = adat.M29_mgost_tamogatasTerulet;
            M29_mgost_tamogatasEgyebCalcBox.ValueDecimal = adat.M29_mgost_tamogatasEgyeb;
            M29_mgost_jarulekalapCalcBox.ValueDecimal = adat.M29_mgost_jarulekalap;
            M29_mgost_atalanyadozasChBox.Text = adat.M29_mgost_atalanyadozas ? "X" : "";
            M29_mgost_15EHOAlapCalcBox.ValueDecimal = adat.M29_mgost_15EHOAlap;
            M29_mgost_15EHOBefizCalcBox.ValueDecimal = adat.M29_mgost_15EHOBefiz;
            M29_mgost_IgszTextBox.Text = adat.M29_mgost_Igsz;
            M29_mgost_CsalGazdSzamTextBox.Text = adat.M29_mgost_CsalGazdSzam;

            // Months 1 to 12, with the number as text for the id; an unset month selects the empty
            // id.
            AdomegallapitasHonapjaLista.ListaMegadas(Enumerable.Range(1, 12).Select(h => new ListBoxDataSource(h.ToString(), CultureInfo.GetCultureInfo("hu-HU").DateTimeFormat.GetMonthName(h))));
            AdomegallapitasHonapjaLista.KivalasztottAzon = adat.AdomegallapitasHonapja.HasValue ? adat.AdomegallapitasHonapja.ToString() : "";
            N08_491CalcBox.ValueDecimal = adat.N08EvesAdo;
            N08_492CalcBox.ValueDecimal = adat.N08LevontAdoeloleg;
            // The difference is split into a payable part and a refundable part, each clamped at
            // zero: an annual tax of 100000 against 80000 withheld gives 20000 and 0.
            N08_493CalcBox.ValueDecimal = Math.Max(adat.N08EvesAdo - adat.N08LevontAdoeloleg, 0);
            N08_494CalcBox.ValueDecimal = Math.Max(adat.N08LevontAdoeloleg - adat.N08EvesAdo, 0);
            GridView08.Rows.Clear();
            // Seven slots, numbered 02 to 08 on the form.
            var levont = new[] { adat.N08Levont02, adat.N08Levont03, adat.N08Levont04, adat.N08Levont05, adat.N08Levont06, adat.N08Levont07, adat.N08Levont08 };
            var behajtando = new[] { adat.N08Behajtando02, adat.N08Behajtando03, adat.N08Behajtando04, adat.N08Behajtando05, adat.N08Behajtando06, adat.N08Behajtando07, adat.N08Behajtando08 };
            for (int i = 0; i < 7; i++)
            {
                // i = 0 gives the label "02." and i = 6 gives "08."; the amounts are shown as
                // Hungarian-formatted text.
                GridView08.Rows.Add("0" + (i + 2) + ".", levont[i].toStringHu(), behajtando[i].toStringHu());
            }
            // Called only after all seven rows exist, so the totals cover every slot.
            N08OsszegekKiszamol();
            K37HelyesbitChBox.Text = adat.K37Helyesbit ? "I" : "N";
            K37OsszegCalcBox.ValueDecimal = adat.K37Osszeg;
            K71HelyesbitChBox.Text = adat.K71Helyesbit ? "I" : "N";
            K71GridView.Rows.Clear();
            // Three fixed rows of code, name, amount as text, and the two remaining values.
            K71GridView.Rows.Add(adat.K71Kod1, adat.K71Nev1, adat.K71Nevertek1.toStringHu(), adat.K71Kovetoen1, adat.K71Atalakit1);
            K71GridView.Rows.Add(adat.K71Kod2, adat.K71Nev2, adat.K71Nevertek2.toStringHu(), adat.K71Kovetoen2, adat.K71Atalakit2);
            K71GridView.Rows.Add(adat.K71Kod3, adat.K71Nev3, adat.K71Nevertek3.toStringHu(), adat.K71Kovetoen3, adat.K71Atalakit3);
            K91HelyesbitChBox.Text = adat.K91Helyesbit ? "I" : "N";
            K91JogviszonyListaControl.ListaMegadas(new Allando.SZJAK91Jogviszony());
            K91JogviszonyListaControl.KivalasztottAzon = adat.K91Jogviszony;
            K91GridView.Rows.Clear();
            // Four numbered rows, each holding two amounts as formatted text.
            K91GridView.Rows.Add("1.", adat.K91Hatar60N1.toStringHu(), adat.K91Hatar125N1.toStringHu());
            K91GridView.Rows.Add("2.", adat.K91Hatar60N2.toStringHu(), adat.K91Hatar125N2.toStringHu());
            K91GridView.Rows.Add("3.", adat.K91Hatar60N3.toStringHu(), adat.K91Hatar125N3.toStringHu());
            K91GridView.Rows.Add("4.", adat.K91Hatar60N4.toStringHu(), adat.K91Hatar125N4.toStringHu());
        }
    }
}
