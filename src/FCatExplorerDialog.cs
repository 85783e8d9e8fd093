/*
 * Hosts the explorer tree control in a modal window and turns its selection into items handed to
 * subscribers of OnApply. Option flags are normalised before the controls are built and then
 * decide which panels are shown and which tree nodes may be applied. Each selection change
 * refreshes the name, data-type, instance and channel fields and writes the instance and channel
 * back into the last selection, which lives in the control's session state. Apply and OK build the
 * item list from that last selection and raise OnApply; OK then closes the dialog. An initial item
 * passed in, or the last selection, takes priority over the tree's own selection until the dialog
 * is shown, and in signal editing mode for as long as it is open.
 */
namespace Vector.MOST.FCatExplorer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using Vector.CANalyzer;
    using Vector.Common.Forms;

    internal partial class FCatExplorerDialog : Form, IHelpHandler
    {
        #region Fields

        /// <summary>
        /// Combo box entry that stands for all channels; it comes after the numbered entries, so
        /// its index equals the number of numbered channel entries.
        /// </summary>
        private const string cChannelAll = "MOST all";

        private readonly FCatExplorerControl mFCatExplorerControl;
        private readonly IHelpHandler mHelpHandler;
        /// <summary>
        /// Number of numbered channel entries built by InitComboBoxChannels; zero leaves only the
        /// all-channels entry.
        /// </summary>
        private readonly int mNoOfChannels;

        /// <summary>
        /// While not null, this item is used in place of the tree selection by the selection
        /// handler and the channel update.
        /// </summary>
        private IMostDropObject mInitialItem;

        #endregion Fields

        #region Constructor

        public FCatExplorerDialog(FCatManager fcatManager, EnumSessionClient sessionClient, IHelpHandler helpHandler,
            DisplayMode displayMode = DisplayMode.Messages, DialogOptions dialogOptions = DialogOptions.None, int noOfChannels = 0,
            IMostDropObject initialItem = null)
            : base()
        {
            mHelpHandler = helpHandler;
            mNoOfChannels = noOfChannels;
            Options = dialogOptions;
            DisplayMode = displayMode;

            // Runs before any control exists, so every later step reads the normalised DisplayMode
            // and Options.
            AdaptOptions();

            InitializeComponent();

            Text = Properties.Resources.WindowTitle;
            HelpRequested += FCatExplorerDialog_HelpRequested;

            // set control parent
            mFCatExplorerControl = new FCatExplorerControl(fcatManager, sessionClient, DisplayMode, this)
            {
                Dock = DockStyle.Fill,
                Parent = mPanelFCatExplorer,
                ShowInstancesEnabled = false,
            };
            // SessionState reads through the explorer control, so it can only be touched after the
            // control above has been created.
            SessionState.ShowInstances = FBlockInstances;

            mInitialItem = initialItem ?? SessionState.LastSelection;
            InitComboBoxChannels();

            // The handlers are attached after this call, so a selection event raised by
            // SetSelection does not reach this dialog.
            mFCatExplorerControl.SetSelection(mInitialItem, !EditSignals);

            mFCatExplorerControl.SelectionChanged += FCatExplorerControl_SelectionChanged;
            mFCatExplorerControl.ItemDoubleClicked += FCatExplorerControl_ItemDoubleClicked;

            mFCatExplorerControl.ParameterModeComboBoxEnabled = !EditSignals && !ApplyAsFullMessageList;

            if (!DisplaySignals)
            {
                mPanelSignalSettings.Visible = false;
                mPanelSignalSettings.SendToBack();
                mPanelMessageSettings.Visible = false;
                mPanelMessageSettings.SendToBack();

                // With both settings panels hidden, the explorer panel is stretched down to where
                // the message panel ended and takes over the freed space.
                mPanelFCatExplorer.Height += mPanelMessageSettings.Bottom - mPanelFCatExplorer.Bottom;
            }
            else
            {
                mButtonSelectionIndex.Enabled = !EditSignals;
            }
        }

        #endregion Constructor

        #region Properties

        public DisplayMode DisplayMode { get; private set; }

        public DialogOptions Options { get; private set; }

        /// <summary>
        /// The following flag tests are true only when every bit of the flag is set.
        /// </summary>
        private bool DisplayMessages
        {
            get { return (DisplayMode & DisplayMode.Messages) == DisplayMode.Messages; }
        }

        private bool DisplaySignals
        {
            get { return (DisplayMode & DisplayMode.Signals) == DisplayMode.Signals; }
        }

        private bool DisplaySystemSignals
        {
            get { return (DisplayMode & DisplayMode.SystemSignals) == DisplayMode.SystemSignals; }
        }

        private bool EditSignals
        {
            get { return (Options & DialogOptions.EditSignals) == DialogOptions.EditSignals; }
        }

        private bool ApplyAsFullMessageList
        {
            get { return (Options & DialogOptions.ApplyAsFullMessageList) == DialogOptions.ApplyAsFullMessageList; }
        }

        private bool FBlockInstances
        {
            get { return (Options & DialogOptions.FBlockInstances) == DialogOptions.FBlockInstances; }
        }

        private bool ApplySignalsDataWin
        {
            get { return (Options & DialogOptions.ApplySignalsDataWin) == DialogOptions.ApplySignalsDataWin; }
        }

        /// <summary>
        /// Valid only once mFCatExplorerControl has been assigned in the constructor.
        /// </summary>
        private FCatExplorerSessionState SessionState
        {
            get { return mFCatExplorerControl.SessionState; }
        }

        private IMostDropObject LastSelection
        {
            get { return SessionState.LastSelection; }
            set { SessionState.LastSelection = value; }
        }

        #endregion Properties

        #region Form Misc (OnDispose, Shown, AdaptOptions)

        /// <summary>
        /// Normalises the flag combinations. For example, EditSignals with DisplayMode Messages
        /// ends with DisplayMode Signals only and ApplyAsFullMessageList cleared. The data-window
        /// option and system signals each pull in Signals, an empty DisplayMode falls back to
        /// Messages, and the full message list is dropped whenever messages are not displayed.
        /// </summary>
        private void AdaptOptions()
        {
            if (EditSignals)
            {
                Options &= ~DialogOptions.ApplyAsFullMessageList;
                DisplayMode &= ~DisplayMode.Messages;
                DisplayMode &= ~DisplayMode.SystemSignals;
                DisplayMode |= DisplayMode.Signals;
            }

            if (ApplySignalsDataWin)
            {
                DisplayMode |= DisplayMode.Signals;
            }

            if (DisplaySystemSignals)
            {
                DisplayMode |= DisplayMode.Signals;
            }

            if (DisplayMode == 0)
            {
                DisplayMode = DisplayMode.Messages;
            }

            if (!DisplayMessages)
            {
                Options &= ~DialogOptions.ApplyAsFullMessageList;
            }
        }

        /// <summary>
        /// With three channels the entries are "MOST 1", "MOST 2", "MOST 3" and "MOST all" at
        /// indices 0 to 3, so channel n sits at index n minus one.
        /// </summary>
        private void InitComboBoxChannels()
        {
            mComboBoxMessageChannels.Items.Clear();
            for (int i = 1; i <= mNoOfChannels; ++i)
            {
                mComboBoxMessageChannels.Items.Add("MOST " + i);
            }
            mComboBoxMessageChannels.Items.Add(cChannelAll);
        }

        /// <summary>
        /// Matches the channel combo box to the current item: messages and signals get the
        /// all-channels entry back if it was removed, other item types lose it.
        /// </summary>
        private void UpdateComboBoxChannels()
        {
            IMostDropObject dropObject = mInitialItem ?? LastSelection;

            if (dropObject != null)
            {
                int indexOfChannelAll = mComboBoxMessageChannels.Items.IndexOf(cChannelAll);

                if ((dropObject.ObjectType == SymbolItemType.Message) || (dropObject.ObjectType == SymbolItemType.Signal))
                {
                    if (indexOfChannelAll < 0)
                    {
                        // Re-adding the entry selects it, so the channel falls back to all
                        // channels.
                        indexOfChannelAll = mComboBoxMessageChannels.Items.Add(cChannelAll);

                        if (indexOfChannelAll >= 0)
                        {
                            mComboBoxMessageChannels.SelectedIndex = indexOfChannelAll;
                        }
                    }
                    else
                    {
                        int channel;
                        bool validChannel = Utils.TryParseChannel(dropObject.Channel, out channel);
                        // The entry at channel minus one is selected, which relies on "MOST 1"
                        // sitting at index 0. For example, channel 2 selects "MOST 2" at index 1.
                        // A channel beyond the configured ones selects "MOST all".
                        mComboBoxMessageChannels.SelectedIndex = (validChannel && channel <= indexOfChannelAll) ? (channel - 1) : indexOfChannelAll;
                    }
                }
                else
                {
                    // Without the all-channels entry, the first numbered channel is selected when
                    // nothing is selected yet.
                    mComboBoxMessageChannels.Items.Remove(cChannelAll);

                    if (mComboBoxMessageChannels.SelectedIndex < 0 && mComboBoxMessageChannels.Items.Count > 0)
                    {
                        mComboBoxMessageChannels.SelectedIndex = 0;
                    }
                }
            }

            // Disabled when there is no item or only one entry is left, for example with zero
            // configured channels where only "MOST all" remains.
            mComboBoxMessageChannels.Enabled = dropObject != null && mComboBoxMessageChannels.Items.Count > 1;
        }

        /// <summary>
        /// Outside signal editing the initial item is released once the dialog is visible, so later
        /// selection events follow the tree; in signal editing it stays pinned.
        /// </summary>
        private void FCatExplorerDialog_Shown(object sender, EventArgs e)
        {
            if (!EditSignals)
            {
                mInitialItem = null;
            }
        }

        /// <summary>
        /// Called from the designer's Dispose so that the handlers attached in the constructor are
        /// detached with managed resources.
        /// </summary>
        private void OnDispose(bool disposing)
        {
            if (disposing)
            {
                HelpRequested -= FCatExplorerDialog_HelpRequested;
                mFCatExplorerControl.SelectionChanged -= FCatExplorerControl_SelectionChanged;
                mFCatExplorerControl.ItemDoubleClicked -= FCatExplorerControl_ItemDoubleClicked;
            }
        }

        #endregion Form Misc (OnDispose, Shown, AdaptOptions)

        #region FCatExplorer Control

        private IMostDropObject GetSelectedItem()
        {
            return mFCatExplorerControl.GetSelectedItem();
        }

        private IList<IMostDropObject> GetMessages(IMostDropObject dropObject)
        {
            return mFCatExplorerControl.GetMessages(dropObject);
        }

        /// <summary>
        /// Refreshes every settings field from the current item and then writes the instance and
        /// channel back into the last selection.
        /// </summary>
        private void FCatExplorerControl_SelectionChanged(object sender, EventArgs e)
        {
            mTextBoxSelectionName.Text = string.Empty;

            IMostDropObject selectedItem = mInitialItem ?? GetSelectedItem();
            if (selectedItem != null)
            {
                LastSelection = selectedItem;
            }

            // A selection shall stay active when the item passed as 'selectedItem' is null:
            // When moving back to the FCatExplorer's treeView from signal settings and messages,
            // the selection event is fired with a null instance.

            TreeNode treeNode;
            // canApply comes from the new item only, so a null item keeps Apply disabled while the
            // fields below still describe the last selection.
            bool canApply = CanApply(selectedItem, out treeNode);

            if (selectedItem == null)
            {
                // Only the tree node of the last selection is used here; its result is discarded.
                CanApply(LastSelection, out treeNode);
            }

            FCatNode fcatNode = treeNode as FCatNode;
            Parameter fcatParamNode = treeNode as Parameter;

            bool canChangeIndex = CanChangeIndex(fcatParamNode);

            bool displaySignalDetails = DisplaySignalDetails(treeNode);

            mTextBoxSelectionName.ReadOnly = !canApply || (fcatParamNode == null);
            mTextBoxSelectionName.Text = displaySignalDetails ? GetNameForDisplay(treeNode, LastSelection) : string.Empty;
            mButtonSelectionIndex.Enabled = !canApply ? false : canChangeIndex;
            mTextBoxSelectionDataType.Text = displaySignalDetails && (fcatParamNode != null) ? fcatParamNode.InfoString : string.Empty;

            mTextBoxMessageInstance.ReadOnly = !canApply || (fcatNode == null);
            // An empty instance is shown as "*", the same wildcard the instance text box restores
            // on leave.
            mTextBoxMessageInstance.Text =
                (fcatNode == null) ? string.Empty :
                (!string.IsNullOrEmpty(LastSelection.Instance)) ? LastSelection.Instance : "*";
            // Runs before ApplyMessageSettings, so the channel written back is taken from the
            // updated combo box.
            UpdateComboBoxChannels();

            mButtonApply.Enabled = canApply;

            ApplyMessageSettings(LastSelection);
        }

        /// <summary>
        /// Returns false for a null item and otherwise tests the item's tree node, which is also
        /// returned for the caller to reuse. Root nodes of bus statistics and system signals are
        /// rejected. Node types not matched below keep the non-null result.
        /// </summary>
        private bool CanApply(IMostDropObject dropObject, out TreeNode treeNode)
        {
            bool canApply = dropObject != null;

            treeNode = (dropObject != null) ? mFCatExplorerControl.GetTreeNode(dropObject) : null;

            BusStatisticSignalNode busStatisticSignalNode = treeNode as BusStatisticSignalNode;
            SysSignalNode sysSignalNode = treeNode as SysSignalNode;
            FCatNode fcatNode = treeNode as FCatNode;

            if (busStatisticSignalNode != null)
            {
                if (busStatisticSignalNode.Type == BusStatisticSignalNode.BusStatisticSignalType.Root)
                {
                    canApply = false;
                }
            }
            else if (sysSignalNode != null)
            {
                if (sysSignalNode.Type == SysSignalNode.SysSignalType.Root)
                {
                    canApply = false;
                }
            }
            else if (fcatNode != null)
            {
                CatElementType elementType = (CatElementType)fcatNode.NodeType;
                if (elementType == CatElementType.et_Nothing ||
                    elementType == CatElementType.et_Catalog ||
                    elementType == CatElementType.et_Era ||
                    elementType == CatElementType.et_FBlock ||
                    elementType == CatElementType.et_Function ||
                    elementType == CatElementType.et_Message)
                {
                    // Catalog levels down to messages apply only while messages are displayed.
                    if (!DisplayMessages)
                    {
                        canApply = false;
                    }
                    else if (ApplyAsFullMessageList)
                    {
                        bool isInstanceVisible = SessionState.ShowInstances;
                        bool isInstanceUsed = dropObject.IsInstanceUsed;

                        FCatNodeType fcatNodeType = dropObject.FCatElemType;

                        // In full message list mode, levels above a single message are rejected.
                        if (fcatNodeType < FCatNodeType.Message)
                        {
                            canApply = false;
                        }

                        // When instances are shown, a message that uses no instance is rejected as
                        // well.
                        if (isInstanceVisible && fcatNodeType == FCatNodeType.Message && !isInstanceUsed)
                        {
                            canApply = false;
                        }
                    }
                }
                else // Parameter
                {
                    Parameter fcatParamNode = treeNode as Parameter;
                    // Description parameters are never applied; other parameters must have one of
                    // the listed types.
                    if (fcatParamNode == null || fcatParamNode.IsDescriptionParam)
                    {
                        canApply = false;
                    }
                    else
                    {
                        ParameterType paramType = fcatParamNode.ParamType;
                        // The data-window option accepts SINT8 and UINT16 on top of the six types
                        // accepted otherwise.
                        if (ApplySignalsDataWin)
                        {
                            if (paramType != ParameterType.UINT8 &&
                                paramType != ParameterType.SINT16 &&
                                paramType != ParameterType.DAT32 &&
                                paramType != ParameterType.BOOL8 &&
                                paramType != ParameterType.UINT32 &&
                                paramType != ParameterType.UINT16 &&
                                paramType != ParameterType.SINT8 &&
                                paramType != ParameterType.TXT)
                            {
                                canApply = false;
                            }
                        }
                        else if (paramType != ParameterType.UINT8 &&
                                 paramType != ParameterType.SINT16 &&
                                 paramType != ParameterType.DAT32 &&
                                 paramType != ParameterType.BOOL8 &&
                                 paramType != ParameterType.UINT32 &&
                                 paramType != ParameterType.TXT)
                        {
                            canApply = false;
                        }
                    }
                }
            }
            return canApply;
        }

        /// <summary>
        /// Name and data-type details are shown for parameters and for bus statistic or system
        /// signal nodes that are not the root.
        /// </summary>
        private bool DisplaySignalDetails(TreeNode treeNode)
        {
            if (treeNode == null)
            {
                return false;
            }

            BusStatisticSignalNode busStatisticSignalNode = treeNode as BusStatisticSignalNode;
            if (busStatisticSignalNode != null)
            {
                return busStatisticSignalNode.Type != BusStatisticSignalNode.BusStatisticSignalType.Root;
            }

            SysSignalNode sysSignalNode = treeNode as SysSignalNode;
            if (sysSignalNode != null)
            {
                return sysSignalNode.Type != SysSignalNode.SysSignalType.Root;
            }

            Parameter fcatParamNode = treeNode as Parameter;
            return fcatParamNode != null;
        }

        /// <summary>
        /// True when the symbol id has a '[' before a ']', for example "Value[2]"; only the first
        /// of each bracket is checked, so "]x[" gives false.
        /// </summary>
        private bool CanChangeIndex(Parameter fcatParamNode)
        {
            if (fcatParamNode == null)
            {
                return false;
            }

            int openingBrackIndex = fcatParamNode.SymID.IndexOf('[');
            int closingBrackIndex = fcatParamNode.SymID.IndexOf(']');
            return (openingBrackIndex >= 0) && (closingBrackIndex >= 0) && (openingBrackIndex < closingBrackIndex);
        }

        /// <summary>
        /// Signal nodes show their tree text; other items show the user-defined name and fall back
        /// to the plain name when it is empty. Callers pass a null node to skip the tree text.
        /// </summary>
        private string GetNameForDisplay(TreeNode treeNode, IMostDropObject selectedItem)
        {
            BusStatisticSignalNode busStatisticSignalNode = treeNode as BusStatisticSignalNode;
            SysSignalNode sysSignalNode = treeNode as SysSignalNode;
            if (busStatisticSignalNode != null || sysSignalNode != null)
            {
                return treeNode.Text;
            }
            else if (selectedItem != null)
            {
                if (string.IsNullOrEmpty(selectedItem.UserDefinedName))
                {
                    return selectedItem.Name;
                }
                else
                {
                    return selectedItem.UserDefinedName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Strips the five-character prefix shared by all entries, for example "MOST 2" gives "2";
        /// no selection or a remainder that fails to parse gives the "*" wildcard.
        /// </summary>
        private string GetChannelFromCombobox()
        {
            string comboBoxItem = mComboBoxMessageChannels.SelectedItem as string;

            if (string.IsNullOrEmpty(comboBoxItem))
            {
                return "*";
            }
            string channel = comboBoxItem.Substring("MOST ".Length);

            int indexOfChannel;
            bool validChannel = Utils.TryParseChannel(channel, out indexOfChannel);
            if (!validChannel)
            {
                return "*";
            }
            else
            {
                return channel;
            }
        }

        /// <summary>
        /// Only MostDropObjectFCatElem items take the instance text and the channel; other items
        /// are left unchanged.
        /// </summary>
        private void ApplyMessageSettings(IMostDropObject dropObject)
        {
            MostDropObjectFCatElem mostDropObjectFCatElem = dropObject as MostDropObjectFCatElem;

            if (mostDropObjectFCatElem != null)
            {
                mostDropObjectFCatElem.SetInstance(mTextBoxMessageInstance.Text);
                mostDropObjectFCatElem.SetChannel(GetChannelFromCombobox());
            }
        }

        /// <summary>
        /// The index dialog works on the last selection; after OK the displayed name is rebuilt
        /// from it.
        /// </summary>
        private void ButtonSelectionIndex_Click(object sender, EventArgs e)
        {
            ArrayIndexDialog dialog = new ArrayIndexDialog(LastSelection);
            if (DialogResult.OK == dialog.ShowDialog(this))
            {
                mTextBoxSelectionName.Text = GetNameForDisplay(null, LastSelection);
            }
            dialog.Dispose();
        }

        #endregion FCatExplorer Control

        #region FCatExplorerDialogApplyEventHandler

        public event FCatExplorerDialogApplyEventHandler OnApply;

        /// <summary>
        /// OnApply is raised only when at least one item was collected and someone is subscribed.
        /// </summary>
        private void Fire_OnApply(bool finished)
        {
            FCatExplorerDialogApplyEventArgs e = CreateApplyEventArgs(finished);

            if (e.Items.Any() && (OnApply != null))
            {
                OnApply(e);
            }
        }

        #endregion FCatExplorerDialogApplyEventHandler

        #region Ok, Apply

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // Moving focus to the button raises Leave on a focused text box first, so an edited
            // name or instance is stored before the items are built.
            mButtonOk.Focus();

            // Items are sent with finished set only when applying is allowed or signals are being
            // edited; the dialog closes with OK either way.
            if (EditSignals || mButtonApply.Enabled)
            {
                Fire_OnApply(true);
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void ButtonApply_Click(object sender, EventArgs e)
        {
            Fire_OnApply(false);
        }

        /// <summary>
        /// Prefers the last selection over the tree selection. A message in full message list mode
        /// expands to the control's message list, anything else becomes a one-item list, and no
        /// item gives an empty list.
        /// </summary>
        private FCatExplorerDialogApplyEventArgs CreateApplyEventArgs(bool finished)
        {
            IMostDropObject dropObject = LastSelection ?? GetSelectedItem();
            IList<IMostDropObject> items;
            if (dropObject != null)
            {
                if ((dropObject.ObjectType == SymbolItemType.Message) && ApplyAsFullMessageList)
                {
                    items = GetMessages(dropObject);
                }
                else
                {
                    items = new List<IMostDropObject> { dropObject };
                }
            }
            else
            {
                items = new List<IMostDropObject>();
            }

            // Each item receives the current instance and channel before it is handed out.
            foreach (IMostDropObject item in items)
            {
                ApplyMessageSettings(item);
            }

            // After an intermediate apply outside signal editing, the tree selection is cleared.
            if (!finished && !EditSignals)
            {
                mFCatExplorerControl.ClearSelection();
            }

            return new FCatExplorerDialogApplyEventArgs(items, finished);
        }

        private void FCatExplorerControl_ItemDoubleClicked(object sender, MouseEventArgs e)
        {
            // A left double-click counts as Apply, but only while Apply is enabled for the current
            // item.
            if (mButtonApply.Enabled && e.Button == MouseButtons.Left)
            {
                ButtonApply_Click(sender, e);
            }
        }

        /// <summary>
        /// Stores the typed text as the user-defined name of the last selection when the tree item
        /// shows signal details.
        /// </summary>
        private void TextBoxSelectionName_Leave(object sender, EventArgs e)
        {
            IMostDropObject dropObject = mFCatExplorerControl.GetSelectedItem();
            TreeNode treeNode = mFCatExplorerControl.GetTreeNode(dropObject);

            if (!DisplaySignalDetails(treeNode))
            {
                return;
            }

            MostDropObjectFCatElem mostDropObjectFCatElem = LastSelection as MostDropObjectFCatElem;
            if (mostDropObjectFCatElem == null)
            {
                return;
            }

            mostDropObjectFCatElem.UserDefinedName = mTextBoxSelectionName.Text;

            // Redisplaying applies the fallback, so an emptied name shows the plain name again.
            mTextBoxSelectionName.Text = GetNameForDisplay(null, LastSelection);
        }

        /// <summary>
        /// An emptied instance box falls back to the "*" wildcard.
        /// </summary>
        private void TextBoxMessageInstance_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(mTextBoxMessageInstance.Text))
            {
                mTextBoxMessageInstance.Text = "*";
            }
        }

        #endregion Ok, Apply

        #region Help

        /// <summary>
        /// F1 and the help button both go through the explicit interface method below.
        /// </summary>
        private void FCatExplorerDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ((IHelpHandler)this).ShowHelp(0u);
        }

        private void ButtonHelp_Click(object sender, EventArgs e)
        {
            ((IHelpHandler)this).ShowHelp(0u);
        }

        /// <summary>
        /// The incoming help id is ignored and a fixed id is forwarded to the outer handler;
        /// without a handler nothing happens.
        /// </summary>
        void IHelpHandler.ShowHelp(uint helpId)
        {
            if (mHelpHandler != null)
            {
                mHelpHandler.ShowHelp(268u);
            }
        }

        #endregion Help
    }
}
