/*
 * Covers the provider apart from its tree: parsing symbol items into drop objects, saving and
 * restoring window settings through serialization, mapping dialog client ids to sessions, and the
 * catalogue manager's add and remove bookkeeping. Session state lives in the
 * FCatExplorerSessionManager singleton, which is reset before each test, and the Window property
 * reads the state of the docked explorer window's session.
 */
using System;
using System.Runtime.Serialization;
using Vector.CANalyzer;
using Vector.CANalyzer.Serialization;
using Xunit;

namespace Vector.MOST.FCatExplorer.Tests
{
  public class ProviderTests
  {
    private readonly FCatExplorerProvider mProvider = new FCatExplorerProvider(new Support.Host());

    public ProviderTests()
    {
      Support.ResetSessions();
    }

    private static FCatExplorerSessionState Window
    {
      get { return FCatExplorerSessionManager.Instance.GetState(EnumSessionClient.FCatExplorerWindow); }
    }

    [Fact]
    public void DropObjectIsParsedFromASymbolItem()
    {
      var item = new SymbolSelectionItem { ItemType = SymbolItemType.Message, DatabaseName = "XML::AudioCatalogue", MessageName = "Amplifier.03.Volume.Status.2", SignalName = "Level" };

      // The second argument becomes UserDefinedName.
      IMostDropObject drop = mProvider.CreateMostDropObject(item, "Loudness");

      // The dotted message name splits into FBlock, instance, function, operation and channel, and
      // the signal becomes both Param and Name.
      Assert.Equal(new[] { "XML::AudioCatalogue", "Amplifier", "03", "Volume", "Status", "Level", "2", "Level", "Loudness" },
        new[] { drop.FCat, drop.FBlock, drop.Instance, drop.Function, drop.OpType, drop.Param, drop.Channel, drop.Name, drop.UserDefinedName });
      Assert.Equal(FCatNodeType.Parameter, drop.FCatElemType);
      Assert.True(drop.IsInstanceUsed);
      // Instance 03 and channel 2 also come back as the numbers 3 and 2.
      Assert.Equal(new[] { 3u, 2u }, new[] { drop.InstanceId, drop.ChannelId });
      // A null item gives a null drop object.
      Assert.Null(mProvider.CreateMostDropObject(null));
    }

    [Fact]
    public void WindowSettingsAreSavedAndRestored()
    {
      // Two flags move off their defaults, are written out, and the sessions are reset, so the
      // values read back come from the serialized data; ShowAllParameters keeps true.
      Window.ShowIds = false;
      Window.ShowToolTips = false;
      var info = new SerializationInfo(typeof(FCatExplorerProvider), new FormatterConverter());
      mProvider.GetObjectData(info, new StreamingContext());
      // Version 1.0.0 is added so that the reading constructor accepts the data.
      info.AddValue("SerializationVersion", new SerializationVersion(1, 0, 0));
      Support.ResetSessions();

      new FCatExplorerProvider(info, new StreamingContext());

      Assert.Equal(new[] { false, false, true }, new[] { Window.ShowIds, Window.ShowToolTips, Window.ShowAllParameters });
    }

    [Fact]
    public void SettingsOlderThanVersionOneAreNotRead()
    {
      var info = new SerializationInfo(typeof(FCatExplorerProvider), new FormatterConverter());
      info.AddValue("Application", null, typeof(IApplication));
      info.AddValue("SerializationVersion", new SerializationVersion(0, 9, 0));
      // ShowIds is set false after the data is built; version 0.9.0 must leave it false.
      Window.ShowIds = false;

      new FCatExplorerProvider(info, new StreamingContext());

      Assert.False(Window.ShowIds);
    }

    [Theory]
    [InlineData(1, 0)]
    [InlineData(42, 0)]
    [InlineData(3, 3)]
    public void DialogClientIdsMapToSessions(int clientId, int expected)
    {
      // Client id 3 maps to session 3, while 1 and 42 fall back to session 0.
      Assert.Equal((EnumSessionClient)expected, Support.Call(mProvider, "GetDialogSessionClient", clientId));
    }

    [Fact]
    public void ManagerOpensAPathOnceAndClosesOnlyWhatItOpened()
    {
      var manager = new FCatManager(null);
      int changes = 0;
      manager.Changed += (s, e) => changes++;

      manager.AddFCat(Support.Catalogue, "Audio");
      // Adding the same path again keeps the first name, Audio, and raises no Changed.
      manager.AddFCat(Support.Catalogue, "Again");
      // Removing a path that was not added raises nothing.
      manager.RemoveFCat("missing.xml");
      Assert.Equal(1, changes);
      Assert.Equal("Audio", manager.GetFCatInfo(Support.Catalogue).FCatName);
      Assert.Single(manager.FCatList);

      // Removing the added path raises Changed a second time and forgets the catalogue.
      manager.RemoveFCat(Support.Catalogue);
      Assert.Equal(2, changes);
      Assert.Empty(manager.FCatList);
      Assert.Null(manager.GetFCatInfo(Support.Catalogue));
    }
  }
}
