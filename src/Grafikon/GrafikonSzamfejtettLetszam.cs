/*
 * Charts the number of SZAMFEJT records per month for Globalis.AktualisVAzon, grouping the rows by
 * IDOSZAK and feeding the counts through YLista into the base binding.
 */
namespace Ber.Grafikon
{
    using System;
    using System.Data.Common;
    using System.Data.Objects;
    using System.Linq;

    public class GrafikonSzamfejtettLetszam : GrafikonAlap
    {
        public GrafikonSzamfejtettLetszam()
        {
            InitializeComponent();
        }

        public override void Betolt()
        {
            try
            {
                Cim = "SZÁMFEJTETT LÉTSZÁM (FŐ)";
                chart.ChartAreas[0].AxisY.Title = "Létszám (fő)";

                var res = new ObjectQuery<DbDataRecord>("SELECT [SZAMFEJT].[IDOSZAK], COUNT([SZAMFEJT].[SZAMFAZON]) as [LETSZAM]  FROM [SZAMFEJT]  WHERE [SZAMFEJT].[GyorsVAzon] = @vazon  GROUP BY[SZAMFEJT].[IDOSZAK]  ORDER BY[SZAMFEJT].[IDOSZAK]", Adatbazis.DB.DbForintBer);
                res.Parameters.Add(new ObjectParameter("vazon", Convert.ToString((object)Globalis.AktualisVAzon)));

                int[] iLetszam = new int[12];
                foreach (DbDataRecord item in res)
                {
                    int honap = Segedeszkoz.toInt(item["IDOSZAK"].ToString());
                    int letszam = Segedeszkoz.toInt(item["LETSZAM"].ToString());
                    // IDOSZAK is used as a month number from 1 to 12; any other value throws an
                    // out-of-range error, and the catch below sets the title to HIBA!. Months
                    // without rows stay 0.
                    iLetszam[honap - 1] = letszam;
                }

                // Replaces the base list, so the base Betolt binds these twelve counts against the
                // twelve month labels.
                YLista = iLetszam.ToList();

                base.Betolt();
                Megjelenit();
            }
            catch (Exception ex)
            {
                // On failure Megjelenit is skipped and the chart keeps its previous state.
                log.Error("Hiba a grafikon betöltlse közben:", ex);
                Cim = "HIBA!";
            }
        }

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
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.SuspendLayout();
            // 
            // GrafikonAtlStatLetszam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "GrafikonAtlStatLetszam";
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
    }
}
