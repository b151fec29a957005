// Stand-in for the chart control of System.Windows.Forms.DataVisualization, which no package serves
// and whose Mono build throws NotImplementedException: the members MainForm uses, drawing each
// series' points as a line scaled to its chart area's axis range.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum AxisEnabled
    {
        Auto,
        True,
        False
    }

    public enum SeriesChartType
    {
        Line
    }

    public abstract class ChartNamedElement
    {
        public string Name { get; set; }
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        public T this[string name]
        {
            get { return this.First(element => element.Name == name); }
        }
    }

    /// <summary>
    /// A Minimum or Maximum left at NaN follows the data.
    /// </summary>
    public class Axis
    {
        public double Minimum { get; set; } = double.NaN;

        public double Maximum { get; set; } = double.NaN;

        public AxisEnabled Enabled { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        public Axis AxisX { get; } = new Axis();

        public Axis AxisY { get; } = new Axis();
    }

    public class Legend : ChartNamedElement
    {
    }

    public class DataPoint
    {
        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }

        /// <param name="yValues">the Y values, comma-separated</param>
        public DataPoint(double xValue, string yValues)
        {
            XValue = xValue;
            YValues = yValues.Split(',').Select(y => double.Parse(y, CultureInfo.InvariantCulture)).ToArray();
        }

        public double XValue { get; set; }

        public double[] YValues { get; set; }

        public Color Color { get; set; }

        public string CustomProperties { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series _series;

        internal DataPointCollection(Series series)
        {
            _series = series;
        }

        public void AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            _series.Chart?.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _series.Chart?.Invalidate();
        }
    }

    public class Series : ChartNamedElement
    {
        private readonly Dictionary<string, string> _customProperties = new Dictionary<string, string>();

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        internal Chart Chart { get; set; }

        public DataPointCollection Points { get; }

        public string ChartArea { get; set; }

        public string Legend { get; set; }

        public SeriesChartType ChartType { get; set; }

        public Color Color { get; set; } = Color.Black;

        public bool IsVisibleInLegend { get; set; }

        public int YValuesPerPoint { get; set; } = 1;

        public string this[string name]
        {
            get { return _customProperties[name]; }
            set { _customProperties[name] = value; }
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        private readonly Chart _chart;

        internal SeriesCollection(Chart chart)
        {
            _chart = chart;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Chart = _chart;
            base.InsertItem(index, item);
            _chart.Invalidate();
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            Series = new SeriesCollection(this);
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; } = new ChartNamedElementCollection<ChartArea>();

        public ChartNamedElementCollection<Legend> Legends { get; } = new ChartNamedElementCollection<Legend>();

        public SeriesCollection Series { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle plot = new Rectangle(2, 2, ClientSize.Width - 5, ClientSize.Height - 5);
            foreach (Series series in Series.Where(s => s.Points.Count > 1))
            {
                ChartArea area = ChartAreas.FirstOrDefault(a => a.Name == series.ChartArea) ?? ChartAreas.FirstOrDefault();
                if (area == null)
                {
                    continue;
                }
                double xMin = Limit(area.AxisX.Minimum, series.Points.Min(p => p.XValue));
                double xMax = Limit(area.AxisX.Maximum, series.Points.Max(p => p.XValue));
                double yMin = Limit(area.AxisY.Minimum, series.Points.Min(p => p.YValues[0]));
                double yMax = Limit(area.AxisY.Maximum, series.Points.Max(p => p.YValues[0]));
                if (xMax <= xMin || yMax <= yMin)
                {
                    continue;
                }
                PointF[] line = series.Points.Select(p => new PointF(
                    (float)(plot.Left + (p.XValue - xMin) / (xMax - xMin) * plot.Width),
                    (float)(plot.Bottom - (p.YValues[0] - yMin) / (yMax - yMin) * plot.Height))).ToArray();
                using (Pen pen = new Pen(series.Color))
                {
                    e.Graphics.DrawLines(pen, line);
                }
                if (area.AxisX.Enabled != AxisEnabled.False)
                {
                    e.Graphics.DrawLine(Pens.Gray, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                }
                if (area.AxisY.Enabled != AxisEnabled.False)
                {
                    e.Graphics.DrawLine(Pens.Gray, plot.Left, plot.Top, plot.Left, plot.Bottom);
                }
            }
        }

        private static double Limit(double axisValue, double dataValue)
        {
            return double.IsNaN(axisValue) ? dataValue : axisValue;
        }
    }
}
