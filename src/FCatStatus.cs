namespace Vector.MOST.FCatExplorer
{
  /// <summary>
  /// Enumeration indicating the type of an fcat status value.
  /// </summary>
  internal enum FCatStatus : int
  {
    /// <summary>New Object typically imported from a ECU.</summary>
    New = 0,
    /// <summary>Commited</summary>
    Commited = 1,
    /// <summary>Removed</summary>
    Removed = 2,
  }
}
