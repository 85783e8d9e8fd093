// Example host: does the host application's part for the FCat explorer plug-in and no more. It
// creates (or restores) FCatExplorerProvider, docks its control, adds the catalogues named on
// the command line and calls the provider's public members from its menu.
//
//   FCatExplorerHost.exe [--mode N] [--options N] [--channels N] [--client N] [--settings FILE] [catalogue ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Vector.CANalyzer;
using Vector.CANalyzer.Serialization;
using Vector.MOST.FCatExplorer;

namespace FCatExplorerHost
{
  /// <summary>
  /// The IApplication a new provider is given, which only prints the help topic number.
  /// </summary>
  [Serializable]
  internal class HostApplication : IApplication
  {
    public void ShowHelp(uint helpId)
    {
      Console.WriteLine("ShowHelp: topic {0}", helpId);
    }
  }

  internal static class Program
  {
    /// <summary>
    /// Save and Restore use the same context, so GetObjectData and the deserialising constructor
    /// both see the File state.
    /// </summary>
    private static readonly StreamingContext sContext = new StreamingContext(StreamingContextStates.File);

    [STAThread]
    private static void Main(string[] args)
    {
      // Defaults that a flag followed by its value overwrites, with the last occurrence winning.
      // Every other argument is a catalogue path.
      var options = new Dictionary<string, string> { { "--mode", "3" }, { "--options", "0" }, { "--channels", "2" }, { "--client", "2" }, { "--settings", "FCatExplorerHost.settings" } };
      var catalogues = new List<string>();
      for (int i = 0; i < args.Length; i++)
      {
        // A known flag that is the last argument, such as a trailing "--mode", has no value to
        // take, so it goes to the catalogues instead. An unknown flag such as "--foo" goes there
        // too.
        if (options.ContainsKey(args[i]) && i + 1 < args.Length) options[args[i]] = args[++i];
        else catalogues.Add(args[i]);
      }
      string settingsFile = options["--settings"];

      Application.EnableVisualStyles();
      // A restored provider is built from the saved values alone, with no HostApplication passed
      // here.
      FCatExplorerProvider provider = File.Exists(settingsFile) ? Restore(settingsFile) : new FCatExplorerProvider(new HostApplication());
      provider.OnApply += e =>
      {
        Console.WriteLine("OnApply: {0} item(s), finished: {1}", e.Items.Count, e.Finished);
        foreach (IMostDropObject item in e.Items)
        {
          Console.WriteLine("  {0} {1} '{2}' fcat '{3}' fblock '{4}' function '{5}' optype '{6}' param '{7}' instance '{8}' channel '{9}' symbol '{10}' '{11}' '{12}'",
            item.ObjectType, item.FCatElemType, item.Name, item.FCat, item.FBlock, item.Function, item.OpType, item.Param, item.Instance, item.Channel,
            item.SymbolSelectionItem.DatabaseName, item.SymbolSelectionItem.MessageName, item.SymbolSelectionItem.SignalName);
        }
      };
      provider.ReportDialogSettings += (s, e) => Console.WriteLine("ReportDialogSettings: {0}, {1}", e.DisplayMode, e.DialogOptions);
      foreach (string catalogue in catalogues)
      {
        // Full paths resolve relative names against the current directory. The Add dialog already
        // hands over full paths.
        provider.AddFCat(Path.GetFullPath(catalogue));
      }

      // The cast requires the provider's control to be an FCatExplorerControl, whose
      // GetSelectedItem the menu handlers call.
      var control = (FCatExplorerControl)provider.Control;
      var form = new Form { Text = "FCat Explorer host", Width = 420, Height = 640 };
      var menu = new MenuStrip();
      var catalogueMenu = new ToolStripMenuItem("&Catalogue");
      catalogueMenu.DropDownItems.Add("&Add...", null, (s, e) =>
      {
        using (var dialog = new OpenFileDialog { Filter = "Catalogues (*.xml)|*.xml|All files|*.*" })
        {
          if (dialog.ShowDialog(form) == DialogResult.OK) provider.AddFCat(dialog.FileName);
        }
      });
      catalogueMenu.DropDownItems.Add("&Remove selected", null, (s, e) => provider.RemoveSelectedFCat());
      catalogueMenu.DropDownItems.Add("&Explorer dialog...", null, (s, e) =>
      {
        IMostDropObject selected = control.GetSelectedItem();
        // The options are parsed on each click, so a non-numeric value throws only at that point.
        // The dialog gets a fresh drop object made from the selection's symbol, or null when
        // nothing is selected.
        DialogResult result = provider.ShowDialog(int.Parse(options["--mode"]), int.Parse(options["--options"]), int.Parse(options["--channels"]),
          int.Parse(options["--client"]), selected == null ? null : provider.CreateMostDropObject(selected.SymbolSelectionItem));
        Console.WriteLine("ShowDialog: {0}", result);
      });
      catalogueMenu.DropDownItems.Add("&Drop wizard...", null, (s, e) => ShowDropWizard(provider, control.GetSelectedItem(), int.Parse(options["--channels"])));
      menu.Items.Add(catalogueMenu);

      control.Dock = DockStyle.Fill;
      form.Controls.Add(control);
      // Docking lays out the later-added menu first, so the filled control takes the space below
      // it instead of lying under it.
      form.Controls.Add(menu);
      form.MainMenuStrip = menu;
      // Saving on close overwrites the settings file, which the next start restores from.
      form.FormClosed += (s, e) => Save(provider, settingsFile);
      Application.Run(form);
    }

