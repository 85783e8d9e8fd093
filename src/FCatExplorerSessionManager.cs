/*
 * Keeps one set of FCatExplorer view settings for each session client. A single shared manager is
 * created on first access. It hands out a state object per client, creating it with defaults the
 * first time that client asks.
 */
using System.Collections.Generic;
using Vector.CANalyzer.BasicTypes;

namespace Vector.MOST.FCatExplorer
{
  internal class FCatExplorerSessionManager
  {
    private readonly Dictionary<EnumSessionClient, FCatExplorerSessionState> mSessionStates = new Dictionary<EnumSessionClient, FCatExplorerSessionState>();

    #region Client state handling methods
    public FCatExplorerSessionState GetState(EnumSessionClient client)
    {
      // The first request for a client stores a new default state. Later requests return that same
      // object, so changes made through it persist.
      if (!mSessionStates.ContainsKey(client))
      {
        mSessionStates.Add(client, new FCatExplorerSessionState());
      }
      return mSessionStates[client];
    }
    #endregion

    #region Instance handling
    public static FCatExplorerSessionManager Instance
    {
      // The manager is created on the first read of this property and returned on every read after
      // that.
      get { return sInstance ?? (sInstance = new FCatExplorerSessionManager()); }
    }

    private static FCatExplorerSessionManager sInstance;
    #endregion
  }

  internal class FCatExplorerSessionState
  {
    public bool ShowIds { get; set; }
    public bool ShowToolTips { get; set; }
    public bool ShowInstances { get; set; }
    public bool ShowAllParameters { get; set; }

    public IMostDropObject LastSelection { get; set; }

    public FCatExplorerSessionState()
    {
      // New clients start with ids, tooltips and all parameters shown, instances hidden, and no
      // last selection.
      ShowIds = true;
      ShowToolTips = true;
      ShowInstances = false;
      ShowAllParameters = true;
      LastSelection = null;
    }
  }
}
