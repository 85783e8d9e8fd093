/*
 * Hosts an owner-drawn tree view of FCat and other nodes, which creates child nodes lazily on
 * expand, paints node text itself, shows tooltips for the text only and builds context menus on
 * demand. Outside code adds root nodes, locates nodes from drop objects, sets or locks the
 * selection, and starts searches; F3 and Shift+F3 run a depth-first walk on a background worker
 * and select the next or previous node whose text passes a filter. A counter pairs
 * BeginTreeViewUpdate and EndTreeViewUpdate calls, so the tree view's BeginUpdate and EndUpdate
 * run only at the outermost level, and custom painting waits until the counter is back to zero.
 * The selection lock state (mAllowSelectionChange and mFixSelection) is shared by the
 * BeforeSelect, BeforeExpand and BeforeCollapse handlers. Search state (mSearchActive,
 * mSearchActiveNode, mSearchDirectionForward, SearchFilter) is handed from the UI thread to the
 * worker and back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Vector.Common.Forms;
using Vector.CANalyzer;
using Vector.CANalyzer.DataExchange;

namespace Vector.MOST.FCatExplorer
{
    /// <summary>
    /// The designer-built child controls (tree view, tooltip, context menu and search worker) are
    /// declared and wired in the ControlDevelopStuff region at the end of the class.
    /// </summary>
    class FCatTreeViewControl : UserControl
    {
        // Members
        bool mAllowSelectionChange = true;
        /// <summary>
        /// Set only for the duration of the "*" expand-all in TreeView_KeyDown; BeforeExpand passes
        /// it to CreateSubNodes, so every node expanded in that pass creates its sub nodes with
        /// createAll set.
        /// </summary>
        bool mExpandingAll = false;
        /// <summary>
        /// Nesting depth of open BeginTreeViewUpdate calls; it goes 0 to 1 on the outermost Begin
        /// and back to 0 on the matching End, and TreeView_DrawNode paints only when it is 0.
        /// </summary>
        int mUpdateCnt = 0;
        /// <summary>
        /// The node that SetSelection recorded while locking the selection; while locked it is the
        /// only node BeforeSelect accepts, and only nodes on its path may expand.
        /// </summary>
        TreeNode mFixSelection = null;

        /// <summary>
        /// Stays UnknownClient until Init is called, so SessionState returns the state for that
        /// client before then.
        /// </summary>
        EnumSessionClient mSessionClient = EnumSessionClient.UnknownClient;
        /// <summary>
        /// Looked up in the session manager on every access, so ShowToolTips always reflects the
        /// current session setting rather than a cached copy.
        /// </summary>
        FCatExplorerSessionState SessionState { get { return FCatExplorerSessionManager.Instance.GetState(mSessionClient); } }

        /// <summary>
        /// Its menu items are appended after the clicked node's own items each time the context
        /// menu opens.
        /// </summary>
        public IContextMenuProvider GlobalCtxMenuProvider { get; set; }

        /// <summary>
        /// True while the worker's DoWork is walking the tree; the matching loops check it at each
        /// step, and FindNextNode/FindPrevNode refuse to start while it is set.
        /// </summary>
        bool mSearchActive = false;
        /// <summary>
        /// Start node handed to the worker; DoWork overwrites it with the match, or null, which
        /// RunWorkerCompleted then selects.
        /// </summary>
        TreeNode mSearchActiveNode = null;
        bool mSearchDirectionForward = true; // true: Search down, false: Search up;

        #region Public Properties

        /// <summary>
        /// Passes straight through to the tree view; SortTree's Sort call orders nodes with this
        /// comparer.
        /// </summary>
        public System.Collections.IComparer TreeNodeSorter
        {
            get { return mTreeView.TreeViewNodeSorter; }
            set { mTreeView.TreeViewNodeSorter = value; }
        }

        /// <summary>
        /// Write-only; the image list is handed to the tree view and not kept here.
        /// </summary>
        public ImageList ImageList
        {
            set { mTreeView.ImageList = value; }
        }


        public DisplayMode DisplayMode { get; set; }

        /// <summary>
        /// Read from the session state on each mouse move, so toggling it in the session takes
        /// effect immediately.
        /// </summary>
        public bool ShowToolTips { get { return SessionState.ShowToolTips; } }

        /// <summary>
        /// Set by FindNextNode/FindPrevNode and read by DoWork; F3 and Shift+F3 reuse whatever
        /// filter was set last.
        /// </summary>
        public IFilter SearchFilter { get; set; }
        #endregion //Public Properties


        #region Events and Event Handlers
        // Events
        public event EventHandler SelectionChanged;
        public event MouseEventHandler ItemDoubleClicked;
        /// <summary>
        /// Private event: the constructor subscribes TreeNode_SortOrderChanged to it, and
        /// AddRootNode(FCat) hooks each root's own SortOrderChanged to it, so a sort change on a
        /// root resorts the whole tree.
        /// </summary>
        event SortOrderChangedHandler SortOrderChanged;

        // Selection changed: raise event
        private void TreeView_BeforeSelect(Object sender, TreeViewCancelEventArgs e)
        {
            // While the selection is locked, every node except mFixSelection is refused; if
            // mFixSelection is null, no node can be selected at all.
            e.Cancel = !mAllowSelectionChange && e.Node != mFixSelection;
        }

        //Selection changed: raise event
        private void TreeView_AfterSelect(Object sender, TreeViewEventArgs e)
        {
            Fire_SelectionChanged(sender, e);
        }

        /// <summary>
        /// Guards expansion while the selection is locked, then lets an FCatNode build its children
        /// on first expansion.
        /// </summary>
        private void TreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (mAllowSelectionChange == false)
            {
                // While locked, only the fixed node and nodes whose full path is a prefix of its
                // path may expand; with no fixed node, every expansion is cancelled.
                if ((mFixSelection == null) || (IsOnPathOf(e.Node, mFixSelection) == false))
                {
                    e.Cancel = true;
                    return;
                }
            }

            FCatNode node = e.Node as FCatNode;
            if (node != null)
            {
                // Sub nodes are created lazily; the update bracket without wait cursor keeps the
                // tree from repainting while the children are being added.
                if (node.HasSubNodes2Create)
                {
                    BeginTreeViewUpdate(false);
                    node.CreateSubNodes(mExpandingAll);
                    EndTreeViewUpdate();
                }
            }
        }

        private void TreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Collapsing is refused outright while the selection is locked, even on the path of
            // the fixed node.
            e.Cancel = !mAllowSelectionChange;
        }

        //Drag
        private void TreeView_ItemDrag(Object sender, ItemDragEventArgs e)
        {
            // Dragging is delegated to the node itself; nodes that are not IDragable, or that
            // report CanDrag false, start no drag.
            IDragable item = e.Item as IDragable;
            if (item != null)
            {
                if (item.CanDrag == true)
                {
                    item.Drag();
                }
            }
        }

        /// <summary>
        /// Shows the hovered node's tooltip only while the pointer is over the node's drawn text,
        /// and hides it elsewhere.
        /// </summary>
        private void TreeView_MouseMove(object sender, MouseEventArgs e)
        {
            if (ShowToolTips == false)
            {
                return;
            }

            // GetNodeAt hits on the whole row, so NodeBounds narrows the test to the measured text
            // width before a tooltip is shown.
            TreeNode nodeUnderMouse = mTreeView.GetNodeAt(e.Location);
            if (nodeUnderMouse != null)
            {
                Rectangle bounds = NodeBounds(nodeUnderMouse);
                if (bounds.Contains(e.Location) == true)
                {
                    // Nothing changed? => Nothing to do
                    if (mToolTip.Tag == nodeUnderMouse)
                    {
                        return;
                    }

                    // Get ToolTip
                    string toolTipText = nodeUnderMouse.ToolTipText;
                    // A node with empty tooltip text hides any visible tip and clears Tag, so
                    // moving to another node with text shows its tip again.
                    if (toolTipText.Length == 0)
                    {
                        // Remove tool tip
                        mToolTip.Hide(mTreeView);
                        mToolTip.Tag = null;
                        return;
                    }

                    // Display tool tip
                    mToolTip.Show(toolTipText, mTreeView, e.Location.X + 20, e.Location.Y + 20);

                    // Keep this for 'nothing changed' check
                    mToolTip.Tag = nodeUnderMouse;
                    return;
                }
            }

            // Remove tool tip
            mToolTip.Hide(mTreeView);
            mToolTip.Tag = null;
        }

       /// <summary>
       /// Target of the private SortOrderChanged event; resorts the whole tree and keeps the
       /// current selection.
       /// </summary>
       private void TreeNode_SortOrderChanged()
        {
            SortTree();
        }
        /// <summary>
        /// Clearing Tag on leave lets the same node's tip show again when the pointer comes back.
        /// </summary>
        private void TreeView_MouseLeave(object sender, EventArgs e)
        {
            // Remove tool tip
            mToolTip.Hide(mTreeView);

            // Keep this for 'nothing changed' check
            mToolTip.Tag = null;
        }

        // 'Owner draw': draw node
        private void TreeView_DrawNode(Object sender, DrawTreeNodeEventArgs e)
        {
            // Custom painting runs only when no update bracket is open and the node is visible;
            // otherwise this call paints nothing. Nodes that are not FCatNodes, or are not valid,
            // fall back to default drawing.
            if (mUpdateCnt == 0 && e.Node.IsVisible)
            {
                FCatNode node = e.Node as FCatNode;
                if ((node == null) || (node.IsValid == false))
                {
                    e.DrawDefault = true;
                    return;
                }

                // The node's own font wins; nodes without one use the tree view's font.
                Font font = e.Node.NodeFont;
                if (font == null)
                {
                    font = mTreeView.Font;
                }

                // Calc node bounds
                Rectangle bounds = NodeBounds(e.Node);
                Color fontColor = SystemColors.ControlText;

                // Selected and focused gets the highlight fill plus a dotted focus frame; selected
                // without focus gets the control colour, which stays visible because HideSelection
                // is off.
                if ((e.State & TreeNodeStates.Selected) != 0)
                {
                    if ((e.State & TreeNodeStates.Focused) != 0)
                    {
                        fontColor = SystemColors.HighlightText;
                        e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);

                        // Paint dotted line
                        using (Pen blackPen = new Pen(Color.Black))
                        {
                            blackPen.DashStyle = DashStyle.Dot;
                            Rectangle border = bounds;
                            // DrawRectangle covers width+1 by height+1 pixels, so shrinking by one
                            // keeps the dotted frame inside the filled area.
                            border.Width -= 1;
                            border.Height -= 1;
                            e.Graphics.DrawRectangle(blackPen, border);
                        }
                    }
                    else
                    {
                        e.Graphics.FillRectangle(SystemBrushes.Control, bounds);
                    }
                }

                // Fill rest of the line with white background
                if (bounds.Width < e.Node.Bounds.Width)
                {
                    Rectangle rest = e.Node.Bounds;
                    rest.Width = rest.Width - bounds.Width;
                    rest.X = bounds.Right;
                    e.Graphics.FillRectangle(SystemBrushes.Window, rest);
                }

                // Draw text
                Rectangle textBounds = bounds;
                // Adjust top border outside selection
                textBounds.Y += 1;
                // Set color to 'gray' if node is disabled
                if (node.IsEnabled == false)
                {
                    // Disabled nodes override whichever colour the selection state chose,
                    // including the highlight text colour.
                    fontColor = SystemColors.GrayText;
                }

                // NoPrefix keeps '&' in names as a literal character instead of an accelerator
                // underline; SingleLine keeps long names on one row.
                TextRenderer.DrawText(e.Graphics, node.DisplayText, font, textBounds, fontColor, TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
            }
        }

        private void TreeView_KeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers must equal Shift exactly; any other modifier combination with F3, such as
            // Ctrl+Shift+F3, takes the forward branch.
            if ((e.Modifiers == Keys.Shift) && (e.KeyCode == Keys.F3))
            {
                FindPrevNode(SearchFilter);
            }
            else if (e.KeyCode == Keys.F3)
            {
                FindNextNode(SearchFilter);
            }

            // The numeric keypad "*" is consumed so the tree view does not run its own expand-all
            // as well.
            if (e.KeyCode == Keys.Multiply) // "*": Expand all
            {
                // With no selected node nothing expands, but the key is still marked handled.
                // mExpandingAll makes each BeforeExpand in the pass create its full subtree, and
                // EnsureVisible scrolls back to the starting node afterwards.
                if (mTreeView.SelectedNode != null)
                {
                    BeginTreeViewUpdate(true);
                    mExpandingAll = true;
                    mTreeView.SelectedNode.ExpandAll();
                    mExpandingAll = false;
                    mTreeView.SelectedNode.EnsureVisible();
                    EndTreeViewUpdate();
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Whenever the tree is shown or hidden, the selected node is scrolled into view inside an
        /// update bracket.
        /// </summary>
        private void TreeView_VisibleChanged(object sender, EventArgs e)
        {
            BeginTreeViewUpdate(true);
            if (mTreeView.SelectedNode != null)
            {
                mTreeView.SelectedNode.EnsureVisible();
            }
            EndTreeViewUpdate();
        }

        /// <summary>
        /// Any mouse button, including the right one, selects the node under the pointer first, so
        /// the context menu and double-click act on that node; BeforeSelect can still cancel this
        /// while locked.
        /// </summary>
        private void TreeView_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode node = mTreeView.GetNodeAt(e.Location);
            if (node != null)
            {
                mTreeView.SelectedNode = node;
            }
        }

        /// <summary>
        /// Double-click raises ItemDoubleClicked except for FCatNodes that display sub nodes and
        /// for the root folders of the bus statistic and system signal trees.
        /// </summary>
        private void TreeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (mTreeView.SelectedNode == null)
            {
                return;
            }

            // No operation for FCatNodes with valid FBlock instances
            FCatNode fCatNode = mTreeView.SelectedNode as FCatNode;
            if ((fCatNode != null) && (fCatNode.DisplaySubNodes == true))
            {
                return;
            }

            // No operation on BusStatistic - message type folder
            BusStatisticSignalNode busStatisticNode = mTreeView.SelectedNode as BusStatisticSignalNode;
            if ((busStatisticNode != null) && (busStatisticNode.Type == BusStatisticSignalNode.BusStatisticSignalType.Root))
            {
                return;
            }

            // No operation on Sys - signal type folder
            SysSignalNode sysNode = mTreeView.SelectedNode as SysSignalNode;
            if ((sysNode != null) && (sysNode.Type == SysSignalNode.SysSignalType.Root))
            {
                return;
            }

            Fire_ItemDoubleClicked(sender, e);
        }

        /// <summary>
        /// The menu is rebuilt from scratch on every opening: items from the node under the cursor
        /// come first, then the global provider's items.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mContextMenuStrip.Items.Clear();

            // Get context menu from node
            Point mousePosition = PointToClient(Cursor.Position);
            // Uses the cursor position at the moment the menu opens, converted to this control's
            // client coordinates.
            TreeNode node = mTreeView.GetNodeAt(mousePosition);
            if (node != null)
            {
                IContextMenuProvider ctxMenuProvider = node as IContextMenuProvider;
                if (ctxMenuProvider != null)
                {
                    ctxMenuProvider.CreateMenu(mContextMenuStrip);
                }
            }

            // Get ctx menu from external source...
            if (GlobalCtxMenuProvider != null)
            {
                GlobalCtxMenuProvider.CreateMenu(mContextMenuStrip);
            }
        }
        #endregion //Events and Event Handlers


        #region Methods
        //Constructor
        public FCatTreeViewControl()
        {
            // Builds the child controls and wires their event handlers before the sort
            // subscription below.
            InitializeComponent();

            // Register event for updated sorting
            SortOrderChanged += TreeNode_SortOrderChanged;
        }


        // Init: Assign to specific session
        public void Init(EnumSessionClient sessionClient)
        {
            // Must run before SessionState is useful; until then the state of UnknownClient is
            // used.
            mSessionClient = sessionClient;
        }


        // Dispose: Remove event handlers
        private void OnDispose(bool disposing)
        {
            // Runs only for explicit disposal; it drops the sort subscription and empties the tree
            // while the tree view still exists.
            if (disposing == true)
            {
                SortOrderChanged -= TreeNode_SortOrderChanged;

                // Remove FCat sorting events
                ClearTree();
            }
        }


        /// <summary>
        /// Prepares an FCat root (sort hook, font, tooltip, disabled colour) before adding it
        /// within an update bracket that shows the wait cursor.
        /// </summary>
        public void AddRootNode(FCat rootNode)
        {
            // Register event for updated sorting
            rootNode.SortOrderChanged += SortOrderChanged;

            // Apply tree font
            rootNode.NodeFont = mTreeView.Font;

            // Set tooltip text
            rootNode.BuildToolTipText();

            // Set "disabled" color
            if (rootNode.IsEnabled == false)
            {
                // Only a disabled root is greyed here; enabled roots keep their default fore
                // colour.
                rootNode.ForeColor = Color.DarkGray;
            }

            BeginTreeViewUpdate();
            mTreeView.Nodes.Add(rootNode);
            EndTreeViewUpdate();
        }

        /// <summary>
        /// Plain nodes are added unchanged, with no sort hook, font, tooltip or colour set up.
        /// </summary>
        public void AddRootNode(TreeNode rootNode)
        {
            BeginTreeViewUpdate();
            mTreeView.Nodes.Add(rootNode);
            EndTreeViewUpdate();
        }


        /// <summary>
        /// Removes all nodes without an update bracket or selection event.
        /// </summary>
        public void ClearTree()
        {
            mTreeView.Nodes.Clear();
        }


        public void RedrawTree()
        {
            mTreeView.Refresh();

        }


        /// <summary>
        /// Keeps the selection across a rebuild by saving its path and looking it up again
        /// afterwards; only FCatNode roots are rebuilt.
        /// </summary>
        public void RebuildTree()
        {
            BeginTreeViewUpdate();

            string selectedItem = "";
            if (mTreeView.SelectedNode != null)
            {
                string separator = mTreeView.PathSeparator;
                // The separator is switched to "::" only while reading FullPath, so the saved path
                // splits the way FindNodeByFullPath expects; the old separator is restored at
                // once.
                mTreeView.PathSeparator = "::";
                selectedItem = mTreeView.SelectedNode.FullPath;
                mTreeView.PathSeparator = separator;
            }

            // Rebuild all composites
            IEnumerable<FCatNode> nodes = mTreeView.Nodes.OfType<FCatNode>();
            foreach (FCatNode node in nodes)
            {
                node.Rebuild();
            }

            // Restore selection
            if (selectedItem.Length > 0)
            {
                // Lookup goes through TreeNodeCollection.Find, which matches node Name, while
                // FullPath is built from Text, so restoring relies on rebuilt nodes whose Name
                // equals their Text.
                TreeNode selection = FindNodeByFullPath(selectedItem);
                if (selection != null)
                {
                    mTreeView.SelectedNode = selection;
                    selection.EnsureVisible();
                }
            }

            EndTreeViewUpdate();
        }


        /// <summary>
        /// Sort can move or lose the selection, so the previously selected node is assigned again
        /// afterwards.
        /// </summary>
        public void SortTree()
        {
            TreeNode selectedNode = mTreeView.SelectedNode;

            BeginTreeViewUpdate();
            mTreeView.Sort();
            mTreeView.SelectedNode = selectedNode;
            EndTreeViewUpdate();
        }


        /// <summary>
        /// One-argument overload: creates all pending sub nodes of an FCatNode, runs on the calling
        /// thread and does nothing when no sub nodes are pending.
        /// </summary>
        private void CreateSubNodes(TreeNode node)
        {
            if (node is FCatNode)
            {
                FCatNode fCatNode = node as FCatNode;
                if (fCatNode != null)
                {
                    if (fCatNode.HasSubNodes2Create)
                    {
                        fCatNode.CreateSubNodes(true);
                    }
                }
            }
        }


        /// <summary>
        /// Two spaces per tree level; e.g. a node at Level 3 yields six spaces.
        /// </summary>
        private string MakeIndent(TreeNode node)
        {
            string indent = "";
            for (int i = 0; i < node.Level; i++)
            {
                indent += "  ";
            }
            return indent;
        }

        /// <summary>
        /// Returns the depth-first pre-order successor, creating pending children first so the
        /// search also covers parts never expanded; a null node yields the first root. Example with
        /// roots A{A1,A2}, B: A gives A1, A1 gives A2, and A2 climbs to A, whose NextNode is B.
        /// </summary>
        private TreeNode GetNextNode(TreeNode node)
        {
            if (node != null)
            {
                // This overload marshals to the UI thread with Invoke, because the search calls it
                // from the worker thread.
                CreateSubNodes(node, true);

                // Get first subnode
                if ((node.Nodes != null) && (node.Nodes.Count > 0))
                {
                    node = node.Nodes[0];
                }
                else
                {
                    // Get next node with same parent
                    if (node.NextNode != null)
                    {
                        node = node.NextNode;
                    }
                    else if (node.Parent != null) // Get next node from parent
                    {
                        node = node.Parent;
                        CreateSubNodes(node);
                        // Climbs until an ancestor has a next sibling; if only the top root
                        // without a next sibling remains, its NextNode is null and the walk ends.
                        while ((node.Parent != null) && (node.NextNode == null))
                        {
                            node = node.Parent;
                        }
                        node = node.NextNode;
                    }
                    else
                    {
                        // No more node
                        node = null;
                    }
                }
            }
            else
            {
                // Assumes at least one root node exists; Nodes[0] throws on an empty tree.
                return mTreeView.Nodes[0];
            }
            return node;
        }

        /// <summary>
        /// Returns the depth-first pre-order predecessor: the deepest last descendant of the
        /// previous sibling, else the parent, else null at the first root; a null node yields the
        /// last node of the tree.
        /// </summary>
        private TreeNode GetPrevNode(TreeNode node)
        {
            if (node != null)
            {
                if (node.PrevNode != null)
                {
                    node = node.PrevNode;
                    // The previous sibling's sub nodes are created with createAll before
                    // descending, so its unexpanded parts are also searched.
                    CreateSubNodes(node, true);
                    while ((node.Nodes != null) && (node.Nodes.Count > 0))
                    {
                        node = node.Nodes[node.Nodes.Count - 1];
                    }
                }
                else if (node.Parent != null)
                {
                    node = node.Parent;
                }
                else
                {
                    node = null;
                }
            }
            else
            {
                return GetLastNode();
            }
            return node;
        }

        /// <summary>
        /// Follows last children down from the last root through nodes that already exist; returns
        /// null for an empty tree.
        /// </summary>
        private TreeNode GetLastNode()
        {
            TreeNode lastNode = null;
            if (mTreeView.Nodes !=null && mTreeView.Nodes.Count > 0)
            {
                lastNode = mTreeView.Nodes[mTreeView.Nodes.Count - 1];
                while ((lastNode.Nodes != null) && (lastNode.Nodes.Count > 0))
                {
                    lastNode = lastNode.Nodes[lastNode.Nodes.Count - 1];
                }
            }
            return lastNode;
        }

        /// <summary>
        /// Tests node.Text, not DisplayText; the start node itself is never tested, and there is no
        /// wrap-around, so reaching the end returns null.
        /// </summary>
        private TreeNode GetNextMatchingNode(TreeNode node, IFilter filter)
        {
            // The loop also stops once mSearchActive is cleared, which ends the walk early.
            while (((node = GetNextNode(node)) != null) && mSearchActive)
            {
                if (filter.PassesFilter(node.Text))
                {
                    return node;
                }
            }
            return null;
        }

        private TreeNode GetPrevMatchingNode(TreeNode node, IFilter filter)
        {
            while (((node = GetPrevNode(node)) != null) && mSearchActive)
            {
                if (filter.PassesFilter(node.Text))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Starts a forward search on the worker unless one is running, the worker is busy or no
        /// filter was given.
        /// </summary>
        private void FindNextNode(IFilter filter)
        {
            if (mSearchActive == true || backgroundWorkerSearch.IsBusy || filter == null)
            {
                return;
            }

            // A filter that accepts the empty string is treated as matching everything and does
            // not start a search.
            if (filter.PassesFilter(string.Empty) == true)
            {
                mSearchActive = false;
                return;
            }

            SearchFilter = filter;

            this.UseWaitCursor = true;

            // The search starts after the selected node, or after the first root when nothing is
            // selected; with an empty tree the previous start node is kept.
            if (mTreeView.SelectedNode != null)
            {
                mSearchActiveNode = mTreeView.SelectedNode;
            }
            else if (mTreeView.Nodes != null && mTreeView.Nodes.Count > 0)
            {
                mSearchActiveNode = mTreeView.Nodes[0];
            }

	   	    mSearchDirectionForward = true;
            backgroundWorkerSearch.WorkerSupportsCancellation = true;
            backgroundWorkerSearch.RunWorkerAsync();
        }

        /// <summary>
        /// Backward counterpart of FindNextNode; with no selection it starts from the last node of
        /// the tree.
        /// </summary>
        private void FindPrevNode(IFilter filter)
        {
            if (mSearchActive == true || backgroundWorkerSearch.IsBusy || filter == null)
            {
                return;
            }

            if (filter.PassesFilter(string.Empty) == true)
            {
                mSearchActive = false;
                return;
            }

            SearchFilter = filter;

            this.UseWaitCursor = true;

            if (mTreeView.SelectedNode != null)
            {
                mSearchActiveNode = mTreeView.SelectedNode;
            }
            else if (mTreeView.Nodes != null && mTreeView.Nodes.Count > 0)
            {
                mSearchActiveNode = GetLastNode();
            }

            mSearchDirectionForward = false;
            backgroundWorkerSearch.WorkerSupportsCancellation = true;
            backgroundWorkerSearch.RunWorkerAsync();
        }

        /// <summary>
        /// Does nothing on an empty tree. With no selection it first selects the first root;
        /// because the start node is never tested, a match on the first root is skipped.
        /// </summary>
        public void Search(IFilter filter)
        {
            if (mTreeView.Nodes.Count < 1)
            {
                return;
            }

            if (mTreeView.SelectedNode == null)
            {
                mTreeView.SelectedNode = mTreeView.Nodes[0];
            }
            FindNextNode(filter);
        }

        /// <summary>
        /// Runs on the worker thread: it raises mSearchActive, then walks from mSearchActiveNode in
        /// the chosen direction and stores the result in the same field.
        /// </summary>
        private void backgroundWorkerSearch_DoWork(object sender, DoWorkEventArgs e)
        {
            mSearchActive = true;
            if (mSearchDirectionForward)
            {
                mSearchActiveNode = GetNextMatchingNode(mSearchActiveNode, SearchFilter);
            }
            else
            {
                mSearchActiveNode = GetPrevMatchingNode(mSearchActiveNode, SearchFilter);
            }
        }

        /// <summary>
        /// Raised on the UI thread once DoWork finishes; a found node becomes the selection and no
        /// match clears it, then the search flag and wait cursor are reset.
        /// </summary>
        private void backgroundWorkerSearch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (mSearchActiveNode != null)
            {
                mTreeView.SelectedNode = mSearchActiveNode;
            }
            else
            {
                mTreeView.SelectedNode = null;
            }

            mSearchActive = false;

            this.UseWaitCursor = false;
        }
     
        public void CollapseAllNodes()
        {
            mTreeView.CollapseAll();
        }

        private delegate void DelegateBeginTreeViewUpdate(bool cursor);

        private delegate void DelegateDeleteSubNodes(TreeNodeCollection nodes, List<TreeNode> removeNodes);

        /// <summary>
        /// Calls itself on the UI thread via Invoke when needed, which blocks the caller until the
        /// nodes are removed.
        /// </summary>
        private void DeleteSubNodes(TreeNodeCollection nodes, List<TreeNode> removeNodes)
        {
            if (InvokeRequired == true)
            {
                this.Invoke(new DelegateDeleteSubNodes(DeleteSubNodes), new object[] { nodes, removeNodes });
                return;
            }

            foreach (TreeNode node in removeNodes)
            {
                nodes.Remove(node);
            }
        }

        private delegate void DelegateNodeCollectionClear(TreeNodeCollection nodes);

        /// <summary>
        /// Same UI-thread marshalling as DeleteSubNodes, for clearing a whole collection.
        /// </summary>
        private void NodeCollectionClear(TreeNodeCollection nodes)
        {
            if (InvokeRequired == true)
            {
                this.Invoke(new DelegateNodeCollectionClear(NodeCollectionClear), new object[] { nodes });
                return;
            }

            nodes.Clear();
        }


        private delegate void DelegateCreateSubNodes(TreeNode node, bool createAll);

        /// <summary>
        /// Marshals to the UI thread with Invoke when needed; non-FCat nodes are ignored, and
        /// unlike the one-argument overload it does not check HasSubNodes2Create.
        /// </summary>
        private void CreateSubNodes(TreeNode node, bool createAll)
        {
            if (InvokeRequired == true)
            {
                this.Invoke(new DelegateCreateSubNodes(CreateSubNodes), new object[] { node, createAll });
                return;
            }

            FCatNode fCatNode = node as FCatNode;
            if (fCatNode != null)
            {
                fCatNode.CreateSubNodes(createAll);
            }
        }


        // Return the selected item for dragging
        public IMostDropObject GetSelectedItem()
        {
            return GetDropObjectNew(mTreeView.SelectedNode);
        }


        /// <summary>
        /// Only IDragable nodes with a SymbolSelectionItem produce a drop object; for Instance
        /// nodes the element type is forced to Instance.
        /// </summary>
        IMostDropObject GetDropObjectNew(TreeNode treeNode)
        {
            IDragable iDragable = treeNode as IDragable;
            SymbolSelectionItem symbolSelectionItem = ((iDragable != null) && (iDragable.SymbolSelectionItem != null))
                ? iDragable.SymbolSelectionItem: null;
            MostDropObjectFCatElem mostDropObject = (symbolSelectionItem !=null )
                ? new MostDropObjectFCatElem(symbolSelectionItem): null;

            if ((mostDropObject != null) && (treeNode is Instance))
            {
                mostDropObject.FCatElemType = FCatNodeType.Instance;
            }

            return mostDropObject;
        }


        public TreeNode GetTreeNode(IMostDropObject dropObject)
        {
            return FindNodeByDropObject(mTreeView.Nodes, dropObject);
        }


        /// <summary>
        /// Returns an empty list unless the object is a message and it resolves to an FCatNode;
        /// otherwise each non-null message of that node is wrapped in a new drop object.
        /// </summary>
        public IList<IMostDropObject> GetMessages(IMostDropObject dropObject)
        {
            IList<IMostDropObject> messageObjects = new List<IMostDropObject>();
            if (dropObject.ObjectType != SymbolItemType.Message) return messageObjects;
            TreeNode treeNode = FindNodeByDropObject(mTreeView.Nodes, dropObject);
            FCatNode node = treeNode as FCatNode;
            if (node == null) return messageObjects;
            IList<SymbolSelectionItem> messages = node.GetMessages(false);
            foreach (var message in messages)
            {
                MostDropObjectFCatElem msgObject = (message != null) ? new MostDropObjectFCatElem(message) : null;
                if (msgObject != null)
                {
                    messageObjects.Add(msgObject);
                }                
            }
            return messageObjects;
        }

        /// <summary>
        /// Searches one collection, recursing into children, for the node matching a drop object.
        /// Bus statistic signals match by Name and system signals by ObjectID; other objects are
        /// matched by the value of the node's own element type.
        /// </summary>
        private TreeNode FindNodeByDropObject(TreeNodeCollection treeNodes, IMostDropObject toFind)
        {
            if (toFind == null)
            {
                return null;
            }
           
            // Compare node symbol id with 'toFind'
            if (toFind.ObjectType == SymbolItemType.BusStatisticSignal)
            {
                foreach (TreeNode node in treeNodes)
                {
                    BusStatisticSignalNode busStatisticNode = node as BusStatisticSignalNode;
                    if (busStatisticNode != null)
                    {
                        IMostDropObject nodeDropObject = GetDropObjectNew(node);
                        if (nodeDropObject != null)
                        {
                            if (nodeDropObject.Name.Equals(toFind.Name))
                            {
                                return node;
                            }

                            // A non-matching Root folder ends the scan at this level: the result
                            // of searching its children is returned, even if null, and later
                            // siblings are not examined.
                            if (busStatisticNode.Type == BusStatisticSignalNode.BusStatisticSignalType.Root)
                            {
                                TreeNode foundNode = FindNodeByDropObject(busStatisticNode.Nodes, toFind);
                                return foundNode;
                            }
                        }
                    }
                }
            }
            else if (toFind.ObjectType == SymbolItemType.SysSignal)
            {
                foreach (TreeNode node in treeNodes)
                {
                    SysSignalNode sysNode = node as SysSignalNode;
                    if (sysNode != null)
                    {
                        IMostDropObject nodeDropObject = GetDropObjectNew(node);
                        if (nodeDropObject != null)
                        {
                            if (nodeDropObject.ObjectID == toFind.ObjectID)
                            {
                                return node;
                            }

                            if (sysNode.Type == SysSignalNode.SysSignalType.Root)
                            {
                                TreeNode foundNode = FindNodeByDropObject(sysNode.Nodes, toFind);
                                return foundNode;
                            }
                        }
                    }
                }
            }
            else
            {
                // Compare node name with 'toFind'
                foreach (TreeNode node in treeNodes)
                {
                    IMostDropObject nodeDropObject = GetDropObjectNew(node);
                    if (nodeDropObject != null)
                    {
                        // The element type of the node decides which field both values are taken
                        // from, through GetValue.
                        FCatNodeType type = nodeDropObject.FCatElemType;

                        string valueToFind = GetValue(toFind, type);
                        string valueToCompare = GetValue(nodeDropObject, type);

                        // Check for same name
                        switch (type)
                        {
                            case FCatNodeType.FCat:
                            case FCatNodeType.FBlock:
                            case FCatNodeType.Instance:
                            case FCatNodeType.Function:
                            case FCatNodeType.OpType:
                                {
                                    // OK, found. Do not search sub nodes, because a
                                    // second found Function for instance 'OSEK_NMT' (SmallMost.mdt)
                                    // would fail otherwise
                                    if (valueToFind != valueToCompare)
                                    {
                                        // For these types a node whose value differs is skipped
                                        // along with its whole subtree.
                                        continue;
                                    }
                                }
                                break;

                            case FCatNodeType.Parameter:
                                {
                                    // A parameter node fits when its name is a prefix of the
                                    // target followed by nothing, "." or "("; e.g. target "Pos.X"
                                    // with node "Pos" leaves ".X" and fits, while node "Po" leaves
                                    // "s.X" and is skipped.
                                    string fCatNodeValue = (valueToFind.StartsWith(valueToCompare))
                                    ? valueToFind.Substring(valueToCompare.Length) : valueToFind;

                                    if ((fCatNodeValue != string.Empty) &&
                                        (fCatNodeValue.StartsWith(".") == false) &&
                                        (fCatNodeValue.StartsWith("(") == false))
                                    {
                                        continue;
                                    }
                                }
                                break;

                            case FCatNodeType.Root:
                            case FCatNodeType.System:
                            case FCatNodeType.Invalid:
                            default:    // FCATForExternalCommunication
                                // These types pass on to the full-match check without any value
                                // filter.
                                break;
                        }

                        // Search for same function type
                        if ((toFind.FCatElemType == type) && (valueToFind == valueToCompare))
                        {
                            // Found a full match! => leave immidiatedly!
                            return node;
                        }

                        // If this node is an FCatNode not a leaf node, then...
                        FCatNode fCatNode = node as FCatNode;
                        // The first FCatNode that passes the filters ends the scan of this level:
                        // its children are created without createAll and searched.
                        if (fCatNode != null)
                        {
                            //..keep in mind this node. If no better match is found, this node is a good candidate
                            fCatNode.CreateSubNodes(false);
                            TreeNode foundNode = FindNodeByDropObject(node.Nodes, toFind);

                            // A match below wins; otherwise the node itself is returned unless its
                            // element type sorts below the target's type, in which case null is
                            // returned.
                            return (foundNode != null) ? foundNode : ((nodeDropObject.FCatElemType < toFind.FCatElemType) ? null : node);
                        }
                    }
                }
            }

            return null;
        }


        // Set selection from outside
        public void SetSelection(IMostDropObject selection, bool allowSelectionChange = true)
        {
            mAllowSelectionChange = allowSelectionChange;

            if (selection == null)
            {
                ClearSelection();
                return;
            }

            //can not do if type is not specified
            if (selection.FCatElemType < FCatNodeType.FCat)
            {
                return;
            }

            TreeNode selectNode = null;

            // Search in BusStatistic-Tree
            if (selection.ObjectType == SymbolItemType.BusStatisticSignal)
            {
                if (mTreeView.Nodes.Count > 0)
                {
                    // Bus statistic signals are looked up only under the first root and fall back
                    // to that root itself when no child matches.
                    BusStatisticSignalNode busStatisticRoot = mTreeView.Nodes[0] as BusStatisticSignalNode;
                    if (busStatisticRoot != null)
                    {
                        selectNode = FindNodeByDropObject(busStatisticRoot.Nodes, selection);
                    }

                    if (selectNode == null)
                    {
                        selectNode = busStatisticRoot;
                    }
                }
            }
            // Search in System.Signal-Tree
            else if (selection.ObjectType == SymbolItemType.SysSignal)
            {
                if (mTreeView.Nodes.Count > 1)
                {
                    // System signals are looked up only under the second root and likewise fall
                    // back to that root.
                    SysSignalNode sysSignalRoot = mTreeView.Nodes[1] as SysSignalNode;
                    if (sysSignalRoot != null)
                    {
                        selectNode = FindNodeByDropObject(sysSignalRoot.Nodes, selection);
                    }

                    if (selectNode == null)
                    {
                        selectNode = sysSignalRoot;
                    }
                }
            }
            else
            {
                selectNode = FindNodeByDropObject(mTreeView.Nodes, selection);
            }

            if (selectNode != null)
            {
                mTreeView.SelectedNode = selectNode;
                selectNode.Expand();
            }

            // If selection is not allowed, keep selected node in mind
            if (allowSelectionChange == false)
            {
                // May record null when nothing was found, which blocks every selection and
                // expansion while locked.
                mFixSelection = selectNode;
            }
        }


        /// <summary>
        /// Signal objects always yield their ObjectID as text, whatever type is asked for;
        /// parameters lose their array index suffix, and unlisted types fall back to Name. A null
        /// object gives the empty string.
        /// </summary>
        private string GetValue(IMostDropObject dropObject, FCatNodeType valueType)
        {
            if (dropObject == null)
            {
                return string.Empty;
            }

            if ((dropObject.ObjectType == SymbolItemType.BusStatisticSignal) ||
                (dropObject.ObjectType == SymbolItemType.SysSignal))
            {
                return dropObject.ObjectID.ToString();
            }

            switch (valueType)
            {
                case FCatNodeType.FCat:   return dropObject.FCat;
                case FCatNodeType.FBlock: return dropObject.FBlock;
                case FCatNodeType.Instance: return dropObject.Instance;
                case FCatNodeType.Function: return dropObject.Function;
                case FCatNodeType.OpType: return dropObject.OpType;
                case FCatNodeType.Parameter: return ArrayIndexDialog.GetNameWithoutArrayIndex(dropObject.Param);
                default: return dropObject.Name;
            }
        }



        /// <summary>
        /// Raises SelectionChanged itself, with this control as sender, after the selection is set
        /// to null.
        /// </summary>
        public void ClearSelection()
        {
            BeginTreeViewUpdate(false);
            mTreeView.SelectedNode = null;
            EndTreeViewUpdate();
            // Update event handlers
            Fire_SelectionChanged(this, EventArgs.Empty);
        }

        private TreeNode FindNodeByFullPath(string fullPath)
        {
            // Splitting on a capturing group keeps the separators in the result, e.g. "A::B::C"
            // gives A, ::, B, ::, C, so the loop reads every second entry.
            Regex regex = new Regex("(::)");
            string[] texts = regex.Split(fullPath);
            TreeNodeCollection nodes = mTreeView.Nodes;
            TreeNode foundNode = null;

            for (int i = 0; i < texts.Length; i++, i++)
            {
                TreeNode[] matchingNodes = nodes.Find(texts[i], false);
                if (matchingNodes.Length <= 0)
                {
                    // Stops at the first missing segment and returns the deepest node found so
                    // far, or null if even the first segment is missing.
                    break;
                }
                // With several nodes of the same key, the first one found is used.
                foundNode = matchingNodes[0];
                nodes = foundNode.Nodes;
            }
            return foundNode;
        }

        // Event handlers
        private void Fire_SelectionChanged(Object sender, EventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(sender, e);
            }
        }

        private void Fire_ItemDoubleClicked(Object sender, MouseEventArgs e)
        {
            if (ItemDoubleClicked != null)
            {
                ItemDoubleClicked(sender, e);
            }
        }


        //Check if node is affected by expanding/collapsing child
        bool IsOnPathOf(TreeNode nodeToCheck, TreeNode pathNode)
        {
            if ((nodeToCheck == null) || (pathNode == null))
            {
                return false;
            }
            return pathNode.FullPath.StartsWith(nodeToCheck.FullPath);
        }


        //Get true node bounds, because no API function exists to calc OwnerDrawText node
        private Rectangle NodeBounds(TreeNode node)
        {
            Rectangle result = node.Bounds;

            FCatNode fCatNode = node as FCatNode;
            if (fCatNode != null)
            {
                result.Width = TextRenderer.MeasureText(fCatNode.DisplayText, mTreeView.Font, node.Bounds.Size, TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine).Width;
            }

            return result;
        }


        /// <summary>
        /// Can be nested; only the first open call suspends tree painting, and the wait cursor is
        /// optional per call.
        /// </summary>
        public void BeginTreeViewUpdate(bool setWaitCursor = true)
        {
            if (setWaitCursor == true)
            {
                this.UseWaitCursor = true;
            }

            if (mUpdateCnt == 0)
            {
                mTreeView.BeginUpdate();
            }
            mUpdateCnt++;
        }


        public void EndTreeViewUpdate()
        {
            // Extra End calls never push the counter below zero.
            if (mUpdateCnt > 0)
            {
                mUpdateCnt--;
            }

            // The wait cursor is cleared only when the outermost bracket closes; e.g. Begin(true),
            // Begin(false), End leaves painting suspended, and the next End resumes it.
            if (mUpdateCnt == 0)
            {
                mTreeView.EndUpdate();
                this.UseWaitCursor = false;
            }
        }


        public string GetSelectedFCatPath()
        {
            // Empty string when nothing is selected or the selection is not an FCatNode.
            FCatNode node = mTreeView.SelectedNode as FCatNode;
            if (node != null)
            {
                return node.FCatPath;
            }

            return string.Empty;
        }
#endregion //Methods


        #region ControlDevelopStuff
        // Workaround for .NET bug with Windows XP theme:
        // Exception is thrown sometimes in System.Windows.Forms.TreeNode.IsNodeVisible(node).
        internal class MyTreeView : TreeView
        {
            /// <summary>
            /// Every exception from default message handling is swallowed, so a failing message is
            /// dropped without reaching the application.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                try
                {
                    base.WndProc(ref m);
                }
                catch
                {
                }
            }
        }



        // Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // OnDispose runs before the designer components and the base control are disposed, so
            // ClearTree still has a live tree view.
            OnDispose(disposing);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// Required method for Designer  support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FCatTreeViewControl));
            this.mContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mTreeView = new FCatTreeViewControl.MyTreeView();
            this.backgroundWorkerSearch = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            //
            // contextMenuStrip
            //
            this.mContextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.mContextMenuStrip, "mContextMenuStrip");
            this.mContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip_Opening);
            //
            // toolTip
            //
            this.mToolTip.AutomaticDelay = 2000;
            //
            // treeView
            //
            this.mTreeView.AllowDrop = true;
            this.mTreeView.ContextMenuStrip = this.mContextMenuStrip;
            this.mTreeView.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.mTreeView, "mTreeView");
            this.mTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.mTreeView.HideSelection = false;
            this.mTreeView.Name = "mTreeView";
            this.mTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeView_BeforeCollapse);
            this.mTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeView_BeforeExpand);
            this.mTreeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.TreeView_DrawNode);
            this.mTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.TreeView_ItemDrag);
            this.mTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeView_BeforeSelect);
            this.mTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView_AfterSelect);
            this.mTreeView.VisibleChanged += new System.EventHandler(this.TreeView_VisibleChanged);
            this.mTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeView_KeyDown);
            this.mTreeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TreeView_MouseDoubleClick);
            this.mTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeView_MouseDown);
            this.mTreeView.MouseLeave += new System.EventHandler(this.TreeView_MouseLeave);
            this.mTreeView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TreeView_MouseMove);
            //
            // backgroundWorkerSearch
            //
            this.backgroundWorkerSearch.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerSearch_DoWork);
            this.backgroundWorkerSearch.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerSearch_RunWorkerCompleted);
            //
            // FCatTreeViewControl
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTreeView);
            this.Name = "FCatTreeViewControl";
            this.ResumeLayout(false);

        }



        // Members
        System.Windows.Forms.ContextMenuStrip mContextMenuStrip;
        /// <summary>
        /// Its Tag doubles as the record of which node's tip is showing.
        /// </summary>
        System.Windows.Forms.ToolTip mToolTip;
        MyTreeView mTreeView;
        /// <summary>
        /// Runs the F3 searches; DoWork and RunWorkerCompleted are wired in InitializeComponent,
        /// and cancellation support is switched on before each start.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerSearch;

        private System.ComponentModel.IContainer components;
        #endregion // *** Control Development Stuff
    }
}
