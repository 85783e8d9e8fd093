using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Vector.MOST.FCatExplorer.Tests
{
  public class ExplorerTreeTests
  {
    public ExplorerTreeTests()
    {
      Support.ResetSessions();
    }

    [Fact]
    public void DockedWindowShowsSignalRootsAndTheCatalogueTreeDownToParameters()
    {
      var provider = new FCatExplorerProvider(new Support.Host());
      provider.AddFCat(Support.Catalogue);
      var control = (FCatExplorerControl)provider.Control;
      TreeView tree = Support.Tree(control);

      Assert.Equal(new[] { "Bus statistics", "SystemSignals", "AudioCatalogue" }, tree.Nodes.Cast<TreeNode>().Select(n => Support.DisplayText(n).Trim()));
      TreeNode parameter = Support.Node(tree, "AudioCatalogue", "22: Amplifier", "400: Volume", "C: Status", "Level");
      Assert.Equal("Volume level", parameter.ToolTipText.Trim());
      Assert.Equal(12, tree.Nodes[1].Nodes.Count);
    }
  }
}
