// Stand-in for System.Windows.Forms.DataVisualization.Charting, the members the program calls.
// Why: Mono's own assembly throws NotImplementedException on first use (ChartNamedElementCollection.InsertItem).
// It keeps each series' points and paints them as plain labelled bars.
namespace System.Windows.Forms.DataVisualization.Charting
{
    using System.Collections;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;

    public enum GradientStyle { None, Center }

    [Flags]
    public enum AreaAlignmentOrientations { None = 0, Vertical = 1, Horizontal = 2 }

    public enum IntervalAutoMode { FixedCount, VariableCount }

    public enum LabelOutsidePlotAreaStyle { Yes, No }

    public enum TextStyle { Default, Shadow }

    public abstract class ChartNamedElement
    {
        public string Name { get; set; }
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        public T this[string name]
        {
            // A name that is not present makes First throw InvalidOperationException, whereas the
            // library's collection throws ArgumentException. This stub also accepts duplicate or
            // empty names on insert, which the library rejects or replaces with a generated name.
            get { return this.First(e => e.Name == name); }
        }
    }

    public class Grid
    {
        public bool Enabled { get; set; }
        public int LineWidth { get; set; }
        public Color LineColor { get; set; }
    }

    public class LabelStyle
    {
        public string Format { get; set; }
    }

    public class Axis
    {
        public Axis()
        {
            MajorGrid = new Grid { Enabled = true, LineWidth = 1 };
            LabelStyle = new LabelStyle();
            Maximum = double.NaN;
            Minimum = double.NaN;
        }

        public double Interval { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public Color LineColor { get; set; }
        public Grid MajorGrid { get; private set; }
        public LabelStyle LabelStyle { get; private set; }
        public double Maximum { get; set; }
        public double Minimum { get; set; }
        public string Title { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis();
            AxisY = new Axis();
        }

        public AreaAlignmentOrientations AlignmentOrientation { get; set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Color BackColor { get; set; }
        public Color BackSecondaryColor { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public int ShadowOffset { get; set; }
    }

    public class SmartLabelStyle
    {
        public LabelOutsidePlotAreaStyle AllowOutsidePlotArea { get; set; }
    }

    public class DataPoint
    {
        public double[] YValues { get; set; }
        public string AxisLabel { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Action Valtozott;

        /// <summary>
        /// The X values become axis labels; each point takes the next value of every Y list.
        /// </summary>
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            Clear();
            var x = xValue.Cast<object>().ToList();
            var y = yValues.Select(l => l.Cast<object>().Select(Convert.ToDouble).ToList()).ToList();
            for (int i = 0; i < x.Count; i++)
            {
                Add(new DataPoint { AxisLabel = Convert.ToString(x[i]), YValues = y.Select(l => l[i]).ToArray() });
            }
            if (Valtozott != null)
            {
                Valtozott();
            }
        }
    }

    public class Series : ChartNamedElement
    {
        public Series()
        {
            Points = new DataPointCollection();
            SmartLabelStyle = new SmartLabelStyle();
        }

        public int BorderWidth { get; set; }
        public string ChartArea { get; set; }
        public Font Font { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public string LabelFormat { get; set; }
        public string Legend { get; set; }
        public int ShadowOffset { get; set; }
        public SmartLabelStyle SmartLabelStyle { get; private set; }
        public DataPointCollection Points { get; private set; }
    }

    /// <summary>
    /// A chart's series: when a series' points change, the chart repaints.
    /// </summary>
    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        private readonly Chart chart;

        internal SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Points.Valtozott = chart.Invalidate;
            base.InsertItem(index, item);
        }
    }

    public class Title : ChartNamedElement
    {
        public Font Font { get; set; }
        public TextStyle TextStyle { get; set; }
        public string Text { get; set; }
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            ChartAreas = new ChartNamedElementCollection<ChartArea>();
            Series = new SeriesCollection(this);
            Titles = new ChartNamedElementCollection<Title>();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            DoubleBuffered = true;
        }

        public GradientStyle BackGradientStyle { get; set; }
        public int BorderlineWidth { get; set; }
        public ChartNamedElementCollection<ChartArea> ChartAreas { get; private set; }
        public SeriesCollection Series { get; private set; }
        public ChartNamedElementCollection<Title> Titles { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Only the first series is painted, as bars of each point's first Y value scaled to the
        /// largest value. Chart type, legend, grids, axis limits, colors and gradients are ignored
        /// here, unlike the library, which draws all of them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            int felso = 4;
            foreach (var title in Titles)
            {
                g.DrawString(title.Text ?? "", title.Font ?? Font, Brushes.Black, 4, felso);
                felso += (title.Font ?? Font).Height + 4;
            }
            if (ChartAreas.Count > 0 && ChartAreas[0].AxisY.Title != null)
            {
                g.DrawString(ChartAreas[0].AxisY.Title, Font, Brushes.Gray, 4, felso);
                felso += Font.Height + 4;
            }
            if (Series.Count == 0 || Series[0].Points.Count == 0)
            {
                return;
            }
            var series = Series[0];
            var font = series.Font ?? Font;
            double max = Math.Max(series.Points.Max(p => p.YValues[0]), 0);
            int also = Height - Font.Height - 4;
            int magassag = also - felso - font.Height - 2;
            float szelesseg = (Width - 8f) / series.Points.Count;
            for (int i = 0; i < series.Points.Count; i++)
            {
                var p = series.Points[i];
                int h = max > 0 ? (int)(magassag * p.YValues[0] / max) : 0;
                float x = 4 + i * szelesseg;
                g.FillRectangle(Brushes.SteelBlue, x + 2, also - h, szelesseg - 4, h);
                if (series.IsValueShownAsLabel)
                {
                    g.DrawString(p.YValues[0].ToString(series.LabelFormat ?? ""), font, Brushes.Black, x, also - h - font.Height);
                }
                g.DrawString(p.AxisLabel ?? "", Font, Brushes.Black, x, also + 2);
            }
        }
    }
}
