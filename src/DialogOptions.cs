#region Using Directives

using System;

#endregion

namespace Vector.MOST.FCatExplorer
{
  /// <summary>
  /// Bit flags that can be combined; IFCatExplorer.ShowDialog receives them as a plain int.
  /// </summary>
  [Flags]
  public enum DialogOptions
  {
    None,                ///< no option
    EditSignals  = 0x1,  ///< allow the editing and the drop of signals into the FCatlist
    ApplyAsFullMessageList = 0x02, ///< Interpret apply as "send full FCat list from winFCat"
    FBlockInstances = 0x04, ///< Allow extending FCatList with FBlocks with occurrence > 0
    ApplySignalsDataWin = 0x08, ///< Creates Signals Data Window with modifications done within the Windows.
  }
}
