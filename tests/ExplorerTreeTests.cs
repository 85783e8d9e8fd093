/*
 * Checks the explorer tree that FCatExplorerControl builds from the test catalogue: root nodes,
 * node texts, tooltips and descriptions, view options from the context menu, sorting, search with
 * F3, and dragging. Several controls can share one FCatManager, and each of them follows catalogue
 * changes. Context menus are assembled by hand, and a menu option is triggered by flipping its
 * Checked state. Key and drag handlers are invoked by reflection, and search results that arrive
 * later are awaited with Support.WaitFor, which pumps the message loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Vector.Common.Forms;
using Xunit;

namespace Vector.MOST.FCatExplorer.Tests
{
  public class ExplorerTreeTests
  {
    private readonly FCatExplorerProvider mProvider = new FCatExplorerProvider(new Support.Host());

    public ExplorerTreeTests()
    {
      Support.ResetSessions();
    }

    private static string[] Texts(TreeNode node)
    {
      // Goes through Support.DisplayText, so FCatNode children are compared by their DisplayText
      // rather than TreeNode.Text.
      return node.Nodes.Cast<TreeNode>().Select(Support.DisplayText).ToArray();
    }

    private static ContextMenuStrip Menu(FCatExplorerControl control, TreeNode node)
    {
      // What the tree's context menu builds on opening: the node's items, then the window's.
      var menu = new ContextMenuStrip();
      ((IContextMenuProvider)node).CreateMenu(menu);
      Support.Field<FCatTreeViewControl>(control, "mFCatTreeViewControl").GlobalCtxMenuProvider.CreateMenu(menu);
      return menu;
    }

    private static void Click(ContextMenuStrip menu, string text)
    {
      // Single fails if the text is missing or appears twice.
      var item = (ToolStripMenuItem)menu.Items.Cast<ToolStripItem>().Single(i => i.Text == text);
      // Flipping Checked is how the tests trigger an option, so each call toggles it once.
      item.Checked = !item.Checked;
    }

    [Fact]
    public void DockedWindowShowsSignalRootsAndTheCatalogueTreeDownToParameters()
    {
      mProvider.AddFCat(Support.Catalogue);
      var control = (FCatExplorerControl)mProvider.Control;
      TreeView tree = Support.Tree(control);

      // The statistics root's display text carries a trailing space, hence the Trim.
      Assert.Equal(new[] { "Bus statistics", "SystemSignals", "AudioCatalogue" }, tree.Nodes.Cast<TreeNode>().Select(n => Support.DisplayText(n).Trim()));
      Assert.Equal("*", Support.Node(tree, "AudioCatalogue").Nodes[1].Nodes[0].Text);
      TreeNode function = Support.Node(tree, "AudioCatalogue", "22: Amplifier", "400: Volume");
      TreeNode parameter = Support.Node(tree, "AudioCatalogue", "22: Amplifier", "400: Volume", "C: Status", "Level");
      Assert.Equal("Volume level", parameter.ToolTipText.Trim());
      // A function's description starts with its type and class lines, followed by a blank line
      // and then the description text.
      Assert.StartsWith("Function type: 1\r\nFunction class: 01\r\n\r\nLoudness", ((FCatNode)function).Description);
      // The SystemSignals root holds 12 signal nodes.
      Assert.Equal(12, tree.Nodes[1].Nodes.Count);
    }

    [Fact]
    public void EnumParameterDescribesItsValueTableFromTheFirstItem()
    {
      mProvider.AddFCat(Support.Catalogue);
      TreeNode state = Support.Node(Support.Tree((FCatExplorerControl)mProvider.Control), "AudioCatalogue", "22: Amplifier", "401: Mute", "C: Status", "State");

      // Each value of the value table is written as a two-digit hex code and a name, 0x00 to 0x02
      // here, matching the ValueRange 0 - 2 in InfoString.
      Assert.Equal("Value table:\r\n0x00: Off\r\n0x01: On\r\n0x02: On", ((FCatNode)state).Description);
      Assert.Equal("Enum (1 byte), ValueRange: 0 - 2", ((FCatNode)state).InfoString);
    }

    [Fact]
    public void AddingAndRemovingACatalogueUpdatesEveryOpenTree()
    {
      var control = (FCatExplorerControl)mProvider.Control;
      var manager = Support.Field<FCatManager>(mProvider, "mFCatManager");
      // Both extra controls share the provider's manager, so they see its catalogue changes;
      // signalsOnly shows system signals only.
      var second = new FCatExplorerControl(manager, EnumSessionClient.IgMafHl);
      var signalsOnly = new FCatExplorerControl(manager, EnumSessionClient.IgMafHl, DisplayMode.SystemSignals);

      // Adding through one control also fills the tree of the second control.
      control.AddFCat(Support.Catalogue, "");
      Assert.Equal("AudioCatalogue", Support.Tree(second).Nodes[0].Text);
      // The signals-only tree is not left with the wait cursor after the load.
      Assert.False(Support.Field<FCatTreeViewControl>(signalsOnly, "mFCatTreeViewControl").UseWaitCursor);
      // Three roots: the two signal roots plus the catalogue.
      Assert.Equal(3, Support.Tree(control).Nodes.Count);

      // A node below the catalogue is selected, which is enough for RemoveSelectedFCat to find the
      // catalogue to remove.
      Support.Tree(control).SelectedNode = Support.Node(Support.Tree(control), "AudioCatalogue", "22: Amplifier");
      mProvider.RemoveSelectedFCat();
      Assert.Empty(Support.Tree(second).Nodes);
      Assert.Equal(2, Support.Tree(control).Nodes.Count);
    }

    [Fact]
    public void ViewOptionsChangeIdsInstancesAndOperationsShown()
    {
      mProvider.AddFCat(Support.Catalogue);
      var control = (FCatExplorerControl)mProvider.Control;
      TreeView tree = Support.Tree(control);
      TreeNode fblock = Support.Node(tree, "AudioCatalogue", "22: Amplifier");
      TreeNode volume = Support.Node(tree, "AudioCatalogue", "22: Amplifier", "400: Volume");

      // Show IDs starts on, so one toggle turns it off and the function reads just Volume.
      Click(Menu(control, fblock), "Show IDs");
      Assert.Equal("Volume", Support.DisplayText(volume));

      // Without IDs, the path texts lose their numeric prefixes.
      tree.SelectedNode = Support.Node(tree, "AudioCatalogue", "Amplifier", "Volume", "Status", "Level");
      // Parameter mode index 1 leaves only Status under Volume, and the selected Level node stays
      // selected.
      Support.Field<ComboBox>(control, "mParameterModeComboBox").SelectedIndex = 1;
      Assert.Equal(new[] { "Status" }, Texts(volume));
      Assert.Same(volume.Nodes[0].Nodes[0], tree.SelectedNode);

      // Show Instances adds instance nodes below the FBlock, and the FBlock text gains the
      // instance names.
      Click(Menu(control, fblock), "Show Instances");
      Assert.Equal(new[] { "Instance: 01", "Instance: 02" }, Texts(fblock));
      Assert.Equal("Amplifier, Front, Rear", Support.DisplayText(fblock));
      // The existing Volume node object moves below the first instance rather than being
      // recreated.
      Assert.Same(volume, fblock.Nodes[0].Nodes[0]);

      Support.Field<ComboBox>(control, "mParameterModeComboBox").SelectedIndex = 0;
      Click(Menu(control, fblock), "Show Instances");
      // Back in mode 0 and with instances off, the functions and operations return; they are
      // compared sorted, so order is ignored.
      Assert.Equal(new[] { "Equalizer", "Mute", "Volume" }, Texts(fblock).OrderBy(t => t));
      Assert.Equal(new[] { "Get", "Set", "Status" }, Texts(volume).OrderBy(t => t));
    }

    [Fact]
    public void SortMenuOrdersFunctionsByNameAndBackById()
    {
      mProvider.AddFCat(Support.Catalogue);
      var control = (FCatExplorerControl)mProvider.Control;
      TreeNode fblock = Support.Node(Support.Tree(control), "AudioCatalogue", "22: Amplifier");

      // With IDs shown, sorting by name gives 402: Equalizer, 401: Mute, 400: Volume, and sorting
      // by ID puts 400 first again.
      Click(Menu(control, fblock), "Sort functions by name");
      Assert.Equal(new[] { "402: Equalizer", "401: Mute", "400: Volume" }, Texts(fblock));

      Click(Menu(control, fblock), "Sort functions by ID");
      Assert.Equal(new[] { "400: Volume", "401: Mute", "402: Equalizer" }, Texts(fblock));
    }

    [Fact]
    public void SearchFindsTheTextAndF3StepsToTheNextAndPreviousMatch()
    {
      // Only this test shows the control in a form; the form is closed at the end.
      FCatExplorerControl control = Support.ShownControl(mProvider);
      var treeControl = Support.Field<FCatTreeViewControl>(control, "mFCatTreeViewControl");
      TreeView tree = Support.Tree(control);
      var search = Support.Field<SearchControl>(control, "mSearchControl");
      Func<string> selected = () => tree.SelectedNode == null ? "" : tree.SelectedNode.FullPath;

      // Backwards into the unexpanded Mute, whose nodes must be made on the UI thread.
      tree.SelectedNode = Support.Node(tree, "AudioCatalogue", "22: Amplifier", "402: Equalizer");
      // F3 follows the tree control's SearchFilter, which is set here directly to match "state".
      treeControl.SearchFilter = new TextFilter("state");
      // The flag is static, so it is turned on only around this step and reset in finally for
      // later tests.
      Control.CheckForIllegalCrossThreadCalls = true;
      try
      {
        // Shift+F3 steps backwards; WaitFor pumps messages until the match is selected or ten
        // seconds pass.
        Support.Call(treeControl, "TreeView_KeyDown", tree, new KeyEventArgs(Keys.F3 | Keys.Shift));
        Support.WaitFor(() => selected().EndsWith("Status" + tree.PathSeparator + "State"));
      }
      finally
      {
        Control.CheckForIllegalCrossThreadCalls = false;
      }
      // With no selection, the search below lands first on Volume's Set Level.
      tree.SelectedNode = null;

      search.Text = "level";
      // Typing alone does not search here, so the private ApplyFilter is called to start the
      // search.
      Support.Call(search, "ApplyFilter");
      Support.WaitFor(() => selected().EndsWith("Set" + tree.PathSeparator + "Level"));

      // Two forward steps land on Status Level.
      Support.Call(treeControl, "TreeView_KeyDown", tree, new KeyEventArgs(Keys.F3));
      Support.Call(treeControl, "TreeView_KeyDown", tree, new KeyEventArgs(Keys.F3));
      Support.WaitFor(() => selected().EndsWith("Status" + tree.PathSeparator + "Level"));

      // One step back returns to Set Level.
      Support.Call(treeControl, "TreeView_KeyDown", tree, new KeyEventArgs(Keys.F3 | Keys.Shift));
      Support.WaitFor(() => selected().EndsWith("Set" + tree.PathSeparator + "Level"));
      control.FindForm().Close();
    }

    [Fact]
    public void DraggingHandsTheSymbolToTheHostAndTheDockedWindowDragsParametersOnly()
    {
      mProvider.AddFCat(Support.Catalogue);
      var control = (FCatExplorerControl)mProvider.Control;
      var treeControl = Support.Field<FCatTreeViewControl>(control, "mFCatTreeViewControl");
      TreeView tree = Support.Tree(control);
      // Drags are observed through console output, which is redirected here and restored in
      // finally.
      TreeNode level = Support.LevelNode(control);
      var output = new StringWriter();
      TextWriter console = Console.Out;
      Console.SetOut(output);
      try
      {
        // The operation above Level is dragged first, but only the parameter drag may produce
        // output.
        Support.Call(treeControl, "TreeView_ItemDrag", tree, new ItemDragEventArgs(MouseButtons.Left, level.Parent));
        Support.Call(treeControl, "TreeView_ItemDrag", tree, new ItemDragEventArgs(MouseButtons.Left, level));
      }
      finally
      {
        Console.SetOut(console);
      }

      // A single line is expected, for the Level drag, naming its database, message and signal.
      Assert.Equal("Drag: database 'XML::AudioCatalogue', message 'Amplifier.ff.Volume.Status.ffff', signal 'Level'", output.ToString().Trim());
    }
  }
}
