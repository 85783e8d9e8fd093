/*
 * Exercises the explorer dialog in two ways: shown modally through the provider, or built directly
 * on the provider's private FCatManager. Each test gets a provider with the test catalogue loaded,
 * and mApplied collects its OnApply events so tests can check which items were applied and whether
 * the dialog finished. Tree nodes are found by display-text paths through Support.Node, which
 * expands each level on the way. The private CanApply is called by reflection to test which
 * selections may be applied under each mix of DisplayMode and DialogOptions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Vector.MOST.FCatExplorer.Tests
{
  public class ExplorerDialogTests
  {
    private readonly Support.Host mHost = new Support.Host();
    private readonly FCatExplorerProvider mProvider;
    /// <summary>
    /// Collects the provider's apply events, and those of directly built dialogs where a test
    /// subscribes them.
    /// </summary>
    private readonly List<FCatExplorerDialogApplyEventArgs> mApplied = new List<FCatExplorerDialogApplyEventArgs>();

    public ExplorerDialogTests()
    {
      // Reset comes first so that the provider and its dialogs start from default session states.
      Support.ResetSessions();
      mProvider = new FCatExplorerProvider(mHost);
      mProvider.AddFCat(Support.Catalogue);
      // mApplied.Add serves directly as the handler, so an OnApply handler takes only the event
      // arguments.
      mProvider.OnApply += mApplied.Add;
    }

    /// <summary>
    /// Finds the node by its display-text path, then has the provider turn the node's symbol
    /// selection item into a drop object, which tests pass as a dialog's initial item.
    /// </summary>
    private IMostDropObject Item(params string[] path)
    {
      TreeNode node = Support.Node(Support.Tree((FCatExplorerControl)mProvider.Control), path);
      return mProvider.CreateMostDropObject(((IDragable)node).SymbolSelectionItem);
    }

    /// <summary>Shows the dialog as the host does and acts on it once it is up.</summary>
    private DialogResult ShowDialog(DisplayMode mode, DialogOptions options, IMostDropObject initialItem, System.Action<FCatExplorerDialog> act)
    {
      // The dialog is modal, so the action cannot run after ShowDialog returns. When the dialog
      // reports its settings, this handler hooks the form's Shown event and acts from inside the
      // modal loop.
      mProvider.ReportDialogSettings += (sender, e) => ((Form)sender).Shown += (s, a) => act((FCatExplorerDialog)sender);
      // The dialog runs on the IgMafHl session, whose LastSelection the first test checks after
      // OK.
      return mProvider.ShowDialog((int)mode, (int)options, 2, (int)EnumSessionClient.IgMafHl, initialItem);
    }

    private static T Control<T>(FCatExplorerDialog dialog, string name)
    {
      return Support.Field<T>(dialog, name);
    }

    /// <summary>
    /// Building the dialog directly on the manager lets tests inspect it without a modal loop; it
    /// uses the DataGraphics session and the test host as help handler.
    /// </summary>
    private FCatExplorerDialog Dialog(DisplayMode mode, DialogOptions options, IMostDropObject initialItem = null)
    {
      var manager = Support.Field<FCatManager>(mProvider, "mFCatManager");
      return new FCatExplorerDialog(manager, EnumSessionClient.DataGraphics, mHost as IHelpHandler, mode, options, 2, initialItem);
    }

    private static bool CanApply(FCatExplorerDialog dialog, params string[] path)
    {
      var control = Support.Field<FCatExplorerControl>(dialog, "mFCatExplorerControl");
      // Selecting the node and calling CanApply also leaves the dialog's detail boxes filled,
      // which some tests read afterwards.
      Support.Tree(control).SelectedNode = Support.Node(Support.Tree(control), path);
      // The second slot of the argument array is passed as null.
      var args = new object[] { control.GetSelectedItem(), null };
      return (bool)Support.Call(dialog, "CanApply", args);
    }

    [Fact]
    public void DialogSelectsTheInitialItemShowsItsDetailsAndAppliesIt()
    {
      string name = null, instance = null, channel = null;
      DialogResult result = ShowDialog(DisplayMode.Messages | DisplayMode.Signals, DialogOptions.None, Item("AudioCatalogue", "22: Amplifier", "400: Volume", "C: Status", "Level"), dialog =>
      {
        name = Control<TextBox>(dialog, "mTextBoxSelectionName").Text;
        instance = Control<TextBox>(dialog, "mTextBoxMessageInstance").Text;
        Control<ComboBox>(dialog, "mComboBoxMessageChannels").SelectedIndex = 1;
        channel = Control<ComboBox>(dialog, "mComboBoxMessageChannels").Text;
        Control<Button>(dialog, "mButtonOk").PerformClick();
      });

      Assert.Equal(DialogResult.OK, result);
      // An item without an instance shows "*", and combo index 1 reads MOST 2.
      Assert.Equal(new[] { "Level", "*", "MOST 2" }, new[] { name, instance, channel });
      FCatExplorerDialogApplyEventArgs applied = Assert.Single(mApplied);
      // OK finishes the dialog, so the single apply event carries Finished true; Apply alone, as
      // in the full-list test, leaves it false.
      Assert.True(applied.Finished);
      IMostDropObject item = Assert.Single(applied.Items);
      // The channel chosen in the combo ends up as "2" on the applied item.
      Assert.Equal(new[] { "Amplifier", "Volume", "Status", "Level", "2" }, new[] { item.FBlock, item.Function, item.OpType, item.Param, item.Channel });
      // The applied item is stored as the session's last selection, and it is the same object.
      Assert.Same(item, FCatExplorerSessionManager.Instance.GetState(EnumSessionClient.IgMafHl).LastSelection);
    }

    [Fact]
    public void AnInitialChannelBeyondTheConfiguredOnesShowsAllChannels()
    {
      var item = (MostDropObjectFCatElem)Item("AudioCatalogue", "22: Amplifier", "400: Volume", "C: Status", "Level");
      // Channel 5 is past the configured channels, so the combo falls back to MOST all.
      item.SetChannel("5");
      FCatExplorerDialog dialog = Dialog(DisplayMode.Messages | DisplayMode.Signals, DialogOptions.None, item);

      // Show is non-modal, so the assertion runs right after the dialog has loaded.
      dialog.Show();
      Assert.Equal("MOST all", Control<ComboBox>(dialog, "mComboBoxMessageChannels").Text);
      dialog.Close();
    }

    [Fact]
    public void FullMessageListAppliesEveryOperationBelowTheFunction()
    {
      ShowDialog(DisplayMode.Messages, DialogOptions.ApplyAsFullMessageList, Item("AudioCatalogue", "22: Amplifier", "400: Volume"), dialog =>
      {
        // Apply on the Volume function, with ApplyAsFullMessageList, sends one event with a drop
        // object for each operation below it; the dialog stays open, so Finished is false.
        Control<Button>(dialog, "mButtonApply").PerformClick();
        dialog.Close();
      });

      FCatExplorerDialogApplyEventArgs applied = Assert.Single(mApplied);
      Assert.False(applied.Finished);
      // The sort puts Set first, because false sorts before true, then Get, then Status, so the
      // check ignores the order in which the dialog emits the items.
      Assert.Equal(new[] { "Set", "Get", "Status" }, applied.Items.Select(i => i.OpType).OrderBy(o => o != "Set").ThenBy(o => o != "Get"));
      Assert.All(applied.Items, i => Assert.Equal(FCatNodeType.OpType, i.FCatElemType));
    }

    [Fact]
    public void DataTypeOfTheSelectedParameterIsShown()
    {
      FCatExplorerDialog dialog = Dialog(DisplayMode.Messages | DisplayMode.Signals, DialogOptions.None);
      // Selects Set's Level parameter without the dialog ever being shown.
      CanApply(dialog, "AudioCatalogue", "22: Amplifier", "400: Volume", "0: Set", "Level");

      Assert.Equal("Unsigned byte, ValueRange: 0 - 100, Exponent: 0, Unit: dB", Control<TextBox>(dialog, "mTextBoxSelectionDataType").Text);
      Assert.False(Control<Button>(dialog, "mButtonApply").Enabled);
    }

    [Fact]
    public void IndexButtonEditsTheArrayIndexOfTheSelectedParameter()
    {
      FCatExplorerDialog dialog = Dialog(DisplayMode.Messages | DisplayMode.Signals, DialogOptions.None);
      // A directly built dialog is not wired to the provider, so its own OnApply is subscribed.
      dialog.OnApply += mApplied.Add;
      // The dialog is shown non-modally so the index button can open the modal ArrayIndexDialog,
      // whose loop runs the queued action.
      dialog.Show();
      CanApply(dialog, "AudioCatalogue", "22: Amplifier", "402: Equalizer", "2: StartResult", "Bands", "Gain");
      Assert.True(Control<Button>(dialog, "mButtonSelectionIndex").Enabled);

      // Queued before the click, because PerformClick blocks in the modal index dialog until the
      // action presses OK.
      Support.WhenShown<ArrayIndexDialog>(index =>
      {
        Assert.Equal("Bands [ ]:", Support.Field<Label>(index, "mLabelArrayName").Text);
        Support.Field<TextBox>(index, "mTextBoxIndex").Text = "3";
        Support.Field<Button>(index, "mButtonOK").PerformClick();
      });
      Control<Button>(dialog, "mButtonSelectionIndex").PerformClick();

      // Index 3 goes between the brackets after Bands, giving Bands[3].Gain.
      Assert.Equal("Bands[3].Gain", Control<TextBox>(dialog, "mTextBoxSelectionName").Text);
      Control<Button>(dialog, "mButtonApply").PerformClick();
      dialog.Close();
      Assert.Equal("Bands[3].Gain", Assert.Single(Assert.Single(mApplied).Items).SymbolSelectionItem.SignalName);
    }

    [Fact]
    public void HelpFromTheWindowAndTheDialogReachesTheHost()
    {
      var control = (FCatExplorerControl)mProvider.Control;
      var key = new Message();
      // An empty Message is enough, since only the F1 key data matters to the handler here; the
      // host records the help id it receives.
      Support.Call(control, "ProcessCmdKey", key, Keys.F1);
      Assert.Equal(227u, mHost.LastHelpId);

      ShowDialog(DisplayMode.Messages, DialogOptions.None, null, dialog =>
      {
        Control<Button>(dialog, "mButtonHelp").PerformClick();
        dialog.Close();
      });
      // The dialog's help button reports a different id than the window's F1.
      Assert.Equal(268u, mHost.LastHelpId);
    }

    /// <summary>
    /// Each row gives the requested mode and options, then the values the constructor settles on.
    /// EditSignals overrides a full message list and leaves Signals alone. An empty mode takes
    /// Signals or Messages from the option given. With system signals alone, the full-list option
    /// is dropped and Signals is added.
    /// </summary>
    [Theory]
    [InlineData(DisplayMode.Messages | DisplayMode.SystemSignals, DialogOptions.EditSignals | DialogOptions.ApplyAsFullMessageList, DisplayMode.Signals, DialogOptions.EditSignals)]
    [InlineData(DisplayMode.None, DialogOptions.ApplySignalsDataWin, DisplayMode.Signals, DialogOptions.ApplySignalsDataWin)]
    [InlineData(DisplayMode.None, DialogOptions.ApplyAsFullMessageList, DisplayMode.Messages, DialogOptions.ApplyAsFullMessageList)]
    [InlineData(DisplayMode.SystemSignals, DialogOptions.ApplyAsFullMessageList, DisplayMode.SystemSignals | DisplayMode.Signals, DialogOptions.None)]
    public void OptionsAreMadeConsistent(DisplayMode mode, DialogOptions options, DisplayMode expectedMode, DialogOptions expectedOptions)
    {
      FCatExplorerDialog dialog = Dialog(mode, options);

      // The properties report the adjusted values, not the ones passed in.
      Assert.Equal(expectedMode, dialog.DisplayMode);
      Assert.Equal(expectedOptions, dialog.Options);
    }

    [Fact]
    public void StructureLevelsApplyOnlyWhereMessagesAreShown()
    {
      // A function node cannot be applied when only signals are shown, but an FBlock node can be
      // applied when messages are.
      Assert.False(CanApply(Dialog(DisplayMode.Signals, DialogOptions.None), "AudioCatalogue", "22: Amplifier", "400: Volume"));
      Assert.True(CanApply(Dialog(DisplayMode.Messages, DialogOptions.None), "AudioCatalogue", "22: Amplifier"));
      // The statistics root, whose display text ends in a space, cannot be applied; a system
      // signal below SystemSignals can.
      Assert.False(CanApply(Dialog(DisplayMode.SystemSignals, DialogOptions.None), "Bus statistics "));
      Assert.True(CanApply(Dialog(DisplayMode.SystemSignals, DialogOptions.None), "SystemSignals", "Lock"));
    }

    [Fact]
    public void FullMessageListsNeedAFunctionAndAUsedInstanceWhereInstancesShow()
    {
      // For a full list an FBlock is not enough, while a function is.
      Assert.False(CanApply(Dialog(DisplayMode.Messages, DialogOptions.ApplyAsFullMessageList), "AudioCatalogue", "22: Amplifier"));
      Assert.True(CanApply(Dialog(DisplayMode.Messages, DialogOptions.ApplyAsFullMessageList), "AudioCatalogue", "22: Amplifier", "400: Volume"));

      // With FBlockInstances an instance level appears in the path and the FBlock text lists its
      // instance names.
      FCatExplorerDialog instances = Dialog(DisplayMode.Messages, DialogOptions.ApplyAsFullMessageList | DialogOptions.FBlockInstances);
      Assert.True(CanApply(instances, "AudioCatalogue", "22: Amplifier, Front, Rear", "Instance: 02", "400: Volume"));
      // An instance node of AudioDiskPlayer cannot be applied as a full list, while a function
      // below Amplifier's instance 02 can.
      Assert.False(CanApply(instances, "AudioCatalogue", "31: AudioDiskPlayer", "Instance: 01"));
    }

    [Fact]
    public void ParameterTypesApplyAsTheDataWindowOptionAllows()
    {
      string[] unsigned16 = { "AudioCatalogue", "22: Amplifier", "402: Equalizer", "C: Result", "Position", "Y" };
      string[] text = { "AudioCatalogue", "31: AudioDiskPlayer", "200: Title", "C: Status", "Label" };

      // The parameter in unsigned16 applies only with ApplySignalsDataWin, a text parameter
      // applies without it, and the Position structure above Y does not apply even with it.
      Assert.False(CanApply(Dialog(DisplayMode.Signals, DialogOptions.None), unsigned16));
      Assert.True(CanApply(Dialog(DisplayMode.Signals, DialogOptions.ApplySignalsDataWin), unsigned16));
      Assert.True(CanApply(Dialog(DisplayMode.Signals, DialogOptions.None), text));
      Assert.False(CanApply(Dialog(DisplayMode.Signals, DialogOptions.ApplySignalsDataWin), "AudioCatalogue", "22: Amplifier", "402: Equalizer", "C: Result", "Position"));
    }

    [Fact]
    public void ASessionReopensOnItsLastSelection()
    {
      FCatExplorerDialog first = Dialog(DisplayMode.Messages | DisplayMode.Signals, DialogOptions.None);
      CanApply(first, "AudioCatalogue", "22: Amplifier", "400: Volume", "C: Status", "Level");
      // Raising the private SelectionChanged handler by hand records Level in the session;
      // disposing the dialog leaves that record in place.
      Support.Call(first, "FCatExplorerControl_SelectionChanged", first, System.EventArgs.Empty);
      first.Dispose();

      // A second dialog on the same DataGraphics session opens with Level selected and shown.
      FCatExplorerDialog second = Dialog(DisplayMode.Messages | DisplayMode.Signals, DialogOptions.None);
      second.Show();
      Assert.Equal("Level", Control<TextBox>(second, "mTextBoxSelectionName").Text);
      Assert.Equal("Level", Support.Tree(Support.Field<FCatExplorerControl>(second, "mFCatExplorerControl")).SelectedNode.Text);
      second.Close();
    }
  }
}
