namespace Ber
{
    using System.Drawing;
    using System.Windows.Forms;

    partial class SZJAAdatszolgaltatasAdatlapForm
    {
        private TabPage fejlecTabPage;
        private TabPage m30TabPage;
        private TabPage csaladiTabPage;
        private TabPage elsoHazasTabPage;
        private GridViewControl AdatokGridView;
        private ListaUserControl TipusListaControl;
        private ListaUserControl JellegListaControl;
        private ListaUserControl AdomegallapitasHonapjaLista;
        private ListaUserControl K91JogviszonyListaControl;
        private ChooseBox HozottAdatChBox;
        private NumericUpDown RendNyilSzamaUpDown;
        private MaskedTextBox CsKedvMegosztAdoazon1TextBox;
        private MaskedTextBox CsKedvMegosztAdoazon2TextBox;
        private TextBox CsKedvMegosztNev1TextBox;
        private TextBox CsKedvMegosztNev2TextBox;
        private ChooseBox CsKedvMegoszt1KozChBox;
        private ChooseBox CsKedvMegoszt1MegosztChBox;
        private ChooseBox CsKedvMegoszt2KozChBox;
        private ChooseBox CsKedvMegoszt2MegosztChBox;
        private CalcBox JoszErvCsJarKedv20CalcBox;
        private CalcBox ErvKivantCsJarKedvOsszeg23CalcBox;
        private CalcBox LakasBerbeadCsokTetelCalcBox;
        private MaskedTextBox HTAdoazonTextBox;
        private TextBox HTNevTextBox;
        private ChooseBox ho1ChBox1, ho2ChBox1, ho3ChBox1, ho4ChBox1, ho5ChBox1, ho6ChBox1, ho7ChBox1, ho8ChBox1, ho9ChBox1, ho10ChBox1, ho11ChBox1, ho12ChBox1;
        private ChooseBox ho1ChBox2, ho2ChBox2, ho3ChBox2, ho4ChBox2, ho5ChBox2, ho6ChBox2, ho7ChBox2, ho8ChBox2, ho9ChBox2, ho10ChBox2, ho11ChBox2, ho12ChBox2;
        private DataGridViewTextBoxColumn JAN, FEB, MARC, APR, MAJ, JUN, JUL, AUG, SZEPT, OKT, NOV, DEC;
        private CalcBox N08_491CalcBox;
        private CalcBox N08_492CalcBox;
        private CalcBox N08_494CalcBox;
        private DataGridViewTextBoxColumn SOR_08;
        private ChooseBox K37HelyesbitChBox;
        private ChooseBox K71HelyesbitChBox;
        private ChooseBox K91HelyesbitChBox;
        private CalcBox K37OsszegCalcBox;
        private GridViewControl K71GridView;
        private DataGridViewTextBoxColumn K71_KOD;
        private DataGridViewTextBoxColumn K71_NEV;
        private DataGridViewTextBoxColumn K71_NEVERTEK;
        private DataGridViewTextBoxColumn K71_KOVETOEN;
        private DataGridViewCheckBoxColumn K71_ATALAKIT;
        private GridViewControl K91GridView;
        private DataGridViewTextBoxColumn K91_SOR;
        private DataGridViewTextBoxColumn K91_60MFT;
        private DataGridViewTextBoxColumn K91_125MFT;
        private Button okButton;
        private Button megseButton;
        private Button TorlesButton;
        private Button PageNextButton;
        private ToolTip toolTip;

        /// <summary>
        /// A lapok, mezők és gombok; a mezők címkéje a mező előtt
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip = new ToolTip(components);
            tabControl = new TabControl { Location = new Point(8, 8), Size = new Size(984, 600), Name = "tabControl" };
            fejlecTabPage = Lap("fejlecTabPage", "Fejléc");
            m30TabPage = Lap("m30TabPage", "M30 adatok");
            csaladiTabPage = Lap("csaladiTabPage", "Családi kedvezmény");
            elsoHazasTabPage = Lap("elsoHazasTabPage", "Első házasok");
            M29TabPage = Lap("M29TabPage", "M29 (1)");
            M29_2tabPage = Lap("M29_2tabPage", "M29 (2)");
            M29_3tabPage = Lap("M29_3tabPage", "M29 (3)");
            AdoelszamolasPage = Lap("AdoelszamolasPage", "Adóelszámolás");

