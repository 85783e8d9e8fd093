// Stand-in for the MOST function catalogue database's interface (Vector.MOST): the host's
// database cannot be had, so these declarations go with the working replacement in DbLib.cs.
// Only the members that the plug-in calls are here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Vector.MOST
{
  /// <summary>
  /// Catalogue levels, shallow to deep where the explorer compares them. The database reports
  /// Param for an operation and FuncDescParam or Signal for a parameter.
  /// </summary>
  public enum FCatNodeType
  {
    Invalid = 0,
    Root,
    System,
    FCat,
    FBlock,
    Instance,
    Function,
    Message = Function,
    OpType,
    Parameter,
    Property,
    Param,
    FuncDescParam,
    Signal,
  }

  /// <summary>Attributes of a catalogue node; a catalogue file names them in its XML attributes.</summary>
  public enum FCatAttr
  {
    NodeName,
    NodeFcatPath,
    InstanceName,
    IsFktInstance,
    IsFuncInstance,
    ParamValueMin,
    ParamValueMax,
    FCat_FBlock_Name,
    FCat_Function_Type,
    FCat_Function_SenderClass,
    FCat_EnumItemSelectorRangeFrom,
    FCat_EnumItemSelectorRangeTo,
    FCat_Param_Name,
    FCat_Param_DataType,
    FCat_Param_Scaling_Exponent,
    FCat_Param_Scaling_Unit,
    FCat_Param_EnumMaxNodeId,
    FCat_Param_StringMaxSize,
    FCat_Param_RawClassMaxLength,
    FCat_Param_ArrayMaxIndex,
    FCat_Param_SwitchFlag,
    FCat_Param_Switch_MaxIndex,
    FCat_Param_Switch_Value,
    FCat_Param_Switch_DataType,
    FCat_Param_Switch_SelectorValue,
    FCat_Param_StreamBitCount,
    FCat_Param_SignalSign,
  }

  public enum FCatResult
  {
    FCatOk = 0,
    FCatAttrNotFound,
    FCatFileError,
  }

  /// <summary>Parameter kinds and basic data types of a catalogue parameter.</summary>
  public enum ParameterType
  {
    ParamTypeNumerical,
    ParamTypeEnum,
    ParamTypeString,
    ParamTypeRawStream,
    ParamTypeClassifiedStream,
    ParamTypeShortStream,
    ParamTypeBitfield,
    ParamTypeBoolean,
    ParamTypeArrayData,
    ParamTypeComplexData,
    ParamTypeStream,
    ParamTypeSwitch,
    ParamTypeSignal,
    ParamTypeStreamEnd,
    ParamTypeBoolField,
    UINT8,
    SINT8,
    UINT16,
    SINT16,
    UINT32,
    DAT32,
    BOOL8,
    TXT,
  }

  /// <summary>One node of an opened catalogue.</summary>
  public interface IFCatNode
  {
    FCatNodeType NodeType { get; }
    string NodeName { get; }
    int NodeId { get; }
    string NodeDescription { get; }
    string NodeFCatPath { get; }
    string SymID { get; }
    ParameterType ParamType { get; }
    bool HasSubNodes { get; }
    IEnumerator SubNodeList { get; }
    IEnumerator EnumList { get; }
    bool IsMethod { get; }
    bool IsRequest { get; }
    bool IsSignal { get; }
    bool IsDescriptionParam { get; }
    bool ParamNodeHasSelector { get; }
    bool IsValid();
    FCatResult GetAttrInt(FCatAttr attr, ref int value);
    FCatResult GetAttrString(FCatAttr attr, ref string value);
    FCatResult GetAttrDouble(FCatAttr attr, ref double value);
    FCatResult GetAttrNode(FCatAttr attr, ref IFCatNode value);
  }

  /// <summary>The catalogue database: the catalogues opened, each by its path.</summary>
  public interface IFCatManager
  {
    IList<IFCatNode> FCatList { get; }
    FCatResult OpenFCat(string path, int channel, out string name);
    FCatResult CloseFCat(string path, int channel);
    event EventHandler FCatDatabaseChanging;
    event EventHandler FCatDatabaseChanged;
  }

  public static class ManagerFactory
  {
    /// <summary>Creates a new, empty database for the named client.</summary>
    public static IFCatManager CreateInstance(string clientName)
    {
      return new DbLib.FCatDatabase();
    }
  }
}
