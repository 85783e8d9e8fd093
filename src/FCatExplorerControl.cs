using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Vector.CANalyzer;
using Vector.Common.Forms;
using Vector.MOST.FCatExplorer.Properties;

namespace Vector.MOST.FCatExplorer
{
    /// <summary>
    /// User control which allows to display a tree control that allows the selection of a signal.
    /// The content of the tree is based on FBlocks defined in FCat files.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FCatExplorerControl : UserControl
    {
        /// <summary>
        /// Help topic id passed to the help handler when F1 is pressed on this control.
        /// </summary>
        private const uint FCatExplorerHelpId = 227;

        private readonly IHelpHandler mHelpHandler;
        private readonly FCatManager mFCatManager;
        private readonly DisplayMode mDisplayMode;
        /// <summary>
        /// Starts at -1 so that the first pre-increment in AddTreeRoot hands out index 0 to the
        /// first FCat root after each rebuild.
        /// </summary>
        private int mCurrentInsertionIndex = -1;

        private readonly EnumSessionClient mSessionClient;

        private IContainer components;
        private ComboBox mParameterModeComboBox;
        private FCatTreeViewControl mFCatTreeViewControl;
        private SearchControl mSearchControl;

        /// <summary>
        /// Internally used to enable/disable the combo box of the parameter filter
        /// </summary>
        internal bool ParameterModeComboBoxEnabled
        {
            get
            {
                return this.mParameterModeComboBox.Enabled;
            }
            set
            {
                this.mParameterModeComboBox.Enabled = value;
            }
        }

        /// <summary>
        /// This property configures, if the "Show Instances" has to be enabled or disabled.
        /// </summary>
        public bool ShowInstancesEnabled { get; set; }

        /// <summary>
        /// Identifies whether the system signals are part of the shown objects
        /// </summary>
        public bool ShowSystemSignals
        {
            // True only when the display mode passed at construction includes the system signals
            // flag. The public constructor uses Signals only.
            get { return mDisplayMode.HasFlag(DisplayMode.SystemSignals); }
        }

        /// <summary>
        /// Configures if only complete MOST parameters have to be dragged (true) or any object (incl. FBlocks, messages etc.)
        /// </summary>
        public bool DragParamsOnly
        {
            get
            {
                // This is static on FCatNode, so setting it affects every explorer instance, not
                // just this one.
                return FCatNode.DragParamsOnly;
            }
            set
            {
                FCatNode.DragParamsOnly = value;
            }

        }        

        /// <summary>
        /// Constructor
        /// </summary>
        public FCatExplorerControl()
        {
            // The public constructor has no session client, uses a manager built with a null
            // argument, and provides no help handler. Help requests are then ignored.
            mFCatManager = new FCatManager(null);
            mDisplayMode = DisplayMode.Signals;
            mHelpHandler = null;
            Init();
        }

        internal FCatExplorerControl(FCatManager fcatManager, EnumSessionClient sessionClient, DisplayMode displayMode = DisplayMode.Signals, IHelpHandler helpHandler = null)
        {
            mSessionClient = sessionClient;
            mFCatManager = fcatManager;
            mDisplayMode = displayMode;
            mHelpHandler = helpHandler;
            Init();
        }

        private void Init()
        {
            // Set before the menu can be built, so "Show Instances" is enabled unless a host turns
            // it off afterwards.
            ShowInstancesEnabled = true;
            InitializeComponent();
            // Subscribed after InitializeComponent, because the handlers use the tree view control
            // created there. Both are detached again in OnDispose.
            mFCatManager.Changing += FCatManager_Changing;
            mFCatManager.Changed += FCatManager_Changed;

            Text = Resources.WindowTitle;

            // The session client must be known to the tree before the display mode and root nodes
            // are set.
            mFCatTreeViewControl.Init(mSessionClient);
            mFCatTreeViewControl.GlobalCtxMenuProvider = new ContextMenuProvider(this);
            mFCatTreeViewControl.TreeNodeSorter = new FCatNodeSorter();
            mFCatTreeViewControl.ImageList = IconService.Singleton.ImageList;
            
            // Applied before any root node is added. InitializeComponent sets the tree to
            // DisplayMode.None.
            mFCatTreeViewControl.DisplayMode = mDisplayMode;
            
            if (ShowSystemSignals)
            {
                mFCatTreeViewControl.AddRootNode(BusStatisticSignalNode.CreateRoot());
                mFCatTreeViewControl.AddRootNode(SysSignalNode.CreateRoot());
            }

            mFCatTreeViewControl.SelectionChanged += FCatTreeViewControl_SelectionChanged;
            mFCatTreeViewControl.ItemDoubleClicked += FCatTreeViewControl_ItemDoubleClicked;
            
            mParameterModeComboBox.TabStop = false;
            // The SelectedIndexChanged handler is already attached in InitializeComponent, so this
            // assignment can write ShowAllParameters back to the session state and rebuild the
            // tree before the first synchronization. Index 0 means all parameters and index 1
            // means the filtered set; ParameterModeComboBox_SelectedIndexChanged relies on the
            // same mapping.
            mParameterModeComboBox.SelectedIndex = ShowAllParameters ? 0 : 1;

            SynchronizeWithDatabase();
        }


        private void mSearchControl_OnFilterChanged(object sender, EventArgs e)
        {
            // A filter that lets the empty string pass places no restriction, so the tree is
            // folded back to its roots before the search is applied.
            if (mSearchControl.CurrentFilter.PassesFilter(String.Empty))
            {
                //Collapse the main node including the fcats if there are no restrictions
                mFCatTreeViewControl.CollapseAllNodes();
            }
            mFCatTreeViewControl.Search(mSearchControl.CurrentFilter);
        }

        private void AddTreeRoot(FCat rootNode)
        {
            if (rootNode == null)
                return;

            // The insertion index records the order in which roots were added. Null roots are
            // ignored and use no index.
            rootNode.InsertionIndex = ++mCurrentInsertionIndex;

            mFCatTreeViewControl.AddRootNode(rootNode);
        }

        #region "------- Event Handlers -------"

        /// <summary>
        /// Changing and Changed bracket a change in the manager. The tree update begun here is
        /// ended in FCatManager_Changed after the tree has been resynchronized.
        /// </summary>
        private void FCatManager_Changing(object sender, EventArgs e)
        {
            mFCatTreeViewControl.BeginTreeViewUpdate(true);
        }            

        private void FCatManager_Changed(object sender, EventArgs e)
        {
            // Rebuilds all roots from the manager's current FCat list before the outer update is
            // ended, so the tree is repainted only once.
            SynchronizeWithDatabase();
            mFCatTreeViewControl.EndTreeViewUpdate();
        }

        #endregion

        #region "------- Misc -------"

        /// <summary>
        /// Synchronizes the control with the (FBlock) database. If there's no database 
        /// (no connection or the service is not running), the control will be empty.
        /// </summary>
        public void SynchronizeWithDatabase()
        {
            mFCatTreeViewControl.BeginTreeViewUpdate(true);
            mFCatTreeViewControl.ClearTree();
            
            // ClearTree also removes the system and statistics roots, so they are added again on
            // every synchronization. This mirrors the block in Init.
            if (ShowSystemSignals)
            {
                mFCatTreeViewControl.AddRootNode(BusStatisticSignalNode.CreateRoot());
                mFCatTreeViewControl.AddRootNode(SysSignalNode.CreateRoot());
            }
            
            // The parameter filter stays disabled unless at least one FCat in the list resolves to
            // an FCatInfo. An empty list or only unknown paths leaves it disabled.
            mParameterModeComboBox.Enabled = false;
            mCurrentInsertionIndex = -1;

            // When neither message nor signal display is requested, the tree holds only the system
            // and statistics roots added above, and the FCat list is not read.
            if (!mDisplayMode.HasFlag(DisplayMode.Messages) && !mDisplayMode.HasFlag(DisplayMode.Signals))
            {
                mFCatTreeViewControl.EndTreeViewUpdate();
                return;
            }

            foreach (var node in mFCatManager.FCatList)
            {
                FCatInfo fcatInfo= mFCatManager.GetFCatInfo(node.NodeFCatPath);
                // FCats whose path has no info in the manager are skipped and get no root node.
                if (fcatInfo != null)
                {
                    var rootNode = new FCat(fcatInfo.FCatName, node, mDisplayMode, mSessionClient);
                    if (!mParameterModeComboBox.Enabled)
                        mParameterModeComboBox.Enabled = true;

                    AddTreeRoot(rootNode);
                }
            }

            mFCatTreeViewControl.EndTreeViewUpdate();
        }

        #endregion

        #region "------- Event -------"

        /// <summary>
        /// Detaches the handlers attached in Init so that the longer-lived manager holds no
        /// reference to a disposed control.
        /// </summary>
        private void OnDispose(bool disposing)
        {
            if (disposing)
            {
                mFCatManager.Changing -= FCatManager_Changing;
                mFCatManager.Changed -= FCatManager_Changed;
                mFCatTreeViewControl.SelectionChanged -= FCatTreeViewControl_SelectionChanged;
                mFCatTreeViewControl.ItemDoubleClicked -= FCatTreeViewControl_ItemDoubleClicked;
            }
        }

        #endregion

        #region "------- Context menu -------"

        /// <summary>
        /// Display options are kept per session client in the session manager, not in this control.
        /// Controls that share a session client therefore share these settings.
        /// </summary>
        internal FCatExplorerSessionState SessionState
        {
            get
            {
                return FCatExplorerSessionManager.Instance.GetState(mSessionClient);
            }
        }

        private bool ShowIds
        {
            get
            {
                return SessionState.ShowIds;
            }
            set
            {
                SessionState.ShowIds = value;
                // Showing IDs only changes labels, so a redraw is enough. Instances and the
                // parameter filter change the node set and need a rebuild.
                mFCatTreeViewControl.RedrawTree();
            }
        }

        private bool ShowToolTips
        {
            get
            {
                return SessionState.ShowToolTips;
            }
            set
            {
                // Tooltips are read from the session state when they are shown, so no redraw is
                // needed.
                SessionState.ShowToolTips = value;
            }
        }

        private bool ShowInstances
        {
            get
            {
                return SessionState.ShowInstances;
            }
            set
            {
                SessionState.ShowInstances = value;
                //rebuild tree to show/hide instances
                mFCatTreeViewControl.RebuildTree();
            }
        }

        private bool ShowAllParameters
        {
            get
            {
                return SessionState.ShowAllParameters;
            }
            set
            {
                SessionState.ShowAllParameters = value;
                // Setting SelectedIndex raises SelectedIndexChanged, which assigns this property
                // again. WinForms raises that event only when the index actually changes, so the
                // second pass stops there. Keep the combo update before RebuildTree so the combo
                // and the session state agree while the tree is rebuilt.
                mParameterModeComboBox.SelectedIndex = ShowAllParameters ? 0 : 1;
                mFCatTreeViewControl.RebuildTree();
            }
        }        

        #endregion    

        #region "------- Parameter filter combobox -------"

        private void ParameterModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowAllParameters = (mParameterModeComboBox.SelectedIndex == 0);
        }