            // Fejléc
            TipusListaControl = Mezo(fejlecTabPage, "Igazolás típusa:", new ListaUserControl(), "TipusListaControl", 0, 250);
            JellegListaControl = Mezo(fejlecTabPage, "Adatszolgáltatás jellege:", new ListaUserControl(), "JellegListaControl", 1, 250);
            HozottAdatChBox = Mezo(fejlecTabPage, "Van hozott adat (X):", new ChooseBox { Valasztek = "X" }, "HozottAdatChBox", 2, 24);
            MunkaltatoiElszamolasChBox = Mezo(fejlecTabPage, "Munkáltatói adómegállapítás (I/N):", new ChooseBox(), "MunkaltatoiElszamolasChBox", 3, 24);
            RendNyilSzamaUpDown = Mezo(fejlecTabPage, "Rendelkező nyilatkozatok száma:", new NumericUpDown(), "RendNyilSzamaUpDown", 4, 60);

            // M30 adatok
            AdatokGridView = new GridViewControl { Name = "AdatokGridView", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, DynamicBackGround = true };
            m30TabPage.Controls.Add(AdatokGridView);

            // Családi kedvezmény (NY-08): két megosztó, havi jelölés
            for (int i = 0; i < 12; i++)
            {
                Cimke(csaladiTabPage, (i + 1) + ".", 562 + i * 32, Sor(3.8));
                Cimke(csaladiTabPage, (i + 1) + ".", 562 + i * 32, Sor(8.8));
            }
            CsKedvMegosztAdoazon1TextBox = Mezo(csaladiTabPage, "1. megosztó adóazonosítója:", new MaskedTextBox(), "CsKedvMegosztAdoazon1TextBox", 1, 120);
            CsKedvMegosztNev1TextBox = Mezo(csaladiTabPage, "1. megosztó neve:", new TextBox(), "CsKedvMegosztNev1TextBox", 2, 250);
            CsKedvMegoszt1KozChBox = Mezo(csaladiTabPage, "Közös érvényesítés (X):", new ChooseBox { Valasztek = "X" }, "CsKedvMegoszt1KozChBox", 3, 24);
            CsKedvMegoszt1MegosztChBox = Mezo(csaladiTabPage, "Megosztás (X):", new ChooseBox { Valasztek = "X" }, "CsKedvMegoszt1MegosztChBox", 4, 24);
            CsKedvMegosztAdoazon2TextBox = Mezo(csaladiTabPage, "2. megosztó adóazonosítója:", new MaskedTextBox(), "CsKedvMegosztAdoazon2TextBox", 6, 120);
            CsKedvMegosztNev2TextBox = Mezo(csaladiTabPage, "2. megosztó neve:", new TextBox(), "CsKedvMegosztNev2TextBox", 7, 250);
            CsKedvMegoszt2KozChBox = Mezo(csaladiTabPage, "Közös érvényesítés (X):", new ChooseBox { Valasztek = "X" }, "CsKedvMegoszt2KozChBox", 8, 24);
            CsKedvMegoszt2MegosztChBox = Mezo(csaladiTabPage, "Megosztás (X):", new ChooseBox { Valasztek = "X" }, "CsKedvMegoszt2MegosztChBox", 9, 24);
            JoszErvCsJarKedv20CalcBox = Mezo(csaladiTabPage, "Érvényesített családi járulékkedvezmény:", new CalcBox(), "JoszErvCsJarKedv20CalcBox", 11, 120);
            ErvKivantCsJarKedvOsszeg23CalcBox = Mezo(csaladiTabPage, "Érvényesíteni kívánt családi járulékkedvezmény:", new CalcBox(), "ErvKivantCsJarKedvOsszeg23CalcBox", 12, 120);
            var honapok1 = new[] { ho1ChBox1 = new ChooseBox(), ho2ChBox1 = new ChooseBox(), ho3ChBox1 = new ChooseBox(), ho4ChBox1 = new ChooseBox(), ho5ChBox1 = new ChooseBox(), ho6ChBox1 = new ChooseBox(),
                ho7ChBox1 = new ChooseBox(), ho8ChBox1 = new ChooseBox(), ho9ChBox1 = new ChooseBox(), ho10ChBox1 = new ChooseBox(), ho11ChBox1 = new ChooseBox(), ho12ChBox1 = new ChooseBox() };
            var honapok2 = new[] { ho1ChBox2 = new ChooseBox(), ho2ChBox2 = new ChooseBox(), ho3ChBox2 = new ChooseBox(), ho4ChBox2 = new ChooseBox(), ho5ChBox2 = new ChooseBox(), ho6ChBox2 = new ChooseBox(),
                ho7ChBox2 = new ChooseBox(), ho8ChBox2 = new ChooseBox(), ho9ChBox2 = new ChooseBox(), ho10ChBox2 = new ChooseBox(), ho11ChBox2 = new ChooseBox(), ho12ChBox2 = new ChooseBox() };
            for (int i = 0; i < 12; i++)
            {
                Elhelyez(csaladiTabPage, honapok1[i], "ho" + (i + 1) + "ChBox1", 560 + i * 32, Sor(4.5), 24).Valasztek = "X";
                Elhelyez(csaladiTabPage, honapok2[i], "ho" + (i + 1) + "ChBox2", 560 + i * 32, Sor(9.5), 24).Valasztek = "X";
            }
            Cimke(csaladiTabPage, "Megosztás hónapjai (X):", 560, Sor(3.2));

