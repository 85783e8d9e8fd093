/*
 * Pins the rules by which MostDropObjectFCatElem derives its level, name, instance and channel
 * from a SymbolSelectionItem, and writes edits back into that item. It also covers the array index
 * helpers of ArrayIndexDialog and the number parsers of Utils. Most tests build their drop object
 * through Drop, which fills only the type and the three names of the item.
 */
using Vector.CANalyzer;
using Xunit;

namespace Vector.MOST.FCatExplorer.Tests
{
  public class DropObjectRulesTests
  {
    private static MostDropObjectFCatElem Drop(SymbolItemType type, string database, string message, string signal)
    {
      return new MostDropObjectFCatElem(new SymbolSelectionItem { ItemType = type, DatabaseName = database, MessageName = message, SignalName = signal });
    }

    /// <summary>
    /// The level follows the number of dot-separated parts in the message name, and the name is the
    /// part for that level. For example, "Amp.ff.Vol.ffff" has four parts, which gives Function and
    /// "Vol". An empty message gives FCat, named by the whole database name.
    /// </summary>
    [Theory]
    [InlineData("", FCatNodeType.FCat, "XML::Cat")]
    [InlineData("Amp.ff.ffff", FCatNodeType.FBlock, "Amp")]
    [InlineData("Amp.ff.Vol.ffff", FCatNodeType.Function, "Vol")]
    [InlineData("Amp.ff.Vol.Get.ffff", FCatNodeType.OpType, "Get")]
    public void MessageNameLengthGivesTheLevel(string message, FCatNodeType level, string name)
    {
      MostDropObjectFCatElem drop = Drop(SymbolItemType.Message, "XML::Cat", message, "");

      Assert.Equal(level, drop.FCatElemType);
      Assert.Equal(name, drop.Name);
    }

    [Fact]
    public void WildcardInstanceAndChannelBecomeStars()
    {
      // "ff" in the instance place and "ffff" in the channel place are wildcards. Both show as
      // "*", the instance counts as unused, and the ids are 0xFF and 0xFFFF.
      MostDropObjectFCatElem drop = Drop(SymbolItemType.Message, "XML::Cat", "Amp.ff.Vol.ffff", "");

      Assert.Equal(new[] { "*", "*" }, new[] { drop.Instance, drop.Channel });
      Assert.False(drop.IsInstanceUsed);
      Assert.Equal(new[] { 0xFFu, 0xFFFFu }, new[] { drop.InstanceId, drop.ChannelId });
    }

    [Fact]
    public void SignalChannelIsWrittenIntoTheSymbol()
    {
      MostDropObjectFCatElem drop = Drop(SymbolItemType.Signal, "", "", "MOST1::Lock");

      // For a signal, a channel is written into the message name and into the number after "MOST"
      // in the signal name. "all" shows as "*" but leaves the signal at the last numbered channel,
      // MOST3.
      drop.SetChannel("3");
      Assert.Equal(new[] { "3", "3", "MOST3::Lock" }, new[] { drop.Channel, drop.SymbolSelectionItem.MessageName, drop.SymbolSelectionItem.SignalName });

      drop.SetChannel("all");
      Assert.Equal("*", drop.Channel);
      Assert.Equal("MOST3::Lock", drop.SymbolSelectionItem.SignalName);
    }

    [Fact]
    public void StatisticChannelIsWrittenIntoDatabaseAndName()
    {
      MostDropObjectFCatElem drop = Drop(SymbolItemType.StreamStatStruc, "_Statistics::MOST1::Frames", "", "");

      // For a statistic, the number after "MOST" in the database name is replaced, and the drop's
      // Name follows that database name.
      drop.SetChannel("2");

      Assert.Equal(new[] { "_Statistics::MOST2::Frames", "_Statistics::MOST2::Frames", "2" }, new[] { drop.Name, drop.SymbolSelectionItem.DatabaseName, drop.Channel });
    }

