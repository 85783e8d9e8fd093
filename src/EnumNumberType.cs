namespace Vector.MOST.FCatExplorer
{
  /// <summary>
  /// Values indicating the value types of numbers.
  /// </summary>
  internal enum EnumNumberType : int
  {
    /// <summary>8-Bit Unsigned</summary>
    UnsignedByte = 0,
    /// <summary>16-Bit Unsigned</summary>
    UnsignedWord = 1,
    /// <summary>32-Bit Unsigned</summary>
    UnsignedLong = 2,
    /// <summary>8-Bit Signed</summary>
    SignedByte = 3,
    /// <summary>16-Bit Signed</summary>
    SignedWord = 4,
    /// <summary>32-Bit Signed</summary>
    SignedLong = 5,
    /// <summary>64-Bit Unsigned</summary>
    UnsignedInt64 = 6,
    /// <summary>64-Bit Signed</summary>
    SignedInt64 = 7,
  };
}
