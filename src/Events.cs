/*
 * Declares the handler type used by the explorer's OnApply event.
 */
#region Using Directives


#endregion

namespace Vector.MOST.FCatExplorer
{
  public delegate void FCatExplorerDialogApplyEventHandler(FCatExplorerDialogApplyEventArgs e);
}
