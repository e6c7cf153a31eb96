/*
 * Runs a measurement window for a sensor on a serial port. Settings come from an IniFile into the
 * controls, GetDisplayValue checks them and writes them back, and Start opens the port, sends the
 * measure time, sets the graph scale, can open a CSV log and starts a worker thread. The worker
 * polls counts through GetCountValue, keeps a rolling average, logs each averaged value and posts
 * the newest one into slot 0 of two one-element lists under a lock. A 100 ms UI timer takes that
 * value, fills the count, frequency and distance boxes, adds a chart point and sets the slot back
 * to -1. Every stop goes through MeasureStop, called either by the stop button or by the timer
 * once the worker has cleared isMeasure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO.Ports;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;

namespace ASS
{
  /// <summary>メインフォーム</summary>
  public class MainForm : Form
  {
    /// <summary>ﾀｲﾄﾙ名</summary>
    protected const String CAPTION = "SensorShow2";

    /// <summary>ｴﾗｰﾒｯｾｰｼﾞ (距離セット)</summary> 
    protected const String MSG_ERROR_DISTANCE = "範囲外";
    /// <summary>ｴﾗｰﾒｯｾｰｼﾞ (その他のｴﾗｰ)</summary> 
    protected const String MSG_ERROR_OTHER = "その他のエラー。";
    /// <summary>ｴﾗｰﾒｯｾｰｼﾞ (COMﾎﾟｰﾄ)</summary> 
    protected const String MSG_ERROR_COM = "COMポートを取得できません。";
    /// <summary>ｴﾗｰﾒｯｾｰｼﾞ (設定値)</summary> 
    protected const String MSG_ERROR_VALUE = "設定値が異常です。";
    /// <summary>ｴﾗｰﾒｯｾｰｼﾞ (通信失敗)</summary> 
    protected const String MSG_ERROR_CONNECT = "通信に失敗しました。";
    /// <summary>ｴﾗｰﾒｯｾｰｼﾞ (設定値保存失敗)</summary> 
    protected const String MSG_ERROR_SAVE = "保存に失敗しました。";
    /// <summary>ﾒｯｾｰｼﾞ (保存完了)</summary> 
    protected const String MSG_PASS_SAVE = "保存しました。";
    /// <summary>ｴﾗｰﾒｯｾｰｼﾞ (ﾛｸﾞﾌｧｲﾙ数MAX)</summary> 
    protected const String MSG_ERROR_LOG_NUM = "ログファイル数が最大です。";
    /// <summary>ｴﾗｰﾒｯｾｰｼﾞ (ﾛｸﾞﾌｧｲﾙ保存失敗)</summary> 
    protected const String MSG_ERROR_LOG_SAVE = "ログファイルの保存に失敗しました。";

    /// <summary>ｶｳﾝﾄ値表示桁数</summary> 
    public const String FORMAT_COUNT = "F2";
    /// <summary>周波数表示桁数</summary> 
    public const String FORMAT_FREQUENCY = "F4";
    /// <summary>ｾﾝｻ距離表示桁数</summary> 
    public const String FORMAT_DISTANCE = "F3";
    /// <summary>ｾﾝｻ距離範囲 (EX+側)</summary> 
    public const double DISTANCE_OVER_FAR = -1.0;
    /// <summary>ｾﾝｻ距離範囲 (EX-側)</summary> 
    public const double DISTANCE_OVER_NEAR = -2.0;

    private const int GRAPH_CNT_LOG_NUM = 3;

    /// <summary>ｸﾗｽ IniFile のｲﾝｽﾀﾝｽ設定</summary>
    private IniFile ini;
    /// <summary>COM通信 (ｶｳﾝﾄ値取得) のｽﾚｯﾄﾞ</summary>
    private System.Threading.Thread workerThread;
    /// <summary>測定中ﾌﾗｸﾞ</summary>
    private bool isMeasure;
    /// <summary>ﾛｸﾞﾌｧｲﾙ書込み</summary>
    private StreamWriter sWriter;

    /// <summary>
    /// Owns the timer and the serial port, so Dispose releases both through this container.
    /// </summary>
    private IContainer components;
    private Button BTN_START;
    private System.Windows.Forms.Timer timer1;
    private TextBox TB_MAX;
    private Button BTN_SAVE;
    private SerialPort SP_RS232C;
    private GroupBox groupBox1;
    private Label label2;
    private Label label1;
    private RadioButton RB_MANUAL;
    private RadioButton RB_AUTO;
    private Button BTN_SCALE;
    private TextBox TB_MIN;
    private Button BTN_STOP;
    private Button BTN_EXIT;
    private GroupBox groupBox2;
    private Label label7;
    private Label label6;
    private Label label4;
    private Label label3;
    private TextBox TB_FREQ;
    private TextBox TB_CNT;
    private GroupBox groupBox3;
    private RadioButton RB_FREQ;
    private RadioButton RB_CNT;
    private GroupBox groupBox4;
    private TextBox TB_LOG;
    private Label label9;
    private CheckBox CB_LOG;
    private GroupBox groupBox5;
    private Label label12;
    private Label label11;
    private Label label10;
    private Label label17;
    private TextBox TB_INTERVAL;
    private Label label16;
    private Label label15;
    private Label label14;
    private Label label13;
    private TextBox TB_BIT;
    private TextBox TB_AVE;
    private TextBox TB_MSR;
    private Label label19;
    private TextBox TB_ONCE;
    private Label label18;
    private Button BTN_LOG_DIALOG;
    private FolderBrowserDialog LogFolderDialog;
    private Chart CH_GRAPH;
    private Button BTN_SET;
    private RadioButton RB_DISTANCE;
    private TextBox TB_DISTANCE;
    private Label label5;
    private Label label8;
    private GroupBox groupBox6;
    private ComboBox CB_PORT;
    private Label label20;
    private Button BTN_ONE_DATA;
    private TableLayoutPanel tableLayoutPanel1;
    private TableLayoutPanel tableLayoutPanel2;
    private TableLayoutPanel tableLayoutPanel3;
    private TableLayoutPanel tableLayoutPanel4;

    /// <summary>経過時間計測</summary>
    private Stopwatch sw = new Stopwatch();
    /// <summary>ｸﾞﾗﾌ最大値履歴</summary>
    private List<long> graphCntMax = new List<long>();
    /// <summary>ｸﾞﾗﾌ最小値履歴</summary>
    private List<long> graphCntMin = new List<long>();
    /// <summary>ｸﾞﾗﾌ自動ｽｹｰﾙ最大値</summary>
    private long graphTmpMax = -1;
    /// <summary>ｸﾞﾗﾌ自動ｽｹｰﾙ最小値</summary>
    private long graphTmpMin = -1;
    /// <summary>表示用 平均ｶｳﾝﾄ値</summary>
    private List<double> cntAveListCpy = new List<double>();
    /// <summary>表示用 経過時間</summary>
    private List<long> cntTimeListCpy = new List<long>();

    /// <summary>ｺﾝｽﾄﾗｸﾀ</summary>
    public MainForm()
    {
      InitializeComponent();
      try
      {
        // Hooked up here rather than in InitializeComponent; the timer only starts running in
        // BTN_START_Click, which also sets its interval.
        timer1.Tick += new EventHandler(TimerEvent);
        ini = new IniFile();
        // If the settings cannot be read, InitializeDisplay is skipped, the controls keep their
        // designer values and only Exit stays usable.
        if (!ini.ReadIniFile())
        {
          MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          AllDisableWithoutExit();
          return;
        }
        InitializeDisplay();
      }
      catch (Exception ex)
      {
        // The message box has its own try so that a failure while showing it still reaches the
        // disable step.
        try
        {
          MessageBox.Show(MSG_ERROR_OTHER + ex.GetType().FullName, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        catch (Exception)
        {
        }
        AllDisableWithoutExit();
      }
    }

    /// <summary>画面初期表示</summary>
    protected void InitializeDisplay()
    {
      // Setting Checked on the radio buttons below also raises their CheckedChanged handlers.
      // Those store the graph type again and, because isMeasure is still false, leave the chart
      // alone.
      TB_MSR.Text = ini.GetMeasureTime().ToString();
      TB_INTERVAL.Text = ini.GetMeasureInterval().ToString();
      TB_AVE.Text = ini.GetAverageTimes().ToString();
      TB_BIT.Text = ini.GetSensorBit().ToString();
      TB_ONCE.Text = ini.GetNumOnce().ToString();
      if (ini.GetGraphType() == IniFile.GRAPH_COUNT)
      {
        RB_CNT.Checked = true;
      }
      else if (ini.GetGraphType() == IniFile.GRAPH_FREQUENCY)
      {
        RB_FREQ.Checked = true;
      }
      else
      {
        RB_DISTANCE.Checked = true;
      }
      if (ini.GetLogCheck())
      {
        CB_LOG.Checked = true;
      }
      else
      {
        CB_LOG.Checked = false;
      }
      TB_LOG.Text = "";
      if (ini.GetScaleCheck() == IniFile.SCALE_AUTO)
      {
        RB_AUTO.Checked = true;
        TB_MAX.Enabled = false;
        TB_MIN.Enabled = false;
      }
      else
      {
        RB_MANUAL.Checked = true;
        TB_MAX.Enabled = true;
        TB_MIN.Enabled = true;
      }
      // Each graph type keeps its own max/min pair in ini, and the two boxes show the pair for the
      // selected type.
      if (ini.GetGraphType() == IniFile.GRAPH_COUNT)
      {
        TB_MAX.Text = ini.GetCntMax().ToString();
        TB_MIN.Text = ini.GetCntMin().ToString();
      }
      else if (ini.GetGraphType() == IniFile.GRAPH_FREQUENCY)
      {
        TB_MAX.Text = ini.GetFreqMax().ToString();
        TB_MIN.Text = ini.GetFreqMin().ToString();
      }
      else
      {
        TB_MAX.Text = ini.GetDisMax().ToString();
        TB_MIN.Text = ini.GetDisMin().ToString();
      }
      // Idle state: Start enabled, Stop and the one-point button off. MeasureStop restores much
      // the same set.
      BTN_STOP.Enabled = false;
      BTN_SCALE.Enabled = true;
      BTN_START.Enabled = true;
      BTN_SAVE.Enabled = true;
      BTN_EXIT.Enabled = true;
      BTN_ONE_DATA.Enabled = false;

      string[] portNames;
      try
      {
        portNames = SerialPort.GetPortNames();
        // When no ports are found the combo box is left as it is, so the stored port name is not
        // applied.
        if (portNames.Length > 0)
        {
          CB_PORT.Items.Clear();
          foreach (string port in portNames)
          {
            CB_PORT.Items.Add(port);
          }
          CB_PORT.Text = ini.GetComPort();
        }
      }
      catch (Exception)
      {
        MessageBox.Show(MSG_ERROR_COM, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      // Sets the axes and series colour for the selected type before any data arrives.
      GraphReset();
    }

    /// <summary>終了ﾎﾞﾀﾝ以外を無効化</summary>
    protected void AllDisableWithoutExit()
    {
      // Called by the constructor when loading settings fails or throws, leaving Exit as the only
      // working control.
      TB_INTERVAL.Enabled = false;
      TB_AVE.Enabled = false;
      TB_ONCE.Enabled = false;
      RB_CNT.Enabled = false;
      RB_FREQ.Enabled = false;
      RB_DISTANCE.Enabled = false;
      CB_LOG.Enabled = false;
      RB_AUTO.Enabled = false;
      RB_MANUAL.Enabled = false;
      TB_MAX.Enabled = false;
      TB_MIN.Enabled = false;
      BTN_SCALE.Enabled = false;
      BTN_START.Enabled = false;
      BTN_STOP.Enabled = false;
      BTN_SAVE.Enabled = false;
      BTN_SET.Enabled = false;
      BTN_LOG_DIALOG.Enabled = false;
      CB_PORT.Enabled = false;
      TB_MSR.Enabled = false;
      BTN_ONE_DATA.Enabled = false;
      BTN_EXIT.Enabled = true;
    }

    /// <summary>画面の設定値を取得</summary>
    protected bool GetDisplayValue()
    {
      // Fields are validated and stored into ini one at a time, and the method stops at the first
      // rejection. Values stored before that point stay changed in ini even though false is
      // returned.
      try
      {
        if (!ini.SetMeasureTime(int.Parse(TB_MSR.Text)))
        {
          MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        if (!ini.SetMeasureInterval(int.Parse(TB_INTERVAL.Text)))
        {
          MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        if (!ini.SetAverageTimes(int.Parse(TB_AVE.Text)))
        {
          MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        if (!ini.SetNumOnce(int.Parse(TB_ONCE.Text)))
        {
          MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        // The graph type is stored before the limits so that GetGraphType below picks the limit
        // pair matching the selected radio button.
        int type;
        if (RB_CNT.Checked)
        {
          type = IniFile.GRAPH_COUNT;
        }
        else if (RB_FREQ.Checked)
        {
          type = IniFile.GRAPH_FREQUENCY;
        }
        else
        {
          type = IniFile.GRAPH_DISTANCE;
        }
        if (!ini.SetGraphType(type))
        {
          MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        if (!ini.SetLogCheck(CB_LOG.Checked))
        {
          MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        if (RB_AUTO.Checked)
        {
          type = IniFile.SCALE_AUTO;
        }
        else
        {
          type = IniFile.SCALE_MANUAL;
        }
        if (!ini.SetScaleCheck(type))
        {
          MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        // Both boxes are parsed as uint for this check, whatever the graph type. Negative or
        // non-numeric text throws and ends in the MSG_ERROR_VALUE branch, and equal values are
        // rejected.
        if (uint.Parse(TB_MAX.Text) <= uint.Parse(TB_MIN.Text))
        {
          MessageBox.Show(MSG_ERROR_VALUE, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        if (ini.GetGraphType() == IniFile.GRAPH_COUNT)
        {
          if (!ini.SetCntMax(uint.Parse(TB_MAX.Text)))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
          if (!ini.SetCntMin(uint.Parse(TB_MIN.Text)))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
        }
        else if (ini.GetGraphType() == IniFile.GRAPH_FREQUENCY)
        {
          if (!ini.SetFreqMax(int.Parse(TB_MAX.Text)))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
          if (!ini.SetFreqMin(int.Parse(TB_MIN.Text)))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
        }
        else
        {
          if (!ini.SetDisMax(int.Parse(TB_MAX.Text)))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
          if (!ini.SetDisMin(int.Parse(TB_MIN.Text)))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
        }
        if (!ini.SetComPort(CB_PORT.Text))
        {
          MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
      }
      catch (Exception)
      {
        try
        {
          MessageBox.Show(MSG_ERROR_VALUE, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        catch (Exception)
        {
        }
        return false;
      }
      return true;
    }

    /// <summary>ｶｳﾝﾄ値取得 (失敗時 -1)</summary>
    protected long GetCountValue()
    {
      // Returns the count assembled from the sensor's reply, or -1 if the write, any read or the
      // assembly throws (for example on a read timeout).
      long countValue = 0;
      byte[] buffer = new byte[4];
      int byteNum = 0;
      int i = 0;
      long byteValue = 0;
      try
      {
        // Sends a single request byte; the reply is read back byte by byte.
        buffer[0] = 97;
        // The worker and the scale button both ask, so one exchange at a time keeps their replies
        // apart.
        lock (SP_RS232C)
        {
          SP_RS232C.Write(buffer, 0, 1);
          // Rounds the configured bit width up to whole bytes: 16 bits gives 2, 24 gives 3, 17
          // gives 3. Widths above 32 need more than the four-byte buffer and end in the catch,
          // returning -1.
          byteNum = (ini.GetSensorBit() + 7) / 8;
          for (i = 0; i < byteNum; i++)
          {
            SP_RS232C.Read(buffer, i, 1);
          }
        }
        // Little-endian assembly, byte i weighted by 256^i. Reply 0x10, 0x27, 0x00 gives 16 +
        // 39*256 + 0 = 10000.
        for (i = 0; i < byteNum; i++)
        {
          byteValue = buffer[i];
          byteValue *= (long)Math.Pow(256, i);
          countValue += byteValue;
        }
      }
      catch (Exception)
      {
        countValue = -1;
      }
      return countValue;
    }

    /// <summary>ﾀｲﾏｰｲﾍﾞﾝﾄ (画面更新)</summary>
    private void TimerEvent(object sender, EventArgs e)
    {
      // Stopping first means no second tick runs while this one updates the boxes and chart; the
      // timer is restarted only at the end, and only while measuring.
      timer1.Stop();
      // Index 0 holds -1 until the worker posts a new value, so a tick with nothing new only
      // checks whether to stop.
      // The lock keeps the worker from posting between the read and the reset below.
      lock (cntAveListCpy)
      {
        if (cntAveListCpy[0] >= 0)
        {
          double count = cntAveListCpy[cntAveListCpy.Count - 1];
          TB_CNT.Text = count.ToString(FORMAT_COUNT);
          double frequency = count / ini.GetMeasureTime();
          TB_FREQ.Text = frequency.ToString(FORMAT_FREQUENCY);
          // The distance box always uses the distance type, whatever the graph shows; the negative
          // range markers are shown as text rather than a number.
          double distance = ConvertValue(count, IniFile.GRAPH_DISTANCE);
          if (distance >= 0)
          {
            TB_DISTANCE.Text = distance.ToString(FORMAT_DISTANCE);
          }
          else
          {
            TB_DISTANCE.Text = MSG_ERROR_DISTANCE;
          }
          DrawGraph(cntAveListCpy, cntTimeListCpy);
          cntAveListCpy[0] = -1;
          cntTimeListCpy[0] = -1;
        }
      }
      // The worker clears isMeasure on a failed read or an exception, so the UI thread notices
      // here and runs the stop sequence.
      if (!isMeasure)
      {
        MeasureStop();
        return;
      }
      timer1.Start();
    }

    /// <summary>測定ｽﾚｯﾄﾞ</summary>
    private void ThreadEvent()
    {
      int i = 0;
      int j = 0;
      long countValue = 0;
      double average = 0;
      List<double> aveList = new List<double>();
      List<long> timeList = new List<long>();
      List<long> countList = new List<long>();
      double value = 0;
      // isMeasure is checked once per batch. MeasureStop clears it and waits for the thread to
      // leave this loop.
      while (isMeasure)
      {
        try
        {
          aveList.Clear();
          timeList.Clear();
          // Takes NumOnce readings per batch. With NumOnce 0 aveList stays empty, the lookup below
          // throws and the catch ends measuring.
          for (i = 0; i < ini.GetNumOnce(); i++)
          {
            countValue = GetCountValue();
            if (countValue < 0)
            {
              MessageBox.Show(MSG_ERROR_CONNECT, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
              isMeasure = false;
              return;
            }
            // countList is never cleared, so the averaging window spans batches. It holds the last
            // AverageTimes readings: with AverageTimes 3 and readings 10, 20, 30, 40 the averages
            // are 10, 15, 20, 30.
            countList.Add(countValue);
            if (countList.Count() > ini.GetAverageTimes())
            {
              countList.RemoveAt(0);
            }
            average = 0;
            for (j = 0; j < countList.Count(); j++)
            {
              average += countList[j];
            }
            average /= countList.Count();
            aveList.Add(average);
            timeList.Add(sw.ElapsedMilliseconds);
          }
          // Only the batch's last average and time are posted; the timer shows that one point,
          // while the log below gets every reading.
          lock (cntAveListCpy)
          {
            cntAveListCpy[0] = aveList[aveList.Count - 1];
            cntTimeListCpy[0] = timeList[timeList.Count - 1];
          }
          // Values are converted with the current graph type, and any negative result, including
          // the distance range markers, is written as the out-of-range text.
          if (ini.GetLogCheck())
          {
            for (j = 0; j < aveList.Count; j++)
            {
              value = ConvertValue(aveList[j], -1);
              if (value >= 0)
              {
                sWriter.WriteLine("{0},{1}", timeList[j], value);
              }
              else
              {
                sWriter.WriteLine("{0},{1}", timeList[j], MSG_ERROR_DISTANCE);
              }
            }
          }
        }
        catch (Exception)
        {
          isMeasure = false;
          break;
        }
        // An interval of 0 skips the sleep and polls again at once.
        if (ini.GetMeasureInterval() > 0)
        {
          Thread.Sleep(ini.GetMeasureInterval());
        }
      }
    }

    /// <summary>ｶｳﾝﾄ値を表示種別の値に変換 (type &lt; 0 : 現在のｸﾞﾗﾌ種別)</summary>
    private double ConvertValue(double cntValue, int type)
    {
      double result = 0;
      int graphType = type;
      // A negative type means the current graph type; TimerEvent passes GRAPH_DISTANCE to fill the
      // distance box whatever the graph shows.
      if (graphType < 0)
      {
        graphType = ini.GetGraphType();
      }
      if (graphType == IniFile.GRAPH_COUNT)
      {
        result = cntValue;
      }
      else if (graphType == IniFile.GRAPH_FREQUENCY)
      {
        // Counts divided by the measure time. The log headers give that time in us and the
        // frequency in MHz, so counts per microsecond come out as MHz.
        result = cntValue / ini.GetMeasureTime();
      }
      else
      {
        // The offset is added to the frequency first, then a fourth-degree polynomial is applied
        // with numCalc[0] as the x^4 coefficient down to numCalc[4] as the constant.
        double frequency = cntValue / ini.GetMeasureTime() + ini.numCalcOffset;
        result = Math.Pow(frequency, 4) * ini.numCalc[0] + Math.Pow(frequency, 3) * ini.numCalc[1] + Math.Pow(frequency, 2) * ini.numCalc[2] + frequency * ini.numCalc[3] + ini.numCalc[4];
        // Only the default distance type checks the selected entry's frequency band. Below it
        // gives DISTANCE_OVER_FAR (-1), above it DISTANCE_OVER_NEAR (-2). Other types return the
        // polynomial value unchecked.
        if (ini.GetDisType() == IniFile.DISTANCE_DEFAULT)
        {
          if (frequency < ini.numSelectMinFrequency[ini.GetDefaultListSelect()])
          {
            result = DISTANCE_OVER_FAR;
          }
          else if (frequency > ini.numSelectMaxFrequency[ini.GetDefaultListSelect()])
          {
            result = DISTANCE_OVER_NEAR;
          }
        }
      }
      return result;
    }

    /// <summary>ｸﾞﾗﾌ描画</summary>
    private void DrawGraph(List<double> cntValue, List<long> cntTime)
    {
      int i = 0;
      double value = 0;
      double range = 0;
      bool isOver = false;
      try
      {
        // In practice the list holds one value, since only slot 0 of cntAveListCpy is ever filled.
        for (i = 0; i < cntValue.Count(); i++)
        {
          value = ConvertValue(cntValue[i], -1);
          // A range marker is drawn at the selected entry's distance limit (near marker at the
          // minimum, far at the maximum) and then flagged as an empty point, which leaves a gap in
          // the line.
          if (value == DISTANCE_OVER_NEAR)
          {
            value = ini.numSelectMinDistance[ini.GetDefaultListSelect()];
            isOver = true;
          }
          else if (value == DISTANCE_OVER_FAR)
          {
            value = ini.numSelectMaxDistance[ini.GetDefaultListSelect()];
            isOver = true;
          }
          // -1 means "not yet set". The tracked range widens to 10 beyond each value and never
          // shrinks: first value 123.7 gives max 133 and min 113, then 140 raises max to 150.
          if (graphTmpMax < 0 || graphTmpMax < value + 10)
          {
            graphTmpMax = (long)value + 10;
          }
          if (graphTmpMin < 0 || graphTmpMin > value - 10)
          {
            graphTmpMin = (long)value - 10;
          }
          // The lower bound is floored at 0, so values below 10 give a minimum of 0.
          if (graphTmpMin < 0)
          {
            graphTmpMin = 0;
          }
          // The tracked range is always updated, but it reaches the axis only in auto-scale mode;
          // manual mode keeps the limits set by GraphReset.
          if (ini.GetScaleCheck() == IniFile.SCALE_AUTO)
          {
            CH_GRAPH.ChartAreas["ChartArea1"].AxisY.Maximum = graphTmpMax;
            CH_GRAPH.ChartAreas["ChartArea1"].AxisY.Minimum = graphTmpMin;
          }
          // X is seconds since start, because the stopwatch time is in milliseconds.
          CH_GRAPH.Series[0].Points.Add(new DataPoint(cntTime[i] / 1000.0, value));
          if (isOver)
          {
            CH_GRAPH.Series[0].Points[CH_GRAPH.Series[0].Points.Count - 1].IsEmpty = true;
          }
          // The window width is the interval times GraphX, taken as seconds and never less than
          // 10. With an interval of 0 the window is 10 s.
          range = ini.GetMeasureInterval() * ini.GetGraphX();
          if (range < 10)
          {
            range = 10;
          }
          CH_GRAPH.ChartAreas["ChartArea1"].AxisX.Minimum = CH_GRAPH.Series[0].Points[CH_GRAPH.Series[0].Points.Count - 1].XValue - range;
          CH_GRAPH.ChartAreas["ChartArea1"].AxisX.Maximum = CH_GRAPH.Series[0].Points[CH_GRAPH.Series[0].Points.Count - 1].XValue;
          // Drops points that have scrolled more than one interval past the left edge: with a 100
          // ms interval, points older than Minimum - 0.1 s go.
          while (CH_GRAPH.ChartAreas["ChartArea1"].AxisX.Minimum - ini.GetMeasureInterval() / 1000.0 > CH_GRAPH.Series[0].Points[0].XValue)
          {
            CH_GRAPH.Series[0].Points.RemoveAt(0);
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>ｸﾞﾗﾌ初期化</summary>
    private void GraphReset()
    {
      // Clears all points and applies the Y limits and series colour for the current graph type.
      CH_GRAPH.Series[0].Points.Clear();
      if (ini.GetGraphType() == IniFile.GRAPH_COUNT)
      {
        CH_GRAPH.ChartAreas["ChartArea1"].AxisY.Maximum = ini.GetCntMax();
        CH_GRAPH.ChartAreas["ChartArea1"].AxisY.Minimum = ini.GetCntMin();
        CH_GRAPH.Series[0].Color = Color.FromArgb(ini.GetGraphCntR(), ini.GetGraphCntG(), ini.GetGraphCntB());
      }
      else if (ini.GetGraphType() == IniFile.GRAPH_FREQUENCY)
      {
        CH_GRAPH.ChartAreas["ChartArea1"].AxisY.Maximum = ini.GetFreqMax();
        CH_GRAPH.ChartAreas["ChartArea1"].AxisY.Minimum = ini.GetFreqMin();
        CH_GRAPH.Series[0].Color = Color.FromArgb(ini.GetGraphFreqR(), ini.GetGraphFreqG(), ini.GetGraphFreqB());
      }
      else
      {
        CH_GRAPH.ChartAreas["ChartArea1"].AxisY.Maximum = ini.GetDisMax();
        CH_GRAPH.ChartAreas["ChartArea1"].AxisY.Minimum = ini.GetDisMin();
        CH_GRAPH.Series[0].Color = Color.FromArgb(ini.GetGraphDisR(), ini.GetGraphDisG(), ini.GetGraphDisB());
      }
      // Same window width rule as DrawGraph, but the axis starts at -range..0 until the first
      // point shifts it.
      double range = ini.GetMeasureInterval() * ini.GetGraphX();
      if (range < 10)
      {
        range = 10;
      }
      CH_GRAPH.ChartAreas["ChartArea1"].AxisX.Minimum = -1 * range;
      CH_GRAPH.ChartAreas["ChartArea1"].AxisX.Maximum = 0;
      // The grid step is a quarter of the window, truncated: range 10 gives 2 and the title "time
      // [ 2sec / div ]".
      CH_GRAPH.ChartAreas["ChartArea1"].AxisX.MajorGrid.Interval = (int)(range / 4);
      CH_GRAPH.ChartAreas["ChartArea1"].AxisX.Title = "time [ " + ((int)(range / 4)).ToString() + "sec / div ]";
      // Back to "unset" so the next DrawGraph starts the auto-scale range from its own first
      // value.
      graphTmpMax = -1;
      graphTmpMin = -1;
    }

    /// <summary>設定保存ﾎﾞﾀﾝ</summary>
    private void BTN_SAVE_Click(object sender, EventArgs e)
    {
      // The file is written only after every field passes validation; on failure the save-error
      // message follows the field's own message.
      if (GetDisplayValue())
      {
        ini.WriteIniFile();
        try
        {
          MessageBox.Show(MSG_PASS_SAVE, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        catch (Exception)
        {
        }
      }
      else
      {
        MessageBox.Show(MSG_ERROR_SAVE, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>ﾌｫｰﾑ終了 (測定中は閉じない)</summary>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Only a user close is blocked while measuring; Application.Exit and other close reasons go
      // through.
      if (e.CloseReason == CloseReason.UserClosing && isMeasure)
      {
        e.Cancel = true;
      }
    }

    /// <summary>ﾛｸﾞﾌｧｲﾙ作成 (成功時 ﾌｧｲﾙ名、失敗時 ｴﾗｰﾒｯｾｰｼﾞ)</summary>
    private string LogFileOpen()
    {
      string fileName = "";
      string filePath = "";
      string folder = ini.GetLogFolder();
      int fileNo = 0;
      try
      {
        // An empty folder string makes Substring throw, which ends in the catch and returns the
        // save-error text.
        if (folder.Substring(folder.Length - 1, 1) != "/")
        {
          folder += "/";
        }
        // Probes header000.csv up to header999.csv and takes the first name that does not exist
        // yet, so earlier logs are never overwritten.
        for (fileNo = 0; fileNo < 1000; fileNo++)
        {
          fileName = ini.GetLogHeader() + fileNo.ToString("D3") + ".csv";
          filePath = folder + fileName;
          if (!File.Exists(filePath))
          {
            break;
          }
        }
        // The loop only runs to 1000 when every name exists. Callers tell a file name from an
        // error text by checking for ".csv".
        if (fileNo == 1000)
        {
          return MSG_ERROR_LOG_NUM;
        }
        // Overwrite mode with Shift_JIS encoding; the writer stays open in sWriter until
        // MeasureStop closes it.
        sWriter = new StreamWriter(filePath, false, Encoding.GetEncoding("shift_jis"));
        sWriter.WriteLine("現在時刻：{0}", DateTime.Now);
        sWriter.WriteLine("測定時間：{0}us", ini.GetMeasureTime());
        if (ini.GetGraphType() == IniFile.GRAPH_COUNT)
        {
          sWriter.WriteLine("経過時間[ms],カウント値[cnt]");
        }
        else if (ini.GetGraphType() == IniFile.GRAPH_FREQUENCY)
        {
          sWriter.WriteLine("経過時間[ms],周波数[MHz]");
        }
        else
        {
          sWriter.WriteLine("経過時間[ms],距離[um]");
        }
        // Flushed so the header lines reach the file even before any data is written.
        sWriter.Flush();
      }
      catch (Exception)
      {
        return MSG_ERROR_LOG_SAVE;
      }
      return fileName;
    }

    /// <summary>測定時間送信</summary>
    private bool SendMsr()
    {
      byte[] buffer = new byte[4];
      double msrValue;
      bool result;
      try
      {
        // The extra leading byte is sent only when the BCommand setting is positive.
        if (ini.GetBCommand() > 0)
        {
          buffer[0] = 98;
          SP_RS232C.Write(buffer, 0, 1);
        }
        msrValue = ini.GetMeasureTime();
        // Scales the measure time and rounds to nearest: 1000 gives 769.23, then 76.92 + 0.5 =
        // 77.42, and the int cast sends 77.
        msrValue = msrValue * 10 / 13;
        msrValue = msrValue / 10 + 0.5;
        buffer[0] = (byte)((int)msrValue % 256);
        // Below 24 bits only the low byte is sent. From 24 bits up, three bytes go out
        // little-endian, so 77 is sent as 77, 0, 0.
        if (ini.GetSensorBit() < 24)
        {
          SP_RS232C.Write(buffer, 0, 1);
        }
        else if (ini.GetSensorBit() >= 24)
        {
          buffer[1] = (byte)((int)msrValue / 256 % 256);
          buffer[2] = (byte)((int)msrValue / 65536 % 256);
          SP_RS232C.Write(buffer, 0, 3);
        }
        // Reads until the port times out, discarding whatever the sensor sends back. The
        // TimeoutException is the normal way out and counts as success; any other error counts as
        // failure.
        while (true)
        {
          SP_RS232C.Read(buffer, 0, 1);
        }
      }
      catch (TimeoutException)
      {
        result = true;
      }
      catch (Exception)
      {
        try
        {
          MessageBox.Show(MSG_ERROR_CONNECT, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        catch (Exception)
        {
        }
        result = false;
      }
      return result;
    }

    /// <summary>測定開始ﾎﾞﾀﾝ</summary>
    private void BTN_START_Click(object sender, EventArgs e)
    {
      // Every field must validate into ini before anything touches the port.
      if (!GetDisplayValue())
      {
        return;
      }
      graphCntMax.Clear();
      graphCntMin.Clear();
      graphTmpMax = -1;
      graphTmpMin = -1;
      // The port is opened once and left open across runs. Port, baud rate and timeouts are
      // applied only when it is closed.
      if (!SP_RS232C.IsOpen)
      {
        try
        {
          SP_RS232C.PortName = ini.GetComPort();
          SP_RS232C.BaudRate = ini.GetBaudRate();
          SP_RS232C.ReadTimeout = ini.GetReadTimeout();
          SP_RS232C.WriteTimeout = ini.GetWriteTimeout();
          SP_RS232C.Open();
        }
        catch (Exception)
        {
          MessageBox.Show(MSG_ERROR_COM, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return;
        }
      }
      if (!SendMsr())
      {
        return;
      }
      // Measure time and port are locked once the time has been sent. MeasureStop does not turn
      // these two back on.
      TB_MSR.Enabled = false;
      CB_PORT.Enabled = false;
      // The scale is computed before GraphReset because GraphReset reads the limits these methods
      // store.
      if (ini.GetScaleCheck() == IniFile.SCALE_AUTO)
      {
        if (!SetAutoScale())
        {
          return;
        }
      }
      else if (!SetManualScale())
      {
        return;
      }
      GraphReset();
      if (ini.GetLogCheck())
      {
        try
        {
          // LogFileOpen returns an error text instead of a name on failure; the throw routes that
          // case into the shared error message.
          string fileName = LogFileOpen();
          if (!fileName.Contains(".csv"))
          {
            throw new Exception();
          }
          TB_LOG.Text = fileName;
        }
        catch (Exception)
        {
          try
          {
            MessageBox.Show(MSG_ERROR_LOG_SAVE, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
          catch (Exception)
          {
          }
          return;
        }
      }
      else
      {
        TB_LOG.Text = "";
      }
      TB_INTERVAL.Enabled = false;
      TB_AVE.Enabled = false;
      TB_ONCE.Enabled = false;
      CB_LOG.Enabled = false;
      BTN_START.Enabled = false;
      BTN_SAVE.Enabled = false;
      BTN_EXIT.Enabled = false;
      BTN_STOP.Enabled = true;
      BTN_SET.Enabled = false;
      BTN_LOG_DIALOG.Enabled = false;
      RB_CNT.Enabled = false;
      RB_FREQ.Enabled = false;
      RB_DISTANCE.Enabled = false;
      // The one-point button is offered only without continuous logging, so it never shares the
      // writer with the worker.
      if (!ini.GetLogCheck())
      {
        BTN_ONE_DATA.Enabled = true;
      }
      // Slot 0 starts at -1 so the timer finds nothing new until the worker posts its first batch.
      cntAveListCpy.Clear();
      cntAveListCpy.Add(-1);
      cntTimeListCpy.Clear();
      cntTimeListCpy.Add(-1);
      // Set before the thread starts, or its while loop would exit at once. The stopwatch is reset
      // so logged times start at 0.
      isMeasure = true;
      sw.Reset();
      sw.Start();
      workerThread = new Thread(new ThreadStart(ThreadEvent));
      workerThread.Start();
      // The display refreshes every 100 ms, independent of the measure interval.
      timer1.Interval = 100;
      timer1.Start();
    }

    /// <summary>終了ﾎﾞﾀﾝ</summary>
    private void BTN_EXIT_Click(object sender, EventArgs e)
    {
      Application.Exit();
    }

    /// <summary>測定停止</summary>
    private void MeasureStop()
    {
      byte[] buffer = new byte[2];
      // Timer and stopwatch stop before the flag is cleared, so no further tick or timestamp
      // follows.
      timer1.Stop();
      sw.Stop();
      isMeasure = false;
      // Waits up to 2 s for the worker to finish its current batch; after that the method goes on
      // regardless.
      workerThread.Join(2000);
      // Closes whichever writer is open, whether it came from continuous logging or from the
      // one-point button.
      if (ini.GetLogCheck() || sWriter != null)
      {
        sWriter.Close();
        sWriter.Dispose();
        sWriter = null;
      }
      TB_INTERVAL.Enabled = true;
      TB_AVE.Enabled = true;
      TB_ONCE.Enabled = true;
      CB_LOG.Enabled = true;
      BTN_START.Enabled = true;
      BTN_SAVE.Enabled = true;
      BTN_EXIT.Enabled = true;
      BTN_STOP.Enabled = false;
      BTN_SET.Enabled = true;
      BTN_LOG_DIALOG.Enabled = true;
      RB_CNT.Enabled = true;
      RB_FREQ.Enabled = true;
      RB_DISTANCE.Enabled = true;
      BTN_ONE_DATA.Enabled = false;
      try
      {
        // Drains leftover bytes from the port until a read throws, normally on timeout, so the
        // next run starts with an empty input buffer.
        while (true)
        {
          SP_RS232C.Read(buffer, 0, 1);
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>測定終了ﾎﾞﾀﾝ</summary>
    private void BTN_STOP_Click(object sender, EventArgs e)
    {
      MeasureStop();
    }

    /// <summary>ｸﾞﾗﾌｽｹｰﾙ自動設定</summary>
    private bool SetAutoScale()
    {
      long countValue = 0;
      double value = 0;
      double min = 0;
      double max = 0;
      int i = 0;
      try
      {
        // With no stored history, one live reading sets a range of 50 either side of the converted
        // value, floored at 0: a value of 30 gives 0..80.
        if (graphCntMax.Count <= 0)
        {
          countValue = GetCountValue();
          // The read failure is reported only while measuring. Before a run, -1 is passed on to
          // ConvertValue like a normal count.
          if (countValue < 0 && isMeasure)
          {
            MessageBox.Show(MSG_ERROR_CONNECT, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
          value = ConvertValue(countValue, -1);
          if (value - 50 < 0)
          {
            min = 0;
          }
          else
          {
            min = value - 50;
          }
          max = value + 50;
        }
        else
        {
          // With history present, the stored entries set max and min instead of a live reading.
          for (i = 0; i < graphCntMax.Count; i++)
          {
            if (max < graphCntMax[i])
            {
              max = graphCntMax[i];
            }
          }
          for (i = 0; i < graphCntMin.Count; i++)
          {
            if (min < graphCntMin[i])
            {
              min = graphCntMin[i];
            }
          }
        }
        // Limits go to the pair for the checked radio button; the casts drop fractions, so 80.7 is
        // stored as 80.
        if (RB_CNT.Checked)
        {
          if (!ini.SetCntMax((uint)max))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
          if (!ini.SetCntMin((uint)min))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
        }
        else if (RB_FREQ.Checked)
        {
          if (!ini.SetFreqMax((int)max))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
          if (!ini.SetFreqMin((int)min))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
        }
        else
        {
          if (!ini.SetDisMax((int)max))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
          if (!ini.SetDisMin((int)min))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
        }
      }
      catch (Exception)
      {
        try
        {
          MessageBox.Show(MSG_ERROR_VALUE, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        catch (Exception)
        {
        }
        return false;
      }
      return true;
    }

    /// <summary>ｸﾞﾗﾌｽｹｰﾙ手動設定</summary>
    private bool SetManualScale()
    {
      try
      {
        // Same max > min rule as GetDisplayValue; the limits are stored but not saved to the file.
        if (uint.Parse(TB_MAX.Text) <= uint.Parse(TB_MIN.Text))
        {
          MessageBox.Show(MSG_ERROR_VALUE, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        if (RB_CNT.Checked)
        {
          if (!ini.SetCntMax(uint.Parse(TB_MAX.Text)))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
          if (!ini.SetCntMin(uint.Parse(TB_MIN.Text)))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
        }
        else if (RB_FREQ.Checked)
        {
          if (!ini.SetFreqMax(int.Parse(TB_MAX.Text)))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
          if (!ini.SetFreqMin(int.Parse(TB_MIN.Text)))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
        }
        else
        {
          if (!ini.SetDisMax(int.Parse(TB_MAX.Text)))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
          if (!ini.SetDisMin(int.Parse(TB_MIN.Text)))
          {
            MessageBox.Show(ini.GetErrMsg(), CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
          }
        }
      }
      catch (Exception)
      {
        try
        {
          MessageBox.Show(MSG_ERROR_VALUE, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        catch (Exception)
        {
        }
        return false;
      }
      return true;
    }

    /// <summary>ｸﾞﾗﾌｽｹｰﾙ決定ﾎﾞﾀﾝ</summary>
    private void BTN_SCALE_Click(object sender, EventArgs e)
    {
      // The scale mode is stored before the limits are computed. This button stays enabled during
      // measuring, so SetAutoScale can query the port alongside the worker.
      if (RB_AUTO.Checked)
      {
        ini.SetScaleCheck(IniFile.SCALE_AUTO);
        if (!SetAutoScale())
        {
          return;
        }
      }
      else
      {
        ini.SetScaleCheck(IniFile.SCALE_MANUAL);
        if (!SetManualScale())
        {
          return;
        }
      }
      // Reapplies the axes with the new limits and clears the plotted points.
      GraphReset();
    }

    /// <summary>
    /// CheckedChanged fires on both buttons of the pair, and only the newly checked one changes the
    /// limit boxes.
    /// </summary>
    private void RB_AUTO_CheckedChanged(object sender, EventArgs e)
    {
      if (RB_AUTO.Checked)
      {
        TB_MAX.Enabled = false;
        TB_MIN.Enabled = false;
      }
    }

    private void RB_MANUAL_CheckedChanged(object sender, EventArgs e)
    {
      if (RB_MANUAL.Checked)
      {
        TB_MAX.Enabled = true;
        TB_MIN.Enabled = true;
      }
    }

    /// <summary>
    /// Loads this type's limits into the boxes and makes it the graph type. While measuring the
    /// chart is cleared, because the plotted points used the previous type's units.
    /// </summary>
    private void RB_CNT_CheckedChanged(object sender, EventArgs e)
    {
      if (RB_CNT.Checked)
      {
        TB_MAX.Text = ini.GetCntMax().ToString();
        TB_MIN.Text = ini.GetCntMin().ToString();
        ini.SetGraphType(IniFile.GRAPH_COUNT);
        if (isMeasure)
        {
          GraphReset();
        }
      }
    }

    /// <summary>
    /// Same pattern as RB_CNT_CheckedChanged, with the frequency limits.
    /// </summary>
    private void RB_FREQ_CheckedChanged(object sender, EventArgs e)
    {
      if (RB_FREQ.Checked)
      {
        TB_MAX.Text = ini.GetFreqMax().ToString();
        TB_MIN.Text = ini.GetFreqMin().ToString();
        ini.SetGraphType(IniFile.GRAPH_FREQUENCY);
        if (isMeasure)
        {
          GraphReset();
        }
      }
    }

    /// <summary>
    /// Same pattern again, with the distance limits.
    /// </summary>
    private void RB_DISTANCE_CheckedChanged(object sender, EventArgs e)
    {
      if (RB_DISTANCE.Checked)
      {
        TB_MAX.Text = ini.GetDisMax().ToString();
        TB_MIN.Text = ini.GetDisMin().ToString();
        ini.SetGraphType(IniFile.GRAPH_DISTANCE);
        if (isMeasure)
        {
          GraphReset();
        }
      }
    }

    /// <summary>ﾛｸﾞﾌｫﾙﾀﾞ選択ﾎﾞﾀﾝ</summary>
    private void BTN_LOG_DIALOG_Click(object sender, EventArgs e)
    {
      try
      {
        // A relative folder is resolved against the current directory so the dialog opens at the
        // same place the log files go.
        if (Path.IsPathRooted(ini.GetLogFolder()))
        {
          LogFolderDialog.SelectedPath = ini.GetLogFolder();
        }
        else
        {
          LogFolderDialog.SelectedPath = Path.GetFullPath(ini.GetLogFolder());
        }
        if (LogFolderDialog.ShowDialog() == DialogResult.OK)
        {
          // The choice is kept only in memory until the settings are saved.
          ini.SetLogFolder(LogFolderDialog.SelectedPath);
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>距離設定ﾎﾞﾀﾝ</summary>
    private void BTN_SET_Click(object sender, EventArgs e)
    {
      try
      {
        // Modal, and shares the same ini instance, so anything the dialog changes in it is used by
        // later conversions.
        DistanceForm form = new DistanceForm(ini);
        form.ShowDialog();
      }
      catch (Exception)
      {
      }
    }

    /// <summary>現在値保存ﾎﾞﾀﾝ</summary>
    private void BTN_ONE_DATA_Click(object sender, EventArgs e)
    {
      // The first press opens a log file and keeps it in sWriter; later presses in the same run
      // append to it until MeasureStop closes it.
      if (sWriter == null)
      {
        string fileName = LogFileOpen();
        if (!fileName.Contains(".csv"))
        {
          MessageBox.Show(MSG_ERROR_LOG_SAVE, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return;
        }
        TB_LOG.Text = fileName;
      }
      // Writes the text shown in the box for the current graph type, not a fresh reading, so it
      // can be the out-of-range text for distance.
      if (ini.GetGraphType() == IniFile.GRAPH_COUNT)
      {
        sWriter.WriteLine("{0},{1}", sw.ElapsedMilliseconds, TB_CNT.Text);
        return;
      }
      if (ini.GetGraphType() == IniFile.GRAPH_FREQUENCY)
      {
        sWriter.WriteLine("{0},{1}", sw.ElapsedMilliseconds, TB_FREQ.Text);
        return;
      }
      sWriter.WriteLine("{0},{1}", sw.ElapsedMilliseconds, TB_DISTANCE.Text);
    }

    /// <summary>
    /// Releases the container, which holds the timer and serial port.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and lays out the controls and wires most event handlers. The chart area name
    /// "ChartArea1" set here is the key used by every axis lookup above.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      ChartArea chartArea1 = new ChartArea();
      Legend legend1 = new Legend();
      Series series1 = new Series();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
      BTN_START = new Button();
      timer1 = new System.Windows.Forms.Timer(components);
      TB_MAX = new TextBox();
      BTN_SAVE = new Button();
      SP_RS232C = new SerialPort(components);
      groupBox1 = new GroupBox();
      tableLayoutPanel3 = new TableLayoutPanel();
      RB_AUTO = new RadioButton();
      label1 = new Label();
      BTN_SCALE = new Button();
      RB_MANUAL = new RadioButton();
      TB_MIN = new TextBox();
      label2 = new Label();
      BTN_STOP = new Button();
      BTN_EXIT = new Button();
      groupBox2 = new GroupBox();
      tableLayoutPanel4 = new TableLayoutPanel();
      label3 = new Label();
      label8 = new Label();
      TB_CNT = new TextBox();
      TB_DISTANCE = new TextBox();
      label6 = new Label();
      label5 = new Label();
      label4 = new Label();
      label7 = new Label();
      TB_FREQ = new TextBox();
      groupBox3 = new GroupBox();
      tableLayoutPanel2 = new TableLayoutPanel();
      RB_CNT = new RadioButton();
      RB_DISTANCE = new RadioButton();
      RB_FREQ = new RadioButton();
      groupBox4 = new GroupBox();
      BTN_LOG_DIALOG = new Button();
      TB_LOG = new TextBox();
      label9 = new Label();
      CB_LOG = new CheckBox();
      groupBox5 = new GroupBox();
      label19 = new Label();
      TB_ONCE = new TextBox();
      label18 = new Label();
      label17 = new Label();
      TB_INTERVAL = new TextBox();
      label16 = new Label();
      label15 = new Label();
      label14 = new Label();
      label13 = new Label();
      TB_BIT = new TextBox();
      TB_AVE = new TextBox();
      TB_MSR = new TextBox();
      label12 = new Label();
      label11 = new Label();
      label10 = new Label();
      LogFolderDialog = new FolderBrowserDialog();
      CH_GRAPH = new Chart();
      BTN_SET = new Button();
      groupBox6 = new GroupBox();
      CB_PORT = new ComboBox();
      label20 = new Label();
      BTN_ONE_DATA = new Button();
      tableLayoutPanel1 = new TableLayoutPanel();
      groupBox1.SuspendLayout();
      tableLayoutPanel3.SuspendLayout();
      groupBox2.SuspendLayout();
      tableLayoutPanel4.SuspendLayout();
      groupBox3.SuspendLayout();
      tableLayoutPanel2.SuspendLayout();
      groupBox4.SuspendLayout();
      groupBox5.SuspendLayout();
      ((ISupportInitialize)CH_GRAPH).BeginInit();
      groupBox6.SuspendLayout();
      tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // BTN_START
      // 
      BTN_START.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      BTN_START.Location = new Point(663, 308);
      BTN_START.Name = "BTN_START";
      BTN_START.Size = new Size(104, 101);
      BTN_START.TabIndex = 3;
      BTN_START.Text = "測定開始(&Q)";
      BTN_START.UseVisualStyleBackColor = true;
      BTN_START.Click += new EventHandler(BTN_START_Click);
      // 
      // TB_MAX
      // 
      TB_MAX.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      TB_MAX.Location = new Point(278, 3);
      TB_MAX.Name = "TB_MAX";
      TB_MAX.Size = new Size(79, 19);
      TB_MAX.TabIndex = 3;
      TB_MAX.TextAlign = HorizontalAlignment.Right;
      // 
      // BTN_SAVE
      // 
      BTN_SAVE.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      BTN_SAVE.Location = new Point(773, 415);
      BTN_SAVE.Name = "BTN_SAVE";
      BTN_SAVE.Size = new Size(104, 101);
      BTN_SAVE.TabIndex = 7;
      BTN_SAVE.Text = "設定保存(&S)";
      BTN_SAVE.UseVisualStyleBackColor = true;
      BTN_SAVE.Click += new EventHandler(BTN_SAVE_Click);
      // 
      // SP_RS232C
      // 
      SP_RS232C.BaudRate = 19200;
      // 
      // groupBox1
      // 
      groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      groupBox1.Controls.Add(tableLayoutPanel3);
      groupBox1.Location = new Point(3, 53);
      groupBox1.Name = "groupBox1";
      groupBox1.Size = new Size(654, 44);
      groupBox1.TabIndex = 10;
      groupBox1.TabStop = false;
      groupBox1.Text = "グラフスケール(Y軸)";
      // 
      // tableLayoutPanel3
      // 
      tableLayoutPanel3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      tableLayoutPanel3.ColumnCount = 9;
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28571F));
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28571F));
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28571F));
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28571F));
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28571F));
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28571F));
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28571F));
      tableLayoutPanel3.Controls.Add(RB_AUTO, 0, 0);
      tableLayoutPanel3.Controls.Add(label1, 3, 0);
      tableLayoutPanel3.Controls.Add(BTN_SCALE, 8, 0);
      tableLayoutPanel3.Controls.Add(RB_MANUAL, 2, 0);
      tableLayoutPanel3.Controls.Add(TB_MIN, 6, 0);
      tableLayoutPanel3.Controls.Add(label2, 5, 0);
      tableLayoutPanel3.Controls.Add(TB_MAX, 4, 0);
      tableLayoutPanel3.Location = new Point(6, 16);
      tableLayoutPanel3.Name = "tableLayoutPanel3";
      tableLayoutPanel3.RowCount = 1;
      tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      tableLayoutPanel3.Size = new Size(642, 25);
      tableLayoutPanel3.TabIndex = 7;
      // 
      // RB_AUTO
      // 
      RB_AUTO.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
      RB_AUTO.AutoSize = true;
      RB_AUTO.Location = new Point(19, 3);
      RB_AUTO.Name = "RB_AUTO";
      RB_AUTO.Size = new Size(47, 19);
      RB_AUTO.TabIndex = 0;
      RB_AUTO.TabStop = true;
      RB_AUTO.Text = "自動";
      RB_AUTO.UseVisualStyleBackColor = true;
      RB_AUTO.CheckedChanged += new EventHandler(RB_AUTO_CheckedChanged);
      // 
      // label1
      // 
      label1.Anchor = AnchorStyles.Right;
      label1.AutoSize = true;
      label1.Location = new Point(231, 6);
      label1.Name = "label1";
      label1.Size = new Size(41, 12);
      label1.TabIndex = 2;
      label1.Text = "最大値";
      // 
      // BTN_SCALE
      // 
      BTN_SCALE.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      BTN_SCALE.Location = new Point(553, 3);
      BTN_SCALE.Name = "BTN_SCALE";
      BTN_SCALE.Size = new Size(86, 19);
      BTN_SCALE.TabIndex = 6;
      BTN_SCALE.Text = "決定";
      BTN_SCALE.UseVisualStyleBackColor = true;
      BTN_SCALE.Click += new EventHandler(BTN_SCALE_Click);
      // 
      // RB_MANUAL
      // 
      RB_MANUAL.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
      RB_MANUAL.AutoSize = true;
      RB_MANUAL.Location = new Point(124, 3);
      RB_MANUAL.Name = "RB_MANUAL";
      RB_MANUAL.Size = new Size(47, 19);
      RB_MANUAL.TabIndex = 1;
      RB_MANUAL.TabStop = true;
      RB_MANUAL.Text = "手動";
      RB_MANUAL.UseVisualStyleBackColor = true;
      RB_MANUAL.CheckedChanged += new EventHandler(RB_MANUAL_CheckedChanged);
      // 
      // TB_MIN
      // 
      TB_MIN.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      TB_MIN.Location = new Point(448, 3);
      TB_MIN.Name = "TB_MIN";
      TB_MIN.Size = new Size(79, 19);
      TB_MIN.TabIndex = 5;
      TB_MIN.TextAlign = HorizontalAlignment.Right;
      // 
      // label2
      // 
      label2.Anchor = AnchorStyles.Right;
      label2.AutoSize = true;
      label2.Location = new Point(401, 6);
      label2.Name = "label2";
      label2.Size = new Size(41, 12);
      label2.TabIndex = 4;
      label2.Text = "最小値";
      // 
      // BTN_STOP
      // 
      BTN_STOP.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      BTN_STOP.Location = new Point(663, 415);
      BTN_STOP.Name = "BTN_STOP";
      BTN_STOP.Size = new Size(104, 101);
      BTN_STOP.TabIndex = 4;
      BTN_STOP.Text = "測定終了(&A)";
      BTN_STOP.UseVisualStyleBackColor = true;
      BTN_STOP.Click += new EventHandler(BTN_STOP_Click);
      // 
      // BTN_EXIT
      // 
      BTN_EXIT.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      BTN_EXIT.Location = new Point(773, 522);
      BTN_EXIT.Name = "BTN_EXIT";
      BTN_EXIT.Size = new Size(104, 102);
      BTN_EXIT.TabIndex = 8;
      BTN_EXIT.Text = "終了(&W)";
      BTN_EXIT.UseVisualStyleBackColor = true;
      BTN_EXIT.Click += new EventHandler(BTN_EXIT_Click);
      // 
      // groupBox2
      // 
      groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      groupBox2.Controls.Add(tableLayoutPanel4);
      groupBox2.Location = new Point(3, 103);
      groupBox2.Name = "groupBox2";
      groupBox2.Size = new Size(654, 44);
      groupBox2.TabIndex = 11;
      groupBox2.TabStop = false;
      groupBox2.Text = "測定結果";
      // 
      // tableLayoutPanel4
      // 
      tableLayoutPanel4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      tableLayoutPanel4.ColumnCount = 9;
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.99945F));
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.99935F));
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.0005F));
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.0005F));
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.99935F));
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.0005F));
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.0005F));
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.99935F));
      tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10.0005F));
      tableLayoutPanel4.Controls.Add(label3, 0, 0);
      tableLayoutPanel4.Controls.Add(label8, 8, 0);
      tableLayoutPanel4.Controls.Add(TB_CNT, 1, 0);
      tableLayoutPanel4.Controls.Add(TB_DISTANCE, 7, 0);
      tableLayoutPanel4.Controls.Add(label6, 2, 0);
      tableLayoutPanel4.Controls.Add(label5, 6, 0);
      tableLayoutPanel4.Controls.Add(label4, 3, 0);
      tableLayoutPanel4.Controls.Add(label7, 5, 0);
      tableLayoutPanel4.Controls.Add(TB_FREQ, 4, 0);
      tableLayoutPanel4.Location = new Point(6, 16);
      tableLayoutPanel4.Name = "tableLayoutPanel4";
      tableLayoutPanel4.RowCount = 1;
      tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanel4.Size = new Size(642, 25);
      tableLayoutPanel4.TabIndex = 9;
      // 
      // label3
      // 
      label3.Anchor = AnchorStyles.Right;
      label3.AutoSize = true;
      label3.Location = new Point(15, 6);
      label3.Name = "label3";
      label3.Size = new Size(52, 12);
      label3.TabIndex = 0;
      label3.Text = "カウント値";
      // 
      // label8
      // 
      label8.Anchor = AnchorStyles.Left;
      label8.AutoSize = true;
      label8.Location = new Point(578, 6);
      label8.Name = "label8";
      label8.Size = new Size(20, 12);
      label8.TabIndex = 8;
      label8.Text = "um";
      // 
      // TB_CNT
      // 
      TB_CNT.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      TB_CNT.Location = new Point(73, 3);
      TB_CNT.Name = "TB_CNT";
      TB_CNT.ReadOnly = true;
      TB_CNT.Size = new Size(77, 19);
      TB_CNT.TabIndex = 1;
      TB_CNT.TextAlign = HorizontalAlignment.Right;
      // 
      // TB_DISTANCE
      // 
      TB_DISTANCE.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      TB_DISTANCE.Location = new Point(495, 3);
      TB_DISTANCE.Name = "TB_DISTANCE";
      TB_DISTANCE.ReadOnly = true;
      TB_DISTANCE.Size = new Size(77, 19);
      TB_DISTANCE.TabIndex = 7;
      TB_DISTANCE.TextAlign = HorizontalAlignment.Right;
      // 
      // label6
      // 
      label6.Anchor = AnchorStyles.Left;
      label6.AutoSize = true;
      label6.Location = new Point(156, 6);
      label6.Name = "label6";
      label6.Size = new Size(21, 12);
      label6.TabIndex = 2;
      label6.Text = "cnt";
      // 
      // label5
      // 
      label5.Anchor = AnchorStyles.Right;
      label5.AutoSize = true;
      label5.Location = new Point(460, 6);
      label5.Name = "label5";
      label5.Size = new Size(29, 12);
      label5.TabIndex = 6;
      label5.Text = "距離";
      // 
      // label4
      // 
      label4.Anchor = AnchorStyles.Right;
      label4.AutoSize = true;
      label4.Location = new Point(237, 6);
      label4.Name = "label4";
      label4.Size = new Size(41, 12);
      label4.TabIndex = 3;
      label4.Text = "周波数";
      // 
      // label7
      // 
      label7.Anchor = AnchorStyles.Left;
      label7.AutoSize = true;
      label7.Location = new Point(367, 6);
      label7.Name = "label7";
      label7.Size = new Size(27, 12);
      label7.TabIndex = 5;
      label7.Text = "MHz";
      // 
      // TB_FREQ
      // 
      TB_FREQ.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      TB_FREQ.Location = new Point(284, 3);
      TB_FREQ.Name = "TB_FREQ";
      TB_FREQ.ReadOnly = true;
      TB_FREQ.Size = new Size(77, 19);
      TB_FREQ.TabIndex = 4;
      TB_FREQ.TextAlign = HorizontalAlignment.Right;
      // 
      // groupBox3
      // 
      groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      groupBox3.Controls.Add(tableLayoutPanel2);
      groupBox3.Location = new Point(3, 3);
      groupBox3.Name = "groupBox3";
      groupBox3.Size = new Size(654, 44);
      groupBox3.TabIndex = 9;
      groupBox3.TabStop = false;
      groupBox3.Text = "グラフ表示";
      // 
      // tableLayoutPanel2
      // 
      tableLayoutPanel2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      tableLayoutPanel2.ColumnCount = 3;
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
      tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
      tableLayoutPanel2.Controls.Add(RB_CNT, 0, 0);
      tableLayoutPanel2.Controls.Add(RB_DISTANCE, 2, 0);
      tableLayoutPanel2.Controls.Add(RB_FREQ, 1, 0);
      tableLayoutPanel2.Location = new Point(6, 16);
      tableLayoutPanel2.Name = "tableLayoutPanel2";
      tableLayoutPanel2.RowCount = 1;
      tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      tableLayoutPanel2.Size = new Size(642, 25);
      tableLayoutPanel2.TabIndex = 3;
      // 
      // RB_CNT
      // 
      RB_CNT.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
      RB_CNT.AutoSize = true;
      RB_CNT.Location = new Point(72, 3);
      RB_CNT.Name = "RB_CNT";
      RB_CNT.Size = new Size(70, 19);
      RB_CNT.TabIndex = 0;
      RB_CNT.TabStop = true;
      RB_CNT.Text = "カウント値";
      RB_CNT.UseVisualStyleBackColor = true;
      RB_CNT.CheckedChanged += new EventHandler(RB_CNT_CheckedChanged);
      // 
      // RB_DISTANCE
      // 
      RB_DISTANCE.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
      RB_DISTANCE.AutoSize = true;
      RB_DISTANCE.Location = new Point(511, 3);
      RB_DISTANCE.Name = "RB_DISTANCE";
      RB_DISTANCE.Size = new Size(47, 19);
      RB_DISTANCE.TabIndex = 2;
      RB_DISTANCE.TabStop = true;
      RB_DISTANCE.Text = "距離";
      RB_DISTANCE.UseVisualStyleBackColor = true;
      RB_DISTANCE.CheckedChanged += new EventHandler(RB_DISTANCE_CheckedChanged);
      // 
      // RB_FREQ
      // 
      RB_FREQ.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
      RB_FREQ.AutoSize = true;
      RB_FREQ.Location = new Point(291, 3);
      RB_FREQ.Name = "RB_FREQ";
      RB_FREQ.Size = new Size(59, 19);
      RB_FREQ.TabIndex = 1;
      RB_FREQ.TabStop = true;
      RB_FREQ.Text = "周波数";
      RB_FREQ.UseVisualStyleBackColor = true;
      RB_FREQ.CheckedChanged += new EventHandler(RB_FREQ_CheckedChanged);
      // 
      // groupBox4
      // 
      groupBox4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      tableLayoutPanel1.SetColumnSpan(groupBox4, 2);
      groupBox4.Controls.Add(BTN_LOG_DIALOG);
      groupBox4.Controls.Add(TB_LOG);
      groupBox4.Controls.Add(label9);
      groupBox4.Controls.Add(CB_LOG);
      groupBox4.Location = new Point(663, 208);
      groupBox4.Name = "groupBox4";
      groupBox4.Size = new Size(214, 94);
      groupBox4.TabIndex = 2;
      groupBox4.TabStop = false;
      groupBox4.Text = "ログ";
      // 
      // BTN_LOG_DIALOG
      // 
      BTN_LOG_DIALOG.Location = new Point(96, 22);
      BTN_LOG_DIALOG.Name = "BTN_LOG_DIALOG";
      BTN_LOG_DIALOG.Size = new Size(80, 25);
      BTN_LOG_DIALOG.TabIndex = 3;
      BTN_LOG_DIALOG.Text = "フォルダ選択";
      BTN_LOG_DIALOG.UseVisualStyleBackColor = true;
      BTN_LOG_DIALOG.Click += new EventHandler(BTN_LOG_DIALOG_Click);
      // 
      // TB_LOG
      // 
      TB_LOG.Enabled = false;
      TB_LOG.Location = new Point(80, 58);
      TB_LOG.Name = "TB_LOG";
      TB_LOG.Size = new Size(80, 19);
      TB_LOG.TabIndex = 2;
      // 
      // label9
      // 
      label9.AutoSize = true;
      label9.Location = new Point(21, 61);
      label9.Name = "label9";
      label9.Size = new Size(51, 12);
      label9.TabIndex = 1;
      label9.Text = "ファイル名";
      // 
      // CB_LOG
      // 
      CB_LOG.AutoSize = true;
      CB_LOG.Location = new Point(23, 27);
      CB_LOG.Name = "CB_LOG";
      CB_LOG.Size = new Size(66, 16);
      CB_LOG.TabIndex = 0;
      CB_LOG.Text = "ログ保存";
      CB_LOG.UseVisualStyleBackColor = true;
      // 
      // groupBox5
      // 
      groupBox5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      tableLayoutPanel1.SetColumnSpan(groupBox5, 2);
      groupBox5.Controls.Add(label19);
      groupBox5.Controls.Add(TB_ONCE);
      groupBox5.Controls.Add(label18);
      groupBox5.Controls.Add(label17);
      groupBox5.Controls.Add(TB_INTERVAL);
      groupBox5.Controls.Add(label16);
      groupBox5.Controls.Add(label15);
      groupBox5.Controls.Add(label14);
      groupBox5.Controls.Add(label13);
      groupBox5.Controls.Add(TB_BIT);
      groupBox5.Controls.Add(TB_AVE);
      groupBox5.Controls.Add(TB_MSR);
      groupBox5.Controls.Add(label12);
      groupBox5.Controls.Add(label11);
      groupBox5.Controls.Add(label10);
      groupBox5.Location = new Point(663, 53);
      groupBox5.Name = "groupBox5";
      tableLayoutPanel1.SetRowSpan(groupBox5, 3);
      groupBox5.Size = new Size(214, 149);
      groupBox5.TabIndex = 1;
      groupBox5.TabStop = false;
      groupBox5.Text = "測定条件";
      // 
      // label19
      // 
      label19.AutoSize = true;
      label19.Location = new Point(182, 100);
      label19.Name = "label19";
      label19.Size = new Size(17, 12);
      label19.TabIndex = 11;
      label19.Text = "個";
      // 
      // TB_ONCE
      // 
      TB_ONCE.Location = new Point(96, 97);
      TB_ONCE.Name = "TB_ONCE";
      TB_ONCE.Size = new Size(80, 19);
      TB_ONCE.TabIndex = 10;
      TB_ONCE.TextAlign = HorizontalAlignment.Right;
      // 
      // label18
      // 
      label18.AutoSize = true;
      label18.Location = new Point(21, 95);
      label18.Name = "label18";
      label18.Size = new Size(69, 24);
      label18.TabIndex = 9;
      label18.Text = "測定間隔毎\r\n取得データ数";
      // 
      // label17
      // 
      label17.AutoSize = true;
      label17.Location = new Point(182, 50);
      label17.Name = "label17";
      label17.Size = new Size(20, 12);
      label17.TabIndex = 5;
      label17.Text = "ms";
      // 
      // TB_INTERVAL
      // 
      TB_INTERVAL.Location = new Point(96, 47);
      TB_INTERVAL.Name = "TB_INTERVAL";
      TB_INTERVAL.Size = new Size(80, 19);
      TB_INTERVAL.TabIndex = 4;
      TB_INTERVAL.TextAlign = HorizontalAlignment.Right;
      // 
      // label16
      // 
      label16.AutoSize = true;
      label16.Location = new Point(21, 50);
      label16.Name = "label16";
      label16.Size = new Size(53, 12);
      label16.TabIndex = 3;
      label16.Text = "測定間隔";
      // 
      // label15
      // 
      label15.AutoSize = true;
      label15.Location = new Point(182, 125);
      label15.Name = "label15";
      label15.Size = new Size(18, 12);
      label15.TabIndex = 14;
      label15.Text = "bit";
      // 
      // label14
      // 
      label14.AutoSize = true;
      label14.Location = new Point(182, 75);
      label14.Name = "label14";
      label14.Size = new Size(17, 12);
      label14.TabIndex = 8;
      label14.Text = "回";
      // 
      // label13
      // 
      label13.AutoSize = true;
      label13.Location = new Point(182, 25);
      label13.Name = "label13";
      label13.Size = new Size(17, 12);
      label13.TabIndex = 2;
      label13.Text = "us";
      // 
      // TB_BIT
      // 
      TB_BIT.Enabled = false;
      TB_BIT.Location = new Point(96, 122);
      TB_BIT.Name = "TB_BIT";
      TB_BIT.Size = new Size(80, 19);
      TB_BIT.TabIndex = 13;
      TB_BIT.TextAlign = HorizontalAlignment.Right;
      // 
      // TB_AVE
      // 
      TB_AVE.Location = new Point(96, 72);
      TB_AVE.Name = "TB_AVE";
      TB_AVE.Size = new Size(80, 19);
      TB_AVE.TabIndex = 7;
      TB_AVE.TextAlign = HorizontalAlignment.Right;
      // 
      // TB_MSR
      // 
      TB_MSR.Location = new Point(96, 22);
      TB_MSR.Name = "TB_MSR";
      TB_MSR.Size = new Size(80, 19);
      TB_MSR.TabIndex = 1;
      TB_MSR.TextAlign = HorizontalAlignment.Right;
      // 
      // label12
      // 
      label12.AutoSize = true;
      label12.Location = new Point(21, 125);
      label12.Name = "label12";
      label12.Size = new Size(57, 12);
      label12.TabIndex = 12;
      label12.Text = "BOX bit数";
      // 
      // label11
      // 
      label11.AutoSize = true;
      label11.Location = new Point(21, 75);
      label11.Name = "label11";
      label11.Size = new Size(53, 12);
      label11.TabIndex = 6;
      label11.Text = "平均回数";
      // 
      // label10
      // 
      label10.AutoSize = true;
      label10.Location = new Point(21, 25);
      label10.Name = "label10";
      label10.Size = new Size(53, 12);
      label10.TabIndex = 0;
      label10.Text = "測定時間";
      // 
      // LogFolderDialog
      // 
      LogFolderDialog.Description = "ログ保存フォルダ選択";
      // 
      // CH_GRAPH
      // 
      CH_GRAPH.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      chartArea1.AxisX.IsLabelAutoFit = false;
      chartArea1.AxisX.LabelStyle.Enabled = false;
      chartArea1.AxisX.MajorGrid.Interval = 5D;
      chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
      chartArea1.AxisX.MajorTickMark.Enabled = false;
      chartArea1.AxisX.Title = "time [ 5 sec / div ]";
      chartArea1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
      chartArea1.AxisY.Title = "センサ出力値";
      chartArea1.Name = "ChartArea1";
      CH_GRAPH.ChartAreas.Add(chartArea1);
      legend1.Enabled = false;
      legend1.Name = "Legend1";
      CH_GRAPH.Legends.Add(legend1);
      CH_GRAPH.Location = new Point(3, 153);
      CH_GRAPH.Name = "CH_GRAPH";
      tableLayoutPanel1.SetRowSpan(CH_GRAPH, 5);
      series1.ChartArea = "ChartArea1";
      series1.ChartType = SeriesChartType.Line;
      series1.Legend = "Legend1";
      series1.Name = "Series1";
      CH_GRAPH.Series.Add(series1);
      CH_GRAPH.Size = new Size(654, 471);
      CH_GRAPH.TabIndex = 12;
      CH_GRAPH.Text = "chart1";
      // 
      // BTN_SET
      // 
      BTN_SET.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      BTN_SET.Location = new Point(773, 308);
      BTN_SET.Name = "BTN_SET";
      BTN_SET.Size = new Size(104, 101);
      BTN_SET.TabIndex = 6;
      BTN_SET.Text = "距離設定(&D)";
      BTN_SET.UseVisualStyleBackColor = true;
      BTN_SET.Click += new EventHandler(BTN_SET_Click);
      // 
      // groupBox6
      // 
      groupBox6.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      tableLayoutPanel1.SetColumnSpan(groupBox6, 2);
      groupBox6.Controls.Add(CB_PORT);
      groupBox6.Controls.Add(label20);
      groupBox6.Location = new Point(663, 3);
      groupBox6.Name = "groupBox6";
      groupBox6.Size = new Size(214, 44);
      groupBox6.TabIndex = 0;
      groupBox6.TabStop = false;
      groupBox6.Text = "COM";
      // 
      // CB_PORT
      // 
      CB_PORT.FormattingEnabled = true;
      CB_PORT.Location = new Point(96, 19);
      CB_PORT.Name = "CB_PORT";
      CB_PORT.Size = new Size(104, 20);
      CB_PORT.TabIndex = 1;
      // 
      // label20
      // 
      label20.AutoSize = true;
      label20.Location = new Point(21, 22);
      label20.Name = "label20";
      label20.Size = new Size(33, 12);
      label20.TabIndex = 0;
      label20.Text = "ポート";
      // 
      // BTN_ONE_DATA
      // 
      BTN_ONE_DATA.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      BTN_ONE_DATA.Location = new Point(663, 522);
      BTN_ONE_DATA.Name = "BTN_ONE_DATA";
      BTN_ONE_DATA.Size = new Size(104, 102);
      BTN_ONE_DATA.TabIndex = 5;
      BTN_ONE_DATA.Text = "現在値保存(&O)";
      BTN_ONE_DATA.UseVisualStyleBackColor = true;
      BTN_ONE_DATA.Click += new EventHandler(BTN_ONE_DATA_Click);
      // 
      // tableLayoutPanel1
      // 
      tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      tableLayoutPanel1.ColumnCount = 3;
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
      tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
      tableLayoutPanel1.Controls.Add(groupBox6, 1, 0);
      tableLayoutPanel1.Controls.Add(CH_GRAPH, 0, 3);
      tableLayoutPanel1.Controls.Add(BTN_ONE_DATA, 1, 7);
      tableLayoutPanel1.Controls.Add(BTN_EXIT, 2, 7);
      tableLayoutPanel1.Controls.Add(groupBox1, 0, 1);
      tableLayoutPanel1.Controls.Add(BTN_SET, 2, 5);
      tableLayoutPanel1.Controls.Add(groupBox2, 0, 2);
      tableLayoutPanel1.Controls.Add(BTN_STOP, 1, 6);
      tableLayoutPanel1.Controls.Add(groupBox4, 1, 4);
      tableLayoutPanel1.Controls.Add(BTN_SAVE, 2, 6);
      tableLayoutPanel1.Controls.Add(groupBox5, 1, 1);
      tableLayoutPanel1.Controls.Add(groupBox3, 0, 0);
      tableLayoutPanel1.Controls.Add(BTN_START, 1, 5);
      tableLayoutPanel1.Location = new Point(12, 12);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      tableLayoutPanel1.RowCount = 8;
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 55F));
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
      tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
      tableLayoutPanel1.Size = new Size(880, 627);
      tableLayoutPanel1.TabIndex = 12;
      // 
      // MainForm
      // 
      this.AutoScaleDimensions = new SizeF(6F, 12F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = SystemColors.Control;
      this.ClientSize = new Size(904, 651);
      this.Controls.Add(tableLayoutPanel1);
      this.Icon = (Icon)resources.GetObject("$this.Icon");
      this.MinimumSize = new Size(920, 690);
      this.Name = "MainForm";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = CAPTION;
      this.FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
      groupBox1.ResumeLayout(false);
      tableLayoutPanel3.ResumeLayout(false);
      tableLayoutPanel3.PerformLayout();
      groupBox2.ResumeLayout(false);
      tableLayoutPanel4.ResumeLayout(false);
      tableLayoutPanel4.PerformLayout();
      groupBox3.ResumeLayout(false);
      tableLayoutPanel2.ResumeLayout(false);
      tableLayoutPanel2.PerformLayout();
      groupBox4.ResumeLayout(false);
      groupBox4.PerformLayout();
      groupBox5.ResumeLayout(false);
      groupBox5.PerformLayout();
      ((ISupportInitialize)CH_GRAPH).EndInit();
      groupBox6.ResumeLayout(false);
      groupBox6.PerformLayout();
      tableLayoutPanel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