        #endregion

        #region "------- Drag & Drop & Double Click -------"

        /// <summary>
        /// Create a dropObject used to start the signal drop wizard.
        /// </summary>
        /// <param name="objectType">type of selected object</param>
        /// <param name="objectId">id of selected object</param>
        /// <param name="databaseName">database name</param>
        /// <param name="messageName">message name</param>
        /// <param name="signalName">signal name</param>
        /// <returns>MostDropObject if successful
        ///          null in case of unsuccessful creation
        /// </returns>
        public IMostDropObject CreateDropObject(int objectType, int objectId, string databaseName, string messageName, string signalName)
        {
            // The int type is cast to SymbolItemType without a range check, so the caller must
            // pass a valid SymbolItemType value.
            return new MostDropObjectFCatElem((SymbolItemType)objectType, objectId, databaseName, messageName, signalName);
        }

        /// <summary>
        /// Create a dropObject used to start the signal drop wizard for system & statistic signals.
        /// </summary>
        /// <param name="objectType">type of selected object</param>
        /// <param name="objectId">id of selected object</param>
        /// <param name="signalName">signal name</param>
        /// <returns>MostDropObject if successful
        ///          null in case of unsuccessful creation
        /// </returns>
        public IMostDropObject CreateDropObject(int objectType, int objectId, string signalName)
        {
            // Only these three kinds are accepted by the short overload. Any other type and id
            // pair yields null, and callers must check for it.
            if (SysSignalNode.IsSysSignal(objectType, objectId) ||
                BusStatisticSignalNode.IsBusStatisticSignal(objectType, objectId) ||
                BusStatisticSignalNode.IsStatisticSystemVariable(objectType, objectId))
            {
                return new MostDropObjectFCatElem((SymbolItemType)objectType, objectId, signalName);
            }

            return null;
        }

