/*
 * Edits the distance-conversion settings held in a shared IniFile. The constructor copies the
 * stored values into the controls. SELECT_DEFAULT and SELECT_PARAMETER enable one group of inputs
 * or the other, depending on the chosen mode. BTN_OK_Click parses every input, writes it back into
 * the same IniFile, and then rebuilds numCalc and numCalcOffset, which are the coefficients the
 * conversion uses. Cancel closes the form without writing anything back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ASS
{
	public class DistanceForm : Form
	{
		private const string CAPTION = "SensorShow2";

		/// <summary>
		/// Shared with the caller and changed in place by BTN_OK_Click, so the caller sees the new
		/// values after the form closes.
		/// </summary>
		private IniFile ini;

		private IContainer components;

		private Label label3;

		private Label label4;

		private TextBox TB_CALC_0;

		private Label label5;

		private Button BTN_OK;

		private Button BTN_CANCEL;

		private GroupBox groupBox2;

		private TextBox TB_CALC_2;

		private Label label10;

		private TextBox TB_CALC_1;

		private RadioButton RB_PARAMETER;

		private RadioButton RB_DEFAULT;

		private Label label2;

		private TextBox TB_OFFSET_FREQUENCY;

		private Label LBL_0;

		private CheckBox CB_OFFSET;

		private ComboBox CB_DEFAULT;

		private Label label8;

		private Label label7;

		private Label LBL_1;

		private TextBox TB_CALC_4;

		private Label label13;

		private Label label12;

		private TextBox TB_CALC_3;

		private Label label11;

		private Label label9;

		private Label label14;

		public DistanceForm(IniFile iniF)
		{
			this.InitializeComponent();
			this.ini = iniF;
			this.TB_CALC_0.Text = this.ini.numParameterCalc[0].ToString();
			this.TB_CALC_1.Text = this.ini.numParameterCalc[1].ToString();
			this.TB_CALC_2.Text = this.ini.numParameterCalc[2].ToString();
			this.TB_CALC_3.Text = this.ini.numParameterCalc[3].ToString();
			this.TB_CALC_4.Text = this.ini.numParameterCalc[4].ToString();
			if (this.ini.GetDisType() == IniFile.DISTANCE_DEFAULT)
			{
				this.RB_DEFAULT.Checked = true;
			}
			else
			{
				this.RB_PARAMETER.Checked = true;
			}
			this.CB_OFFSET.Checked = this.ini.GetOffsetCheck();
			// The handlers are wired in InitializeComponent, so this assignment raises
			// CB_DEFAULT_SelectedIndexChanged when the index changes, and that handler fills LBL_1
			// and the offset-frequency box.
			this.CB_DEFAULT.SelectedIndex = this.ini.GetDefaultListSelect();
			this.LBL_0.Text = this.ini.GetOffsetDistance().ToString() + "umの時、周波数";
			this.TB_OFFSET_FREQUENCY.Text = this.ini.numOffsetFrequency[this.ini.GetDefaultListSelect()].ToString();
			// Checking a radio button above already ran one of the two SELECT methods, but
			// CB_OFFSET was set later. This second call lets the offset-frequency box follow the
			// loaded checkbox state.
			if (this.RB_DEFAULT.Checked)
			{
				this.SELECT_DEFAULT();
			}
			else
			{
				this.SELECT_PARAMETER();
			}
		}

		private void SELECT_DEFAULT()
		{
			this.TB_CALC_0.Enabled = false;
			this.TB_CALC_1.Enabled = false;
			this.TB_CALC_2.Enabled = false;
			this.TB_CALC_3.Enabled = false;
			this.TB_CALC_4.Enabled = false;
			if (!this.CB_OFFSET.Checked)
			{
				this.TB_OFFSET_FREQUENCY.Enabled = false;
			}
			else
			{
				this.TB_OFFSET_FREQUENCY.Enabled = true;
			}
			this.CB_OFFSET.Enabled = true;
			this.CB_DEFAULT.Enabled = true;
		}

		private void SELECT_PARAMETER()
		{
			this.CB_OFFSET.Enabled = false;
			this.CB_DEFAULT.Enabled = false;
			this.TB_OFFSET_FREQUENCY.Enabled = false;
			this.TB_CALC_0.Enabled = true;
			this.TB_CALC_1.Enabled = true;
			this.TB_CALC_2.Enabled = true;
			this.TB_CALC_3.Enabled = true;
			this.TB_CALC_4.Enabled = true;
		}

		private void BTN_OK_Click(object sender, EventArgs e)
		{
			// A setter that returns false does not stop the method. The later values are still
			// written, and only the final Close is skipped.
			bool isInvalid = false;
			try
			{
				// The five coefficients are parsed even in default mode. If one parse fails, the
				// exception skips everything after it, but the array slots already assigned keep
				// their new values.
				this.ini.numParameterCalc[0] = double.Parse(this.TB_CALC_0.Text);
				this.ini.numParameterCalc[1] = double.Parse(this.TB_CALC_1.Text);
				this.ini.numParameterCalc[2] = double.Parse(this.TB_CALC_2.Text);
				this.ini.numParameterCalc[3] = double.Parse(this.TB_CALC_3.Text);
				this.ini.numParameterCalc[4] = double.Parse(this.TB_CALC_4.Text);
				if (this.RB_DEFAULT.Checked)
				{
					if (!this.ini.SetDisType(IniFile.DISTANCE_DEFAULT))
					{
						isInvalid = true;
					}
				}
				else
				{
					if (!this.ini.SetDisType(IniFile.DISTANCE_PARAMETER))
					{
						isInvalid = true;
					}
				}
				if (!this.ini.SetOffsetCheck(this.CB_OFFSET.Checked))
				{
					isInvalid = true;
				}
				if (!this.ini.SetDefaultListSelect(this.CB_DEFAULT.SelectedIndex))
				{
					isInvalid = true;
				}
				// The offset frequency is stored per list entry, so it is written at the selected
				// index. An index of -1 would throw here and end in the error message instead.
				this.ini.numOffsetFrequency[this.CB_DEFAULT.SelectedIndex] = double.Parse(this.TB_OFFSET_FREQUENCY.Text);
				if (this.RB_DEFAULT.Checked)
				{
					// In default mode the coefficients come from the preset row for the selected
					// entry in numSelectCalc, not from the text boxes.
					this.ini.numCalc[0] = this.ini.numSelectCalc[this.CB_DEFAULT.SelectedIndex, 0];
					this.ini.numCalc[1] = this.ini.numSelectCalc[this.CB_DEFAULT.SelectedIndex, 1];
					this.ini.numCalc[2] = this.ini.numSelectCalc[this.CB_DEFAULT.SelectedIndex, 2];
					this.ini.numCalc[3] = this.ini.numSelectCalc[this.CB_DEFAULT.SelectedIndex, 3];
					this.ini.numCalc[4] = this.ini.numSelectCalc[this.CB_DEFAULT.SelectedIndex, 4];
					if (this.CB_OFFSET.Checked)
					{
						// The offset is the preset frequency minus the frequency the user entered
						// for this entry. For example, preset 1000.0 and entered 998.5 give 1.5.
						this.ini.numCalcOffset = this.ini.numSelectFrequency[this.CB_DEFAULT.SelectedIndex] - this.ini.numOffsetFrequency[this.CB_DEFAULT.SelectedIndex];
					}
					if (!this.CB_OFFSET.Checked)
					{
						this.ini.numCalcOffset = 0.0;
					}
				}
				else
				{
					// In parameter mode the entered coefficients are used unchanged, with no
					// offset.
					this.ini.numCalc[0] = this.ini.numParameterCalc[0];
					this.ini.numCalc[1] = this.ini.numParameterCalc[1];
					this.ini.numCalc[2] = this.ini.numParameterCalc[2];
					this.ini.numCalc[3] = this.ini.numParameterCalc[3];
					this.ini.numCalc[4] = this.ini.numParameterCalc[4];
					this.ini.numCalcOffset = 0.0;
				}
				if (isInvalid)
				{
					MessageBox.Show("設定値が異常です。", CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					base.Close();
				}
			}
			catch (Exception)
			{
				// The inner try ignores any failure of the message box itself, so the click
				// handler raises nothing.
				try
				{
					MessageBox.Show("設定値が異常です。", CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				catch (Exception)
				{
				}
			}
		}

		private void BTN_CANCEL_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void RB_DEFAULT_CheckedChanged(object sender, EventArgs e)
		{
			if (this.RB_DEFAULT.Checked)
			{
				this.SELECT_DEFAULT();
			}
		}

		private void RB_PARAMETER_CheckedChanged(object sender, EventArgs e)
		{
			if (this.RB_PARAMETER.Checked)
			{
				this.SELECT_PARAMETER();
			}
		}

		private void CB_OFFSET_CheckedChanged(object sender, EventArgs e)
		{
			if (this.CB_OFFSET.Checked)
			{
				this.TB_OFFSET_FREQUENCY.Enabled = true;
			}
			else
			{
				this.TB_OFFSET_FREQUENCY.Enabled = false;
			}
		}

		private void CB_DEFAULT_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Switching entries reloads the stored offset frequency for the new index. Any unsaved
			// text typed for the previous entry is discarded.
			this.LBL_1.Text = "センサの個体差補正を使用しない場合、" + this.ini.GetOffsetDistance().ToString() + "umの時、周波数" + this.ini.numSelectFrequency[this.CB_DEFAULT.SelectedIndex].ToString() + "MHzで計算します";
			this.TB_OFFSET_FREQUENCY.Text = this.ini.numOffsetFrequency[this.CB_DEFAULT.SelectedIndex].ToString();
		}

		protected override void Dispose(bool disposing)
		{
			// components is never assigned in this class, so it stays null and only the base
			// disposal runs.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls, their layout and their event wiring. The labels place the five text
		/// boxes as the coefficients of a fourth-degree polynomial in frequency: box 0 multiplies
		/// frequency^4 and box 4 is the constant term.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DistanceForm));
			this.label3 = new Label();
			this.label4 = new Label();
			this.TB_CALC_0 = new TextBox();
			this.label5 = new Label();
			this.BTN_OK = new Button();
			this.BTN_CANCEL = new Button();
			this.groupBox2 = new GroupBox();
			this.label14 = new Label();
			this.TB_CALC_4 = new TextBox();
			this.label13 = new Label();
			this.label12 = new Label();
			this.TB_CALC_3 = new TextBox();
			this.label11 = new Label();
			this.label9 = new Label();
			this.label8 = new Label();
			this.label7 = new Label();
			this.LBL_1 = new Label();
			this.label2 = new Label();
			this.TB_OFFSET_FREQUENCY = new TextBox();
			this.LBL_0 = new Label();
			this.CB_OFFSET = new CheckBox();
			this.CB_DEFAULT = new ComboBox();
			this.RB_PARAMETER = new RadioButton();
			this.RB_DEFAULT = new RadioButton();
			this.TB_CALC_2 = new TextBox();
			this.label10 = new Label();
			this.TB_CALC_1 = new TextBox();
			this.groupBox2.SuspendLayout();
			base.SuspendLayout();
			this.label3.AutoSize = true;
			this.label3.Location = new Point(28, 246);
			this.label3.Name = "label3";
			this.label3.Size = new Size(218, 12);
			this.label3.TabIndex = 11;
			this.label3.Text = "近似式 (umとMHz単位で計算したパラメータ)";
			this.label4.AutoSize = true;
			this.label4.Location = new Point(30, 275);
			this.label4.Name = "label4";
			this.label4.Size = new Size(39, 12);
			this.label4.TabIndex = 12;
			this.label4.Text = "距離 =";
			this.TB_CALC_0.Location = new Point(75, 272);
			this.TB_CALC_0.Name = "TB_CALC_0";
			this.TB_CALC_0.Size = new Size(100, 19);
			this.TB_CALC_0.TabIndex = 13;
			this.TB_CALC_0.TextAlign = HorizontalAlignment.Right;
			this.label5.AutoSize = true;
			this.label5.Location = new Point(181, 275);
			this.label5.Name = "label5";
			this.label5.Size = new Size(93, 12);
			this.label5.TabIndex = 14;
			this.label5.Text = "×　周波数＾4　＋";
			this.BTN_OK.Location = new Point(376, 385);
			this.BTN_OK.Name = "BTN_OK";
			this.BTN_OK.Size = new Size(75, 25);
			this.BTN_OK.TabIndex = 1;
			this.BTN_OK.Text = "決定";
			this.BTN_OK.UseVisualStyleBackColor = true;
			this.BTN_OK.Click += this.BTN_OK_Click;
			this.BTN_CANCEL.Location = new Point(457, 385);
			this.BTN_CANCEL.Name = "BTN_CANCEL";
			this.BTN_CANCEL.Size = new Size(75, 25);
			this.BTN_CANCEL.TabIndex = 2;
			this.BTN_CANCEL.Text = "キャンセル";
			this.BTN_CANCEL.UseVisualStyleBackColor = true;
			this.BTN_CANCEL.Click += this.BTN_CANCEL_Click;
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.TB_CALC_4);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.TB_CALC_3);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.LBL_1);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.TB_OFFSET_FREQUENCY);
			this.groupBox2.Controls.Add(this.LBL_0);
			this.groupBox2.Controls.Add(this.CB_OFFSET);
			this.groupBox2.Controls.Add(this.CB_DEFAULT);
			this.groupBox2.Controls.Add(this.RB_PARAMETER);
			this.groupBox2.Controls.Add(this.RB_DEFAULT);
			this.groupBox2.Controls.Add(this.TB_CALC_2);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.TB_CALC_1);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.TB_CALC_0);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Location = new Point(12, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(520, 355);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "距離設定";
			this.label14.AutoSize = true;
			this.label14.Location = new Point(46, 89);
			this.label14.Name = "label14";
			this.label14.Size = new Size(183, 12);
			this.label14.TabIndex = 24;
			this.label14.Text = "使用するセンサの値を入力してください";
			this.TB_CALC_4.Location = new Point(109, 322);
			this.TB_CALC_4.Name = "TB_CALC_4";
			this.TB_CALC_4.Size = new Size(100, 19);
			this.TB_CALC_4.TabIndex = 23;
			this.TB_CALC_4.TextAlign = HorizontalAlignment.Right;
			this.label13.AutoSize = true;
			this.label13.Location = new Point(92, 325);
			this.label13.Name = "label13";
			this.label13.Size = new Size(11, 12);
			this.label13.TabIndex = 22;
			this.label13.Text = "+";
			this.label12.AutoSize = true;
			this.label12.Location = new Point(419, 300);
			this.label12.Name = "label12";
			this.label12.Size = new Size(61, 12);
			this.label12.TabIndex = 21;
			this.label12.Text = "×　周波数";
			this.TB_CALC_3.Location = new Point(313, 297);
			this.TB_CALC_3.Name = "TB_CALC_3";
			this.TB_CALC_3.Size = new Size(100, 19);
			this.TB_CALC_3.TabIndex = 20;
			this.TB_CALC_3.TextAlign = HorizontalAlignment.Right;
			this.label11.AutoSize = true;
			this.label11.Location = new Point(215, 300);
			this.label11.Name = "label11";
			this.label11.Size = new Size(92, 12);
			this.label11.TabIndex = 19;
			this.label11.Text = "×　周波数^2　＋";
			this.label9.AutoSize = true;
			this.label9.Location = new Point(92, 300);
			this.label9.Name = "label9";
			this.label9.Size = new Size(11, 12);
			this.label9.TabIndex = 17;
			this.label9.Text = "+";
			this.label8.AutoSize = true;
			this.label8.Location = new Point(28, 189);
			this.label8.Name = "label8";
			this.label8.Size = new Size(252, 12);
			this.label8.TabIndex = 9;
			this.label8.Text = "パラメータ入力のほうが初期値より精度が良くなります";
			this.label7.AutoSize = true;
			this.label7.Location = new Point(28, 168);
			this.label7.Name = "label7";
			this.label7.Size = new Size(330, 12);
			this.label7.TabIndex = 8;
			this.label7.Text = "センサの個体差補正を正しく設定すると、10um単位の誤差になります";
			this.LBL_1.AutoSize = true;
			this.LBL_1.Location = new Point(28, 146);
			this.LBL_1.Name = "LBL_1";
			this.LBL_1.Size = new Size(133, 12);
			this.LBL_1.TabIndex = 7;
			this.LBL_1.Text = "オフセットを使用しない場合";
			this.label2.AutoSize = true;
			this.label2.Location = new Point(317, 111);
			this.label2.Name = "label2";
			this.label2.Size = new Size(27, 12);
			this.label2.TabIndex = 6;
			this.label2.Text = "MHz";
			this.TB_OFFSET_FREQUENCY.Location = new Point(211, 108);
			this.TB_OFFSET_FREQUENCY.Name = "TB_OFFSET_FREQUENCY";
			this.TB_OFFSET_FREQUENCY.Size = new Size(100, 19);
			this.TB_OFFSET_FREQUENCY.TabIndex = 5;
			this.TB_OFFSET_FREQUENCY.TextAlign = HorizontalAlignment.Right;
			this.LBL_0.AutoSize = true;
			this.LBL_0.Location = new Point(95, 111);
			this.LBL_0.Name = "LBL_0";
			this.LBL_0.Size = new Size(110, 12);
			this.LBL_0.TabIndex = 4;
			this.LBL_0.Text = "1000umの時、周波数";
			this.CB_OFFSET.AutoSize = true;
			this.CB_OFFSET.Location = new Point(30, 66);
			this.CB_OFFSET.Name = "CB_OFFSET";
			this.CB_OFFSET.Size = new Size(123, 16);
			this.CB_OFFSET.TabIndex = 2;
			this.CB_OFFSET.Text = "センサの個体差補正";
			this.CB_OFFSET.UseVisualStyleBackColor = true;
			this.CB_OFFSET.CheckedChanged += this.CB_OFFSET_CheckedChanged;
			this.CB_DEFAULT.DropDownStyle = ComboBoxStyle.DropDownList;
			this.CB_DEFAULT.FormattingEnabled = true;
			this.CB_DEFAULT.Items.AddRange(new object[]
			{
				"センサ：DS-H24B2、対向金属：アルミ 、計測距離：500～2000um",
				"センサ：DS-H3BP、対向金属：アルミ、計測距離：500～1500um",
				"センサ：DS2001EVM、対向金属：アルミ、計測距離：500～1500um"
			});
			this.CB_DEFAULT.Location = new Point(30, 40);
			this.CB_DEFAULT.Name = "CB_DEFAULT";
			this.CB_DEFAULT.Size = new Size(383, 20);
			this.CB_DEFAULT.TabIndex = 1;
			this.CB_DEFAULT.SelectedIndexChanged += this.CB_DEFAULT_SelectedIndexChanged;
			this.RB_PARAMETER.AutoSize = true;
			this.RB_PARAMETER.Location = new Point(18, 218);
			this.RB_PARAMETER.Name = "RB_PARAMETER";
			this.RB_PARAMETER.Size = new Size(91, 16);
			this.RB_PARAMETER.TabIndex = 10;
			this.RB_PARAMETER.TabStop = true;
			this.RB_PARAMETER.Text = "パラメータ入力";
			this.RB_PARAMETER.UseVisualStyleBackColor = true;
			this.RB_PARAMETER.CheckedChanged += this.RB_PARAMETER_CheckedChanged;
			this.RB_DEFAULT.AutoSize = true;
			this.RB_DEFAULT.Location = new Point(18, 18);
			this.RB_DEFAULT.Name = "RB_DEFAULT";
			this.RB_DEFAULT.Size = new Size(92, 16);
			this.RB_DEFAULT.TabIndex = 0;
			this.RB_DEFAULT.TabStop = true;
			this.RB_DEFAULT.Text = "初期値を使用";
			this.RB_DEFAULT.UseVisualStyleBackColor = true;
			this.RB_DEFAULT.CheckedChanged += this.RB_DEFAULT_CheckedChanged;
			this.TB_CALC_2.Location = new Point(109, 297);
			this.TB_CALC_2.Name = "TB_CALC_2";
			this.TB_CALC_2.Size = new Size(100, 19);
			this.TB_CALC_2.TabIndex = 18;
			this.TB_CALC_2.TextAlign = HorizontalAlignment.Right;
			this.label10.AutoSize = true;
			this.label10.Location = new Point(380, 275);
			this.label10.Name = "label10";
			this.label10.Size = new Size(72, 12);
			this.label10.TabIndex = 16;
			this.label10.Text = "×　周波数^3";
			this.TB_CALC_1.Location = new Point(274, 272);
			this.TB_CALC_1.Name = "TB_CALC_1";
			this.TB_CALC_1.Size = new Size(100, 19);
			this.TB_CALC_1.TabIndex = 15;
			this.TB_CALC_1.TextAlign = HorizontalAlignment.Right;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(544, 422);
			base.Controls.Add(this.BTN_CANCEL);
			base.Controls.Add(this.BTN_OK);
			base.Controls.Add(this.groupBox2);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.Name = "DistanceForm";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = CAPTION;
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
