// Stand-in for the host's drag source (Vector.CANalyzer.DataExchange). The host's own drag and
// drop into its windows cannot be had; this one prints the symbol it is handed on standard output.
using System;

namespace Vector.CANalyzer.DataExchange
{
  public static class DragAndDrop
  {
    public static void DragSymbolicData(SymbolSelectionItem item, object data)
    {
      Console.WriteLine("Drag: database '{0}', message '{1}', signal '{2}'",
        item.DatabaseName, item.MessageName, item.SignalName);
    }
  }
}
