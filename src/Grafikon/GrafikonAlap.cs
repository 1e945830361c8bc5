/*
 * Serves as the shared base for the monthly charts: a user control that builds one chart with a
 * single series and one title, and fixes an X axis of twelve month labels. Subclasses override
 * Betolt and either fill YLista and call the base Betolt, or bind their own twelve values against
 * XLista directly. Megjelenit and Eltuntet switch the control's visibility.
 */
namespace Ber.Grafikon
{
    using System.Collections.Generic;
    using System.Windows.Forms.DataVisualization.Charting;

    /// <summary>
    /// A grafkonok alap osztálya
    /// </summary>
    public class GrafikonAlap : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Created once for GrafikonAlap, so every subclass logs under the base type's name.
        /// </summary>
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        protected Chart chart;

        /// <summary>
        /// Index 0 holds the first label added; subclasses pair these twelve labels with
        /// twelve-element value arrays, so the order and length must match.
        /// </summary>
        protected List<string> XLista = new List<string>();
        protected List<int> YLista = new List<int>();

        public GrafikonAlap()
        {
            // Must run first: the axis settings below reach the chart through ChartAreas[0], which
            // exists only once InitializeComponent has added it.
            InitializeComponent();
            chart.ChartAreas[0].AxisX.MajorGrid.LineWidth = 0;
            chart.ChartAreas[0].AxisX.Maximum = 13;
            chart.ChartAreas[0].AxisX.Minimum = 0;

            XLista.Add("január"); 
            XLista.Add("február");
            XLista.Add("március");
            XLista.Add("április");
            XLista.Add("május");
            XLista.Add("június");
            XLista.Add("július");
            XLista.Add("augusztus");
            XLista.Add("szeptember");
            XLista.Add("október");
            XLista.Add("november");
            XLista.Add("december");
        }

        /// <summary>
        /// A grafikon címe
        /// </summary>
        public string Cim
        {
            get
            {
                return chart.Titles[0].Text;
            }
            set
            {
                chart.Titles[0].Text = value;
            }
        }

        /// <summary>
        /// Grafikon megjelenítése
        /// </summary>
        public virtual void Megjelenit()
        {
            chart.Visible = true;
            Visible = true;
        }


        /// <summary>
        /// Grafikon betöltése az alapértelmezett 12 x-tengelyhez
        /// </summary>
        public virtual void Betolt()
        {
            // Looks the series up by the name Series1 set in InitializeComponent, so renaming it
            // there breaks this; YLista is wrapped in a one-element array as the single set of Y
            // values.
            chart.Series["Series1"].Points.DataBindXY(XLista, new[] { YLista });
        }

        /// <summary>
        /// A grafikon nem kell
        /// </summary>
        public virtual void Eltuntet()
        {
            Visible = false;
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.BackColor = System.Drawing.Color.Transparent;
            this.chart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.Center;
            this.chart.BorderlineWidth = 0;
            chartArea1.AlignmentOrientation = ((System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations)((System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.Vertical | System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.Horizontal)));
            chartArea1.AxisX.Interval = 1D;
            chartArea1.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisX.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisY.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisY.LabelStyle.Format = "### ### ### ###";
            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.BackSecondaryColor = System.Drawing.Color.White;
            chartArea1.BorderColor = System.Drawing.Color.Transparent;
            chartArea1.BorderWidth = 0;
            chartArea1.Name = "ChartArea";
            chartArea1.ShadowOffset = 30;
            this.chart.ChartAreas.Add(chartArea1);
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart.Location = new System.Drawing.Point(0, 0);
            this.chart.Name = "chart";
            series1.BorderWidth = 0;
            series1.ChartArea = "ChartArea";
            series1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            series1.IsValueShownAsLabel = true;
            series1.LabelFormat = "### ### ### ###";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.ShadowOffset = 5;
            series1.SmartLabelStyle.AllowOutsidePlotArea = System.Windows.Forms.DataVisualization.Charting.LabelOutsidePlotAreaStyle.Yes;
            this.chart.Series.Add(series1);
            this.chart.Size = new System.Drawing.Size(553, 273);
            this.chart.TabIndex = 1;
            this.chart.Text = "grafikon";
            title1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            title1.Name = "Title";
            title1.TextStyle = System.Windows.Forms.DataVisualization.Charting.TextStyle.Shadow;
            this.chart.Titles.Add(title1);
            // 
            // GrafikonAlap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.chart);
            this.Name = "GrafikonAlap";
            this.Size = new System.Drawing.Size(553, 273);
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
    }
}
