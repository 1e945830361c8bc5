/*
 * Main window: choosing a company switches the database's current company and reloads the three
 * charts, and choosing a month sets the global current month. Most menu handlers read that company
 * and month from Globalis to build a report, a form or a dialog. Small dialogs built in code
 * (MentesiMappa, MentendoCegek, ListaAblak, Kivalasztas, Valasztas) are shared by the handlers and
 * return null or default on cancel. After saving, and after the company card report, the current
 * company is set again from the combo box; saving also rebuilds the database context first.
 */
namespace Ber
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Ber.Grafikon;
    using ClassExtensions;
    using Velsavex;
    using Ber.CustomControls.AtutalasiMegbizasControl;

    /// <summary>
    /// A főablak: cég és hónap választása, a grafikonok és a menü
    /// </summary>
    public partial class FoForm : Form
    {
        /// <summary>
        /// Reloaded through Betolt each time the selected company changes.
        /// </summary>
        private readonly GrafikonAlap[] grafikonok;

        public FoForm()
        {
            InitializeComponent();
            grafikonok = new GrafikonAlap[] { new GrafikonSzamfejtettLetszam(), new GrafikonKilepokAranya(), new GrafikonMunkaeroForgalom() };
            grafikonPanel.Controls.AddRange(grafikonok);
            // Items are boxed ints 1–12, so selecting AktualisHonapInt matches by value.
            honapComboBox.Items.AddRange(Enumerable.Range(1, 12).Select(h => (object)h).ToArray());
            honapComboBox.SelectedItem = Globalis.AktualisHonapInt;
            // Display and value members are set before the data source so items show names and
            // SelectedValue yields VAzon.
            vallalatComboBox.DisplayMember = "VNEV";
            vallalatComboBox.ValueMember = "VAzon";
            vallalatComboBox.DataSource = Adatbazis.DB.DbForintBer.VALLAL.OrderBy(v => v.VNEV).ToList();
        }

        private void vallalatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Null when nothing is selected; "" is then passed as the company id.
            var vallalat = vallalatComboBox.SelectedItem as VALLAL;
            Adatbazis.DB.AktualisVallalatBeallitasa(vallalat == null ? "" : vallalat.VAzon, true);
            if (vallalat != null)
            {
                // Special messages only appear when a real company is selected.
                SpecialisUzenetek.Uzenetek();
            }
            foreach (var grafikon in grafikonok)
            {
                grafikon.Betolt();
            }
        }

        private void honapComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the global month changes; charts are not reloaded here.
            Globalis.AktualisHonapInt = (int)honapComboBox.SelectedItem;
        }

        private void cegTorzsKartonMenuItem_Click(object sender, EventArgs e)
        {
            new CegTorzsKarton(Globalis.AktualisVAzon).Megjelenit();
            // A riport a végén törli a kiválasztott céget; a főablakban a választott marad
            Adatbazis.DB.AktualisVallalatBeallitasa((string)vallalatComboBox.SelectedValue, true);
        }

        /// <summary>
        /// A törzskarton almenüje: a kiválasztott cég jogviszonyai
        /// </summary>
        private void riportokMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Rebuilt on every opening so the submenu follows the currently selected company.
            torzsKartonMenuItem.DropDownItems.Clear();
            foreach (var jogviszony in Adatbazis.DB.Szemelyek(false).SelectMany(sz => sz.JOGVISZONY).OrderBy(j => j.SZEMELY.VEZNEV))
            {
                // Per-iteration copy so each click lambda captures its own record.
                var jogv = jogviszony;
                torzsKartonMenuItem.DropDownItems.Add(Segedeszkoz.TeljesNev(jogv.SZEMELY, Segedeszkoz.NevTipus.Mostani) + " (" + jogv.BELEPES.toStringSpecHu() + ")",
                    null, (s, a) => new TorzsKarton(jogv).Megjelenit());
            }
        }

        /// <summary>
        /// Az SZJA adatlap almenüje: a kiválasztott cég személyei
        /// </summary>
        private void torzsadatokMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Rebuilt on each opening, like the card submenu.
            szjaAdatlapMenuItem.DropDownItems.Clear();
            foreach (var szemely in Adatbazis.DB.Szemelyek(false).OrderBy(sz => sz.VEZNEV).ThenBy(sz => sz.UTONEV))
            {
                // Per-iteration copy for the lambda, as above.
                var sz = szemely;
                szjaAdatlapMenuItem.DropDownItems.Add(Segedeszkoz.TeljesNev(sz, Segedeszkoz.NevTipus.Mostani), null, (s, a) => new SZJAAdatszolgaltatasAdatlapForm(sz).ShowDialog(this));
            }
        }

        private void egyszFoglListaMenuItem_Click(object sender, EventArgs e)
        {
            // Simplified-employment records whose entry date is not after the current payroll
            // date.
            new BejelentesEgyszFoglLista(Adatbazis.DB.Jogviszonyok(Szamfejtes.Tipus.Egyszerusitett, true)
                .Where(j => j.BELEPES <= Globalis.AktualisSzamfejtesiDatum).ToList()).Megjelenit();
        }

        private void tbKifizetohelyiElszamolasMenuItem_Click(object sender, EventArgs e)
        {
            new TBKifizetohelyiElszamolasRiport().Megjelenit();
        }

        private void gyorsMentesMenuItem_Click(object sender, EventArgs e)
        {
            string celMappa = MentesiMappa("A mentés helye");
            if (celMappa != null)
            {
                // Quick save gets an empty company list.
                MentesEredmenye(new Mentes(celMappa, new List<string>()).GyorsMentes());
            }
        }

        private void mentesMenuItem_Click(object sender, EventArgs e)
        {
            // Null when the company dialog is cancelled; then no folder is asked and nothing is
            // saved.
            List<string> vallalatok = MentendoCegek();
            string celMappa = vallalatok == null ? null : MentesiMappa("A mentés helye");
            if (celMappa != null)
            {
                MentesEredmenye(new Mentes(celMappa, vallalatok).Ment());
            }
        }

        /// <summary>
        /// Returns the chosen path, or null on cancel.
        /// </summary>
        private string MentesiMappa(string leiras, string kezdoMappa = "")
        {
            using (var dialog = new FolderBrowserDialog { Description = leiras, SelectedPath = kezdoMappa })
            {
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.SelectedPath : null;
            }
        }

        private List<string> MentendoCegek()
        {
            using (var ablak = new Form { Text = "Mentendő cégek", StartPosition = FormStartPosition.CenterParent })
            {
                var cegek = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "VNEV" };
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                foreach (var vallalat in Adatbazis.DB.DbForintBer.VALLAL.OrderBy(v => v.VNEV))
                {
                    // The current company starts checked.
                    cegek.Items.Add(vallalat, vallalat.VAzon == Globalis.AktualisVAzon);
                }
                ablak.Controls.Add(cegek);
                ablak.Controls.Add(ok);
                ablak.AcceptButton = ok;
                // Checked companies' VAzon list, which can be empty if OK is pressed with none
                // checked.
                return ablak.ShowDialog(this) == DialogResult.OK ? cegek.CheckedItems.Cast<VALLAL>().Select(v => v.VAzon).ToList() : null;
            }
        }

        /// <summary>
        /// A mentés hibaüzenete; utána az adatbázis újra megnyílik, mert a mentés lezárja vagy sorokat választ le róla
        /// </summary>
        private void MentesEredmenye(string uzenet)
        {
            // An empty message means nothing to show; the database is rebuilt either way.
            if (uzenet != "")
            {
                MessageBox.Show(this, uzenet, "Mentés");
            }
            Adatbazis.DB.DbForintBer.Dispose();
            // Passed by ref so the shared context field is replaced; the company is then set again
            // from the combo box.
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            Adatbazis.DB.AktualisVallalatBeallitasa((string)vallalatComboBox.SelectedValue, true);
        }

        private void elektronikusUtalasMenuItem_Click(object sender, EventArgs e)
        {
            // The transfers are first listed read-only; the transfer dialog opens only if this
            // list is closed with OK.
            var atutalandok = AtutalandoElem.HaviAtutalasok();
            var racs = new DataGridView { Name = "atutalasokGridView", DataSource = atutalandok, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
            // Columns are sized after binding, when the data is present.
            racs.DataBindingComplete += (s, ev) => racs.AutoResizeColumns();
            if (!ListaAblak("atutalasokForm", "A hónap átutalásai", racs))
            {
                return;
            }
            using (var utalas = new ElektronikusUtalasForm(atutalandok))
            {
                utalas.ShowDialog(this);
            }
        }

        private void evzarAtvetelMenuItem_Click(object sender, EventArgs e)
        {
            using (var form = new AtvetelEVZARbolForm())
                form.ShowDialog(this);
        }

        private void dos2015AtvetelMenuItem_Click(object sender, EventArgs e)
        {
            using (var form = new UgyfelekAtveteleDosbol2015Form())
                form.ShowDialog(this);
        }

        private void dos2016AtvetelMenuItem_Click(object sender, EventArgs e)
        {
            using (var form = new UgyfelekAtveteleDosbol2016Form())
                form.ShowDialog(this);
        }

        /// <summary>
        /// Új cég egy 1608-as bevallásból: a fájl, a személyek és az új cég azonosítója a felhasználótól; mentés után a
        /// figyelmeztetések, és az új cég lesz a kiválasztott
        /// </summary>
        private void nyomtatvany1608ImportMenuItem_Click(object sender, EventArgs e)
        {
            // The file name is set from the dialog before Megnyit reads it.
            var import = new Nyomtatvany1608Import(null);
            using (var dialog = new OpenFileDialog { Title = "1608-as bevallás (ÁNYK XML)", Filter = "ÁNYK XML (*.xml)|*.xml|Minden fájl|*.*" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                import.FileNev = dialog.FileName;
            }
            string cegNev, azonosito;
            // If opening fails, the handler stops with no message of its own.
            if (!import.Megnyit(out cegNev, out azonosito))
            {
                return;
            }
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            var szemelyek = new CheckedListBox { Name = "szemelyekListBox", Width = 560, Height = 300, CheckOnClick = true, DisplayMember = "Value", ValueMember = "Key" };
            foreach (var adozo in import.AdozoLista())
            {
                // Every person starts checked; the key is the tax id that Atvesz later receives.
                szemelyek.Items.Add(new KeyValuePair<string, string>(adozo.Adoazonosito, adozo.Nev + "   " + adozo.Adoazonosito + "   TAJ: " + adozo.TAJ + "   " + adozo.SzuletesiIdo), true);
            }
            var vazon = new TextBox { Name = "vazonTextBox", Width = 120 };
            var ok = new Button { Text = "Átvétel", DialogResult = DialogResult.OK };
            panel.Controls.AddRange(new Control[] { new Label { Text = cegNev + " (" + azonosito + ")", AutoSize = true }, szemelyek,
                new Label { Text = "Az új cég azonosítója:", AutoSize = true }, vazon, ok });
            using (var ablak = new Form { Name = "atvetel1608Form", Text = "Átvétel 1608-as bevallásból", Width = 600, Height = 480, AcceptButton = ok, StartPosition = FormStartPosition.CenterParent })
            {
                ablak.Controls.Add(panel);
                if (ablak.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }
            // The new id must be non-empty and unused; otherwise the whole import is dropped and
            // must be restarted.
            if (vazon.Text == "" || Adatbazis.DB.DbForintBer.VALLAL.Any(v => v.VAzon == vazon.Text))
            {
                MsgBox.Hiba("Az új cég azonosítója üres, vagy már van ilyen cég!", "Átvétel");
                return;
            }
            VALLAL vallalat = import.Atvesz(szemelyek.CheckedItems.Cast<KeyValuePair<string, string>>().Select(k => k.Key).ToList(), vazon.Text);
            // Saved before the warnings are shown, so they concern stored data.
            Adatbazis.DB.SaveDB(true, true);
            if (import.hibaLista.Count > 0)
            {
                ListaAblak("hibaListaForm", "Ellenőrizendő beállítások", new ListBox { DataSource = import.hibaLista });
            }
            // Rebinding makes the new company appear; selecting its VAzon then switches to it.
            vallalatComboBox.DataSource = Adatbazis.DB.DbForintBer.VALLAL.OrderBy(v => v.VNEV).ToList();
            vallalatComboBox.SelectedValue = vallalat.VAzon;
        }

        /// <summary>
        /// A lista egy ablakban, alatta OK gombbal; igaz, ha az OK-val zárták
        /// </summary>
        private bool ListaAblak(string nev, string cim, Control lista)
        {
            // The list fills the window, with OK below it.
            using (var ablak = new Form { Name = nev, Text = cim, Width = 700, Height = 300, StartPosition = FormStartPosition.CenterParent })
            {
                lista.Dock = DockStyle.Fill;
                ablak.Controls.Add(lista);
                ablak.Controls.Add(new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK });
                // Closing without OK returns false.
                return ablak.ShowDialog(this) == DialogResult.OK;
            }
        }

        /// <summary>
        /// Egy elem választása a listából; elvetésre az alapérték
        /// </summary>
        private T Kivalasztas<T>(string cim, IEnumerable<KeyValuePair<T, string>> elemek)
        {
            // Items are materialised; the key of the selected item is returned.
            var lista = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Value", ValueMember = "Key", DataSource = elemek.ToList() };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            using (var ablak = new Form { Text = cim, Width = 400, Height = 400, AcceptButton = ok, StartPosition = FormStartPosition.CenterParent })
            {
                ablak.Controls.Add(lista);
                ablak.Controls.Add(ok);
                // For reference types default(T) is null, which is why callers test for null.
                return ablak.ShowDialog(this) == DialogResult.OK && lista.SelectedValue != null ? (T)lista.SelectedValue : default(T);
            }
        }

        private IEnumerable<SZEMELY> CegSzemelyei()
        {
            // Sorted by the person's current full name.
            return Adatbazis.DB.Szemelyek(false).OrderBy(sz => Segedeszkoz.TeljesNev(sz, Segedeszkoz.NevTipus.Mostani));
        }

        private void szemelyTorzsMenuItem_Click(object sender, EventArgs e)
        {
            var szemely = Kivalasztas("Személy törzs", CegSzemelyei().Select(sz => new KeyValuePair<SZEMELY, string>(sz, Segedeszkoz.TeljesNev(sz, Segedeszkoz.NevTipus.Mostani))));
            if (szemely != null)
            {
                new SzemelyTorzsForm(szemely).Show(this);
            }
        }

        private void jogviszonyTorzsMenuItem_Click(object sender, EventArgs e)
        {
            var jogviszony = Kivalasztas("Jogviszony törzs", CegSzemelyei().SelectMany(sz => sz.JOGVISZONY).Select(j => new KeyValuePair<JOGVISZONY, string>(j,
                Segedeszkoz.TeljesNev(j.SZEMELY, Segedeszkoz.NevTipus.Mostani) + " (" + new Allando.FoglalkoztatasJellege().KeresSzoveg(j.FoglalkozasJellege) + ", " + j.BELEPES.toStringSpecHu() + ")")));
            if (jogviszony != null)
            {
                new JogviszonyTorzsForm(jogviszony).Show(this);
            }
        }

        private void kilepesMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Választások egy ablakban: egy jelölőnégyzet kérdésenként, és ha kell, a szűrt költséghelyek kódjai vesszővel;
        /// elvetésre null
        /// </summary>
        private bool[] Valasztas(string cim, bool koltseghelyKodok, out List<string> szurtKodok, params string[] kerdesek)
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            // One checkbox per question, kept in order; the result array follows it, so for
            // ("Éves", "Költséghelyenként") v[0] is yearly and v[1] is per cost centre.
            var jelolok = kerdesek.Select(k => new CheckBox { Text = k, AutoSize = true }).ToArray();
            panel.Controls.AddRange(jelolok);
            var kodok = new TextBox { Width = 300 };
            if (koltseghelyKodok)
            {
                panel.Controls.Add(new Label { Text = "Csak ezek a költséghelyek (kódok vesszővel, üresen mind):", AutoSize = true });
                panel.Controls.Add(kodok);
            }
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            panel.Controls.Add(ok);
            // Height grows 30 per row: two questions plus the code field give 120 + 30 * 4 = 240.
            using (var ablak = new Form { Text = cim, Width = 420, Height = 120 + 30 * (kerdesek.Length + (koltseghelyKodok ? 2 : 0)), AcceptButton = ok, StartPosition = FormStartPosition.CenterParent })
            {
                ablak.Controls.Add(panel);
                // Set before the dialog so the out value is assigned on cancel too.
                szurtKodok = null;
                if (ablak.ShowDialog(this) != DialogResult.OK)
                {
                    return null;
                }
                // "01, 02,," gives ["01", "02"]; empty text gives an empty list, which means every
                // cost centre.
                szurtKodok = kodok.Text.Split(',').Select(k => k.Trim()).Where(k => k != "").ToList();
                return jelolok.Select(j => j.Checked).ToArray();
            }
        }

        private static void Megjelenit(RiportAlap riport, bool eves)
        {
            // The report period is yearly or monthly depending on the flag.
            riport.Idoszak = eves ? RiportAlap.RiportIdoszak.Eves : RiportAlap.RiportIdoszak.Havi;
            riport.Megjelenit();
        }

        private void berlapMenuItem_Click(object sender, EventArgs e)
        {
            // Payroll runs of the current month, both ends of the month range being the same
            // month.
            var szamfejtes = Kivalasztas("Bérlap: számfejtés", Adatbazis.DB.AktualisSzamfejtesek((short)Globalis.AktualisHonapInt, (short)Globalis.AktualisHonapInt, true, false)
                .Select(sz => new KeyValuePair<SZAMFEJT, string>(sz, sz.TeljesNev() + (sz.HOKOZI ? " (hóközi)" : ""))));
            if (szamfejtes == null)
            {
                return;
            }
            // The first payroll type whose job categories contain this run's FOGJEL; the enum
            // default if none does.
            var tipus = Enum.GetValues(typeof(Szamfejtes.Tipus)).Cast<Szamfejtes.Tipus>().FirstOrDefault(t => Szamfejtes.JellegekTipusbol(t).Contains(szamfejtes.FOGJEL));
            new BerlapRiport(szamfejtes.SZAMFAZON, tipus) { LatszikMKeret = true, LatszikSzocho = true }.Megjelenit();
        }

        private void kimutatasBerpotlekMenuItem_Click(object sender, EventArgs e)
        {
            List<string> szurtKodok;
            var v = Valasztas("Bérpótlékok", true, out szurtKodok, "Éves", "Költséghelyenként");
            if (v != null)
            {
                // Filtering is on only when codes were given; the report gets every supplement id
                // of the current company.
                Megjelenit(new KimutatasBerpotlekRiport(Globalis.AktualisHonapInt, Adatbazis.DB.DbForintBer.POTLEK.Where(p => p.VAzon == Globalis.AktualisVAzon).Select(p => p.POTAZON).ToList(), v[1], szurtKodok.Count > 0, szurtKodok), v[0]);
            }
        }

        private void kimutatasEgyebJuttatasMenuItem_Click(object sender, EventArgs e)
        {
            List<string> szurtKodok;
            var v = Valasztas("Egyéb juttatások", true, out szurtKodok, "Éves", "Aláírás helye", "Csak nem pénzbeni", "Költséghelyenként", "Költséghelyenként új lapra");
            if (v != null)
            {
                // v[1] is signature place, v[2] non-cash only, v[3] per cost centre and v[4] new
                // page per cost centre.
                Megjelenit(new KimutatasEgyebJuttatasRiport(Globalis.AktualisHonapInt, Adatbazis.DB.DbForintBer.EGYEBJUT.Where(j => j.VAzon == Globalis.AktualisVAzon).Select(j => j.EGYEBAZ).ToList(), v[1], v[2], v[3], szurtKodok.Count > 0, szurtKodok, v[4]), v[0]);
            }
        }

        private void kimutatasLevonasMenuItem_Click(object sender, EventArgs e)
        {
            List<string> szurtKodok;
            var v = Valasztas("Levonások", true, out szurtKodok, "Éves", "Költséghelyenként");
            if (v != null)
            {
                // Same pattern as supplements, using the company's deduction ids.
                Megjelenit(new KimutatasLevonasRiport(Globalis.AktualisHonapInt, Adatbazis.DB.DbForintBer.Levonas.Where(l => l.VAzon == Globalis.AktualisVAzon).Select(l => l.LEVAZON).ToList(), v[1], szurtKodok.Count > 0, szurtKodok), v[0]);
            }
        }

        private void kimutatasNemRendszMenuItem_Click(object sender, EventArgs e)
        {
            List<string> szurtKodok;
            var v = Valasztas("Nem rendszeres jövedelmek", true, out szurtKodok, "Éves", "Költséghelyenként");
            if (v != null)
            {
                // Same pattern, using the company's non-regular income ids.
                Megjelenit(new KimutatasNemRendszRiport(Globalis.AktualisHonapInt, Adatbazis.DB.DbForintBer.NemRend.Where(n => n.VAzon == Globalis.AktualisVAzon).Select(n => n.NEMRAZ).ToList(), v[1], szurtKodok.Count > 0, szurtKodok), v[0]);
            }
        }

        private void kivaKedvMenuItem_Click(object sender, EventArgs e)
        {
            List<string> szurtKodok;
            // A single question and no code field, so szurtKodok stays unused.
            var v = Valasztas("KIVA kedvezmény", false, out szurtKodok, "Költséghelyenként");
            if (v != null)
            {
                new KIVAKedvRiport(v[0]).Megjelenit();
            }
        }

        private void egyszFoglJovedelmeMenuItem_Click(object sender, EventArgs e)
        {
            List<string> szurtKodok;
            // v[0] chooses monthly over yearly, v[1] all over only those above the limit.
            var v = Valasztas("Egyszerűsített foglalkoztatottak jövedelme", false, out szurtKodok, "Havi (különben éves)", "Mind (különben csak a határ felettiek)");
            if (v != null)
            {
                new EgyszFoglJovedelmeRiport(v[0], v[1]).Megjelenit();
            }
        }

        private void szemelyekMenuItem_Click(object sender, EventArgs e)
        {
            new SzemelyekRiport().Megjelenit();
        }

        private void tbKifLetszamMenuItem_Click(object sender, EventArgs e)
        {
            new TBKifLetszamRiport().Megjelenit();
        }

        private void szabadsagOsszesitoMenuItem_Click(object sender, EventArgs e)
        {
            List<string> szurtKodok;
            // v[0] per cost centre, v[1] active only, v[2] new page per cost centre.
            var v = Valasztas("Szabadság összesítő", false, out szurtKodok, "Költséghelyenként", "Csak az aktívak", "Költséghelyenként új lapra");
            if (v != null)
            {
                new SzabadsagOsszesitoRiport(v[0], v[1], v[2]).Megjelenit();
            }
        }
    }
}
