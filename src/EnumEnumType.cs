namespace Vector.MOST.FCatExplorer
{
  /// <summary>
  /// Values indicating the value types of enum.
  /// </summary>
  internal enum EnumEnumType : int
  {
    /// <summary>8-Bit Unsigned</summary>
    UnsignedByte = 0,
    /// <summary>16-Bit Unsigned</summary>
    UnsignedWord = 1,
  };
}
