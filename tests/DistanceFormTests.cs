/*
 * Checks DistanceForm, the dialog that picks the distance conversion, on an IniFile read as at
 * start. OK must copy either a preset row or typed coefficients into the IniFile, with an offset
 * only from a preset with a measured frequency. A bad coefficient must keep the dialog open, and
 * Cancel must change nothing. Controls are reached by name and buttons pressed through FormDriver.
 * Answering gives the texts of the message boxes that came up, so an empty result means none did.
 */
using System.Windows.Forms;
using ASS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SensorShow2.Tests
{
  public class DistanceFormTests : FormDriver
  {
    private readonly IniFile ini = new IniFile();
    private readonly DistanceForm form;

    public DistanceFormTests()
    {
      // As MainForm's 距離設定 does: the dialog works on the IniFile that was read at start.
      ini.ReadIniFile();
      form = new DistanceForm(ini);
      form.Show();
    }

    [Fact]
    public void PresetRowWithMeasuredFrequencySetsItsCoefficientsAndOffset()
    {
      Find<ComboBox>(form, "CB_DEFAULT").SelectedIndex = 1;
      Find<CheckBox>(form, "CB_OFFSET").Checked = true;
      Find<TextBox>(form, "TB_OFFSET_FREQUENCY").Text = "330.5";

      Assert.Empty(Answering(() => Click(form, "BTN_OK")));

      for (int i = 0; i < IniFile.DISTANCE_NUM_CALC; i++)
      {
        Assert.Equal(ini.numSelectCalc[1, i], ini.numCalc[i]);
      }
      // The expected offset is row 1's stored frequency minus the typed 330.5, compared to 9
      // decimal places.
      Assert.Equal(ini.numSelectFrequency[1] - 330.5, ini.numCalcOffset, 9);
      Assert.Equal(1, ini.GetDefaultListSelect());
      Assert.True(form.IsDisposed);
    }

    [Fact]
    public void TypedCoefficientsAreUsedWithoutOffset()
    {
      // A nonzero offset beforehand, so the zero checked below shows that the typed-coefficient
      // path clears it.
      ini.numCalcOffset = 7;
      Find<RadioButton>(form, "RB_PARAMETER").Checked = true;
      for (int i = 0; i < IniFile.DISTANCE_NUM_CALC; i++)
      {
        Find<TextBox>(form, "TB_CALC_" + i).Text = (i + 1.5).ToString();
      }

      Assert.Empty(Answering(() => Click(form, "BTN_OK")));

      Assert.Equal(new[] { 1.5, 2.5, 3.5, 4.5, 5.5 }, ini.numCalc);
      Assert.Equal(0.0, ini.numCalcOffset);
      Assert.Equal(IniFile.DISTANCE_PARAMETER, ini.GetDisType());
    }

    [Fact]
    public void ACoefficientHoldingTextIsRefusedAndTheDialogStaysOpen()
    {
      Find<RadioButton>(form, "RB_PARAMETER").Checked = true;
      Find<TextBox>(form, "TB_CALC_2").Text = "abc";

      Assert.Equal(new[] { "設定値が異常です。" }, Answering(() => Click(form, "BTN_OK")));
      Assert.False(form.IsDisposed);
      Assert.True(form.Visible);
    }

    [Fact]
    public void CancelLeavesTheConversionAsItWas()
    {
      // A copy, since a comparison with the same array object would pass whatever the dialog wrote
      // into it.
      double[] before = (double[])ini.numCalc.Clone();
      Find<ComboBox>(form, "CB_DEFAULT").SelectedIndex = 2;

      Click(form, "BTN_CANCEL");

      Assert.Equal(before, ini.numCalc);
      Assert.True(form.IsDisposed);
    }
  }
}
