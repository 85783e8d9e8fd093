/*
 * Declares the explorer's public entry points: modal drop wizards and a main dialog that each
 * return a DialogResult, an apply notification, and factories that wrap a SymbolSelectionItem as
 * an IMostDropObject.
 */
#region Using Directives

using System.Windows.Forms;
using Vector.CANalyzer;

#endregion

namespace Vector.MOST.FCatExplorer
{
  /// <summary>
  /// Interface for using the FCat explorer.
  /// </summary>
  public interface IFCatExplorer
  {
    /// <summary>
    /// Because the names are passed by ref, the wizard can read them and also replace the caller's
    /// strings.
    /// </summary>
    DialogResult ShowDropWizard(
      int noOfChannels,
      int objectType,
      int objectId,
      ref string databaseName,
      ref string messageName,
      ref string signalName,
      ref string nodeName);

    /// <summary>
    /// Overload that exchanges only the signal name.
    /// </summary>
    DialogResult ShowDropWizard(
      int noOfChannels,
      int objectType,
      int objectId,
      ref string signalName);

    DialogResult ShowDialog(
      int displayMode,
      int dialogOptions,
      int noOfChannels,
      int client,
      IMostDropObject initialItem);
    event FCatExplorerDialogApplyEventHandler OnApply;

    IMostDropObject CreateMostDropObject(SymbolSelectionItem item);
    IMostDropObject CreateMostDropObject(SymbolSelectionItem item, string userDefinedName);
  } // interface IFCatExplorer
}
