namespace Ber
{
    partial class FoForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fajlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gyorsMentesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mentesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.elektronikusUtalasMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kilepesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.riportokMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cegTorzsKartonMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.torzsKartonMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.egyszFoglListaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbKifizetohelyiElszamolasMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.berlapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kimutatasBerpotlekMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kimutatasEgyebJuttatasMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kimutatasLevonasMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kimutatasNemRendszMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kivaKedvMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.egyszFoglJovedelmeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.szemelyekMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbKifLetszamMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.szabadsagOsszesitoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nyomtatvanyokMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nyomtatvany08MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nyomtatvanyT1041MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nyomtatvanyT1042MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tarifaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.torzsadatokMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.szemelyTorzsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jogviszonyTorzsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.szjaAdatlapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adatatvetelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.evzarAtvetelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dos2015AtvetelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dos2016AtvetelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nyomtatvany1608ImportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.valasztoPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.vallalatLabel = new System.Windows.Forms.Label();
            this.vallalatComboBox = new System.Windows.Forms.ComboBox();
            this.honapLabel = new System.Windows.Forms.Label();
            this.honapComboBox = new System.Windows.Forms.ComboBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.grafikonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.menuStrip.SuspendLayout();
            this.valasztoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.fajlMenuItem, this.riportokMenuItem, this.nyomtatvanyokMenuItem, this.torzsadatokMenuItem, this.adatatvetelMenuItem });
            this.menuStrip.Name = "menuStrip";
            // 
            // fajlMenuItem
            // 
            this.fajlMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.elektronikusUtalasMenuItem, this.gyorsMentesMenuItem, this.mentesMenuItem, this.kilepesMenuItem });
            this.fajlMenuItem.Name = "fajlMenuItem";
            this.fajlMenuItem.Text = "Fájl";
            // 
            // gyorsMentesMenuItem
            // 
            this.gyorsMentesMenuItem.Name = "gyorsMentesMenuItem";
            this.gyorsMentesMenuItem.Text = "Gyors mentés";
            this.gyorsMentesMenuItem.Click += new System.EventHandler(this.gyorsMentesMenuItem_Click);
            // 
            // mentesMenuItem
            // 
            this.mentesMenuItem.Name = "mentesMenuItem";
            this.mentesMenuItem.Text = "Mentés";
            this.mentesMenuItem.Click += new System.EventHandler(this.mentesMenuItem_Click);
            // 
            // elektronikusUtalasMenuItem
            // 
            this.elektronikusUtalasMenuItem.Name = "elektronikusUtalasMenuItem";
            this.elektronikusUtalasMenuItem.Text = "Elektronikus banki utalás";
            this.elektronikusUtalasMenuItem.Click += new System.EventHandler(this.elektronikusUtalasMenuItem_Click);
            // 
            // kilepesMenuItem
            // 
            this.kilepesMenuItem.Name = "kilepesMenuItem";
            this.kilepesMenuItem.Text = "Kilépés";
            this.kilepesMenuItem.Click += new System.EventHandler(this.kilepesMenuItem_Click);
            // 
            // riportokMenuItem
            // 
            this.riportokMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.torzsKartonMenuItem, this.cegTorzsKartonMenuItem, this.egyszFoglListaMenuItem, this.tbKifizetohelyiElszamolasMenuItem, this.berlapMenuItem, this.kimutatasBerpotlekMenuItem, this.kimutatasEgyebJuttatasMenuItem, this.kimutatasLevonasMenuItem, this.kimutatasNemRendszMenuItem, this.kivaKedvMenuItem, this.egyszFoglJovedelmeMenuItem, this.szemelyekMenuItem, this.tbKifLetszamMenuItem, this.szabadsagOsszesitoMenuItem });
            this.riportokMenuItem.Name = "riportokMenuItem";
            this.riportokMenuItem.Text = "Riportok";
            this.riportokMenuItem.DropDownOpening += new System.EventHandler(this.riportokMenuItem_DropDownOpening);
            // 
            // cegTorzsKartonMenuItem
            // 
            this.cegTorzsKartonMenuItem.Name = "cegTorzsKartonMenuItem";
            this.cegTorzsKartonMenuItem.Text = "Cég törzskarton";
            this.cegTorzsKartonMenuItem.Click += new System.EventHandler(this.cegTorzsKartonMenuItem_Click);
            // 
            // torzsKartonMenuItem
            // 
            this.torzsKartonMenuItem.Name = "torzsKartonMenuItem";
            this.torzsKartonMenuItem.Text = "Törzskarton";
            // 
            // egyszFoglListaMenuItem
            // 
            this.egyszFoglListaMenuItem.Name = "egyszFoglListaMenuItem";
            this.egyszFoglListaMenuItem.Text = "Egyszerűsített foglalkoztatottak listája";
            this.egyszFoglListaMenuItem.Click += new System.EventHandler(this.egyszFoglListaMenuItem_Click);
            // 
            // tbKifizetohelyiElszamolasMenuItem
            // 
            this.tbKifizetohelyiElszamolasMenuItem.Name = "tbKifizetohelyiElszamolasMenuItem";
            this.tbKifizetohelyiElszamolasMenuItem.Text = "TB kifizetőhelyi elszámolás";
            this.tbKifizetohelyiElszamolasMenuItem.Click += new System.EventHandler(this.tbKifizetohelyiElszamolasMenuItem_Click);
            // 
            // berlapMenuItem
            // 
            this.berlapMenuItem.Name = "berlapMenuItem";
            this.berlapMenuItem.Text = "Bérlap";
            this.berlapMenuItem.Click += new System.EventHandler(this.berlapMenuItem_Click);
            // 
            // kimutatasBerpotlekMenuItem
            // 
            this.kimutatasBerpotlekMenuItem.Name = "kimutatasBerpotlekMenuItem";
            this.kimutatasBerpotlekMenuItem.Text = "Kimutatás: bérpótlékok";
            this.kimutatasBerpotlekMenuItem.Click += new System.EventHandler(this.kimutatasBerpotlekMenuItem_Click);
            // 
            // kimutatasEgyebJuttatasMenuItem
            // 
            this.kimutatasEgyebJuttatasMenuItem.Name = "kimutatasEgyebJuttatasMenuItem";
            this.kimutatasEgyebJuttatasMenuItem.Text = "Kimutatás: egyéb juttatások";
            this.kimutatasEgyebJuttatasMenuItem.Click += new System.EventHandler(this.kimutatasEgyebJuttatasMenuItem_Click);
            // 
            // kimutatasLevonasMenuItem
            // 
            this.kimutatasLevonasMenuItem.Name = "kimutatasLevonasMenuItem";
            this.kimutatasLevonasMenuItem.Text = "Kimutatás: levonások";
            this.kimutatasLevonasMenuItem.Click += new System.EventHandler(this.kimutatasLevonasMenuItem_Click);
            // 
            // kimutatasNemRendszMenuItem
            // 
            this.kimutatasNemRendszMenuItem.Name = "kimutatasNemRendszMenuItem";
            this.kimutatasNemRendszMenuItem.Text = "Kimutatás: nem rendszeres jövedelmek";
            this.kimutatasNemRendszMenuItem.Click += new System.EventHandler(this.kimutatasNemRendszMenuItem_Click);
            // 
            // kivaKedvMenuItem
            // 
            this.kivaKedvMenuItem.Name = "kivaKedvMenuItem";
            this.kivaKedvMenuItem.Text = "KIVA kedvezmény";
            this.kivaKedvMenuItem.Click += new System.EventHandler(this.kivaKedvMenuItem_Click);
            // 
            // egyszFoglJovedelmeMenuItem
            // 
            this.egyszFoglJovedelmeMenuItem.Name = "egyszFoglJovedelmeMenuItem";
            this.egyszFoglJovedelmeMenuItem.Text = "Egyszerűsített foglalkoztatottak jövedelme";
            this.egyszFoglJovedelmeMenuItem.Click += new System.EventHandler(this.egyszFoglJovedelmeMenuItem_Click);
            // 
            // szemelyekMenuItem
            // 
            this.szemelyekMenuItem.Name = "szemelyekMenuItem";
            this.szemelyekMenuItem.Text = "Személyek";
            this.szemelyekMenuItem.Click += new System.EventHandler(this.szemelyekMenuItem_Click);
            // 
            // tbKifLetszamMenuItem
            // 
            this.tbKifLetszamMenuItem.Name = "tbKifLetszamMenuItem";
            this.tbKifLetszamMenuItem.Text = "TB kifizetőhelyi létszám";
            this.tbKifLetszamMenuItem.Click += new System.EventHandler(this.tbKifLetszamMenuItem_Click);
            // 
            // szabadsagOsszesitoMenuItem
            // 
            this.szabadsagOsszesitoMenuItem.Name = "szabadsagOsszesitoMenuItem";
            this.szabadsagOsszesitoMenuItem.Text = "Szabadság összesítő";
            this.szabadsagOsszesitoMenuItem.Click += new System.EventHandler(this.szabadsagOsszesitoMenuItem_Click);
            // 
            // nyomtatvanyokMenuItem
            // 
            this.nyomtatvanyokMenuItem.Name = "nyomtatvanyokMenuItem";
            this.nyomtatvanyokMenuItem.Text = "Nyomtatványok";
            this.nyomtatvanyokMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.nyomtatvany08MenuItem, this.nyomtatvanyT1041MenuItem, this.nyomtatvanyT1042MenuItem, this.tarifaMenuItem });
            // 
            // nyomtatvany08MenuItem
            // 
            this.nyomtatvany08MenuItem.Name = "nyomtatvany08MenuItem";
            this.nyomtatvany08MenuItem.Text = "08 bevallás";
            this.nyomtatvany08MenuItem.Click += new System.EventHandler(this.nyomtatvany08MenuItem_Click);
            // 
            // nyomtatvanyT1041MenuItem
            // 
            this.nyomtatvanyT1041MenuItem.Name = "nyomtatvanyT1041MenuItem";
            this.nyomtatvanyT1041MenuItem.Text = "T1041 biztosítottak bejelentése";
            this.nyomtatvanyT1041MenuItem.Click += new System.EventHandler(this.nyomtatvanyT1041MenuItem_Click);
            // 
            // nyomtatvanyT1042MenuItem
            // 
            this.nyomtatvanyT1042MenuItem.Name = "nyomtatvanyT1042MenuItem";
            this.nyomtatvanyT1042MenuItem.Text = "T1042 egyszerűsített foglalkoztatás";
            this.nyomtatvanyT1042MenuItem.Click += new System.EventHandler(this.nyomtatvanyT1042MenuItem_Click);
            // 
            // tarifaMenuItem
            // 
            this.tarifaMenuItem.Name = "tarifaMenuItem";
            this.tarifaMenuItem.Text = "Tarifa adatszolgáltatás";
            this.tarifaMenuItem.Click += new System.EventHandler(this.tarifaMenuItem_Click);
            // 
            // torzsadatokMenuItem
            // 
            this.torzsadatokMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.szemelyTorzsMenuItem, this.jogviszonyTorzsMenuItem, this.szjaAdatlapMenuItem });
            this.torzsadatokMenuItem.Name = "torzsadatokMenuItem";
            this.torzsadatokMenuItem.Text = "Törzsadatok";
            this.torzsadatokMenuItem.DropDownOpening += new System.EventHandler(this.torzsadatokMenuItem_DropDownOpening);
            // 
            // szjaAdatlapMenuItem
            // 
            this.szjaAdatlapMenuItem.Name = "szjaAdatlapMenuItem";
            this.szjaAdatlapMenuItem.Text = "SZJA adatszolgáltatás adatlap";
            // 
            // szemelyTorzsMenuItem
            // 
            this.szemelyTorzsMenuItem.Name = "szemelyTorzsMenuItem";
            this.szemelyTorzsMenuItem.Text = "Személy törzs";
            this.szemelyTorzsMenuItem.Click += new System.EventHandler(this.szemelyTorzsMenuItem_Click);
            // 
            // jogviszonyTorzsMenuItem
            // 
            this.jogviszonyTorzsMenuItem.Name = "jogviszonyTorzsMenuItem";
            this.jogviszonyTorzsMenuItem.Text = "Jogviszony törzs";
            this.jogviszonyTorzsMenuItem.Click += new System.EventHandler(this.jogviszonyTorzsMenuItem_Click);
            // 
            // adatatvetelMenuItem
            // 
            this.adatatvetelMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.evzarAtvetelMenuItem, this.dos2015AtvetelMenuItem, this.dos2016AtvetelMenuItem, this.nyomtatvany1608ImportMenuItem });
            this.adatatvetelMenuItem.Name = "adatatvetelMenuItem";
            this.adatatvetelMenuItem.Text = "Adatátvétel";
            // 
            // evzarAtvetelMenuItem
            // 
            this.evzarAtvetelMenuItem.Name = "evzarAtvetelMenuItem";
            this.evzarAtvetelMenuItem.Text = "Adatok átvétele az ÉVZÁR programból";
            this.evzarAtvetelMenuItem.Click += new System.EventHandler(this.evzarAtvetelMenuItem_Click);
            // 
            // dos2015AtvetelMenuItem
            // 
            this.dos2015AtvetelMenuItem.Name = "dos2015AtvetelMenuItem";
            this.dos2015AtvetelMenuItem.Text = "Ügyfelek átvétele a DOS programból (2015)";
            this.dos2015AtvetelMenuItem.Click += new System.EventHandler(this.dos2015AtvetelMenuItem_Click);
            // 
            // dos2016AtvetelMenuItem
            // 
            this.dos2016AtvetelMenuItem.Name = "dos2016AtvetelMenuItem";
            this.dos2016AtvetelMenuItem.Text = "Ügyfelek átvétele a DOS programból (2016)";
            this.dos2016AtvetelMenuItem.Click += new System.EventHandler(this.dos2016AtvetelMenuItem_Click);
            // 
            // nyomtatvany1608ImportMenuItem
            // 
            this.nyomtatvany1608ImportMenuItem.Name = "nyomtatvany1608ImportMenuItem";
            this.nyomtatvany1608ImportMenuItem.Text = "Új cég átvétele 1608-as bevallásból";
            this.nyomtatvany1608ImportMenuItem.Click += new System.EventHandler(this.nyomtatvany1608ImportMenuItem_Click);
            // 
            // valasztoPanel
            // 
            this.valasztoPanel.AutoSize = true;
            this.valasztoPanel.Controls.Add(this.vallalatLabel);
            this.valasztoPanel.Controls.Add(this.vallalatComboBox);
            this.valasztoPanel.Controls.Add(this.honapLabel);
            this.valasztoPanel.Controls.Add(this.honapComboBox);
            this.valasztoPanel.Controls.Add(this.progressBar);
            this.valasztoPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.valasztoPanel.Name = "valasztoPanel";
            // 
            // vallalatLabel
            // 
            this.vallalatLabel.AutoSize = true;
            this.vallalatLabel.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.vallalatLabel.Name = "vallalatLabel";
            this.vallalatLabel.Text = "Cég:";
            // 
            // vallalatComboBox
            // 
            this.vallalatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vallalatComboBox.Name = "vallalatComboBox";
            this.vallalatComboBox.Size = new System.Drawing.Size(300, 21);
            this.vallalatComboBox.SelectedIndexChanged += new System.EventHandler(this.vallalatComboBox_SelectedIndexChanged);
            // 
            // honapLabel
            // 
            this.honapLabel.AutoSize = true;
            this.honapLabel.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.honapLabel.Name = "honapLabel";
            this.honapLabel.Text = "Hónap:";
            // 
            // honapComboBox
            // 
            this.honapComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.honapComboBox.Name = "honapComboBox";
            this.honapComboBox.Size = new System.Drawing.Size(60, 21);
            this.honapComboBox.SelectedIndexChanged += new System.EventHandler(this.honapComboBox_SelectedIndexChanged);
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(200, 21);
            this.progressBar.Visible = false;
            // 
            // grafikonPanel
            // 
            this.grafikonPanel.AutoScroll = true;
            this.grafikonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grafikonPanel.Name = "grafikonPanel";
            // 
            // FoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1140, 660);
            this.Controls.Add(this.grafikonPanel);
            this.Controls.Add(this.valasztoPanel);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FoForm";
            this.Text = "Bérszámfejtés";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.valasztoPanel.ResumeLayout(false);
            this.valasztoPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fajlMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gyorsMentesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mentesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem elektronikusUtalasMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kilepesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem riportokMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cegTorzsKartonMenuItem;
        private System.Windows.Forms.ToolStripMenuItem torzsKartonMenuItem;
        private System.Windows.Forms.ToolStripMenuItem egyszFoglListaMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tbKifizetohelyiElszamolasMenuItem;
        private System.Windows.Forms.ToolStripMenuItem berlapMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kimutatasBerpotlekMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kimutatasEgyebJuttatasMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kimutatasLevonasMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kimutatasNemRendszMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kivaKedvMenuItem;
        private System.Windows.Forms.ToolStripMenuItem egyszFoglJovedelmeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem szemelyekMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tbKifLetszamMenuItem;
        private System.Windows.Forms.ToolStripMenuItem szabadsagOsszesitoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nyomtatvanyokMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nyomtatvany08MenuItem;
        private System.Windows.Forms.ToolStripMenuItem nyomtatvanyT1041MenuItem;
        private System.Windows.Forms.ToolStripMenuItem nyomtatvanyT1042MenuItem;
        private System.Windows.Forms.ToolStripMenuItem tarifaMenuItem;
        private System.Windows.Forms.ToolStripMenuItem torzsadatokMenuItem;
        private System.Windows.Forms.ToolStripMenuItem szemelyTorzsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem jogviszonyTorzsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem szjaAdatlapMenuItem;
        private System.Windows.Forms.ToolStripMenuItem adatatvetelMenuItem;
        private System.Windows.Forms.ToolStripMenuItem evzarAtvetelMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dos2015AtvetelMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dos2016AtvetelMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nyomtatvany1608ImportMenuItem;
        private System.Windows.Forms.FlowLayoutPanel valasztoPanel;
        private System.Windows.Forms.Label vallalatLabel;
        private System.Windows.Forms.ComboBox vallalatComboBox;
        private System.Windows.Forms.Label honapLabel;
        private System.Windows.Forms.ComboBox honapComboBox;
        public System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.FlowLayoutPanel grafikonPanel;
    }
}
