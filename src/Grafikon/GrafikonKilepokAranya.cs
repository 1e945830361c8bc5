/*
 * Charts the monthly share of leavers for the payroll year and Globalis.AktualisVAzon. A first
 * query gives each month's headcount of employments, a second counts exits inside the year per
 * month, and the two are divided month by month. The doubles are bound straight to the month
 * labels, bypassing YLista and the base Betolt. Any failure during loading is logged and the title
 * changes to HIBA! instead of the chart being shown.
 */
namespace Ber.Grafikon
{
    using System;
    using System.Data.Common;
    using System.Data.Objects;
    using System.Linq;
    public class GrafikonKilepokAranya : GrafikonAlap
    {
        public GrafikonKilepokAranya()
        {
            // Runs after the base constructor has created the chart, which this designer code
            // reaches through this.chart.
            InitializeComponent();
        }

        /// <summary>
        /// A számfejtési év belépései és kilépései alapján a kilépések aránya havonta.
        /// </summary>
        public override void Betolt()
        {
            try
            {
                Cim = "KILÉPŐK ARÁNYA (%)";
                chart.ChartAreas[0].AxisY.Title = "Kilépők aránya %";

                // 1 Szám lekérése
                var resJog = new ObjectQuery<DbDataRecord>("SELECT[JOGVISZONY].[BELEPES], [JOGVISZONY].[KILEPES] FROM [JOGVISZONY] INNER JOIN [SZEMELY] ON [JOGVISZONY].[SZEMELYAZ] = [SZEMELY].[SZEMELYAZ]  WHERE[JOGVISZONY].[FoglalkozasJellege] <> '5' AND [JOGVISZONY].[FoglalkozasJellege] <> '6' AND [SZEMELY].[VAZON] = @vazon", Adatbazis.DB.DbForintBer);
                // The filter value is bound as a parameter, and the same value is bound again to
                // the second query.
                resJog.Parameters.Add(new ObjectParameter("vazon", Convert.ToString((object)Globalis.AktualisVAzon)));
                // iLetszam[i-1] counts employments active at some point in month i: started by the
                // month's end and not ended before its start. Types '5' and '6' are left out of
                // both queries, so the ratio compares the same group.
                int[] iLetszam = new int[12];
                foreach (DbDataRecord item in resJog)
                {
                    DateTime? dateTimeBelepes = null;
                    DateTime? dateTimeKilepes = null;

                    // DBNull columns stay null; a null start date makes the lifted <= comparison
                    // below false, so such a row is counted in no month.
                    if (item["BELEPES"] != DBNull.Value)
                    {
                        dateTimeBelepes = (DateTime)item["BELEPES"];
                    }

                    if (item["KILEPES"] != DBNull.Value)
                    {
                        dateTimeKilepes = (DateTime)item["KILEPES"];
                    }               

                    for (int i = 1; i <= 12; i++)
                    {
                        if (dateTimeBelepes <= Segedeszkoz.HonapVege(i))
                        {
                            if (dateTimeKilepes != null && dateTimeKilepes < Segedeszkoz.HonapEleje(i))
                            {
                                continue;
                            }
                            iLetszam[i - 1]++;
                        }
                    }
                }

                // 2 Szám lekérése
                var resJogKilepo = new ObjectQuery<DbDataRecord>(string.Format("SELECT[JOGVISZONY].[KILEPES]  FROM [JOGVISZONY] INNER JOIN [SZEMELY] ON [JOGVISZONY].[SZEMELYAZ] = [SZEMELY].[SZEMELYAZ]  WHERE[JOGVISZONY].[FoglalkozasJellege] <> '5' AND [JOGVISZONY].[FoglalkozasJellege] <> '6' AND [SZEMELY].[VAZON] = @vazon AND [JOGVISZONY].[KILEPES] is NOT NULL AND [JOGVISZONY].[KILEPES] > DATETIME'{0:yyyy-MM-dd HH:mm}' AND [JOGVISZONY].[KILEPES] < DATETIME'{1:yyyy-MM-dd HH:mm}' ",
                    new DateTime(Globalis.SzamfejtesiEvInt - 1, 12, 31), new DateTime(Globalis.SzamfejtesiEvInt + 1, 1, 1)), Adatbazis.DB.DbForintBer);
                // The year window is written into the query text: for payroll year Y the bounds
                // are Y-1-12-31 00:00 and Y+1-01-01 00:00, both exclusive.
                resJogKilepo.Parameters.Add(new ObjectParameter("vazon", Convert.ToString((object)Globalis.AktualisVAzon)));
                
                int[] iKilepo = new int[12];
                foreach (DbDataRecord item in resJogKilepo)
                {
                    // The exit date is parsed back from its string form through
                    // Segedeszkoz.DatumStringbol; a null result is skipped, and Month - 1 maps the
                    // rest to slots 0 to 11.
                    DateTime? dateTimeKilepes = Segedeszkoz.DatumStringbol(item["KILEPES"].ToString());
                    if (dateTimeKilepes != null)
                    {
                        iKilepo[(dateTimeKilepes.Value.Month - 1)]++;
                    }
                }

                double[] sorY = new double[12];
                for (int i = 0; i < 12; i++)
                {
                    // Months with zero headcount keep 0 instead of dividing by zero; for example,
                    // 3 exits over 60 employments gives 0.05.
                    if (iLetszam[i] != 0)
                    {
                        sorY[i] = ((double)iKilepo[i]) / iLetszam[i];
                    }
                }

                // The percent format multiplies by 100, so 0.05 is labelled 5 % and 0.125 is
                // labelled 12.5 %.
                chart.Series[0].LabelFormat = "0.## %";
                chart.Series[0].Points.DataBindXY(XLista, sorY.ToList());
                Megjelenit();
            }
            catch (Exception ex)
            {
                // On failure Megjelenit is not reached, so the chart's visibility is left as it
                // was.
                log.Error("Hiba a grafikon betöltése közben:", ex);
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
            // GrafikonKilepokAranya
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "GrafikonKilepokAranya";
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
    }
}
