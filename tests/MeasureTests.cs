/*
 * Runs measurements end to end against the python3 script sensorbox.py acting as the sensor box,
 * reached through a link path typed in as the port name. Each test gets its own temporary folder
 * for that link and for the logs, and the stored settings name it as the log folder. Checks wait
 * until the count box shows the box's count, so the frequency, distance and log checks follow a
 * reading that reached the form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ASS;
using Xunit;

namespace SensorShow2.Tests
{
  /// <summary>Measurement through MainForm's buttons, with stubs/sensorbox.py as the sensor box.</summary>
  public class MeasureTests : FormDriver
  {
    private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    private Process box;
    private MainForm form;

    public MeasureTests()
    {
      Directory.CreateDirectory(folder);
      WriteIni("[LOG]", "logFolder=" + folder);
    }

    public override void Dispose()
    {
      // A run still going is stopped while the form exists, before the base disposal, the killing
      // of the box and the deletion of the folder.
      if (form != null && Find<Button>(form, "BTN_STOP").Enabled)
      {
        Click(form, "BTN_STOP");
      }
      base.Dispose();
      // box stays null in tests that never start it.
      box?.Kill();
      Directory.Delete(folder, true);
    }

    /// <summary>Runs the box with these counts and starts the program with the box's link typed into the port box.</summary>
    private void StartBoxAndProgram(params int[] counts)
    {
      string link = Path.Combine(folder, "box");
      // The arguments are the link path and then the counts, e.g. sensorbox.py <folder>/box 18425
      // 25000. Output is redirected so its first line can be read.
      box = Process.Start(new ProcessStartInfo("python3", "sensorbox.py " + link + " " + string.Join(" ", counts))
      {
        UseShellExecute = false,
        RedirectStandardOutput = true,
      });
      // Blocks until the box writes a line, so the program starts only after that.
      box.StandardOutput.ReadLine();
      form = StartMainForm();
      Find<ComboBox>(form, "CB_PORT").Text = link;
    }

    private string Text(string name) => Find<TextBox>(form, name).Text;

    private string[] Log(string name) => File.ReadAllLines(Path.Combine(folder, name), Encoding.GetEncoding("shift_jis"));

    [Fact]
    public void MeasuringShowsCountFrequencyAndDistanceUntilStopped()
    {
      // With the 100 us measuring time written in the log header, 18425 counts give 184.25 MHz and
      // 25000 counts give 250 MHz, which the distance box shows as out of range.
      StartBoxAndProgram(18425, 25000);
      // Accepts the distance dialog as it opens, so the distance below comes from its starting
      // settings.
      Answering(() => Click(form, "BTN_SET"), dialog => Click(dialog, "BTN_OK"));

      Assert.Empty(Answering(() =>
      {
        Click(form, "BTN_START");
        WaitUntil(() => Text("TB_CNT") == "18425.00");
      }));
      Assert.Equal("184.2500", Text("TB_FREQ"));
      Assert.Equal(995.666, double.Parse(Text("TB_DISTANCE")), 3);
      Assert.False(Find<Button>(form, "BTN_START").Enabled);

      WaitUntil(() => Text("TB_CNT") == "25000.00");
      Assert.Equal("250.0000", Text("TB_FREQ"));
      Assert.Equal("範囲外", Text("TB_DISTANCE"));

      Click(form, "BTN_STOP");
      Assert.True(Find<Button>(form, "BTN_START").Enabled);
      Assert.False(Find<Button>(form, "BTN_STOP").Enabled);
    }

    [Fact]
    public void APortThatDoesNotExistIsReported()
    {
      form = StartMainForm();
      Find<ComboBox>(form, "CB_PORT").Text = Path.Combine(folder, "none");

      // A path with nothing behind it cannot be opened as a port. One message comes up, and Start
      // stays enabled.
      Assert.Equal(new[] { "COMポートを取得できません。" }, Answering(() => Click(form, "BTN_START")));
      Assert.True(Find<Button>(form, "BTN_START").Enabled);
    }

    [Fact]
    public void AutoScaleTakesOneReadingForItsBand()
    {
      StartBoxAndProgram(18425);
      Find<RadioButton>(form, "RB_AUTO").Checked = true;

      Click(form, "BTN_START");

      // 184.25 MHz, ±50
      Axis axisY = Find<Chart>(form, "CH_GRAPH").ChartAreas["ChartArea1"].AxisY;
      // 184.25 − 50 = 134.25 and 184.25 + 50 = 234.25 lose their fractions, just as the failed
      // reading's 49.99 becomes 49 in GraphTests.
      Assert.Equal(134, axisY.Minimum);
      Assert.Equal(234, axisY.Maximum);
    }

    [Fact]
    public void AutoScaleDuringARunLeavesTheRunsReadingsWhole()
    {
      StartBoxAndProgram(18425);
      Find<RadioButton>(form, "RB_CNT").Checked = true;
      Find<CheckBox>(form, "CB_LOG").Checked = true;
      // Interval 0 logs every reading. Below, every logged line must still be a whole elapsed-time
      // and count pair while Scale is pressed twenty times. DoEvents and a 10 ms sleep let the
      // run's readings arrive between the presses.
      Find<TextBox>(form, "TB_INTERVAL").Text = "0";
      Click(form, "BTN_START");

      Assert.Empty(Answering(() =>
      {
        for (int press = 0; press < 20; press++)
        {
          Click(form, "BTN_SCALE");
          Application.DoEvents();
          Thread.Sleep(10);
        }
      }));
      Assert.True(Find<Button>(form, "BTN_STOP").Enabled);
      Click(form, "BTN_STOP");

      // Skip(3) passes the three header lines: current time, measuring time and column names.
      Assert.All(Log("LOG000.csv").Skip(3), line => Assert.Matches(@"^\d+,18425$", line));
    }

    [Fact]
    public void ContinuousLogWritesEveryReadingToTheFirstFreeFile()
    {
      StartBoxAndProgram(18425);
      Find<CheckBox>(form, "CB_LOG").Checked = true;

      // Each run opens the first log number not yet taken, LOG000 and then LOG001, and TB_LOG
      // shows the latest.
      for (int run = 0; run < 2; run++)
      {
        Click(form, "BTN_START");
        WaitUntil(() => Text("TB_CNT") == "18425.00");
        Click(form, "BTN_STOP");
      }

      Assert.Equal("LOG001.csv", Text("TB_LOG"));
      string[] lines = Log("LOG000.csv");
      Assert.StartsWith("現在時刻：", lines[0]);
      Assert.Equal("測定時間：100us", lines[1]);
      Assert.Equal("経過時間[ms],周波数[MHz]", lines[2]);
      Assert.NotEmpty(lines.Skip(3));
      Assert.All(lines.Skip(3), line => Assert.Matches(@"^\d+,184\.25$", line));
      Assert.True(File.Exists(Path.Combine(folder, "LOG001.csv")));
    }

    [Fact]
    public void SavingTheCurrentValueWritesOneLine()
    {
      StartBoxAndProgram(18425);
      Find<RadioButton>(form, "RB_CNT").Checked = true;
      Click(form, "BTN_START");
      WaitUntil(() => Text("TB_CNT") == "18425.00");

      // Writes the shown count, with two decimals, as one line after the three header lines, so
      // the file has four lines.
      Click(form, "BTN_ONE_DATA");
      Click(form, "BTN_STOP");

      Assert.Equal("LOG000.csv", Text("TB_LOG"));
      string[] lines = Log("LOG000.csv");
      Assert.Equal("経過時間[ms],カウント値[cnt]", lines[2]);
      Assert.Equal(4, lines.Length);
      Assert.Matches(@"^\d+,18425\.00$", lines[3]);
    }

    [Fact]
    public void ClosingIsRefusedWhileMeasuring()
    {
      StartBoxAndProgram(18425);
      Click(form, "BTN_START");

      // DoEvents lets the close request be handled, and the form must refuse it while the run goes
      // on.
      form.Close();
      Application.DoEvents();

      Assert.False(form.IsDisposed);
      Assert.True(form.Visible);
    }

    [Fact]
    public void TheChosenLogFolderGetsTheLogs()
    {
      string sub = Directory.CreateDirectory(Path.Combine(folder, "sub")).FullName;
      // The settings name sub as the log folder, and the folder dialog then picks the test folder.
      // The logs must go there, and none may go to sub.
      WriteIni("[LOG]", "logFolder=" + sub);
      StartBoxAndProgram(18425);
      Find<CheckBox>(form, "CB_LOG").Checked = true;

      // In the folder tree, from the file system's root down to the test's folder, then OK.
      Answering(() => Click(form, "BTN_LOG_DIALOG"), dialog =>
      {
        TreeView tree = dialog.Controls.OfType<TreeView>().Single();
        TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "My Computer");
        node.Expand();
        node = node.Nodes[0];
        foreach (string name in folder.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
        {
          node.Expand();
          node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
        }
        tree.SelectedNode = node;
        dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
      });
      Click(form, "BTN_START");
      WaitUntil(() => Text("TB_CNT") == "18425.00");
      Click(form, "BTN_STOP");

      Assert.True(File.Exists(Path.Combine(folder, "LOG000.csv")));
      Assert.Empty(Directory.GetFiles(sub));
    }
  }
}
