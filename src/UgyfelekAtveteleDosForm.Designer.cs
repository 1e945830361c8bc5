namespace Ber
{
    partial class UgyfelekAtveteleDosForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        protected System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.fejlecLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.eleresiUtTextBox = new System.Windows.Forms.TextBox();
            this.tallozButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.TesztUjVAzonTextBox = new CalcBox();
            this.label3 = new System.Windows.Forms.Label();
            this.AtutalLevonasKodTextBox = new System.Windows.Forms.TextBox();
            this.HibaGridView = new GridViewControl();
            this.NEV1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ADOAZON1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UZENET = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.atvetelButton = new System.Windows.Forms.Button();
            this.nincsAtvetelButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.HibaGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // fejlecLabel
            // 
            this.fejlecLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.fejlecLabel.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.fejlecLabel.Name = "fejlecLabel";
            this.fejlecLabel.Size = new System.Drawing.Size(1003, 35);
            this.fejlecLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 44);
            this.label1.Name = "label1";
            this.label1.Text = "A DOS program vállalati adatainak mappája:";
            // 
            // eleresiUtTextBox
            // 
            this.eleresiUtTextBox.Location = new System.Drawing.Point(320, 41);
            this.eleresiUtTextBox.Name = "eleresiUtTextBox";
            this.eleresiUtTextBox.Size = new System.Drawing.Size(565, 23);
            this.eleresiUtTextBox.TabIndex = 1;
            // 
            // tallozButton
            // 
            this.tallozButton.Location = new System.Drawing.Point(891, 38);
            this.tallozButton.Name = "tallozButton";
            this.tallozButton.Size = new System.Drawing.Size(100, 27);
            this.tallozButton.TabStop = false;
            this.tallozButton.Text = "Tallózás";
            this.tallozButton.Click += new System.EventHandler(this.tallozButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 77);
            this.label2.Name = "label2";
            this.label2.Text = "A vállalat azonosítója:";
            // 
            // TesztUjVAzonTextBox
            // 
            this.TesztUjVAzonTextBox.Location = new System.Drawing.Point(320, 74);
            this.TesztUjVAzonTextBox.Name = "TesztUjVAzonTextBox";
            this.TesztUjVAzonTextBox.Size = new System.Drawing.Size(120, 23);
            this.TesztUjVAzonTextBox.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(460, 77);
            this.label3.Name = "label3";
            this.label3.Text = "Átutalásos levonás kódja:";
            // 
            // AtutalLevonasKodTextBox
            // 
            this.AtutalLevonasKodTextBox.Location = new System.Drawing.Point(660, 74);
            this.AtutalLevonasKodTextBox.Name = "AtutalLevonasKodTextBox";
            this.AtutalLevonasKodTextBox.Size = new System.Drawing.Size(60, 23);
            this.AtutalLevonasKodTextBox.TabIndex = 3;
            // 
            // HibaGridView
            // 
            this.HibaGridView.AllowUserToAddRows = false;
            this.HibaGridView.AllowUserToDeleteRows = false;
            this.HibaGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.HibaGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NEV1,
            this.ADOAZON1,
            this.UZENET});
            this.HibaGridView.Location = new System.Drawing.Point(12, 104);
            this.HibaGridView.Name = "HibaGridView";
            this.HibaGridView.ReadOnly = true;
            this.HibaGridView.RowHeadersVisible = false;
            this.HibaGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.HibaGridView.Size = new System.Drawing.Size(979, 223);
            this.HibaGridView.TabIndex = 5;
            // 
            // NEV1
            // 
            this.NEV1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NEV1.HeaderText = "Név";
            this.NEV1.Name = "NEV1";
            // 
            // ADOAZON1
            // 
            this.ADOAZON1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ADOAZON1.HeaderText = "Adóazonosító";
            this.ADOAZON1.Name = "ADOAZON1";
            // 
            // UZENET
            // 
            this.UZENET.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.UZENET.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.UZENET.HeaderText = "Üzenet";
            this.UZENET.Name = "UZENET";
            // 
            // atvetelButton
            // 
            this.atvetelButton.Location = new System.Drawing.Point(851, 333);
            this.atvetelButton.Name = "atvetelButton";
            this.atvetelButton.Size = new System.Drawing.Size(140, 27);
            this.atvetelButton.TabIndex = 4;
            this.atvetelButton.Text = "Átvétel";
            this.atvetelButton.Click += new System.EventHandler(this.atvetelButton_Click);
            // 
            // nincsAtvetelButton
            // 
            this.nincsAtvetelButton.Location = new System.Drawing.Point(12, 333);
            this.nincsAtvetelButton.Name = "nincsAtvetelButton";
            this.nincsAtvetelButton.Size = new System.Drawing.Size(140, 27);
            this.nincsAtvetelButton.TabIndex = 6;
            this.nincsAtvetelButton.Text = "Kilépés (Esc)";
            this.nincsAtvetelButton.Click += new System.EventHandler(this.MegseButton_Click);
            // 
            // UgyfelekAtveteleDosForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1003, 367);
            this.Controls.Add(this.HibaGridView);
            this.Controls.Add(this.nincsAtvetelButton);
            this.Controls.Add(this.atvetelButton);
            this.Controls.Add(this.AtutalLevonasKodTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TesztUjVAzonTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tallozButton);
            this.Controls.Add(this.eleresiUtTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.fejlecLabel);
            this.Name = "UgyfelekAtveteleDosForm";
            ((System.ComponentModel.ISupportInitialize)(this.HibaGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label fejlecLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox eleresiUtTextBox;
        private System.Windows.Forms.Button tallozButton;
        private System.Windows.Forms.Label label2;
        protected CalcBox TesztUjVAzonTextBox;
        private System.Windows.Forms.Label label3;
        protected System.Windows.Forms.TextBox AtutalLevonasKodTextBox;
        private GridViewControl HibaGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn NEV1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ADOAZON1;
        private System.Windows.Forms.DataGridViewTextBoxColumn UZENET;
        private System.Windows.Forms.Button atvetelButton;
        private System.Windows.Forms.Button nincsAtvetelButton;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        protected System.Windows.Forms.ToolTip toolTip;
    }
}