        #region Notification - Selection

        /// <summary>
        /// Notification that the selection has changed.
        /// </summary>
        internal event EventHandler SelectionChanged;

        /// <summary>
        /// Fire the SelectionChanged event
        /// </summary>
        /// <param name="sender">The sender of the event (this control).</param>
        /// <param name="e">Empty event args.</param>
        private void Fire_SelectionChanged(object sender, EventArgs e)
        {
            // The delegate is null when there are no subscribers. The sender of the tree view is
            // passed through unchanged.
            if (SelectionChanged != null)
            {
                SelectionChanged(sender, e);
            }
        }


        /// <summary>
        /// Forward Selection Changed
        /// </summary>
        /// <param name="sender">The object that has sent the event.</param>
        /// <param name="e">Empty param</param>
        private void FCatTreeViewControl_SelectionChanged(object sender, EventArgs e)
        {
            Fire_SelectionChanged(sender, e);
        }

        /// <summary>
        /// Retrieve the selected item.
        /// </summary>
        /// <returns>The selected item or null if selection is empty.</returns>
        public IMostDropObject GetSelectedItem()
        {
            return mFCatTreeViewControl.GetSelectedItem();
        }

        internal System.Windows.Forms.TreeNode GetTreeNode(IMostDropObject dropObject)
        {
            return mFCatTreeViewControl.GetTreeNode(dropObject);
        }

