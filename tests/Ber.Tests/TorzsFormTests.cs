/*
 * Opens the employment relationship and person editing forms on a freshly built database and
 * drives them through their controls. The constructor seeds one company, one person and two
 * relationships and keeps their generated keys. Because xUnit creates a new class instance for
 * every test, each test starts from its own database file. Uzenet answers the message boxes the
 * forms raise while a button click runs. Ujranyit rebuilds the context, so the asserts after a
 * form closes see only what was saved.
 */
namespace Ber.Tests
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class TorzsFormTests
    {
        /// <summary>
        /// Keys assigned on SaveChanges, used to load the same rows again after the context is
        /// rebuilt.
        /// </summary>
        private int jogazon;
        private int szemelyaz;

        public TorzsFormTests()
        {
            TesztAdatbazis.UjAdatbazis();
            var db = Adatbazis.DB.DbForintBer;
            var ceg = new VALLAL { VAzon = TesztAdatbazis.CegVAzon, VNEV = "Teszt Kft.", AdofizetesModja = 2 };
            db.AddObject("VALLAL", ceg);
            ceg.KTGHELY.Add(new KTGHELY { VAzon = ceg.VAzon, Kod = "K1", KTGNEV = "Iroda" });
            var szemely = new SZEMELY { VEZNEV = "Kiss", UTONEV = "Anna", HazasTTipus = "1", HazasTVezeteknev = "Kiss", HazasTUtonev = "Béla" };
            ceg.SZEMELY.Add(szemely);
            szemely.Vegzettseg.Add(new Vegzettseg { Megnevezes = "Érettségi" });
            szemely.ELTARTOTT.Add(new ELTARTOTT { VNEV = "Kiss", KNEV = "Petra" });
            // The relationship under test: ELTERO true shows as "X", KILEPOK 3 and FEORSZAM 2512
            // preselect the lists, and no KILEPES is set.
            var jogviszony = new JOGVISZONY { FoglalkozasJellege = "5", BELEPES = new DateTime(2015, 6, 1), HAVIBER = 300000, FEORSZAM = "2512", KILEPOK = 3, ELTERO = true, ALAPSZAB = 20 };
            szemely.JOGVISZONY.Add(jogviszony);
            // A second relationship of type "2", so the person already holds one of that type when
            // the demo test changes the first.
            szemely.JOGVISZONY.Add(new JOGVISZONY { FoglalkozasJellege = "2", BELEPES = new DateTime(2014, 1, 1) });
            db.SaveChanges();
            // The keys are read only after SaveChanges, once the database has assigned them.
            jogazon = jogviszony.JOGAZON;
            szemelyaz = szemely.SZEMELYAZ;
            Ujranyit();
        }

        static void Ujranyit()
        {
            Adatbazis.DB.AdatbazisContextFelepitese(ref Adatbazis.DB.DbForintBer);
            Adatbazis.DB.AktualisVallalatBeallitasa(TesztAdatbazis.CegVAzon, true);
        }

        JOGVISZONY Jogviszony()
        {
            // Queries the current context, so after Ujranyit it returns the stored row and not an
            // object a form has changed.
            return Adatbazis.DB.DbForintBer.JOGVISZONY.Single(j => j.JOGAZON == jogazon);
        }

        static T Vezerlo<T>(Control ablak, string nev) where T : Control
        {
            // Searches nested controls too; Single throws if the name is missing or matches more
            // than one control.
            return (T)ablak.Controls.Find(nev, true).Single();
        }

        /// <summary>
        /// Lefuttatja a műveletet; a közben feljövő üzenetablakot a válasszal bezárja, és visszaadja a szövegét
        /// </summary>
        static string Uzenet(Action muvelet, DialogResult valasz = DialogResult.OK)
        {
            string uzenet = null;
            // Runs on Application.Idle, which fires while the modal message box's loop waits for
            // input, so the box is found, its text kept and the box closed with the given answer.
            EventHandler bezar = (s, e) =>
            {
                var ablak = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "MsgBox");
                if (ablak != null)
                {
                    uzenet = ablak.Controls["uzenetLabel"].Text;
                    ablak.DialogResult = valasz;
                }
            };
            Application.Idle += bezar;
            try
            {
                muvelet();
            }
            finally
            {
                // Removed in finally, so a failing action cannot leave the handler answering boxes
                // in later tests.
                Application.Idle -= bezar;
            }
            // Null means no box appeared; with several boxes, the text of the last one is
            // returned.
            return uzenet;
        }

        [Fact]
        public void JogviszonyMegnyilikEsMentiAzErtekeket()
        {
            using (var form = new JogviszonyTorzsForm(Jogviszony()))
            {
                form.Show();
                // Loading check: the stored values appear in the controls, with the date formatted
                // as yyyy.MM.dd and ELTERO true shown as "X".
                Assert.Equal(300000m, Vezerlo<CalcBox>(form, "haviberTextBox").ValueDecimal);
                Assert.Equal("2512", Vezerlo<ListaUserControl>(form, "fEORListaControl").KivalasztottAzon);
                Assert.Equal("3", Vezerlo<ListaUserControl>(form, "kilepOkListaControl").KivalasztottAzon);
                Assert.Equal("2015.06.01", Vezerlo<MaskedTextBox>(form, "belepDatumTextBox").Text);
                Assert.Equal("X", Vezerlo<ChooseBox>(form, "eltMunkrnTextBox").Text);
                Vezerlo<TextBox>(form, "munkaKorTextBox").Text = "Könyvelő";
                Vezerlo<MaskedTextBox>(form, "kilepDatumTextBox").Text = "2016.03.31";
                Vezerlo<ListaUserControl>(form, "kilepOkListaControl").KivalasztottAzon = "8";
                Vezerlo<ListaUserControl>(form, "kltsHelyListaControl").KivalasztottAzon = "K1";
                Vezerlo<CalcBox>(form, "szabAlapTextBox").Text = "25";
                Vezerlo<ChooseBox>(form, "rehabChooseBox").Text = "I";
                // Clearing the "X" is expected to save ELTERO as false.
                Vezerlo<ChooseBox>(form, "eltMunkrnTextBox").Text = "";
                // Code "1" in the HONAP3 column of the first dependent row should be saved as a
                // JOGEltartott entry for month 3.
                Vezerlo<DataGridView>(form, "eltartottakGridView").Rows[0].Cells["HONAP3"].Value = "1";
                // A valid save shows no message and closes the form, which disposes it.
                Assert.Null(Uzenet(Vezerlo<Button>(form, "okButton").PerformClick));
                Assert.True(form.IsDisposed);
            }
            Ujranyit();
            var mentett = Jogviszony();
            Assert.Equal("Könyvelő", mentett.MUNKAKOR);
            Assert.Equal(new DateTime(2016, 3, 31), mentett.KILEPES);
            Assert.Equal(new DateTime(2015, 6, 1), mentett.BELEPES);
            Assert.Equal(8, mentett.KILEPOK);
            // The list picked cost centre code K1, so the saved relationship points to the cost
            // centre named Iroda.
            Assert.Equal("Iroda", mentett.KTGHELY1.KTGNEV);
            Assert.Equal((short)25, mentett.ALAPSZAB);
            Assert.Equal(300000m, mentett.HAVIBER);
            Assert.True(mentett.REHAB);
            Assert.False(mentett.ELTERO);
            // A nem őstermelő jogviszony negyedéve üres marad.
            Assert.Null(mentett.OstermeloMagasJarNegyedev);
            Assert.Equal("1", mentett.JOGEltartott.Single(e => e.Honap == 3).Tipus);
        }

        [Fact]
        public void JogviszonyUresVagyHibasSzamotNemMent()
        {
            // An empty value and 40000 are both rejected; each round opens a new form on freshly
            // loaded data.
            foreach (string szam in new[] { "", "40000" })
            {
                using (var form = new JogviszonyTorzsForm(Jogviszony()))
                {
                    form.Show();
                    Vezerlo<TextBox>(form, "munkaKorTextBox").Text = "Könyvelő";
                    Vezerlo<CalcBox>(form, "szabElozoTextBox").Text = szam;
                    // The error message keeps the form open. After reloading, MUNKAKOR is still
                    // null, so the other edit made in the same form was not saved either.
                    Assert.StartsWith("Hiba a mentés közben:", Uzenet(Vezerlo<Button>(form, "okButton").PerformClick));
                    Assert.False(form.IsDisposed);
                }
                Ujranyit();
                Assert.Null(Jogviszony().MUNKAKOR);
            }
        }

        [Fact]
        public void JogviszonyIsmeretlenEltartottiKodotNemMent()
        {
            using (var form = new JogviszonyTorzsForm(Jogviszony()))
            {
                form.Show();
                // An unknown dependent code 7 shows no message, yet the form stays open and no
                // dependent entry is saved.
                Vezerlo<DataGridView>(form, "eltartottakGridView").Rows[0].Cells["HONAP4"].Value = "7";
                Assert.Null(Uzenet(Vezerlo<Button>(form, "okButton").PerformClick));
                Assert.False(form.IsDisposed);
            }
            Ujranyit();
            Assert.Empty(Jogviszony().JOGEltartott);
        }

        [Fact]
        public void DemoVerziobanJellegenkentEgyJogviszony()
        {
            // The message checked below is a demo-mode message, so the test first requires Demo to
            // be set.
            Assert.True(Globalis.Tulajdonos.Demo);
            using (var form = new JogviszonyTorzsForm(Jogviszony()))
            {
                form.Show();
                Vezerlo<ListaUserControl>(form, "foglJellListaControl").KivalasztottAzon = Allando.FoglalkoztatasJellege.Alkalmazott2;
                Assert.Equal("Demó verzióban minden jellegű jogviszonyból csak egyet lehet felvinni!", Uzenet(Vezerlo<Button>(form, "okButton").PerformClick));
            }
            Ujranyit();
            // The rejected change leaves the stored type at "5".
            Assert.Equal("5", Jogviszony().FoglalkozasJellege);
        }

        [Fact]
        public void SzemelyHazastarsVegzettsegCsatolmanyEmail()
        {
            var szemely = Adatbazis.DB.DbForintBer.SZEMELY.Single(sz => sz.SZEMELYAZ == szemelyaz);
            using (var form = new SzemelyTorzsForm(szemely))
            {
                form.Show();
                var hazastars = Vezerlo<TextBox>(form, "haztKerNevTextBox");
                // HazasTTipus "1" shows the spouse name box, filled from HazasTUtonev.
                Assert.True(hazastars.Visible);
                Assert.Equal("Béla", hazastars.Text);
                Vezerlo<ListaUserControl>(form, "haztTipusLista").KivalasztottAzon = Allando.HazastarsTipus.Nincs0;
                // After validation, the type change hides and clears the box.
                form.ValidateChildren();
                Assert.False(hazastars.Visible);
                Assert.Equal("", hazastars.Text);

                var vegzettsegek = Vezerlo<DataGridView>(form, "VegzettsegGridView");
                Assert.Equal("Érettségi", vegzettsegek.Rows[0].Cells[0].Value);
                vegzettsegek.CurrentCell = vegzettsegek.Rows[0].Cells[0];
                // Deleting asks for confirmation, answered Yes; a new row is then added and filled
                // in.
                Assert.Equal("Biztos hogy törli a kiválasztott végzettséget?", Uzenet(Vezerlo<Button>(form, "VegzettsegTorlesButton").PerformClick, DialogResult.Yes));
                Vezerlo<Button>(form, "VegzettsegUjButton").PerformClick();
                vegzettsegek.CurrentCell.Value = "Közgazdász";
                var csatolmanyok = Vezerlo<DataGridView>(form, "CsatolmanyokDataGridView");
                Vezerlo<Button>(form, "CsatUjButton").PerformClick();
                csatolmanyok.CurrentCell.Value = "/tmp/szerzodes.pdf";
                Vezerlo<Button>(form, "CsatUjButton").PerformClick();
                csatolmanyok.CurrentCell.Value = "/tmp/torlendo.pdf";
                // Selects the second attachment, so the delete removes it and leaves only the
                // first.
                csatolmanyok.CurrentCell = csatolmanyok.Rows[1].Cells[0];
                Uzenet(Vezerlo<Button>(form, "CsatTorlesButton").PerformClick, DialogResult.Yes);
                Assert.Equal(1, csatolmanyok.Rows.Count);

                var email = Vezerlo<TextBox>(form, "emailTextBox");
                // The error text sits in the base OsForm's private errorProviderAll, which is
                // reachable here only through reflection.
                var hibajelzo = (ErrorProvider)typeof(OsForm).GetField("errorProviderAll", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                email.Text = "kiss.anna";
                // An invalid address sets an error on the box and keeps the form open; a valid one
                // clears the error and closes the form.
                Vezerlo<Button>(form, "okButton").PerformClick();
                Assert.Equal("Nem megfelelő e-mail cím formátum! (xxx@yyy.zzz)", hibajelzo.GetError(email));
                Assert.False(form.IsDisposed);
                email.Text = "kiss.anna@pelda.hu";
                Vezerlo<Button>(form, "okButton").PerformClick();
                Assert.Equal("", hibajelzo.GetError(email));
                Assert.True(form.IsDisposed);
            }
            Ujranyit();
            var mentett = Adatbazis.DB.DbForintBer.SZEMELY.Single(sz => sz.SZEMELYAZ == szemelyaz);
            Assert.Equal("kiss.anna@pelda.hu", mentett.EMAIL);
            // The reloaded person matches the edits: spouse type "0", cleared given name, only the
            // new education and only the kept attachment.
            Assert.Equal("0", mentett.HazasTTipus);
            Assert.Equal("", mentett.HazasTUtonev);
            Assert.Equal(new[] { "Közgazdász" }, mentett.Vegzettseg.Select(v => v.Megnevezes));
            Assert.Equal(new[] { "/tmp/szerzodes.pdf" }, mentett.Csatolmany.Select(c => c.FileNev));
        }
    }
}
