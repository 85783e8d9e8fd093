/*
 * Keeps a list of FCatInfo entries in step with an FCat database and raises Changing and Changed
 * around each change. The database comes from the application when it is an IMostApplication, and
 * otherwise from ManagerFactory. Its change events are subscribed in the constructor and removed
 * in Dispose. AddFCat and RemoveFCat open or close a file in the database and update the list
 * themselves, while OnFCatDatabaseChanged rebuilds the list's membership from the database's node
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vector.CANalyzer;
using Vector.CANalyzer.MOST;

namespace Vector.MOST.FCatExplorer
{
	internal class FCatManager : IDisposable
	{
		#region Events
		public event EventHandler Changing;

		private void Fire_Changing()
		{
			if (Changing != null) Changing(this, EventArgs.Empty);
		}

		public event EventHandler Changed;

		private void Fire_Changed()
		{
			if (Changed != null) Changed(this, EventArgs.Empty);
		}
		#endregion

		#region Properties

		internal IList<IFCatNode> FCatList
		{
			get { return mFCatDatabase.FCatList; }
		}

		#endregion

		#region Members
		private readonly List<FCatInfo> mFCatInfos = new List<FCatInfo>();
		private readonly IFCatManager mFCatDatabase; 
		#endregion
		
		#region Constructor

		public FCatManager(IApplication app)
		{
			if (mFCatDatabase == null)
			{
				mFCatDatabase = (app as IMostApplication) == null ? null : (app as IMostApplication).MostFCatDatabase;
			}
			if (mFCatDatabase == null)
			{
				mFCatDatabase = ManagerFactory.CreateInstance("Vector.MOST.FCatExplorer");
			}
			if (mFCatDatabase != null)
			{
				mFCatDatabase.FCatDatabaseChanging += OnFCatDatabaseChanging;
				mFCatDatabase.FCatDatabaseChanged += OnFCatDatabaseChanged;
			}
		}

		#endregion

		#region IDisposable overrides

		public void Dispose()
		{
			if (mFCatDatabase != null)
			{
				mFCatDatabase.FCatDatabaseChanging -= OnFCatDatabaseChanging;
				mFCatDatabase.FCatDatabaseChanged -= OnFCatDatabaseChanged;
			}
		}

		#endregion


		#region Internal methods

		/// <summary>
		/// Returns null when no entry has the path.
		/// </summary>
		internal FCatInfo GetFCatInfo(string path)
		{
			return mFCatInfos.Find(n => n.Path == path);
		}

		private void OnFCatDatabaseChanging(object sender, EventArgs e)
		{
			Fire_Changing();
		}

		private void OnFCatDatabaseChanged(object sender, EventArgs e)
		{
			// Reconciles the list with the database. Entries whose paths no longer appear among
			// the nodes are collected first, because the list cannot change while it is
			// enumerated, and then removed. Nodes not yet tracked are added with channel -1.
			// Tracked entries keep their name, channel and status. Example: tracked {a, b} and
			// database {b, c} give tracked {b, c}, with b untouched.
			List<FCatInfo> FCats = FCatList.Select(fcatNode => new FCatInfo(fcatNode)).ToList();
			List<FCatInfo> RemovedFCats = new List<FCatInfo>();
			foreach (FCatInfo fcat in mFCatInfos)
			{
				if(!FCats.Contains(fcat)) RemovedFCats.Add(fcat);
			}
			foreach (FCatInfo fcat in RemovedFCats)
			{
				mFCatInfos.Remove(fcat);
			}
			foreach (FCatInfo fcat in FCats)
			{
				if(!mFCatInfos.Contains(fcat)) mFCatInfos.Add(fcat);
			}
			Fire_Changed();
		}

		#endregion


		internal void AddFCat(string path, string name)
		{
			// Lookup entry keyed by path; its channel -1 is also the channel passed to OpenFCat.
			FCatInfo FCatInfo = new FCatInfo(path, string.Empty, -1);
			// A path that is already tracked is ignored entirely: no events fire and the database
			// is not asked again.
			if (!mFCatInfos.Contains(FCatInfo))
			{
				Fire_Changing();
				string FCatName = string.Empty;
				mFCatDatabase.OpenFCat(FCatInfo.Path, FCatInfo.Channel, out FCatName);
				// A non-empty caller name takes precedence over the name the database returns.
				FCatInfo.FCatName = string.IsNullOrEmpty(name) ? FCatName : name;
				mFCatInfos.Add(FCatInfo);
				Fire_Changed();
			}
		}

		internal void RemoveFCat(string path)
		{
			// Built only for lookup by path, so the channel passed to CloseFCat is -1 rather than
			// the stored entry's channel.
			FCatInfo FCatInfo = new FCatInfo(path, string.Empty, -1);
			if (mFCatInfos.Contains(FCatInfo))
			{
				Fire_Changing();
				mFCatDatabase.CloseFCat(FCatInfo.Path, FCatInfo.Channel);
				mFCatInfos.Remove(FCatInfo);
				Fire_Changed();
			}
		}


	}
}