        internal IList<IMostDropObject> GetMessages(IMostDropObject dropObject)
        {
            return mFCatTreeViewControl.GetMessages(dropObject);
        }        

        /// <summary>
        /// Set selection to the given drop object and scroll in.
        /// </summary>
        /// <param name="selection">The item to select.</param>
        internal void SetSelection(IMostDropObject selection, bool allowSelectionChange = true)
        {
            mFCatTreeViewControl.SetSelection(selection, allowSelectionChange);
        }

        /// <summary>
        /// Clear Selection
        /// </summary>
        internal void ClearSelection()
        {
            mFCatTreeViewControl.ClearSelection();
        }
                
        #endregion

        #region Notification - Double Click

        /// <summary>
        /// Notification that a double click has occured
        /// </summary>
        public event MouseEventHandler ItemDoubleClicked;

        /// <summary>
        /// Forwards a double click on an item of the tree.
        /// </summary>
        /// <param name="sender">The object that has sent the event.</param>
        /// <param name="e">Mouse event args.</param>
        private void FCatTreeViewControl_ItemDoubleClicked(object sender, MouseEventArgs e)
        {
            // Forwards the tree's sender and mouse arguments, so subscribers receive the tree view
            // control as sender, not this control.
            if (ItemDoubleClicked != null)
            {
                ItemDoubleClicked(sender, e);
            }
        }

        #endregion

        #endregion

        #region "------- Access methods to FCATManager for external usage-------"

        /// <summary>
        /// Removes a FCAT file from the explorer control
        /// </summary>
        /// <param name="fcatFile">File name including full path of the FCAT file</param>
        public void RemoveFCat(string fcatFile)
        {
            mFCatManager.RemoveFCat(fcatFile);
        }

        /// <summary>
        /// Adds a FCAT file to the explorer control 
        /// </summary>
        /// <param name="fcatFile">File name including full path of the FCAT file</param>
        /// <param name="fcatName">FCAT name</param>
        public void AddFCat(string fcatFile, string fcatName)
        {
            mFCatManager.AddFCat(fcatFile, fcatName);
        }

        #endregion

