#region Using Directives

using System;

#endregion

namespace Vector.MOST.FCatExplorer
{
  /// <summary>
  /// (Bitmask) Values indicating which part of the FCat explorer is visiable or selectable.
  /// </summary>
  [Flags]
  public enum DisplayMode
  {
    /// <summary> no modes </summary>
    None = 0,
    /// <summary> Messages are visiable or different message modes are selectable.</summary>
    Messages = 0x01,
    /// <summary> Signals are visiable or different signal modes are selectable.</summary>
    Signals = 0x02,
    /// <summary>
    /// Shows the pseudo system signal tree built by SysSignalNode.
    /// </summary>
    SystemSignals = 0x04,
  };


}