            // Első házasok
            ElsoHazasokGridView = new GridViewControl { Name = "ElsoHazasokGridView", Location = new Point(8, 8), Size = new Size(960, 70), AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            ElsoHazasokGridView.Columns.AddRange(JAN = Oszlop("JAN", "Jan."), FEB = Oszlop("FEB", "Febr."), MARC = Oszlop("MARC", "Márc."), APR = Oszlop("APR", "Ápr."), MAJ = Oszlop("MAJ", "Máj."),
                JUN = Oszlop("JUN", "Jún."), JUL = Oszlop("JUL", "Júl."), AUG = Oszlop("AUG", "Aug."), SZEPT = Oszlop("SZEPT", "Szept."), OKT = Oszlop("OKT", "Okt."), NOV = Oszlop("NOV", "Nov."), DEC = Oszlop("DEC", "Dec."));
            elsoHazasTabPage.Controls.Add(ElsoHazasokGridView);
            Cimke(elsoHazasTabPage, "Havi kód: 1 = teljes összeg saját maga, 2 = teljes összeg a házastárs, 3 = megosztva, üres = nem jogosult", 8, 76);
            HTAdoazonTextBox = Mezo(elsoHazasTabPage, "Házastárs adóazonosítója:", new MaskedTextBox(), "HTAdoazonTextBox", 4, 120);
            HTNevTextBox = Mezo(elsoHazasTabPage, "Házastárs neve:", new TextBox(), "HTNevTextBox", 5, 250);
            M29_ElsoHazasKedvCalcBox = Mezo(elsoHazasTabPage, "Első házasok kedvezménye (összeg):", new CalcBox(), "M29_ElsoHazasKedvCalcBox", 6, 120);

            // M29 (1): kedvezmények, önkéntes pénztár
            M29_SzemelyiKedvCalcBox = Mezo(M29TabPage, "Személyi kedvezmény:", new CalcBox(), "M29_SzemelyiKedvCalcBox", 0, 120);
            LakasBerbeadCsokTetelCalcBox = Mezo(M29TabPage, "Lakás bérbeadás csökkentő tétele:", new CalcBox(), "LakasBerbeadCsokTetelCalcBox", 1, 120);
            VanOnkentesPenztarChBox = Mezo(M29TabPage, "Önkéntes pénztári rendelkezés (X):", new ChooseBox { Valasztek = "X" }, "VanOnkentesPenztarChBox", 3, 24);
            M29_onk_befiz_20_CalcBox = Mezo(M29TabPage, "Pénztári befizetés (20%):", new CalcBox(), "M29_onk_befiz_20_CalcBox", 4, 120);
            M29_onk_egbizt_befiz_20_CalcBox = Mezo(M29TabPage, "Egészségpénztári befizetés (20%):", new CalcBox(), "M29_onk_egbizt_befiz_20_CalcBox", 5, 120);
            M29_onk_egbizt_lekot_10_CalcBox = Mezo(M29TabPage, "Egészségpénztári lekötés (10%):", new CalcBox(), "M29_onk_egbizt_lekot_10_CalcBox", 6, 120);
            M29_onk_egbizt_prev_10_CalcBox = Mezo(M29TabPage, "Prevenciós szolgáltatás (10%):", new CalcBox(), "M29_onk_egbizt_prev_10_CalcBox", 7, 120);
            M29_onk_biztpenzt_egyut_osszeg_CalcBox = Mezo(M29TabPage, "Együttes összeg:", new CalcBox(), "M29_onk_biztpenzt_egyut_osszeg_CalcBox", 8, 120);
            M29_onk_osszevont_adoalap_osszeg_CalcBox = Mezo(M29TabPage, "Rendelkezhető összeg:", new CalcBox(), "M29_onk_osszevont_adoalap_osszeg_CalcBox", 9, 120);
            M29_onk_penzterNeve_TextBox = Mezo(M29TabPage, "Pénztár neve:", new TextBox(), "M29_onk_penzterNeve_TextBox", 10, 250);
            M29_onk_penztarAdoszam_TextBox = Mezo(M29TabPage, "Pénztár adószáma:", new MaskedTextBox(), "M29_onk_penztarAdoszam_TextBox", 11, 120);
            M29_onk_penztarSzmalaszam_TextBox = Mezo(M29TabPage, "Pénztár számlaszáma:", new MaskedTextBox(), "M29_onk_penztarSzmalaszam_TextBox", 12, 250);
            M29_onk_nemTagja_ChBox = Mezo(M29TabPage, "Nem tagja a pénztárnak (X):", new ChooseBox { Valasztek = "X" }, "M29_onk_nemTagja_ChBox", 13, 24);

            // M29 (2): megszűnt nyugdíjpénztár, nyugdíjbiztosítás
            VanMegszuntNyugdijpChBox = Mezo(M29_2tabPage, "Megszűnt nyugdíjpénztár kifizetése (X):", new ChooseBox { Valasztek = "X" }, "VanMegszuntNyugdijpChBox", 0, 24);
            M29_nyugmegsz_kifizeztes_CalcBox = Mezo(M29_2tabPage, "Kifizetés:", new CalcBox(), "M29_nyugmegsz_kifizeztes_CalcBox", 1, 120);
            M29_nyugmegsz_osszevont_adoalap_osszeg_CalcBox = Mezo(M29_2tabPage, "Rendelkezhető összeg:", new CalcBox(), "M29_nyugmegsz_osszevont_adoalap_osszeg_CalcBox", 2, 120);
            M29_nyugmegsz_PenzterNeve_TextBox = Mezo(M29_2tabPage, "Pénztár neve:", new TextBox(), "M29_nyugmegsz_PenzterNeve_TextBox", 3, 250);
            M29_nyugmegsz_PenztarAdoszam_TextBox = Mezo(M29_2tabPage, "Pénztár adószáma:", new MaskedTextBox(), "M29_nyugmegsz_PenztarAdoszam_TextBox", 4, 120);
            M29_nyugmegsz_PenztarSzmalaszam_TextBox = Mezo(M29_2tabPage, "Pénztár számlaszáma:", new MaskedTextBox(), "M29_nyugmegsz_PenztarSzmalaszam_TextBox", 5, 250);
            M29_nyugmegsz_nemTagja_ChBox = Mezo(M29_2tabPage, "Nem tagja a pénztárnak (X):", new ChooseBox { Valasztek = "X" }, "M29_nyugmegsz_nemTagja_ChBox", 6, 24);
            VanNyugbiztSzerzChBox = Mezo(M29_2tabPage, "Nyugdíjbiztosítási szerződés (X):", new ChooseBox { Valasztek = "X" }, "VanNyugbiztSzerzChBox", 8, 24);
            M29_nyugszerz_befiz20_CalcBox = Mezo(M29_2tabPage, "Befizetés (20%):", new CalcBox(), "M29_nyugszerz_befiz20_CalcBox", 9, 120);
            M29_nyugszerz_osszevont_adoalap_CalcBox = Mezo(M29_2tabPage, "Rendelkezhető összeg:", new CalcBox(), "M29_nyugszerz_osszevont_adoalap_CalcBox", 10, 120);
            M29_nyugszerz_penzterNeve_TextBox = Mezo(M29_2tabPage, "Biztosító neve:", new TextBox(), "M29_nyugszerz_penzterNeve_TextBox", 11, 250);
            M29_nyugszerz_penztarAdoszam_TextBox = Mezo(M29_2tabPage, "Biztosító adószáma:", new MaskedTextBox(), "M29_nyugszerz_penztarAdoszam_TextBox", 12, 120);
            M29_nyugszerz_penztarSzmalaszam_TextBox = Mezo(M29_2tabPage, "Biztosító számlaszáma:", new MaskedTextBox(), "M29_nyugszerz_penztarSzmalaszam_TextBox", 13, 250);
            M29_nyugszerz_SzerzSzamTextBox = Mezo(M29_2tabPage, "Szerződés száma:", new TextBox(), "M29_nyugszerz_SzerzSzamTextBox", 14, 250);
            M29_nyugszerz_adozoSzmalaszam_TextBox = Mezo(M29_2tabPage, "Adózó számlaszáma:", new MaskedTextBox(), "M29_nyugszerz_adozoSzmalaszam_TextBox", 15, 250);
            M29_nyugszerz_adozoBanknev_TextBox = Mezo(M29_2tabPage, "Adózó bankja:", new TextBox(), "M29_nyugszerz_adozoBanknev_TextBox", 16, 250);

            // M29 (3): mezőgazdasági őstermelő
            MgOstermeloChBox = Mezo(M29_3tabPage, "Mezőgazdasági őstermelő (X):", new ChooseBox { Valasztek = "X" }, "MgOstermeloChBox", 0, 24);
            M29_mgost_BevetelCalcBox = Mezo(M29_3tabPage, "Bevétel:", new CalcBox(), "M29_mgost_BevetelCalcBox", 1, 120);
            M29_mgost_koltsegCalcBox = Mezo(M29_3tabPage, "Költség:", new CalcBox(), "M29_mgost_koltsegCalcBox", 2, 120);
            M29_mgost_tamogatasTeruletCalcBox = Mezo(M29_3tabPage, "Területalapú támogatás:", new CalcBox(), "M29_mgost_tamogatasTeruletCalcBox", 3, 120);
            M29_mgost_tamogatasEgyebCalcBox = Mezo(M29_3tabPage, "Egyéb támogatás:", new CalcBox(), "M29_mgost_tamogatasEgyebCalcBox", 4, 120);
            M29_mgost_jarulekalapCalcBox = Mezo(M29_3tabPage, "Járulékalap:", new CalcBox(), "M29_mgost_jarulekalapCalcBox", 5, 120);
            M29_mgost_atalanyadozasChBox = Mezo(M29_3tabPage, "Átalányadózás (X):", new ChooseBox { Valasztek = "X" }, "M29_mgost_atalanyadozasChBox", 6, 24);
            M29_mgost_15EHOAlapCalcBox = Mezo(M29_3tabPage, "15%-os EHO alapja:", new CalcBox(), "M29_mgost_15EHOAlapCalcBox", 7, 120);
            M29_mgost_15EHOBefizCalcBox = Mezo(M29_3tabPage, "15%-os EHO befizetés:", new CalcBox(), "M29_mgost_15EHOBefizCalcBox", 8, 120);
            M29_mgost_IgszTextBox = Mezo(M29_3tabPage, "Igazolványszám:", new MaskedTextBox(), "M29_mgost_IgszTextBox", 9, 120);
            M29_mgost_CsalGazdSzamTextBox = Mezo(M29_3tabPage, "Családi gazdaság nyilvántartási száma:", new MaskedTextBox(), "M29_mgost_CsalGazdSzamTextBox", 10, 120);

            // Adóelszámolás: éves adó, levonások, helyesbítések
            AdomegallapitasHonapjaLista = Mezo(AdoelszamolasPage, "Adómegállapítás hónapja:", new ListaUserControl(), "AdomegallapitasHonapjaLista", 0, 150);
            N08_491CalcBox = Mezo(AdoelszamolasPage, "491. Éves adó:", new CalcBox { ReadOnly = true }, "N08_491CalcBox", 1, 120);
            N08_492CalcBox = Mezo(AdoelszamolasPage, "492. Levont adóelőleg:", new CalcBox { ReadOnly = true }, "N08_492CalcBox", 2, 120);
            N08_493CalcBox = Mezo(AdoelszamolasPage, "493. Befizetendő különbözet:", new CalcBox { ReadOnly = true }, "N08_493CalcBox", 3, 120);
            N08_494CalcBox = Mezo(AdoelszamolasPage, "494. Visszatérítendő különbözet:", new CalcBox { ReadOnly = true }, "N08_494CalcBox", 4, 120);
            GridView08 = new GridViewControl { Name = "GridView08", Location = new Point(8, Sor(5)), Size = new Size(440, 200), AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            GridView08.Columns.AddRange(SOR_08 = Oszlop("SOR_08", "Sor"), LEVONT_08 = Oszlop("LEVONT_08", "Levont"), BEHAJTANDO_08 = Oszlop("BEHAJTANDO_08", "Behajtandó"));
            SOR_08.ReadOnly = true;
            AdoelszamolasPage.Controls.Add(GridView08);
            N08_OsszLevontCalcBox = Elhelyez(AdoelszamolasPage, new CalcBox { ReadOnly = true }, "N08_OsszLevontCalcBox", 240, Sor(12.5), 100);
            N08_OsszBehajtCalcBox = Elhelyez(AdoelszamolasPage, new CalcBox { ReadOnly = true }, "N08_OsszBehajtCalcBox", 345, Sor(12.5), 100);
            Cimke(AdoelszamolasPage, "Összesen:", 160, Sor(12.5) + 3);
            N08_MegElszLevontCalcBox = Mezo(AdoelszamolasPage, "Még elszámolandó:", new CalcBox { ReadOnly = true }, "N08_MegElszLevontCalcBox", 13.5, 120);
            K37HelyesbitChBox = Elhelyez(AdoelszamolasPage, new ChooseBox(), "K37HelyesbitChBox", 600, 8, 24);
            Cimke(AdoelszamolasPage, "K37 helyesbítés (I/N), összeg:", 460, 11);
            K37OsszegCalcBox = Elhelyez(AdoelszamolasPage, new CalcBox(), "K37OsszegCalcBox", 630, 8, 120);
            K71HelyesbitChBox = Elhelyez(AdoelszamolasPage, new ChooseBox(), "K71HelyesbitChBox", 600, 40, 24);
            Cimke(AdoelszamolasPage, "K71 helyesbítés (I/N):", 460, 43);
            K71GridView = new GridViewControl { Name = "K71GridView", Location = new Point(460, 70), Size = new Size(500, 110), AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            K71GridView.Columns.AddRange(K71_KOD = Oszlop("K71_KOD", "Kód"), K71_NEV = Oszlop("K71_NEV", "Név"), K71_NEVERTEK = Oszlop("K71_NEVERTEK", "Névérték"), K71_KOVETOEN = Oszlop("K71_KOVETOEN", "Követően"));
            K71GridView.Columns.Add(K71_ATALAKIT = new DataGridViewCheckBoxColumn { Name = "K71_ATALAKIT", HeaderText = "Átalakít" });
            AdoelszamolasPage.Controls.Add(K71GridView);
            K91HelyesbitChBox = Elhelyez(AdoelszamolasPage, new ChooseBox(), "K91HelyesbitChBox", 600, 190, 24);
            Cimke(AdoelszamolasPage, "K91 helyesbítés (I/N):", 460, 193);
            K91JogviszonyListaControl = Elhelyez(AdoelszamolasPage, new ListaUserControl(), "K91JogviszonyListaControl", 640, 190, 250);
            K91GridView = new GridViewControl { Name = "K91GridView", Location = new Point(460, 220), Size = new Size(500, 130), AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            K91GridView.Columns.AddRange(K91_SOR = Oszlop("K91_SOR", "Sor"), K91_60MFT = Oszlop("K91_60MFT", "60 M Ft"), K91_125MFT = Oszlop("K91_125MFT", "125 M Ft"));
            K91_SOR.ReadOnly = true;
            AdoelszamolasPage.Controls.Add(K91GridView);

            okButton = Gomb("okButton", "OK", 892);
            megseButton = Gomb("megseButton", "Mégse", 786);
            TorlesButton = Gomb("TorlesButton", "Újraszámolás", 8);
            PageNextButton = Gomb("PageNextButton", "Következő lap", 114);

            // Események
            tabControl.SelectedIndexChanged += new System.EventHandler(tabControl_SelectedIndexChanged);
            AdatokGridView.CellValidated += new DataGridViewCellEventHandler(AdatokGridView_CellValidated);
            AdatokGridView.CellEndEdit += new DataGridViewCellEventHandler(AdatokGridView_CellEndEdit);
            AdatokGridView.DataError += new DataGridViewDataErrorEventHandler(GridView_DataError);
            GridView08.CellValidated += new DataGridViewCellEventHandler(GridView08_CellValidated);
            GridView08.DataError += new DataGridViewDataErrorEventHandler(GridView_DataError);
            ElsoHazasokGridView.CellValidating += new DataGridViewCellValidatingEventHandler(ElsoHazasGridView_CellValidating);
            ElsoHazasokGridView.DataError += new DataGridViewDataErrorEventHandler(GridView_DataError);
            K71GridView.DataError += new DataGridViewDataErrorEventHandler(GridView_DataError);
            K91GridView.DataError += new DataGridViewDataErrorEventHandler(GridView_DataError);
            MunkaltatoiElszamolasChBox.Validating += new System.ComponentModel.CancelEventHandler(MunkaltatoiElszamolasChBox_Validating);
            VanOnkentesPenztarChBox.TextChanged += new System.EventHandler(VanOnkentesPenztarChBox_TextChanged);
            VanMegszuntNyugdijpChBox.TextChanged += new System.EventHandler(VanMegszuntNyugdijpChBox_TextChanged);
            VanNyugbiztSzerzChBox.TextChanged += new System.EventHandler(VanNyugbiztSzerzChBox_TextChanged);
            MgOstermeloChBox.TextChanged += new System.EventHandler(MgOstermeloChBox_TextChanged);
            M29_onk_befiz_20_CalcBox.Validated += new System.EventHandler(M29_OnkentesPenztar_CalcBox_Validated);
            M29_onk_egbizt_befiz_20_CalcBox.Validated += new System.EventHandler(M29_OnkentesPenztar_CalcBox_Validated);
            M29_onk_egbizt_lekot_10_CalcBox.Validated += new System.EventHandler(M29_OnkentesPenztar_CalcBox_Validated);
            M29_onk_egbizt_prev_10_CalcBox.Validated += new System.EventHandler(M29_OnkentesPenztar_CalcBox_Validated);
            M29_onk_biztpenzt_egyut_osszeg_CalcBox.TextChanged += new System.EventHandler(M29_onk_biztpenzt_egyut_osszeg_CalcBox_TextChanged);
            M29_onk_osszevont_adoalap_osszeg_CalcBox.TextChanged += new System.EventHandler(M29_onk_osszevont_adoalap_osszeg_CalcBox_TextChanged);
            M29_nyugmegsz_kifizeztes_CalcBox.Validated += new System.EventHandler(M29_nyugmegsz_kifizeztes_CalcBox_Validated);
            M29_nyugszerz_befiz20_CalcBox.Validated += new System.EventHandler(M29_nyugszerz_befiz20_CalcBox_Validated);
            M29_SzemelyiKedvCalcBox.Leave += new System.EventHandler(M29_SzemelyiKedvCalcBox_Leave);
            M29_ElsoHazasKedvCalcBox.Enter += new System.EventHandler(M29_ElsoHazasKedvCalcBox_Enter);
            foreach (var adoszam in new[] { M29_onk_penztarAdoszam_TextBox, M29_nyugmegsz_PenztarAdoszam_TextBox, M29_nyugszerz_penztarAdoszam_TextBox })
            {
                adoszam.Validating += new System.ComponentModel.CancelEventHandler(PenztarAdoszam_TextBox_Validating);
            }
            foreach (var szamlaszam in new[] { M29_onk_penztarSzmalaszam_TextBox, M29_nyugmegsz_PenztarSzmalaszam_TextBox, M29_nyugszerz_penztarSzmalaszam_TextBox, M29_nyugszerz_adozoSzmalaszam_TextBox })
            {
                szamlaszam.Validating += new System.ComponentModel.CancelEventHandler(Szamlaszam_TextBox_Validating);
            }
            foreach (var adoazon in new[] { CsKedvMegosztAdoazon1TextBox, CsKedvMegosztAdoazon2TextBox, HTAdoazonTextBox })
            {
                adoazon.Validating += new System.ComponentModel.CancelEventHandler(AdoazonTextBox_Validating);
            }
            okButton.Click += new System.EventHandler(okButton_Click);
            megseButton.Click += new System.EventHandler(megseButton_Click);
            TorlesButton.Click += new System.EventHandler(TorlesButton_Click);
            PageNextButton.Click += new System.EventHandler(PageNextButton_Click);
            MegjelentEvent += new MegjelentEventHandler(SZJAAdatszolgaltatasAdatlapForm_MegjelentEvent);

            ClientSize = new Size(1000, 652);
            Controls.Add(tabControl);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "SZJAAdatszolgaltatasAdatlapForm";
            Text = "SZJA adatszolgáltatás adatlap";
        }

        private static int Sor(double sor)
        {
            return 8 + (int)(sor * 30);
        }

        private TabPage Lap(string nev, string szoveg)
        {
            var lap = new TabPage(szoveg) { Name = nev, AutoScroll = true };
            tabControl.TabPages.Add(lap);
            return lap;
        }

        private static void Cimke(Control szulo, string szoveg, int x, int y)
        {
            szulo.Controls.Add(new Label { Text = szoveg, AutoSize = true, Location = new Point(x, y) });
        }

        private static T Elhelyez<T>(Control szulo, T mezo, string nev, int x, int y, int szelesseg) where T : Control
        {
            mezo.Name = nev;
            mezo.Location = new Point(x, y);
            mezo.Width = szelesseg;
            szulo.Controls.Add(mezo);
            return mezo;
        }

        /// <summary>
        /// Címkés mező a lap sor-adik sorában
        /// </summary>
        private static T Mezo<T>(Control szulo, string cimke, T mezo, string nev, double sor, int szelesseg) where T : Control
        {
            Cimke(szulo, cimke, 8, Sor(sor) + 3);
            return Elhelyez(szulo, mezo, nev, 290, Sor(sor), szelesseg);
        }

        private static DataGridViewTextBoxColumn Oszlop(string nev, string fejlec)
        {
            return new DataGridViewTextBoxColumn { Name = nev, HeaderText = fejlec, SortMode = DataGridViewColumnSortMode.NotSortable };
        }

        private Button Gomb(string nev, string szoveg, int x)
        {
            var gomb = new Button { Name = nev, Text = szoveg, Location = new Point(x, 616), Size = new Size(100, 28) };
            Controls.Add(gomb);
            return gomb;
        }
    }
}