        /// <summary>
        /// Displays drop wizard for system and statistic signals.
        /// </summary>
        /// <param name="noOfChannels">Number of configured channels</param>
        /// <param name="objectType">type of selected object</param>
        /// <param name="objectId">id of selected object</param>
        /// <param name="signalName">signal name</param>
        /// <returns>The result of the drop wizard dialog.</returns>
        [ExcludeFromCodeCoverage]
        public DialogResult ShowDropWizard(int noOfChannels, int objectType, int objectId, ref string signalName)
        {
            var result = DialogResult.None;
            var dropObject = CreateDropObject(objectType, objectId, signalName);

            // Only system, bus statistic and statistic system-variable items produce a drop
            // object. For anything else the wizard is not shown and DialogResult.None is returned
            // with signalName unchanged.
            if (dropObject == null)
                return result;

            var dropWizardDialog = new DropWizardDialog(dropObject, noOfChannels);

            result = dropWizardDialog.ShowDialog();
            // The ref argument is overwritten only when the dialog closes with OK. On any other
            // result the caller's value is kept.
            if (result != DialogResult.OK)
                return result;

            // Statistics system variables get a path under the statistics namespace. For example,
            // channel "1" and name "Load" give "_Statistics::MOST1::Load", while any other type
            // gives "MOST 1::Load".
            if (objectType == (int)SymbolItemType.STAT_SYSVAR)
            {
                signalName = "_Statistics::MOST" + dropObject.Channel + "::" + dropObject.Name;
            }
            else
            {
                signalName = "MOST " + dropObject.Channel + "::" + dropObject.Name;
            }

            return result;
        }

        /// <summary>
        /// Displays drop wizard.
        /// </summary>
        /// <param name="noOfChannels">Number of configured channels</param>
        /// <param name="objectType">type of selected object</param>
        /// <param name="objectId">id of selected object</param>
        /// <param name="databaseName">database name</param>
        /// <param name="messageName">message name</param>
        /// <param name="signalName">signal name</param>
        /// <param name="nodeName">node name</param>
        /// <returns>The result of the drop wizard dialog.</returns>
        [ExcludeFromCodeCoverage]
        public DialogResult ShowDropWizard(int noOfChannels, int objectType, int objectId, ref string databaseName, ref string messageName, ref string signalName, ref string nodeName)
        {
            var dropObject = CreateDropObject(objectType, objectId, databaseName, messageName, signalName);

            var dropWizardDialog = new DropWizardDialog(dropObject, noOfChannels);

            var result = dropWizardDialog.ShowDialog();
            if (result != DialogResult.OK)
                return result;

            //create the objectPath
            messageName = dropObject.FBlock + ".";
            if (dropObject.Instance == "*")
                messageName += "ff";
            else
                messageName += dropObject.Instance;

            messageName += "." + dropObject.Function + "." + dropObject.OpType + ".";

            if (dropObject.Channel == "*")
                messageName += "ffff";
            else
                messageName += dropObject.Channel;


            // After OK, signalName receives the parameter and nodeName receives the wizard's name.
            // databaseName is passed through without change.
            signalName = dropObject.Param;
            nodeName = dropObject.Name;            

            return result;
        }

        #region "------- Help -------"

