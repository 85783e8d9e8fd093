// Stand-in for the MOST function catalogue database (Vector.MOST.DbLib): a small working
// replacement that reads catalogue files (XML, one element a node: FCat > FBlock > Instance >
// Function > Operation > Parameter, with EnumItem children of a parameter) and answers every
// node member from what the file holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Vector.MOST.DbLib
{
  public class FCatDatabase : IFCatManager
  {
    private readonly List<IFCatNode> mFCatList = new List<IFCatNode>();

    public IList<IFCatNode> FCatList
    {
      get { return mFCatList; }
    }

    // The caller raises its own events around OpenFCat and CloseFCat.
#pragma warning disable 67
    public event EventHandler FCatDatabaseChanging;
    public event EventHandler FCatDatabaseChanged;
#pragma warning restore 67

    /// <summary>
    /// Opens a catalogue once per path; a file that cannot be read is not opened and the name
    /// comes back empty.
    /// </summary>
    public FCatResult OpenFCat(string path, int channel, out string name)
    {
      IFCatNode root = Find(path);
      if (root == null)
      {
        XElement element;
        try
        {
          element = XDocument.Load(path).Root;
        }
        catch (Exception e) when (e is IOException || e is XmlException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
        {
          name = string.Empty;
          return FCatResult.FCatFileError;
        }
        if (element == null || element.Name.LocalName != "FCat")
        {
          name = string.Empty;
          return FCatResult.FCatFileError;
        }
        root = new XmlFCatNode(element, null, path);
        mFCatList.Add(root);
      }
      name = root.NodeName;
      return FCatResult.FCatOk;
    }

    public FCatResult CloseFCat(string path, int channel)
    {
      XmlFCatNode root = Find(path) as XmlFCatNode;
      if (root == null)
      {
        return FCatResult.FCatFileError;
      }
      mFCatList.Remove(root);
      root.Closed = true;
      return FCatResult.FCatOk;
    }

    private IFCatNode Find(string path)
    {
      return mFCatList.FirstOrDefault(n => n.NodeFCatPath == path);
    }
  }

  /// <summary>A catalogue node read from its XML element.</summary>
  internal class XmlFCatNode : IFCatNode
  {
    private readonly XElement mElement;
    private readonly XmlFCatNode mParent;
    private readonly string mPath;
    private List<IFCatNode> mSubNodes;
    private List<IFCatNode> mEnumItems;

    public XmlFCatNode(XElement element, XmlFCatNode parent, string path)
    {
      mElement = element;
      mParent = parent;
      mPath = path;
    }

    /// <summary>Set on the catalogue's root when the catalogue is closed.</summary>
    public bool Closed { get; set; }

    public FCatNodeType NodeType
    {
      get
      {
        switch (mElement.Name.LocalName)
        {
          case "FCat": return FCatNodeType.FCat;
          case "FBlock": return FCatNodeType.FBlock;
          case "Instance": return FCatNodeType.Instance;
          case "Function": return FCatNodeType.Function;
          case "Operation": return FCatNodeType.Param;
          case "Parameter": return IsSignal ? FCatNodeType.Signal : FCatNodeType.FuncDescParam;
          default: return FCatNodeType.Invalid;
        }
      }
    }

    public string NodeName
    {
      get { return Text("Name"); }
    }

    public int NodeId
    {
      get
      {
        int id = 0;
        TryParseInt(Text("Id"), out id);
        return id;
      }
    }

    public string NodeDescription
    {
      get { return Text("Description"); }
    }

    public string NodeFCatPath
    {
      get { return mPath; }
    }

    public string SymID
    {
      get { return Text("SymID"); }
    }

    public ParameterType ParamType
    {
      get
      {
        ParameterType type;
        return Enum.TryParse(Text("ParamType"), out type) ? type : default(ParameterType);
      }
    }

    public bool HasSubNodes
    {
      get { return SubNodes.Count > 0; }
    }

    public IEnumerator SubNodeList
    {
      get { return ((IEnumerable)SubNodes).GetEnumerator(); }
    }

    public IEnumerator EnumList
    {
      get { return ((IEnumerable)(mEnumItems ?? (mEnumItems = Children(true)))).GetEnumerator(); }
    }

    public bool IsMethod { get { return Flag("IsMethod"); } }
    public bool IsRequest { get { return Flag("IsRequest"); } }
    public bool IsSignal { get { return Flag("IsSignal"); } }
    public bool IsDescriptionParam { get { return Flag("IsDescriptionParam"); } }
    public bool ParamNodeHasSelector { get { return Flag("HasSelector"); } }

    /// <summary>A node is valid while its catalogue is open.</summary>
    public bool IsValid()
    {
      XmlFCatNode root = this;
      while (root.mParent != null)
      {
        root = root.mParent;
      }
      return !root.Closed;
    }

    public FCatResult GetAttrInt(FCatAttr attr, ref int value)
    {
      int result;
      if (!TryParseInt(Attribute(attr), out result))
      {
        return FCatResult.FCatAttrNotFound;
      }
      value = result;
      return FCatResult.FCatOk;
    }

    public FCatResult GetAttrString(FCatAttr attr, ref string value)
    {
      string result = DerivedString(attr) ?? Attribute(attr);
      if (result == null)
      {
        return FCatResult.FCatAttrNotFound;
      }
      value = result;
      return FCatResult.FCatOk;
    }

    public FCatResult GetAttrDouble(FCatAttr attr, ref double value)
    {
      double result;
      if (!double.TryParse(Attribute(attr), NumberStyles.Float, CultureInfo.InvariantCulture, out result))
      {
        return FCatResult.FCatAttrNotFound;
      }
      value = result;
      return FCatResult.FCatOk;
    }

    /// <summary>IsFuncInstance gives an FBlock's first instance.</summary>
    public FCatResult GetAttrNode(FCatAttr attr, ref IFCatNode value)
    {
      IFCatNode result = (attr == FCatAttr.IsFuncInstance && NodeType == FCatNodeType.FBlock)
        ? SubNodes.FirstOrDefault(n => n.NodeType == FCatNodeType.Instance)
        : null;
      if (result == null)
      {
        return FCatResult.FCatAttrNotFound;
      }
      value = result;
      return FCatResult.FCatOk;
    }

    private List<IFCatNode> SubNodes
    {
      get { return mSubNodes ?? (mSubNodes = Children(false)); }
    }

    private List<IFCatNode> Children(bool enumItems)
    {
      return mElement.Elements()
        .Where(e => (e.Name.LocalName == "EnumItem") == enumItems)
        .Select(e => (IFCatNode)new XmlFCatNode(e, this, mPath))
        .ToList();
    }

    /// <summary>The values the database derives itself rather than reads.</summary>
    private string DerivedString(FCatAttr attr)
    {
      switch (attr)
      {
        case FCatAttr.NodeName:
          return NodeName;
        case FCatAttr.NodeFcatPath:
          return mPath;
        case FCatAttr.FCat_FBlock_Name:
          return (NodeType == FCatNodeType.Instance && mParent != null) ? mParent.NodeName : null;
        case FCatAttr.FCat_Param_Name:
          if (mElement.Name.LocalName != "Parameter")
          {
            return null;
          }
          string parentName = mParent == null ? null : mParent.DerivedString(FCatAttr.FCat_Param_Name);
          return parentName == null ? NodeName : parentName + "." + NodeName;
        default:
          return null;
      }
    }

    private string Attribute(FCatAttr attr)
    {
      XAttribute attribute = mElement.Attribute(attr.ToString());
      return attribute == null ? null : attribute.Value;
    }

    private string Text(string name)
    {
      XAttribute attribute = mElement.Attribute(name);
      return attribute == null ? string.Empty : attribute.Value;
    }

    private bool Flag(string name)
    {
      string text = Text(name);
      return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>Reads hex with a "0x" prefix, else decimal.</summary>
    private static bool TryParseInt(string text, out int value)
    {
      value = 0;
      if (string.IsNullOrEmpty(text))
      {
        return false;
      }
      if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
      {
        return int.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
      }
      return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
    }
  }
}
