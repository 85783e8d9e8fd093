// Stand-in for the common forms library's search filter (Vector.Common.Forms): the library
// cannot be had, so this is a small working replacement written from its callers.
using System;

namespace Vector.Common.Forms
{
  /// <summary>Decides whether a text matches what the user searches for.</summary>
  public interface IFilter
  {
    bool PassesFilter(string text);
  }

  /// <summary>Passes every text that contains the search text, ignoring case; an empty search
  /// text passes everything.</summary>
  public class TextFilter : IFilter
  {
    private readonly string mText;

    public TextFilter(string text)
    {
      mText = text ?? string.Empty;
    }

    public bool PassesFilter(string text)
    {
      return (text ?? string.Empty).IndexOf(mText, StringComparison.OrdinalIgnoreCase) >= 0;
    }
  }
}
