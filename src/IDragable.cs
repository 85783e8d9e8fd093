/*
 * Lets an item, such as SysSignalNode, be dragged as a symbol selection.
 */
#region Using Directives

using Vector.CANalyzer;

#endregion

namespace Vector.MOST.FCatExplorer
{
  public interface IDragable
  {
    bool CanDrag { get; }
    void Drag();
    SymbolSelectionItem SymbolSelectionItem { get; }
  };
}
