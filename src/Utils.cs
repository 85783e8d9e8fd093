/*
 * Parses entered array indices, channels and instances, rejecting zero, and any non-positive value
 * for int results.
 */
#region Using Directives

using System.Globalization;

#endregion

namespace Vector.MOST.FCatExplorer
{
  internal class Utils
  {
    /// <summary>
    /// Uses the current culture, unlike the other parsers, which use the invariant culture.
    /// </summary>
    public static bool TryParseArrayIndex(string str, out uint val)
    {
      return uint.TryParse(str, out val) && (val != 0);
    }
    public static bool TryParseChannel(string str, out uint val)
    {
      return uint.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out val) && (val != 0);
    }

    /// <summary>
    /// Signed variant: "-3" parses but fails the positive check.
    /// </summary>
    public static bool TryParseChannel(string str, out int val)
    {
      return int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out val) && (val > 0);
    }

    /// <summary>
    /// Reads hexadecimal digits, so "1A" yields 26 and "0" fails.
    /// </summary>
    public static bool TryParseInstance(string str, out uint val)
    {
      return uint.TryParse(str, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out val) && (val != 0);
    }

    /// <summary>
    /// A hex value with its high bit set, such as "FFFFFFFF", parses as -1 and is then rejected.
    /// </summary>
    public static bool TryParseInstance(string str, out int val)
    {
      return int.TryParse(str, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out val) && (val > 0);
    }
  }
}
