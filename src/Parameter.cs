/*
 * Represents a parameter of an operation, possibly nested in another parameter, and turns its
 * catalog attributes into the texts the tree shows. For stream cases DisplayText is built from the
 * switch value, data type and selector; otherwise it is the last dotted part of the parameter
 * name. Description lists an enum value table when one exists. InfoString sums up type, size and
 * range per ParameterType. Children are created recursively, and MessageName is taken from the
 * parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Vector.MOST.FCatExplorer
{
    class Parameter : FCatNode
    {
        public ParameterType ParamType
        {
            get
            {
                return NodeImpl.ParamType;
            }
        }
        #region constructor
        public Parameter(IFCatNode node, DisplayMode displayMode, EnumSessionClient sessionClient)
            : base(node, displayMode, sessionClient)
        {
        } 
        #endregion

        #region IFCatNode overrides
        public override void CreateSubNodes(bool createAll)
        {
            if (!HasSubNodes2Create) return;
            Nodes.Clear();
            int idx = 0;
            System.Collections.IEnumerator e = NodeImpl.SubNodeList;
            while (e != null && e.MoveNext())
            {
                IFCatNode subNode = e.Current as IFCatNode;
                if (subNode != null)
                {
                    // Sub nodes become Parameter objects again, so nesting follows the depth the
                    // catalog gives.
                    FCatNode param = new Parameter(subNode, this.DisplayMode, SessionClient);
                    param.InsertionIndex = idx++;
                    if (createAll)
                    {
                        param.CreateSubNodes(createAll);
                    }
                    Nodes.Add(param); 
                }
            }
        }

        public override string DisplayText
        {
            get
            {
                ParameterType paramType = ParamType;
                if (paramType == ParameterType.ParamTypeSwitch)
                {
                    int val = 0;
                    string dataType = "";

                    NodeImpl.GetAttrInt(FCatAttr.FCat_Param_Switch_Value, ref val);
                    NodeImpl.GetAttrString(FCatAttr.FCat_Param_Switch_DataType, ref dataType);
                    string str = NodeName;

                    FCatNode node = Parent as FCatNode;
                    // When the parent uses a selector, its selector value replaces the node name,
                    // e.g. type "uint8", selector "ON", value 10 gives "uint8 = ON (0xA)".
                    if (node != null && node.ParamNodeHasSelector)
                    {
                        string selectorValue = "";
                        NodeImpl.GetAttrString(FCatAttr.FCat_Param_Switch_SelectorValue, ref selectorValue);
                        return String.Format("{0} = {1} (0x{2:X})", dataType, selectorValue, val);
                    }
                    else if (str.Length > 0)
                    {
                        // Without a selector the name comes first, with no space before the
                        // parenthesis: "uint8 = Mute(0x1)".
                        return String.Format("{0} = {1}(0x{2:X})", dataType, NodeName, val);
                    }
 
                    // Nameless case shows only the value, e.g. "uint8 = 0x1F".
                    return String.Format("{0} = 0x{1:X}", dataType, val);
                }
                else
                {
                    string param = "";
                    NodeImpl.GetAttrString(FCatAttr.FCat_Param_Name, ref param);
                    // Keeps the part after the last dot, e.g. "Rec.Level" gives "Level"; without a
                    // dot LastIndexOf returns -1, so the whole name is kept.
                    return param.Substring(param.LastIndexOf('.') + 1);
                }
            }
        }

        public override String Description
        {
            get
            {
                string str = NodeDescription.Replace("\t", "");

                System.Collections.IEnumerator e = EnumList;
                // With no enum entries, or a first entry that is not an IFCatNode, the plain
                // description is returned with tabs removed and trailing line breaks trimmed.
                if (e == null || !e.MoveNext() || !(e.Current is IFCatNode))
                {
                    return str.TrimEnd(new char[] { '\r', '\n' }); //remove empty lines at the end        
                }
                // The check consumed the first element, so the enumerator is rewound before
                // listing.
                e.Reset();
                // With a value table the node's own description text is dropped and replaced by
                // the table heading.
                str = valueTable + ":";
                while (e.MoveNext())
                {
                    IFCatNode node = e.Current as IFCatNode;
                    if (node != null)
                    {
                        int val1 = 0;
                        int val2 = 0;
                        node.GetAttrInt(FCatAttr.FCat_EnumItemSelectorRangeFrom, ref val1);
                        node.GetAttrInt(FCatAttr.FCat_EnumItemSelectorRangeTo, ref val2);
                        // One line per value of the inclusive range, e.g. From 1 To 3 for "On"
                        // gives 0x01, 0x02 and 0x03, each followed by ": On". A To below From adds
                        // nothing.
                        for (int i = val1; i <= val2; ++i)
                        {
                            str += String.Format("\r\n0x{0,2:X2}: {1}", i, node.NodeName);
                        }
                    } 
                }
                return str;
            }
        }

        //access message names from parents
        public override string MessageName
        {
            get
            {
                string msgName = String.Empty;

                // An empty string when there is no FCatNode parent, otherwise whatever the
                // parent's MessageName returns.
                FCatNode parent = Parent as FCatNode;
                if (parent != null)
                {
                    msgName = parent.MessageName;
                }

                return msgName;
            }
        }

        #endregion
        
        protected override int Image
        {
            get
            {
                // A parameter with children gets the description-parameter icon whatever IsSignal
                // says.
                if (HasSubNodes)
                {
                    return sDescriptionParameterImageIndex;
                }
                else
                {
                    return IsSignal ? sSignalImageIndex : sParamImageIndex;
                }
            }
        }

        public override string InfoString
        {
            get 
            {
                string info = string.Empty;

                ParameterType type = ParamType;

                // Types not listed below leave info empty.
                switch (type)
                {
                    case ParameterType.ParamTypeNumerical:
                        {
                            int enumTypeNumerical = 0;
                            NodeImpl.GetAttrInt(FCatAttr.FCat_Param_DataType, ref enumTypeNumerical);
                            // The data type attribute is read as EnumNumberType and drives both
                            // the type name and the value range text.
                            EnumNumberType nt = (EnumNumberType)enumTypeNumerical;

                            info = GetNumberTypeString(nt);
                            info += GetValueRangeString(nt);

                            int expon = 0;
                            NodeImpl.GetAttrInt(FCatAttr.FCat_Param_Scaling_Exponent, ref expon);
                            info += String.Format(cIntValueStringFormat, 
                                Properties.Resources.InfoString_Exponent, expon);

                            string unit = string.Empty;
                            NodeImpl.GetAttrString(FCatAttr.FCat_Param_Scaling_Unit, ref unit);
                            // The unit is appended only when non-empty; the exponent line is
                            // always appended.
                            if (!String.IsNullOrEmpty(unit))
                            {
                                info += String.Format(cIntValueStringFormat,
                                    Properties.Resources.InfoString_Unit, unit);
                            }
                        }
                        break;
                    case ParameterType.ParamTypeEnum:
                    {
                        int enumTypeNumerical = 0;
                        NodeImpl.GetAttrInt(FCatAttr.FCat_Param_DataType, ref enumTypeNumerical);
                        EnumEnumType nt = (EnumEnumType)enumTypeNumerical;

                        // Only 1- and 2-byte enum data types get a label; any other value leaves
                        // info empty before the range text.
                        switch (nt)
                        {
                            case EnumEnumType.UnsignedByte:
                                info = "Enum (1 byte)";
                                break;
                            case EnumEnumType.UnsignedWord:
                                info = "Enum (2 byte)";
                                break;
                        }

                        // The range text uses the format ", {0}: 0 - {1}" with
                        // FCat_Param_EnumMaxNodeId, passing "0" and 0 as the remaining arguments.
                        info += GetIntValueString(FCatAttr.FCat_Param_EnumMaxNodeId, 
                                                  Properties.Resources.InfoString_ValueRange,
                                                  ", {0}: 0 - {1}", 
                                                  "0", 
                                                  0);
                    }
                        break;
                    case ParameterType.ParamTypeString:
                        info = "String";
                        info += GetIntValueString(FCatAttr.FCat_Param_StringMaxSize,
                                                  Properties.Resources.InfoString_MaxSize, 
                                                  -1);
                        break;
                    case ParameterType.ParamTypeRawStream:
                        info = "Raw stream";
                        // Raw, classified and short streams all read their maximum length from
                        // FCat_Param_RawClassMaxLength.
                        info += GetIntValueString(FCatAttr.FCat_Param_RawClassMaxLength, 
                                                  Properties.Resources.InfoString_MaxLength,
                                                  cIntValueStringFormat,
                                                  "-",
                                                  0);
                        break;
                    case ParameterType.ParamTypeClassifiedStream:
                        info = "Classified stream";
                        info += GetIntValueString(FCatAttr.FCat_Param_RawClassMaxLength,
                                                  Properties.Resources.InfoString_MaxLength,
                                                  cIntValueStringFormat,
                                                  "-",
                                                  0);
                        break;
                    case ParameterType.ParamTypeShortStream:
                        info = "Short stream";
                        info += GetIntValueString(FCatAttr.FCat_Param_RawClassMaxLength,
                                                  Properties.Resources.InfoString_MaxLength,
                                                  cIntValueStringFormat,
                                                  "-",
                                                  0);
                        break;
                    case ParameterType.ParamTypeBitfield:
                    case ParameterType.ParamTypeBoolean:
                        {
                            // Boolean and bitfield share this branch. The trailing space separates
                            // the size suffix, and it remains when the data type is not 1, 2 or 4
                            // bytes.
                            info = (type == ParameterType.ParamTypeBoolean)
                                       ? "Boolean "
                                       : "Bitfield ";
                            int enumTypeNumerical = 0;
                            NodeImpl.GetAttrInt(FCatAttr.FCat_Param_DataType, ref enumTypeNumerical);
                            EnumNumberType nt = (EnumNumberType)enumTypeNumerical;

                            switch (nt)
                            {
                                case EnumNumberType.UnsignedByte:
                                    info += "(1 byte)";
                                    break;
                                case EnumNumberType.UnsignedWord:
                                    info += "(2 byte)";
                                    break;
                                case EnumNumberType.UnsignedLong:
                                    info += "(4 byte)";
                                    break;
                            }
                        }
                        break;
                    case ParameterType.ParamTypeArrayData:
                        info = "Array";
                        info += GetIntValueString(FCatAttr.FCat_Param_ArrayMaxIndex,
                                                  Properties.Resources.InfoString_MaxIndex, 
                                                  -1);
                        break; 
                    case ParameterType.ParamTypeComplexData:
                        info = "Record";
                        break; 
                    case ParameterType.ParamTypeStream:
                        info = "Stream";
                        break;
                    case ParameterType.ParamTypeSwitch:
                        info = "Streamcase";
                        int streamcase = 0;
                        NodeImpl.GetAttrInt(FCatAttr.FCat_Param_SwitchFlag, ref streamcase);
                        // The maximum index is added only when FCat_Param_SwitchFlag is positive.
                        if (streamcase > 0)
                        {
                        info += GetIntValueString(FCatAttr.FCat_Param_Switch_MaxIndex,
                                                  Properties.Resources.InfoString_MaxIndex,
                                                  cIntValueStringFormat,
                                                  "-",
                                                  0);
                        }
                        break;
                    case ParameterType.ParamTypeSignal:
                        info = "Signal";
                        info += GetIntValueString(FCatAttr.FCat_Param_StreamBitCount,
                                                  Properties.Resources.InfoString_BitLength,
                                                  cIntValueStringFormat,
                                                  "-",
                                                  0);

                        int signalsign = 0;
                        NodeImpl.GetAttrInt(FCatAttr.FCat_Param_SignalSign, ref signalsign);
                        // Any non-zero sign attribute counts as signed.
                        info += signalsign != 0 ? ", signed" : ", unsigned";

                        break;
                    case ParameterType.ParamTypeStreamEnd:
                        info = "Stream end";
                        break;
                    case ParameterType.ParamTypeBoolField:
                        info = "BoolField";
                        break; 
                }

                return info;
            }
        }

    }
}
