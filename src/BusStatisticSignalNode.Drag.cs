/*
 * Lets a statistic signal node be dragged as symbolic data. Every node except the root can be
 * dragged, and the symbol item is built once and then reused on later drags.
 */
using System;
using Vector.CANalyzer;
using Vector.CANalyzer.BasicTypes;
using Vector.CANalyzer.DataExchange;
using Vector.MOST.DbLib;
using System.Resources;

namespace Vector.MOST.FCatExplorer
{
  internal partial class BusStatisticSignalNode : IDragable
  {
    #region IDragable Members

    public bool CanDrag
    {
      // The root only groups the signals, so it is the one node that cannot be dragged.
      get { return Type != BusStatisticSignalType.Root; }
    }

    public void Drag() 
    {
      DragAndDrop.DragSymbolicData(SymbolSelectionItem, null);
    }

    public SymbolSelectionItem SymbolSelectionItem
    {
      get
      {
        // The item is cached, so each drag passes the same instance. For Frames its database name
        // is "_Statistics::MOST1::Frames".
        if (mSymbolSelectionItem == null)
        {
          mSymbolSelectionItem = new SymbolSelectionItem()
          {
            ID = Id,
            BusType = BusType.BusMost,
            ItemType = SymbolItemType.BusStatistic,
            DatabaseName = cPrefix + SignalName
          };
        }
        return mSymbolSelectionItem;
      }
    }

    #endregion
  }
}
