/*
 * Checks how MainForm's settings persist. Values saved with Save must come back at the next start
 * from the same settings file. A stored value the program refuses must leave only Exit usable. A
 * failed check must keep the file from being written. A stored preset index past the list must be
 * pulled back to the last entry.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ASS;
using Xunit;

namespace SensorShow2.Tests
{
  public class SettingsTests : FormDriver
  {
    [Fact]
    public void SavedBoxesComeBackInTheNextStart()
    {
      MainForm form = StartMainForm();
      Find<TextBox>(form, "TB_MSR").Text = "260";
      Find<TextBox>(form, "TB_INTERVAL").Text = "50";
      Find<TextBox>(form, "TB_AVE").Text = "4";
      Find<TextBox>(form, "TB_ONCE").Text = "3";
      Find<RadioButton>(form, "RB_CNT").Checked = true;
      Find<RadioButton>(form, "RB_MANUAL").Checked = true;
      Find<TextBox>(form, "TB_MAX").Text = "40000";
      Find<TextBox>(form, "TB_MIN").Text = "1200";

      Assert.Equal(new[] { "保存しました。" }, Answering(() => Click(form, "BTN_SAVE")));
      // The first form is disposed before the second start, so only the saved file carries the
      // values across.
      form.Dispose();

      form = StartMainForm();
      Assert.Equal("260", Find<TextBox>(form, "TB_MSR").Text);
      Assert.Equal("50", Find<TextBox>(form, "TB_INTERVAL").Text);
      Assert.Equal("4", Find<TextBox>(form, "TB_AVE").Text);
      Assert.Equal("3", Find<TextBox>(form, "TB_ONCE").Text);
      Assert.True(Find<RadioButton>(form, "RB_CNT").Checked);
      Assert.True(Find<RadioButton>(form, "RB_MANUAL").Checked);
      Assert.Equal("40000", Find<TextBox>(form, "TB_MAX").Text);
      Assert.Equal("1200", Find<TextBox>(form, "TB_MIN").Text);
    }

    [Fact]
    public void ABadStoredValueLeavesOnlyExitEnabled()
    {
      WriteIni("[RS232C]", "baudRate=1234");
      MainForm form = null;

      // form is set inside the call because the start itself raises the message box being
      // answered.
      Assert.Equal(new[] { "baudRateの設定に失敗しました。" }, Answering(() => form = StartMainForm()));

      // Only a direct child of the form named tableLayoutPanel1 is searched, and only the buttons
      // directly inside it are checked.
      string[] enabled = form.Controls.Find("tableLayoutPanel1", false).Single().Controls.Cast<Control>()
        .Where(c => c is Button && c.Enabled).Select(c => c.Name).ToArray();
      Assert.Equal(new[] { "BTN_EXIT" }, enabled);
    }

    [Fact]
    public void SavingWithMaximumNotAboveMinimumWritesNothing()
    {
      MainForm form = StartMainForm();
      Find<RadioButton>(form, "RB_MANUAL").Checked = true;
      Find<TextBox>(form, "TB_MAX").Text = "100";
      Find<TextBox>(form, "TB_MIN").Text = "100";

      Assert.Equal(new[] { "設定値が異常です。", "保存に失敗しました。" }, Answering(() => Click(form, "BTN_SAVE")));
      // No settings were written earlier in this test, so the file must still be absent.
      Assert.False(File.Exists(IniPath));
    }

    [Fact]
    public void AStoredPresetPastTheListOpensOnTheLastPreset()
    {
      WriteIni("[DISTANCE]", "defaultListSelect=7");
      MainForm form = StartMainForm();
      int selected = -1;

      Answering(() => Click(form, "BTN_SET"), dialog => selected = Find<ComboBox>(dialog, "CB_DEFAULT").SelectedIndex);

      // Index 7 is past the three presets, so the dialog opens on index 2.
      Assert.Equal(2, selected);
    }
  }
}
