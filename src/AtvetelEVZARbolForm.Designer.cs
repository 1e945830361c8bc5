namespace Ber
{
    partial class AtvetelEVZARbolForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.nincsAtvetelButton = new System.Windows.Forms.Button();
            this.atvetelButton = new System.Windows.Forms.Button();
            this.tallozButton = new System.Windows.Forms.Button();
            this.eleresiUtTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.fejlecLabel = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.HibaGridView = new GridViewControl();
            var dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.NEV1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ADOAZON1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UZENET = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HibaGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // nincsAtvetelButton
            // 
            this.nincsAtvetelButton.BackColor = System.Drawing.Color.Transparent;
            this.nincsAtvetelButton.Location = new System.Drawing.Point(12, 300);
            this.nincsAtvetelButton.Name = "nincsAtvetelButton";
            this.nincsAtvetelButton.Size = new System.Drawing.Size(140, 27);
            this.nincsAtvetelButton.TabIndex = 11;
            this.nincsAtvetelButton.Text = "Kilépés (Esc)";
            this.nincsAtvetelButton.UseVisualStyleBackColor = false;
            this.nincsAtvetelButton.Click += new System.EventHandler(this.MegseButton_Click);
            // 
            // atvetelButton
            // 
            this.atvetelButton.BackColor = System.Drawing.Color.Transparent;
            this.atvetelButton.Location = new System.Drawing.Point(851, 300);
            this.atvetelButton.Name = "atvetelButton";
            this.atvetelButton.Size = new System.Drawing.Size(140, 27);
            this.atvetelButton.TabIndex = 8;
            this.atvetelButton.Text = "Átvétel (A)";
            this.atvetelButton.UseVisualStyleBackColor = false;
            this.atvetelButton.Click += new System.EventHandler(this.atvetelButton_Click);
            // 
            // tallozButton
            // 
            this.tallozButton.BackColor = System.Drawing.Color.Transparent;
            this.tallozButton.Location = new System.Drawing.Point(891, 38);
            this.tallozButton.Name = "tallozButton";
            this.tallozButton.Size = new System.Drawing.Size(100, 27);
            this.tallozButton.TabIndex = 2;
            this.tallozButton.TabStop = false;
            this.tallozButton.Text = "Tallózás (T)";
            this.tallozButton.UseVisualStyleBackColor = false;
            this.tallozButton.Click += new System.EventHandler(this.tallozButton_Click);
            // 
            // eleresiUtTextBox
            // 
            this.eleresiUtTextBox.Location = new System.Drawing.Point(269, 41);
            this.eleresiUtTextBox.Name = "eleresiUtTextBox";
            this.eleresiUtTextBox.Size = new System.Drawing.Size(616, 23);
            this.eleresiUtTextBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(18, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(245, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Az ÉVZÁR program elérési útvonala:";
            // 
            // fejlecLabel
            // 
            this.fejlecLabel.BackColor = System.Drawing.Color.Transparent;
            this.fejlecLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.fejlecLabel.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.fejlecLabel.Location = new System.Drawing.Point(0, 0);
            this.fejlecLabel.Name = "fejlecLabel";
            this.fejlecLabel.Size = new System.Drawing.Size(1003, 35);
            this.fejlecLabel.TabIndex = 1;
            this.fejlecLabel.Text = "Adatok átvétele az ÉVZÁR programból";
            this.fejlecLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // HibaGridView
            // 
            this.HibaGridView.AllowUserToAddRows = false;
            this.HibaGridView.AllowUserToDeleteRows = false;
            this.HibaGridView.AllowUserToResizeColumns = false;
            this.HibaGridView.AllowUserToResizeRows = false;
            this.HibaGridView.AtugorjaNemolvashatoCellakat = false;
            this.HibaGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.HibaGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.HibaGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.HibaGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NEV1,
            this.ADOAZON1,
            this.UZENET});
            this.HibaGridView.ComboBoxLenyilik = false;
            this.HibaGridView.CsakSzamTipusuMezok = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.HibaGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.HibaGridView.DynamicBackGround = true;
            this.HibaGridView.errorProvider = null;
            this.HibaGridView.KeresesEngedelyezett = true;
            this.HibaGridView.Location = new System.Drawing.Point(12, 71);
            this.HibaGridView.Name = "HibaGridView";
            this.HibaGridView.NemKellCombotNyitniLegkozelebb = false;
            this.HibaGridView.ReadOnly = true;
            this.HibaGridView.RowHeadersVisible = false;
            this.HibaGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.HibaGridView.Size = new System.Drawing.Size(979, 223);
            this.HibaGridView.TabIndex = 12;
            this.HibaGridView.UresCellabolEnterreKovetkezoCella = false;
            // 
            // NEV1
            // 
            this.NEV1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NEV1.HeaderText = "Név";
            this.NEV1.Name = "NEV1";
            this.NEV1.ReadOnly = true;
            this.NEV1.Width = 58;
            // 
            // ADOAZON1
            // 
            this.ADOAZON1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ADOAZON1.HeaderText = "Adóazonosító";
            this.ADOAZON1.Name = "ADOAZON1";
            this.ADOAZON1.ReadOnly = true;
            this.ADOAZON1.Width = 121;
            // 
            // UZENET
            // 
            this.UZENET.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.UZENET.DefaultCellStyle = dataGridViewCellStyle2;
            this.UZENET.HeaderText = "Üzenet";
            this.UZENET.Name = "UZENET";
            this.UZENET.ReadOnly = true;
            // 
            // AtvetelEVZARbolForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1003, 334);
            this.Controls.Add(this.HibaGridView);
            this.Controls.Add(this.fejlecLabel);
            this.Controls.Add(this.nincsAtvetelButton);
            this.Controls.Add(this.atvetelButton);
            this.Controls.Add(this.tallozButton);
            this.Controls.Add(this.eleresiUtTextBox);
            this.Controls.Add(this.label1);
            this.Megjelenites = OsForm.MegjelenitesiMod.Lentrol;
            this.Name = "AtvetelEVZARbolForm";
            this.Text = "TorzsadatAtvetelForm";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AtvetelEVZARbolForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HibaGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		private System.Windows.Forms.Button nincsAtvetelButton;
        private System.Windows.Forms.Button atvetelButton;
        private System.Windows.Forms.Button tallozButton;
        private System.Windows.Forms.TextBox eleresiUtTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label fejlecLabel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private GridViewControl HibaGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn NEV1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ADOAZON1;
        private System.Windows.Forms.DataGridViewTextBoxColumn UZENET;
    }
}
