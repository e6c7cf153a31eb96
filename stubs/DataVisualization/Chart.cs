// Stand-in for System.Windows.Forms.DataVisualization (the .NET Framework chart control), whose Mono
// build is not implemented: only what MainForm uses. It keeps what is set and paints each series'
// non-empty points as a line in the series colour, scaled to the axis limits, with the X axis title.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
  public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }

  public enum SeriesChartType { Point, Line }

  public class Chart : Control, ISupportInitialize
  {
    public Chart()
    {
      ChartAreas = new ChartAreaCollection(this);
      Legends = new Collection<Legend>();
      Series = new SeriesCollection(this);
      DoubleBuffered = true;
      BackColor = Color.White;
    }

    public ChartAreaCollection ChartAreas { get; }
    public Collection<Legend> Legends { get; }
    public SeriesCollection Series { get; }

    public void BeginInit() { }
    public void EndInit() { }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      if (ChartAreas.Count == 0)
      {
        return;
      }
      Axis x = ChartAreas[0].AxisX;
      Axis y = ChartAreas[0].AxisY;
      Rectangle plot = new Rectangle(10, 10, Width - 20, Height - 40);
      e.Graphics.DrawRectangle(Pens.Gray, plot);
      e.Graphics.DrawString(x.Title, Font, Brushes.Black, plot.Left, plot.Bottom + 8);
      // Axis limits still at NaN leave the plot with no series here, unlike the library chart,
      // which then scales its axes from the data.
      if (!(x.Maximum > x.Minimum) || !(y.Maximum > y.Minimum))
      {
        return;
      }
      e.Graphics.SetClip(plot);
      // Every series is drawn as connected lines, and ChartType, legends, grid, tick marks and
      // label settings are kept but never used, while the library draws a Point series as separate
      // markers and draws grids, ticks and labels.
      foreach (Series series in Series)
      {
        using (Pen pen = new Pen(series.Color))
        {
          PointF? last = null;
          foreach (DataPoint point in series.Points)
          {
            if (point.IsEmpty)
            {
              last = null;
              continue;
            }
            PointF next = new PointF(
              plot.Left + (float)((point.XValue - x.Minimum) / (x.Maximum - x.Minimum) * plot.Width),
              plot.Bottom - (float)((point.YValues[0] - y.Minimum) / (y.Maximum - y.Minimum) * plot.Height));
            if (last != null)
            {
              e.Graphics.DrawLine(pen, last.Value, next);
            }
            last = next;
          }
        }
      }
    }
  }

  public class ChartAreaCollection : Collection<ChartArea>
  {
    private readonly Chart chart;

    internal ChartAreaCollection(Chart chart)
    {
      this.chart = chart;
    }

    public ChartArea this[string name] => this.First(area => area.Name == name);

    protected override void InsertItem(int index, ChartArea item)
    {
      item.Chart = chart;
      base.InsertItem(index, item);
      chart.Invalidate();
    }
  }

  public class SeriesCollection : Collection<Series>
  {
    private readonly Chart chart;

    internal SeriesCollection(Chart chart)
    {
      this.chart = chart;
    }

    protected override void InsertItem(int index, Series item)
    {
      item.Points.Chart = chart;
      base.InsertItem(index, item);
      chart.Invalidate();
    }
  }

  public class ChartArea
  {
    public ChartArea()
    {
      AxisX = new Axis(this);
      AxisY = new Axis(this);
    }

    internal Chart Chart { get; set; }
    public string Name { get; set; }
    public Axis AxisX { get; }
    public Axis AxisY { get; }
  }

  public class Axis
  {
    private readonly ChartArea area;
    private double minimum = double.NaN;
    private double maximum = double.NaN;

    internal Axis(ChartArea area)
    {
      this.area = area;
    }

    public double Minimum
    {
      get { return minimum; }
      set { minimum = value; area.Chart?.Invalidate(); }
    }

    public double Maximum
    {
      get { return maximum; }
      set { maximum = value; area.Chart?.Invalidate(); }
    }

    public string Title { get; set; } = "";
    public bool IsLabelAutoFit { get; set; } = true;
    public LabelStyle LabelStyle { get; } = new LabelStyle();
    public Grid MajorGrid { get; } = new Grid();
    public TickMark MajorTickMark { get; } = new TickMark();
  }

  public class LabelStyle
  {
    public bool Enabled { get; set; } = true;
  }

  public class Grid
  {
    public double Interval { get; set; }
    public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
  }

  public class TickMark
  {
    public bool Enabled { get; set; } = true;
  }

  public class Legend
  {
    public string Name { get; set; }
    public bool Enabled { get; set; } = true;
  }

  public class Series
  {
    public string Name { get; set; }
    public string ChartArea { get; set; }
    public string Legend { get; set; }
    public SeriesChartType ChartType { get; set; }
    public Color Color { get; set; }
    public DataPointCollection Points { get; } = new DataPointCollection();
  }

  public class DataPointCollection : Collection<DataPoint>
  {
    internal Chart Chart { get; set; }

    protected override void InsertItem(int index, DataPoint item)
    {
      base.InsertItem(index, item);
      Chart?.Invalidate();
    }

    protected override void RemoveItem(int index)
    {
      base.RemoveItem(index);
      Chart?.Invalidate();
    }

    protected override void ClearItems()
    {
      base.ClearItems();
      Chart?.Invalidate();
    }
  }

  public class DataPoint
  {
    public DataPoint(double xValue, double yValue)
    {
      XValue = xValue;
      YValues = new[] { yValue };
    }

    public double XValue { get; set; }
    public double[] YValues { get; set; }
    public bool IsEmpty { get; set; }
  }
}
