#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using Vector.CANalyzer;
using Vector.CANalyzer.BasicTypes;
using Vector.CANalyzer.DataExchange;

#endregion

namespace Vector.MOST.FCatExplorer
{
  internal partial class SysSignalNode : TreeNode, IDragable
  {
    #region Types

    /// <summary>
    /// Each value is both the symbol ID handed to drag-and-drop and the key used to recognise a
    /// dropped pseudo signal in IsSysSignal, so renumbering breaks symbols already stored
    /// elsewhere.
    /// </summary>
    public enum SysSignalType
    {
      /// <summary>
      /// Root is never draggable and IsSysSignal rejects it, so 0 never names a real signal.
      /// </summary>
      Root            =  0, // dummy root
      /// <summary>
      /// The character comments are the ASCII letters of the values; SystemLock, ShutdownFlag and
      /// ECL carry no such letter.
      /// </summary>
      Lock            = 76, // 'L'
      Light           = 77, // 'M'
      LightLock       = 83, // 'S'
      SBC             = 78, // 'N'
      MPR             = 79, // 'O'
      AllBypass       = 80, // 'P'
      ConfigStatus    = 82, // 'R'
      TxLight         = 81, // 'Q'
      NetInterfaceStatus = 84, // 'T'
      SystemLock      = 95,
      ShutdownFlag    = 96,
      ECL             = 97,
    };
    #endregion

    #region Fields

    /// <summary>
    /// Prepended to the enum member name to form the signal name, e.g. "MOST1::Lock".
    /// </summary>
    private const string cPrefix = "MOST1::";

    /// <summary>
    /// Both indices stay -1 until the static constructor registers the icons.
    /// </summary>
    private static readonly int sRootImageIndex = -1;
    private static readonly int sSignalImageIndex = -1;

    private SymbolSelectionItem mSymbolSelectionItem;

    #endregion

    #region Public Methods

    /// <summary>
    /// Builds the whole tree: the root node fills its own children.
    /// </summary>
    public static SysSignalNode CreateRoot()
    {
      return new SysSignalNode();
    }

    public SysSignalNode.SysSignalType Type
    {
      get;
      private set;
    }

    public int InsertionIndex
    {
      get;
      set;
    }

    /// <summary>
    /// The numeric enum value, e.g. Lock gives 76.
    /// </summary>
    public int Id
    {
      get { return (int)Type; }
    }

    #endregion

    #region IDragable Members

    public bool CanDrag
    {
      // Only leaf signal nodes can be dragged; the root is a grouping node.
      get { return Type != SysSignalType.Root; }
    }

    public void Drag()
    {
      DragAndDrop.DragSymbolicData(SymbolSelectionItem, null);
    }