    [Fact]
    public void StreamInstanceAndChannelAreWrittenIntoTheMessage()
    {
      MostDropObjectFCatElem drop = Drop(SymbolItemType.Stream, "XML::Cat", "Amp.ff.Vol.Get.ffff", "");

      // The instance replaces the second part of the message name. "x" is not taken as a channel,
      // so the last part stays "ffff" until "2" replaces it.
      drop.SetInstance("0A");
      drop.SetChannel("x");

      Assert.Equal("Amp.0A.Vol.Get.ffff", drop.SymbolSelectionItem.MessageName);
      drop.SetChannel("2");
      Assert.Equal("Amp.0A.Vol.Get.2", drop.SymbolSelectionItem.MessageName);
    }

    [Fact]
    public void SignalNamesGiveTheirChannel()
    {
      // The name-only constructor splits "MOST 2::Lock" and "_Statistics::MOST3::Frames" into a
      // name and a channel. A later SetChannel writes the prefix back without the space, as
      // "MOST3::".
      var drop = new MostDropObjectFCatElem(SymbolItemType.Signal, 76, "MOST 2::Lock");
      var statistic = new MostDropObjectFCatElem(SymbolItemType.StreamStatStruc, 0, "_Statistics::MOST3::Frames");

      Assert.Equal(new[] { "Lock", "2", "Frames", "3" }, new[] { drop.Name, drop.Channel, statistic.Name, statistic.Channel });

      drop.SetChannel("3");
      Assert.Equal("MOST3::Lock", drop.SymbolSelectionItem.SignalName);
    }

    [Fact]
    public void UserNameEqualToTheSymbolOnlyMovesTheArrayIndex()
    {
      MostDropObjectFCatElem drop = Drop(SymbolItemType.Message, "XML::Cat", "Amp.ff.Eq.Start.ffff", "Bands[1].Gain");

      // A user name that differs from the symbol only in its array index is not kept as a user
      // name. Its index, 5, is moved into Param and SignalName instead.
      drop.UserDefinedName = "Bands[5].Gain";

      Assert.Equal("", drop.UserDefinedName);
      Assert.Equal(new[] { "Bands[5].Gain", "Bands[5].Gain" }, new[] { drop.Param, drop.SymbolSelectionItem.SignalName });
    }

    [Fact]
    public void ArrayIndexHelpersWorkOnTheFirstClosedBrackets()
    {
      // Every closed pair of brackets is emptied, while an unclosed "a[1" stays as it is.
      // "a[x].b[4]" yields 4 because the non-numeric pair is passed over, and "a[2" with no
      // closing bracket yields 1.
      Assert.Equal("a[].b[]", ArrayIndexDialog.GetNameWithoutArrayIndex("a[1].b[2]"));
      Assert.Equal("a[1", ArrayIndexDialog.GetNameWithoutArrayIndex("a[1"));
      Assert.Equal(4u, ArrayIndexDialog.GetArrayIndexFromName("a[x].b[4]"));
      Assert.Equal(1u, ArrayIndexDialog.GetArrayIndexFromName("a[2"));

      MostDropObjectFCatElem drop = Drop(SymbolItemType.Message, "XML::Cat", "Amp.ff.Eq.Start.ffff", "a]b[1]");
      // After index 7 and then index 0, the parameter "a]b[1]", whose first "]" comes before any
      // "[", ends as it began.
      ArrayIndexDialog.SetArrayIndex(drop, 7);
      ArrayIndexDialog.SetArrayIndex(drop, 0);
      Assert.Equal("a]b[1]", drop.Param);
    }

    [Fact]
    public void NumbersParseByTheirRules()
    {
      uint unsignedValue;
      int signedValue;
      // An array index of 0 is refused, as is a channel with a "0x" prefix or a negative sign. An
      // instance is read as hex, so "1A" gives 26. "FFFFFFFF" (4294967295) does not fit a signed
      // int.
      Assert.False(Utils.TryParseArrayIndex("0", out unsignedValue));
      Assert.False(Utils.TryParseChannel("0x2", out unsignedValue));
      Assert.False(Utils.TryParseChannel("-1", out signedValue));
      Assert.True(Utils.TryParseInstance("1A", out unsignedValue));
      Assert.Equal(26u, unsignedValue);
      Assert.False(Utils.TryParseInstance("FFFFFFFF", out signedValue));
    }
  }
}
