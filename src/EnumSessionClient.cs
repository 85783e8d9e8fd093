namespace Vector.MOST.FCatExplorer
{
  /// <summary>
  /// Client values for registering the FCat explorer in the Windows registry or getting the client from the registry.
  /// </summary>
  internal enum EnumSessionClient : int
  {
    /// <summary>The client is not known to the FCatExplorer.</summary>
    UnknownClient = 0,
    /// <summary>The caller is the FCatExplorer window itself.</summary>
    FCatExplorerWindow = 1,
    /// <summary>The caller is the IgMAF/HL explorer window.</summary>
    IgMafHl = 2,
    /// <summary>The caller is the function Data Graphics.</summary>
    DataGraphics = 3,
  };
}