    /// <summary>The long wizard for a catalogue item, the short one for a system or statistic signal.</summary>
    private static void ShowDropWizard(FCatExplorerProvider provider, IMostDropObject selected, int channels)
    {
      if (selected == null)
      {
        Console.WriteLine("Drop wizard: nothing selected");
        return;
      }
      SymbolSelectionItem item = selected.SymbolSelectionItem;
      DialogResult result;
      // SysSignal shares its value with Signal, and BusStatisticSignal shares its value with
      // BusStatistic. A plain Signal item therefore also takes this short path.
      if (item.ItemType == SymbolItemType.SysSignal || item.ItemType == SymbolItemType.BusStatisticSignal)
      {
        bool system = item.ItemType == SymbolItemType.SysSignal;
        // The part after the last colon gets a fixed channel-1 prefix, so "MOST2::Lock" becomes
        // "MOST 1::Lock". A name with no colon is kept whole, because LastIndexOf gives -1.
        string signalName = system ? "MOST 1::" + item.SignalName.Substring(item.SignalName.LastIndexOf(':') + 1) : item.DatabaseName;
        result = provider.ShowDropWizard(channels, (int)(system ? item.ItemType : SymbolItemType.STAT_SYSVAR), item.ID, ref signalName);
        Console.WriteLine("Drop wizard: {0}, signal '{1}'", result, signalName);
        return;
      }
      // Properties cannot be passed by ref, so the four names are copied into locals. The wizard's
      // changes are only printed and never written back into the item.
      string databaseName = item.DatabaseName, messageName = item.MessageName, signalName2 = item.SignalName, nodeName = item.NodeName;
      result = provider.ShowDropWizard(channels, (int)item.ItemType, item.ID, ref databaseName, ref messageName, ref signalName2, ref nodeName);
      Console.WriteLine("Drop wizard: {0}, database '{1}', message '{2}', signal '{3}', name '{4}'", result, databaseName, messageName, signalName2, nodeName);
    }

    /// <summary>Writes what GetObjectData writes, and the SerializationVersion a host adds.</summary>
    private static void Save(FCatExplorerProvider provider, string file)
    {
      var info = new SerializationInfo(typeof(FCatExplorerProvider), new FormatterConverter());
      provider.GetObjectData(info, sContext);
      // The provider type must carry VersionableAttribute, or versionable is null.
      var versionable = (VersionableAttribute)Attribute.GetCustomAttribute(typeof(FCatExplorerProvider), typeof(VersionableAttribute));
      // AddValue throws SerializationException if GetObjectData already wrote a
      // "SerializationVersion" entry.
      info.AddValue("SerializationVersion", versionable.Version);
      // The entries are copied into a dictionary, which the formatter writes; each value must
      // itself be serializable.
      var values = new Dictionary<string, object>();
      foreach (SerializationEntry entry in info)
      {
        values.Add(entry.Name, entry.Value);
      }
      using (FileStream stream = File.Create(file))
      {
        new BinaryFormatter().Serialize(stream, values);
      }
    }

    private static FCatExplorerProvider Restore(string file)
    {
      Dictionary<string, object> values;
      using (FileStream stream = File.OpenRead(file))
      {
        // A file that holds anything other than this dictionary fails here with an
        // InvalidCastException.
        values = (Dictionary<string, object>)new BinaryFormatter().Deserialize(stream);
      }
      var info = new SerializationInfo(typeof(FCatExplorerProvider), new FormatterConverter());
      foreach (KeyValuePair<string, object> value in values)
      {
        // Every saved entry, including SerializationVersion, goes back into a fresh info object
        // for the provider's deserialising constructor.
        info.AddValue(value.Key, value.Value);
      }
      return new FCatExplorerProvider(info, sContext);
    }
  }
}
