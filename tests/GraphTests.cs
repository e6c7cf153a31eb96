/*
 * Checks the Y axis scaling and series colours of MainForm's chart. The constructor stores display
 * limits for count, frequency and distance before the form starts, so each graph type fills the
 * max and min boxes with known values. A scale press then sets the axis of the area named
 * ChartArea1 from those boxes in manual mode, or from one reading in auto mode.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ASS;
using Xunit;

namespace SensorShow2.Tests
{
  public class GraphTests : FormDriver
  {
    private readonly MainForm form;
    private readonly Chart chart;

    public GraphTests()
    {
      WriteIni("[DISPLAY]", "cntMax=30000", "cntMin=10000", "freqMax=400", "freqMin=20", "disMax=1800", "disMin=700");
      form = StartMainForm();
      chart = Find<Chart>(form, "CH_GRAPH");
    }

    private Axis AxisY => chart.ChartAreas["ChartArea1"].AxisY;

    [Fact]
    public void ManualScaleSetsTheYAxisAndRefusesMaximumNotAboveMinimum()
    {
      Find<RadioButton>(form, "RB_MANUAL").Checked = true;
      Find<TextBox>(form, "TB_MAX").Text = "500";
      Find<TextBox>(form, "TB_MIN").Text = "100";
      Assert.Empty(Answering(() => Click(form, "BTN_SCALE")));
      Assert.Equal(100, AxisY.Minimum);
      Assert.Equal(500, AxisY.Maximum);

      Find<TextBox>(form, "TB_MAX").Text = "100";
      Find<TextBox>(form, "TB_MIN").Text = "500";
      // A maximum below the minimum is refused with one message, and the axis keeps the 100 to 500
      // set just before.
      Assert.Equal(new[] { "設定値が異常です。" }, Answering(() => Click(form, "BTN_SCALE")));
      Assert.Equal(100, AxisY.Minimum);
      Assert.Equal(500, AxisY.Maximum);
    }

    [Fact]
    public void AutoScaleWithoutAReadingUsesTheFailedValueClampedAtZero()
    {
      Find<RadioButton>(form, "RB_AUTO").Checked = true;

      Assert.Empty(Answering(() => Click(form, "BTN_SCALE")));

      // No port is open: the reading is -1, -0.01 MHz, so the band is 0 to 49.
      Assert.Equal(0, AxisY.Minimum);
      Assert.Equal(49, AxisY.Maximum);
    }

    /// <summary>
    /// Each row gives the graph type's radio button, the limits stored for that type in the
    /// constructor, and the red, green and blue of the series colour.
    /// </summary>
    [Theory]
    [InlineData("RB_CNT", "30000", "10000", 63, 63, 255)]
    [InlineData("RB_FREQ", "400", "20", 63, 255, 63)]
    [InlineData("RB_DISTANCE", "1800", "700", 255, 63, 63)]
    public void AGraphTypeShowsItsLimitsAndColour(string type, string max, string min, int red, int green, int blue)
    {
      // Another type first, so that choosing this one is a change.
      Find<RadioButton>(form, "RB_DISTANCE").Checked = type != "RB_DISTANCE";
      Find<RadioButton>(form, type).Checked = true;
      Assert.Equal(max, Find<TextBox>(form, "TB_MAX").Text);
      Assert.Equal(min, Find<TextBox>(form, "TB_MIN").Text);

      Find<RadioButton>(form, "RB_MANUAL").Checked = true;
      Click(form, "BTN_SCALE");
      // The colours are compared as ARGB numbers because Color equality also looks at whether a
      // colour is named, not only at its components.
      Assert.Equal(Color.FromArgb(red, green, blue).ToArgb(), chart.Series[0].Color.ToArgb());
      Assert.Equal(double.Parse(max), AxisY.Maximum);
    }
  }
}
