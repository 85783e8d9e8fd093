/*
 * Drives the drop wizard that the provider opens for a dragged symbol and checks what it returns.
 * Before each ShowDropWizard call, a test queues an action with Support.WhenShown; the action runs
 * once the modal wizard is up, fills the wizard's private controls by reflection, and presses OK
 * or Cancel. The test then checks the returned DialogResult and the names passed back by
 * reference.
 */
using System.Windows.Forms;
using Vector.CANalyzer;
using Xunit;

namespace Vector.MOST.FCatExplorer.Tests
{
  public class DropWizardTests
  {
    /// <summary>
    /// xUnit creates a new class instance for each test, so each test gets a fresh provider on the
    /// test host.
    /// </summary>
    private readonly FCatExplorerProvider mProvider = new FCatExplorerProvider(new Support.Host());

    public DropWizardTests()
    {
      // Clears the session manager singleton so that session state from one test cannot reach the
      // next.
      Support.ResetSessions();
    }

    [Fact]
    public void MessageWizardReturnsThePathWithTheChosenInstanceChannelAndIndex()
    {
      string database = "XML::AudioCatalogue", message = "Amplifier.ff.Equalizer.StartResult.ffff", signal = "Bands[1].Gain", node = "";
      // WhenShown only starts a timer, so the action must be queued before ShowDropWizard, whose
      // modal loop later runs it.
      Support.WhenShown<DropWizardDialog>(wizard =>
      {
        // The signal carries Bands[1], an index the control accepts, so the control starts
        // enabled, unlike the Bands[0] case below.
        Assert.True(Support.Field<NumericUpDown>(wizard, "mIndexNumericUpDown").Enabled);
        Support.Field<NumericUpDown>(wizard, "mIndexNumericUpDown").Value = 4;
        Support.Field<TextBox>(wizard, "mInstanceTextBox").Text = "02";
        Support.Field<ComboBox>(wizard, "mChannelComboBox").SelectedIndex = 2;
        Support.Field<Button>(wizard, "mOkButton").PerformClick();
      });

      DialogResult result = mProvider.ShowDropWizard(2, (int)SymbolItemType.Message, 0, ref database, ref message, ref signal, ref node);

      Assert.Equal(DialogResult.OK, result);
      // Instance "02" replaces the second dotted segment, channel index 2 becomes the last
      // segment, and index 4 replaces the 1 in Bands[1]; the empty node comes back equal to the
      // edited signal.
      Assert.Equal(new[] { "XML::AudioCatalogue", "Amplifier.02.Equalizer.StartResult.2", "Bands[4].Gain", "Bands[4].Gain" }, new[] { database, message, signal, node });

      // An index outside the control's range of 1 to 1000 leaves the control off and the text as it is.
      bool indexEnabled = true;
      signal = "Bands[0].Gain";
      Support.WhenShown<DropWizardDialog>(wizard =>
      {
        indexEnabled = Support.Field<NumericUpDown>(wizard, "mIndexNumericUpDown").Enabled;
        Support.Field<Button>(wizard, "mOkButton").PerformClick();
      });
      Assert.Equal(DialogResult.OK, mProvider.ShowDropWizard(2, (int)SymbolItemType.Message, 0, ref database, ref message, ref signal, ref node));
      Assert.False(indexEnabled);
      // With the control off, OK keeps the original Bands[0] text.
      Assert.Equal("Bands[0].Gain", signal);
    }

    [Fact]
    public void SignalWizardReturnsTheNameOnTheChosenChannel()
    {
      string statistic = "_Statistics::MOST1::Frames", system = "MOST 1::Lock", other = "MOST 1::Lock";
      Support.WhenShown<DropWizardDialog>(wizard =>
      {
        // Choosing combo index 1 turns MOST1 into MOST2 in the returned name.
        Support.Field<ComboBox>(wizard, "mChannelComboBox").SelectedIndex = 1;
        Support.Field<Button>(wizard, "mOkButton").PerformClick();
      });
      Assert.Equal(DialogResult.OK, mProvider.ShowDropWizard(2, (int)SymbolItemType.STAT_SYSVAR, (int)BusStatisticSignalNode.BusStatisticSignalType.Frames, ref statistic));

      // OK with nothing changed leaves MOST 1 in place.
      Support.WhenShown<DropWizardDialog>(wizard => Support.Field<Button>(wizard, "mOkButton").PerformClick());
      Assert.Equal(DialogResult.OK, mProvider.ShowDropWizard(2, (int)SymbolItemType.SysSignal, (int)SysSignalNode.SysSignalType.Lock, ref system));

      // No action is queued here, so with a signal type of 0 the call must return None without a
      // modal wizard waiting for input.
      Assert.Equal(DialogResult.None, mProvider.ShowDropWizard(2, (int)SymbolItemType.SysSignal, 0, ref other));
      Assert.Equal(new[] { "_Statistics::MOST2::Frames", "MOST 1::Lock", "MOST 1::Lock" }, new[] { statistic, system, other });
    }

    [Fact]
    public void CancelledWizardLeavesTheNamesAlone()
    {
      string signal = "MOST 1::Lock";
      Support.WhenShown<DropWizardDialog>(wizard =>
      {
        Support.Field<ComboBox>(wizard, "mChannelComboBox").SelectedIndex = 1;
        Support.Field<Button>(wizard, "mCancelButton").PerformClick();
      });

      // Cancel discards the channel choice made just before it.
      Assert.Equal(DialogResult.Cancel, mProvider.ShowDropWizard(2, (int)SymbolItemType.SysSignal, (int)SysSignalNode.SysSignalType.Lock, ref signal));
      Assert.Equal("MOST 1::Lock", signal);
    }
  }
}
