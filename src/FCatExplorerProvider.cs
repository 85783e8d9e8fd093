/*
 * Hosts the FCat explorer for the application. It owns an FCatManager built from the application
 * and creates the explorer control on first use, sharing that manager with it. The explorer
 * window's display flags live in a session state fetched from FCatExplorerSessionManager on every
 * access. Serialization writes the application and the three flags, and deserialization restores
 * the flags only when the stored version is at least 1.0.0. Each dialog is built per call and
 * reports its settings through ReportDialogSettings before it is shown. While the dialog is open,
 * its apply events are forwarded through OnApply.
 */
using System.Windows.Forms;
using System;
using Vector.CANalyzer;
using Vector.CANalyzer.Serialization;
using System.Runtime.Serialization;

namespace Vector.MOST.FCatExplorer
{
	[Serializable]
	[RequiredApplicationVersion(75)]
	[Versionable(1, 0, 0)]
	public class FCatExplorerProvider : IControlProvider, ISerializable, IFCatExplorer, IHelpHandler

	{
		/// <summary>
		/// Carries the display mode and dialog options that a newly built dialog reports before it
		/// is shown; only this assembly can create one.
		/// </summary>
		public class DialogSettingsEventArgs
		{
			#region Properties

			public DisplayMode DisplayMode { get; private set; }
			public DialogOptions DialogOptions { get; private set; }

			#endregion

			internal DialogSettingsEventArgs(DisplayMode displayMode, DialogOptions dialogOptions)
			{
				this.DisplayMode = displayMode;
				this.DialogOptions = dialogOptions;
			}
		}

		public delegate void DialogSettingsEventHandler(object sender, DialogSettingsEventArgs e);
		
		#region Static Members

		/// <summary>
		/// Flags combined for the explorer window control: signals together with system signals.
		/// </summary>
		private const DisplayMode cFCatExplorerWindowDisplayMode = DisplayMode.Signals | DisplayMode.SystemSignals;

		#endregion

		#region Members

		private readonly IApplication mApp;
		private FCatExplorerControl mControl;
		private readonly FCatManager mFCatManager;

		#endregion

		#region Events

		public event DialogSettingsEventHandler ReportDialogSettings;

		#endregion

		#region Properties
		/// <summary>
		/// Looked up on each access rather than cached, so every read and write goes to the state
		/// the session manager holds for the explorer window client.
		/// </summary>
		private FCatExplorerSessionState FCatExplorerWindowSessionState
		{
			get { return FCatExplorerSessionManager.Instance.GetState(EnumSessionClient.FCatExplorerWindow); }
		}

		private FCatExplorerControl FCatExplorerControl
		{
			// Goes through Control, so using this property creates the explorer control if it does
			// not exist yet.
			get { return Control as FCatExplorerControl; }

		}

		#endregion
		#region Constructors and Destructors


		public FCatExplorerProvider(IApplication app)
		{
			mApp = app;
			mFCatManager = new FCatManager(mApp);
			// New instances start with all three display flags on, while the deserializing
			// constructor takes them from stored data instead.
			FCatExplorerWindowSessionState.ShowIds = true;
			FCatExplorerWindowSessionState.ShowToolTips = true;
			FCatExplorerWindowSessionState.ShowAllParameters = true;
		}

		public FCatExplorerProvider(SerializationInfo info, StreamingContext context)
		{
			mApp = (IApplication)info.GetValue("Application", typeof(IApplication));
			mFCatManager = new FCatManager(mApp);
			SerializationVersion UsedSerializationVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
			// Data stored with a version below 1.0.0 leaves the flags as the session state already
			// holds them.
			if (UsedSerializationVersion.IsGreaterOrEqualTo(1,0,0))
			{
				FCatExplorerWindowSessionState.ShowIds = info.GetBoolean("ShowIds");
				FCatExplorerWindowSessionState.ShowToolTips = info.GetBoolean("ShowToolTips");
				FCatExplorerWindowSessionState.ShowAllParameters = info.GetBoolean("ShowAllParameters");
			}
		}
		
		/// <summary>
		/// The keys written here must match those read by the deserializing constructor, or
		/// restoring saved state fails.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Application", mApp);
			info.AddValue("ShowIds", FCatExplorerWindowSessionState.ShowIds);
			info.AddValue("ShowToolTips", FCatExplorerWindowSessionState.ShowToolTips);
			info.AddValue("ShowAllParameters", FCatExplorerWindowSessionState.ShowAllParameters);
		}

		#endregion
		#region Public methods

		/// <summary>
		/// The control exists only once Control has been read, hence its null check; disposing the
		/// manager detaches it from the FCat database events.
		/// </summary>
		public void Dispose()
		{
			if (mControl != null)
			{
				mControl.Dispose();
			}
			if (mFCatManager != null)
			{
				mFCatManager.Dispose();
			}
		}