    public SymbolSelectionItem SymbolSelectionItem
    {
      get
      {
        // Built once on first access and then reused for every drag.
        if (mSymbolSelectionItem == null)
        {
          mSymbolSelectionItem = new SymbolSelectionItem
          {
            ID = Id,
            NodeName = "",
            NetworkName = "MOST",
            BusType = BusType.MOST,
            ItemType = SymbolItemType.Signal,
            MessageName = "",
            SignalName = cPrefix + Type
          };
        }
        return mSymbolSelectionItem;
      }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Registers both icons once per process, before any node reads the image indices.
    /// </summary>
    static SysSignalNode()
    {
      sRootImageIndex = IconService.Singleton.AddIcon(SysSignalsRootImg);
      sSignalImageIndex = IconService.Singleton.AddIcon(SysSignalImg);
    }

    /// <summary>
    /// Text and tooltip come from resources named after the enum member plus "Name" or
    /// "Description", so renaming a member needs matching resource keys.
    /// </summary>
    private SysSignalNode(SysSignalNode.SysSignalType type, int insertionIndex)
    {
      Type = type;
      InsertionIndex = insertionIndex;

      Text = ResourceManager.GetString(Type.ToString() + "Name");
      ToolTipText = ResourceManager.GetString(Type.ToString() + "Description");

      ImageIndex = sSignalImageIndex;
      SelectedImageIndex = sSignalImageIndex;
    }

    /// <summary>
    /// The root takes -1 as insertion index and adds the twelve signals in display order; each
    /// child gets its position from Nodes.Count at the time it is added, giving 0 through 11.
    /// </summary>
    private SysSignalNode()
    {
      Type = SysSignalType.Root;
      InsertionIndex = -1;

      Text = ResourceManager.GetString(Type.ToString() + "Name");

      ImageIndex = sRootImageIndex;
      SelectedImageIndex = sRootImageIndex;
      ToolTipText = ResourceManager.GetString(Type.ToString() + "Description");

      Nodes.Add(new SysSignalNode(SysSignalType.Lock, Nodes.Count));
      Nodes.Add(new SysSignalNode(SysSignalType.Light, Nodes.Count));
      Nodes.Add(new SysSignalNode(SysSignalType.LightLock, Nodes.Count));
      Nodes.Add(new SysSignalNode(SysSignalType.SBC, Nodes.Count));
      Nodes.Add(new SysSignalNode(SysSignalType.MPR, Nodes.Count));
      Nodes.Add(new SysSignalNode(SysSignalType.AllBypass, Nodes.Count));
      Nodes.Add(new SysSignalNode(SysSignalType.ConfigStatus, Nodes.Count));
      Nodes.Add(new SysSignalNode(SysSignalType.TxLight, Nodes.Count));
      Nodes.Add(new SysSignalNode(SysSignalType.NetInterfaceStatus, Nodes.Count));
      Nodes.Add(new SysSignalNode(SysSignalType.SystemLock, Nodes.Count));
      Nodes.Add(new SysSignalNode(SysSignalType.ShutdownFlag, Nodes.Count));
      Nodes.Add(new SysSignalNode(SysSignalType.ECL, Nodes.Count));
      
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Accepts only signal symbols whose ID is one of the twelve pseudo signals; Root and any other
    /// ID return false, even when cast into the enum range.
    /// </summary>
    public static bool IsSysSignal(int objectType, int objectId)
    {
      if (objectType != (int)SymbolItemType.Signal)
        return false;

      // A new enum member must be added here as well, or dropped symbols of that type will not be
      // recognised.
      switch ((SysSignalType)objectId)
      {
        case SysSignalType.Lock:
        case SysSignalType.Light:
        case SysSignalType.SBC:
        case SysSignalType.MPR:
        case SysSignalType.AllBypass:
        case SysSignalType.TxLight:
        case SysSignalType.ConfigStatus:
        case SysSignalType.LightLock:
        case SysSignalType.NetInterfaceStatus:
        case SysSignalType.SystemLock:
        case SysSignalType.ShutdownFlag:
        case SysSignalType.ECL:
          return true;

        default:
          return false;
      }
    }

    /// <summary>
    /// Orders siblings by insertion index, keeping the fixed order above. A node without a parent
    /// always reports -1, so the root sorts first, and other is not read in that case.
    /// </summary>
    public int Compare(SysSignalNode other)
    {
      // other must not be null when this node has a parent.
      return (Parent != null) ? InsertionIndex.CompareTo(other.InsertionIndex) : -1;
    }

    #endregion
  }
}
#region Source Generated by Microsoft ResX Source Generator

namespace Vector.MOST.FCatExplorer {
  using System;

  
  /// <summary>
  ///   A strongly-typed resource class, for looking up localized strings, etc.
  /// </summary>
  // This class was auto-generated by the StronglyTypedResourceBuilder
  // class via a tool like ResGen or Visual Studio.
  // To add or remove a member, edit your .ResX file then rerun ResGen
  // with the /str option, or rebuild your VS project.
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  internal partial class SysSignalNode {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager {
      get {
        // Created lazily; a race between threads can only build a second equivalent manager.
        if (object.ReferenceEquals(resourceMan, null)) {
          global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Vector.MOST.FCatExplorer.SysSignalNode", typeof(SysSignalNode).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }
    
    /// <summary>
    ///   Overrides the current thread's CurrentUICulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture {
      get {
        return resourceCulture;
      }
      set {
        resourceCulture = value;
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to
    ///States all FBlock instances to be removed from the MOST configuration..
    /// </summary>
    internal static string AllBypassDescription {
      get {
        return ResourceManager.GetString("AllBypassDescription", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to All Bypassed.
    /// </summary>
    internal static string AllBypassName {
      get {
        return ResourceManager.GetString("AllBypassName", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to
    ///Bit 0 indicates whether a configuration has been accepted.
    ///	0 = Configuration reception has been rejected due to errors.
    ///	1 = Configuration has been accepted without errors.
    ///Bit 1 indicates whether a configuration has been stored to non-volatile memory.
    ///	0 = Configuration has not been stored to non-volatile memory.
    ///	1 = Configuration has been stored to non-volatile memory..
    /// </summary>
    internal static string ConfigStatusDescription {
      get {
        return ResourceManager.GetString("ConfigStatusDescription", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to ConfigStatus.
    /// </summary>
    internal static string ConfigStatusName {
      get {
        return ResourceManager.GetString("ConfigStatusName", resourceCulture);
      }
    }
    /// <summary>
    ///   Looks up a localized string similar to
    ///States the electrical control link status
    ///of the devices.
    ///	0 = No ECL wake-up (ECLn is high).
    ///	1 = ECL wake up (ECLn is low)..
    /// </summary>
    internal static string ECLDescription {
      get {
        return ResourceManager.GetString("ECLDescription", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to ECL.
    /// </summary>
    internal static string ECLName {
      get {
        return ResourceManager.GetString("ECLName", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to
    ///Indicates the most significant status information of the network.
    ///	0 = Lock status of the Interface is NOT OK.
    ///	1 = Lock status of the Interface is OK..
    /// </summary>
    internal static string LightDescription {
      get {
        return ResourceManager.GetString("LightDescription", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to
    ///Indicates whether all physical devices of a MOST interface are in one common lock state.
    ///Sets Bit 0 of the SYSTEM_LOCK register.
    ///	0 = Interface lost lock.
    ///	1 = Interface is locked..
    /// </summary>
    internal static string LightLockDescription {
      get {
        return ResourceManager.GetString("LightLockDescription", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to LightLock.
    /// </summary>
    internal static string LightLockName {
      get {
        return ResourceManager.GetString("LightLockName", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Light.
    /// </summary>
    internal static string LightName {
      get {
        return ResourceManager.GetString("LightName", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to
    ///Lock indicates whether the local MOST Node is locked to the clock or not.
    ///	0 = Local Node is not locked to the clock.
    ///	1 = Local Node is locked to the clock..
    /// </summary>
    internal static string LockDescription {
      get {
        return ResourceManager.GetString("LockDescription", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Lock.
    /// </summary>
    internal static string LockName {
      get {
        return ResourceManager.GetString("LockName", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to
    ///States the MPR bit of the MOST device (requires MPR or Flash Lock device):
    ///	0 = Device has released the MPR bit (MPR is high).
    ///	1 = Device holds the MPR bit (MPR is low)..
    /// </summary>
    internal static string MPRDescription {
      get {
        return ResourceManager.GetString("MPRDescription", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to MPR.
    /// </summary>
    internal static string MPRName {
      get {
        return ResourceManager.GetString("MPRName", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to
    ///States the network interface status.
    ///	0 = No dedicated IBSIT, correct MSGL or MBLC values were written to INIC.
    ///	1 = Dedicated interface status refer to the INIC response..
    /// </summary>
    internal static string NetInterfaceStatusDescription {
      get {
        return ResourceManager.GetString("NetInterfaceStatusDescription", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to NetInterfaceStatus.
    /// </summary>
    internal static string NetInterfaceStatusName {
      get {
        return ResourceManager.GetString("NetInterfaceStatusName", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Pseudo System Signals root.
    /// </summary>
    internal static string RootDescription {
      get {
        return ResourceManager.GetString("RootDescription", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to SystemSignals.
    /// </summary>
    internal static string RootName {
      get {
        return ResourceManager.GetString("RootName", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to
    ///States the SBC bit of the MOST device (requires SBC or Flash Lock device):
    ///	0 = Device has released the SBC bit (SBCn is high).
    ///	1 = Device holds the SBC bit (SBCn is low)..
    /// </summary>
    internal static string SBCDescription {
      get {
        return ResourceManager.GetString("SBCDescription", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to SBC.
    /// </summary>
    internal static string SBCName {
      get {
        return ResourceManager.GetString("SBCName", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to
    ///EICE/SSO Mode
    ///States whether an orderly shutdown was issued by any device of the network interface. Specifically, the SHUTDOWN_FLG is sent as result of an NIUNREGISTER.Rx
    ///0 = Orderly shutdown was not issued
    ///1 = Orderly shutdown was issued.
    /// </summary>
    internal static string ShutdownFlagDescription {
      get {
        return ResourceManager.GetString("ShutdownFlagDescription", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to ShutdownFlag.
    /// </summary>
    internal static string ShutdownFlagName {
      get {
        return ResourceManager.GetString("ShutdownFlagName", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap SysSignalImg {
      get {
        // Returns null when the resource is missing.
        object obj = ResourceManager.GetObject("SysSignalImg", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
    
    /// <summary>
    ///   Looks up a localized resource of type System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap SysSignalsRootImg {
      get {
        object obj = ResourceManager.GetObject("SysSignalsRootImg", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to
    ///Indicates whether all physical devices of a MOST interface are in one common lock state. Sets Bit 0 of the SYSTEM_LOCK register.
    ///	0 = At least one device in the network interface lost lock
    ///	1 = All devices of the network interface are locked
    ///[INIC3xx]
    ///States whether any of the INIC devices did lock to the network clock.
    ///	0 = Corresponding INIC device could not lock to the network clock
    ///	1 = Corresponding INIC device did lock to the network clock.
    /// </summary>
    internal static string SystemLockDescription {
      get {
        return ResourceManager.GetString("SystemLockDescription", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to SystemLock.
    /// </summary>
    internal static string SystemLockName {
      get {
        return ResourceManager.GetString("SystemLockName", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to
    ///Transmit Light indicates a disturbance of the MOST network, based on the Light signal.
    ///	0 = Transmit Light inactive (properly functioning transmit path)
    ///	1 = Transmit Light active (improper functioning transmit path).
    /// </summary>
    internal static string TxLightDescription {
      get {
        return ResourceManager.GetString("TxLightDescription", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to TxLight.
    /// </summary>
    internal static string TxLightName {
      get {
        return ResourceManager.GetString("TxLightName", resourceCulture);
      }
    }
  }
}
#endregion