        [ExcludeFromCodeCoverage]
        private void FCatExplorerControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (mHelpHandler != null)
            {
                // Without a handler, F1 on this control does nothing.
                mHelpHandler.ShowHelp(FCatExplorerHelpId);
            }
        }

        /// <summary>
        /// Mono raises no HelpRequested for F1, so the key itself asks for help here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1)
            {
                OnHelpRequested(new HelpEventArgs(MousePosition));
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        internal string GetSelectedFCatPath()
        {
            return mFCatTreeViewControl.GetSelectedFCatPath();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached before the components and the base control are disposed.
            OnDispose(disposing);
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FCatExplorerControl));
            mParameterModeComboBox = new ComboBox();
            mSearchControl = new SearchControl();
            mFCatTreeViewControl = new FCatTreeViewControl();
            SuspendLayout();

            resources.ApplyResources(mParameterModeComboBox, "mParameterModeComboBox");
            mParameterModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            mParameterModeComboBox.FormattingEnabled = true;
            mParameterModeComboBox.Items.AddRange(new object[]
            {
                resources.GetString("mParameterModeComboBox.Items"),
                resources.GetString("mParameterModeComboBox.Items1")
            });
            mParameterModeComboBox.Name = "mParameterModeComboBox";
            mParameterModeComboBox.SelectedIndexChanged += ParameterModeComboBox_SelectedIndexChanged;

            resources.ApplyResources(mSearchControl, "mSearchControl");
            mSearchControl.BackColor = SystemColors.Control;
            mSearchControl.MaxNumberOfEntries = 20;
            mSearchControl.Name = "mSearchControl";
            mSearchControl.SearchWords = (List<string>)resources.GetObject("mSearchControl.SearchWords");
            mSearchControl.OnFilterChanged += mSearchControl_OnFilterChanged;

            resources.ApplyResources(mFCatTreeViewControl, "mFCatTreeViewControl");
            mFCatTreeViewControl.Cursor = Cursors.WaitCursor;
            mFCatTreeViewControl.DisplayMode = DisplayMode.None;
            mFCatTreeViewControl.GlobalCtxMenuProvider = null;
            mFCatTreeViewControl.Name = "mFCatTreeViewControl";
            mFCatTreeViewControl.SearchFilter = null;
            mFCatTreeViewControl.TreeNodeSorter = null;

            AllowDrop = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mSearchControl);
            Controls.Add(mParameterModeComboBox);
            Controls.Add(mFCatTreeViewControl);
            MinimumSize = new Size(50, 60);
            Name = "FCatExplorerControl";
            HelpRequested += FCatExplorerControl_HelpRequested;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Lets the tree view ask this control to append its view options to whatever menu the tree
        /// has built. It always reports success.
        /// </summary>
        private sealed class ContextMenuProvider : IContextMenuProvider
        {
            private readonly FCatExplorerControl mControl;

            internal ContextMenuProvider(FCatExplorerControl control)
            {
                mControl = control;
            }

            public bool CreateMenu(ContextMenuStrip menuStrip)
            {
                if (mControl != null)
                {
                    mControl.CreateMenu(menuStrip);
                }
                return true;
            }
        }

        private void CreateMenu(ContextMenuStrip menuStrip)
        {
            // A separator is added only when the tree already put items into the menu, so an
            // otherwise empty menu does not start with a divider.
            if (menuStrip.Items.Count > 0)
            {
                menuStrip.Items.Add(new ToolStripSeparator());
            }

            var mnuItem = menuStrip.Items.Add(Resources.CtxMnu_ShowIDs) as ToolStripMenuItem;
            // Items.Add(string) returns a ToolStripItem, and the cast guards against a
            // non-menu-item result.
            if (mnuItem != null)
            {
                mnuItem.Checked = ShowIds;
                mnuItem.CheckOnClick = true;
                mnuItem.CheckStateChanged += OnShowIds;
            }

            mnuItem = menuStrip.Items.Add(Resources.Ctx_Mnu_ShowInstances) as ToolStripMenuItem;
            if (mnuItem != null)
            {
                mnuItem.Checked = ShowInstances;
                mnuItem.CheckOnClick = true;
                mnuItem.CheckStateChanged += OnShowInstances;
                // Disabling only greys out the item. Its check state still reflects the session
                // state.
                mnuItem.Enabled = ShowInstancesEnabled;
            }

            mnuItem = menuStrip.Items.Add(Resources.CtxMnu_ShowTooltips) as ToolStripMenuItem;
            if (mnuItem != null)
            {
                mnuItem.Checked = ShowToolTips;
                mnuItem.CheckOnClick = true;
                mnuItem.CheckStateChanged += OnShowToolTips;
            }
        }

        private void OnShowIds(object sender, EventArgs e)
        {
            // Each handler reads the new check state from the clicked item. CheckOnClick has
            // already toggled it when CheckStateChanged fires.
            var item = sender as ToolStripMenuItem;
            if (item != null)
            {
                ShowIds = item.Checked;
            }
        }

        private void OnShowToolTips(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item != null)
            {
                ShowToolTips = item.Checked;
            }
        }

        private void OnShowInstances(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item != null)
            {
                ShowInstances = item.Checked;
            }
        }
    }
}
