// Stand-in for the host application's plug-in API (Vector.CANalyzer): the host itself cannot be
// had, so these are plain declarations that let the plug-in's code run. Only the members that
// the plug-in calls are here.
using System;
using System.Windows.Forms;

namespace Vector.CANalyzer
{
  /// <summary>The host application; it shows its help pages.</summary>
  public interface IApplication
  {
    void ShowHelp(uint helpId);
  }

  /// <summary>A plug-in part whose control the host docks in its main window.</summary>
  public interface IControlProvider : IDisposable
  {
    Control Control { get; }
  }

  /// <summary>The oldest host version that may load the plug-in.</summary>
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class RequiredApplicationVersionAttribute : Attribute
  {
    public RequiredApplicationVersionAttribute(int version)
    {
    }
  }

  /// <summary>Kinds of symbol the host exchanges; values shared by two names are one kind.</summary>
  public enum SymbolItemType
  {
    Message = 1,
    Signal = 2,
    SysSignal = Signal,
    StreamSignal = 3,
    Stream = 4,
    BusStatistic = 6,
    BusStatisticSignal = BusStatistic,
    StreamStatStruc = 9,
    STAT_SYSVAR = StreamStatStruc,
  }

  /// <summary>Catalogue element levels; each value is that of the matching FCatNodeType.</summary>
  public enum CatElementType
  {
    et_Nothing = Vector.MOST.FCatNodeType.Invalid,
    et_Catalog = Vector.MOST.FCatNodeType.FCat,
    et_FBlock = Vector.MOST.FCatNodeType.FBlock,
    et_Era = Vector.MOST.FCatNodeType.Instance,
    et_Function = Vector.MOST.FCatNodeType.Function,
    et_Message = Vector.MOST.FCatNodeType.Param,
  }

  /// <summary>A symbol as the host's symbol selection and drag and drop hand it on.</summary>
  [Serializable]
  public class SymbolSelectionItem
  {
    public int ID { get; set; }
    public Vector.CANalyzer.BasicTypes.BusType BusType { get; set; }
    public SymbolItemType ItemType { get; set; }
    public string DatabaseName { get; set; } = "";
    public string NodeName { get; set; } = "";
    public string NetworkName { get; set; } = "";
    public string MessageName { get; set; } = "";
    public string SignalName { get; set; } = "";
  }
}

namespace Vector.CANalyzer.BasicTypes
{
  /// <summary>Bus systems of the host.</summary>
  public enum BusType
  {
    MOST = 4,
    BusMost = MOST,
  }
}

namespace Vector.CANalyzer.MOST
{
  /// <summary>A host with MOST support owns the catalogue database that plug-ins share.</summary>
  public interface IMostApplication
  {
    Vector.MOST.IFCatManager MostFCatDatabase { get; }
  }
}