		#endregion

		#region IControlProvider overrides

		public System.Windows.Forms.Control Control
		{
			get
			{
				// Built on first read and reused afterwards; it shares this provider's manager,
				// receives the provider itself, and has DragParamsOnly set.
				return mControl ?? (mControl = new FCatExplorerControl(mFCatManager, EnumSessionClient.FCatExplorerWindow, cFCatExplorerWindowDisplayMode, this) { DragParamsOnly = true });
			}
		}

		#endregion

		#region IFCatExplorer overrides


		public void ShowHelp(uint helpId)
		{
			if (mApp != null)
			{
				mApp.ShowHelp(helpId);
			}
		}

		/// <summary>
		/// Both overloads delegate to the explorer control, creating it if needed, and pass the ref
		/// strings through so the control can fill them.
		/// </summary>
		public DialogResult ShowDropWizard(int noOfChannels, int objectType, int objectId, ref string databaseName, ref string messageName, ref string signalName, ref string nodeName)
		{
			return FCatExplorerControl.ShowDropWizard(noOfChannels, objectType, objectId, ref databaseName, ref messageName, ref signalName, ref nodeName);
		}

		public DialogResult ShowDropWizard(int noOfChannels, int objectType, int objectId, ref string signalName)
		{
			return FCatExplorerControl.ShowDropWizard(noOfChannels, objectType, objectId, ref signalName);
		}

		/// <summary>
		/// The int arguments are cast straight to DisplayMode and DialogOptions, and the client id
		/// goes through GetDialogSessionClient. Handlers of ReportDialogSettings receive the dialog
		/// as sender before it is shown. OnApply is hooked only around the modal ShowDialog call
		/// and unhooked before disposal, so only applies made while the dialog is open are
		/// forwarded.
		/// </summary>
		public DialogResult ShowDialog(int displayMode, int dialogOptions, int noOfChannels, int clientId, IMostDropObject initialItem)
		{
			FCatExplorerDialog Dialog = new FCatExplorerDialog(mFCatManager, GetDialogSessionClient(clientId), this, (DisplayMode)displayMode, (DialogOptions)dialogOptions, noOfChannels, initialItem);
			if (ReportDialogSettings != null)
			{
				ReportDialogSettings(Dialog, new DialogSettingsEventArgs(Dialog.DisplayMode, Dialog.Options));
			}
			Dialog.OnApply += Dialog_OnApply;
			DialogResult Result = Dialog.ShowDialog();
			Dialog.OnApply -= Dialog_OnApply;
			Dialog.Dispose();
			return Result;
		}

		public event FCatExplorerDialogApplyEventHandler OnApply;

		/// <summary>
		/// A null item gives null instead of a wrapped drop object; the overload below behaves the
		/// same way.
		/// </summary>
		public IMostDropObject CreateMostDropObject(SymbolSelectionItem item)
		{
			if (item == null)
			{
				return null;
			}
			return new MostDropObjectFCatElem(item);
		}
		public IMostDropObject CreateMostDropObject(SymbolSelectionItem item, string userDefinedName)
		{
			if (item == null)
			{
				return null;
			}
			return new MostDropObjectFCatElem(item, userDefinedName);
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Maps a caller id to a session client. Any integer that matches no EnumSessionClient
		/// member maps to UnknownClient, and so does the explorer window's own id. As a result, a
		/// dialog never shares the window's session state.
		/// </summary>
		private EnumSessionClient GetDialogSessionClient(int clientId)
		{
			if (!Enum.IsDefined(typeof(EnumSessionClient), clientId))
			{
				return EnumSessionClient.UnknownClient;
			}
			EnumSessionClient SessionClient = (EnumSessionClient)clientId;
			if (SessionClient == EnumSessionClient.FCatExplorerWindow)
			{
				// FCatExplorer is already a client, no further dialog allowed
				return EnumSessionClient.UnknownClient;
			}
			return SessionClient;
		}

		/// <summary>
		/// Relays the dialog's apply event to OnApply subscribers and does nothing when there are
		/// none.
		/// </summary>
		private void Dialog_OnApply(FCatExplorerDialogApplyEventArgs e)
		{
			if (OnApply != null)
			{
				OnApply(e);
			}
		}

		#endregion


		/// <summary>
		/// The empty name makes the manager keep the name the database reports when it opens the
		/// file.
		/// </summary>
		public void AddFCat(string path)
		{
			mFCatManager.AddFCat(path, string.Empty);
		}

		/// <summary>
		/// Nothing happens when the control reports no selected path (null or empty).
		/// </summary>
		public void RemoveSelectedFCat()
		{
			string FCatPath = FCatExplorerControl.GetSelectedFCatPath();
			if (string.IsNullOrEmpty(FCatPath))
			{
				return;
			}
			mFCatManager.RemoveFCat(FCatPath);
		}
	}
}
