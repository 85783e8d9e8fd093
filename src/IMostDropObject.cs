/*
 * Read-only view of a dropped MOST object: symbol type and id, FCat path to parameter, instance
 * and channel as text and number, and its symbol item.
 */
using Vector.CANalyzer;

namespace Vector.MOST.FCatExplorer
{
  public interface IMostDropObject
  {
    SymbolItemType ObjectType { get; }
    int ObjectID { get; }
    FCatNodeType FCatElemType { get; }
    string Name { get; }
    string UserDefinedName { get; }
    string FCat { get; }
    string FBlock { get; }
    string Function { get; }
    string OpType { get; }
    string Param { get; }
    string Instance { get; }
    uint InstanceId { get; }
    string Channel { get; }
    uint ChannelId { get; }
    bool IsInstanceUsed { get; }
    SymbolSelectionItem SymbolSelectionItem { get; }
  }
}
