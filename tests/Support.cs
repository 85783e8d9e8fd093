using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Vector.CANalyzer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Vector.MOST.FCatExplorer.Tests
{
  /// <summary>What the tests share: the test catalogue, a host application, reaching into forms.</summary>
  internal static class Support
  {
    public static readonly string Catalogue = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Audio.xml");

    internal class Host : IApplication
    {
      public uint LastHelpId;
      public void ShowHelp(uint helpId) { LastHelpId = helpId; }
    }

    /// <summary>Every test starts from the default session states.</summary>
    public static void ResetSessions()
    {
      typeof(FCatExplorerSessionManager).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public static T Field<T>(object owner, string name)
    {
      return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    public static object Call(object owner, string name, params object[] args)
    {
      MethodInfo method = owner.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
        .First(m => m.Name == name && m.GetParameters().Length == args.Length);
      return method.Invoke(owner, args);
    }

    public static TreeView Tree(FCatExplorerControl control)
    {
      return Field<TreeView>(Field<FCatTreeViewControl>(control, "mFCatTreeViewControl"), "mTreeView");
    }

    /// <summary>The node at a path of texts, expanding each level on the way.</summary>
    public static TreeNode Node(TreeView tree, params string[] texts)
    {
      TreeNodeCollection nodes = tree.Nodes;
      TreeNode node = null;
      foreach (string text in texts)
      {
        node = nodes.Cast<TreeNode>().FirstOrDefault(n => DisplayText(n) == text);
        Assert.True(node != null, "no node '" + text + "' among: " + string.Join(", ", nodes.Cast<TreeNode>().Select(DisplayText)));
        node.Expand();
        nodes = node.Nodes;
      }
      return node;
    }

    public static string DisplayText(TreeNode node)
    {
      FCatNode fcatNode = node as FCatNode;
      return fcatNode != null ? fcatNode.DisplayText : node.Text;
    }

    /// <summary>Acts on the first visible form of a type once a (modal) message loop shows it.</summary>
    public static void WhenShown<T>(Action<T> act) where T : Form
    {
      var timer = new Timer { Interval = 50 };
      timer.Tick += (s, e) =>
      {
        T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        if (form != null)
        {
          timer.Dispose();
          act(form);
        }
      };
      timer.Start();
    }

    /// <summary>A docked explorer window with the test catalogue, shown in a form.</summary>
    public static FCatExplorerControl ShownControl(FCatExplorerProvider provider)
    {
      provider.AddFCat(Catalogue);
      var control = (FCatExplorerControl)provider.Control;
      var form = new Form();
      control.Dock = DockStyle.Fill;
      form.Controls.Add(control);
      form.Show();
      return control;
    }

    public static TreeNode LevelNode(FCatExplorerControl control)
    {
      return Node(Tree(control), "AudioCatalogue", "22: Amplifier", "400: Volume", "C: Status", "Level");
    }

    /// <summary>Runs the message loop until the condition holds.</summary>
    public static void WaitFor(Func<bool> condition)
    {
      DateTime end = DateTime.Now.AddSeconds(10);
      while (!condition() && DateTime.Now < end)
      {
        Application.DoEvents();
        System.Threading.Thread.Sleep(10);
      }
      Assert.True(condition(), "timed out");
    }
  }
}
