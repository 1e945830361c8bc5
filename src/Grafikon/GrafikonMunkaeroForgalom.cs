/*
 * Charts monthly labour turnover for the payroll year and Globalis.AktualisVAzon: the sum of
 * entries and exits in a month divided by that month's headcount of employments. Three queries run
 * in turn: one over all employments to build the headcount, one for starts inside the year, and
 * one for exits inside the year, each counted into twelve month slots. The doubles are bound
 * straight to the month labels as percentages, bypassing YLista. On failure the error is logged
 * and only the title changes, to HIBA!.
 */
namespace Ber.Grafikon
{
    using System;
    using System.Data.Common;
    using System.Data.Objects;
    using System.Linq;

    public class GrafikonMunkaeroForgalom : GrafikonAlap
    {
        public GrafikonMunkaeroForgalom()
        {
            // Runs after the base constructor, which has already built the chart this designer
            // code references.
            InitializeComponent();
        }

        /// <summary>
        /// A számfejtési év belépései és kilépései alapján
        /// a munikaerő-forgalom havonta.
        /// </summary>
        public override void Betolt()
        {
            try
            {
                Cim = "MUNKAERŐ-FORGALOM (%)";
                chart.ChartAreas[0].AxisY.Title = "Munkaerő-forgalom %";

                // 1 Szám lekérése
                var resJog = new ObjectQuery<DbDataRecord>("SELECT[JOGVISZONY].[BELEPES], [JOGVISZONY].[KILEPES] FROM [JOGVISZONY] INNER JOIN [SZEMELY] ON [JOGVISZONY].[SZEMELYAZ] = [SZEMELY].[SZEMELYAZ]  WHERE[JOGVISZONY].[FoglalkozasJellege] <> '5' AND [JOGVISZONY].[FoglalkozasJellege] <> '6' AND [SZEMELY].[VAZON] = @vazon", Adatbazis.DB.DbForintBer);
                resJog.Parameters.Add(new ObjectParameter("vazon", Convert.ToString((object)Globalis.AktualisVAzon)));
                // iLetszam[i-1] counts employments active at some point in month i: started by the
                // month's end and not ended before its start. Types '5' and '6' are left out of
                // all three queries, so numerator and denominator cover the same employments.
                int[] iLetszam = new int[12];
                foreach (DbDataRecord item in resJog)
                {
                    DateTime? dateTimeBelepes = null;
                    DateTime? dateTimeKilepes = null;

                    // Null dates stay null; the lifted comparison against HonapVege then yields
                    // false, so an employment with no start date adds to no month.
                    if (item["BELEPES"] != DBNull.Value)
                    {
                        dateTimeBelepes = (DateTime)item["BELEPES"];
                    }

                    if (item["KILEPES"] != DBNull.Value)
                    {
                        dateTimeKilepes = (DateTime)item["KILEPES"];
                    }

                    // Each employment is tested against all twelve months independently, so one
                    // that spans the whole year adds 1 to every slot.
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
                var resJogBelepo = new ObjectQuery<DbDataRecord>(string.Format("SELECT[JOGVISZONY].[BELEPES]  FROM [JOGVISZONY] INNER JOIN [SZEMELY] ON [JOGVISZONY].[SZEMELYAZ] = [SZEMELY].[SZEMELYAZ]  WHERE[JOGVISZONY].[FoglalkozasJellege] <> '5' AND [JOGVISZONY].[FoglalkozasJellege] <> '6' AND [SZEMELY].[VAZON] = @vazon AND [JOGVISZONY].[BELEPES] > DATETIME'{0:yyyy-MM-dd HH:mm}' AND [JOGVISZONY].[BELEPES] < DATETIME'{1:yyyy-MM-dd HH:mm}' ",
                    new DateTime(Globalis.SzamfejtesiEvInt - 1, 12, 31), new DateTime(Globalis.SzamfejtesiEvInt + 1, 1, 1)), Adatbazis.DB.DbForintBer);
                // For payroll year Y the start window runs from Y-1-12-31 00:00 to Y+1-01-01
                // 00:00, with both bounds exclusive and written into the query text.
                resJogBelepo.Parameters.Add(new ObjectParameter("vazon", Convert.ToString((object)Globalis.AktualisVAzon)));
                int[] iBelepo = new int[12];
                foreach (DbDataRecord item in resJogBelepo)
                {
                    // The date is parsed back from its string form through
                    // Segedeszkoz.DatumStringbol; values that do not parse are skipped, and parsed
                    // ones go to slot Month - 1.
                    DateTime? dateTimeBelepes = Segedeszkoz.DatumStringbol(item["BELEPES"].ToString());
                    if (dateTimeBelepes != null)
                    {
                        iBelepo[(dateTimeBelepes.Value.Month - 1)]++;
                    }
                }

                // 3 Szám lekérése
                var resJogKilepo = new ObjectQuery<DbDataRecord>(string.Format("SELECT[JOGVISZONY].[KILEPES]  FROM [JOGVISZONY] INNER JOIN [SZEMELY] ON [JOGVISZONY].[SZEMELYAZ] = [SZEMELY].[SZEMELYAZ]  WHERE[JOGVISZONY].[FoglalkozasJellege] <> '5' AND [JOGVISZONY].[FoglalkozasJellege] <> '6' AND [SZEMELY].[VAZON] = @vazon AND [JOGVISZONY].[KILEPES] is NOT NULL AND [JOGVISZONY].[KILEPES] > DATETIME'{0:yyyy-MM-dd HH:mm}' AND [JOGVISZONY].[KILEPES] < DATETIME'{1:yyyy-MM-dd HH:mm}' ",
                    new DateTime(Globalis.SzamfejtesiEvInt - 1, 12, 31), new DateTime(Globalis.SzamfejtesiEvInt + 1, 1, 1)), Adatbazis.DB.DbForintBer);
                // Applies the same exclusive year window as the start query, this time to exit
                // dates.
                resJogKilepo.Parameters.Add(new ObjectParameter("vazon", Convert.ToString((object)Globalis.AktualisVAzon)));
                int[] iKilepo = new int[12];
                foreach (DbDataRecord item in resJogKilepo)
                {
                    DateTime? dateTimeKilepes = Segedeszkoz.DatumStringbol(item["KILEPES"].ToString());
                    if (dateTimeKilepes != null)
                    {
                        // An employment that both starts and ends in the same month is counted
                        // once here and once in iBelepo, so it adds 2 to that month's numerator.
                        iKilepo[(dateTimeKilepes.Value.Month - 1)]++;
                    }
                }

                double[] sorY = new double[12];
                for (int i = 0; i < 12; i++)
                {
                    // A month with zero headcount is left at 0 rather than divided; for example, 4
                    // entries and 2 exits over 50 employments gives 0.12.
                    if (iLetszam[i] != 0)
                    {
                        sorY[i] = ((((double)iBelepo[i]) + ((double)iKilepo[i])) / iLetszam[i]);
                    }
                }

                // The percent format scales by 100, so 0.12 shows as 12 %; the ratio can exceed 1
                // when movements outnumber the headcount.
                chart.Series[0].LabelFormat = "0.## %";
                chart.Series[0].Points.DataBindXY(XLista, sorY.ToList());
                Megjelenit();
            }
            catch (Exception ex)
            {
                // Megjelenit is skipped on failure, so visibility stays as it was.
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
            // GrafikonMunkaeroForgalom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "GrafikonMunkaeroForgalom";
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
    }
}
