/*
 * Represents a function node in the catalog tree and builds its child Operation nodes from the
 * wrapped IFCatNode. Children come from NodeImpl.SubNodeList, and each is tagged with its position
 * there. While ShowAllParameters is off, every operation whose NodeId is not 12 is parked in a
 * private list instead of Nodes. Rebuild then moves operations between that list and Nodes as the
 * setting changes. The other members supply label, description, icon and sort menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Collections;

namespace Vector.MOST.FCatExplorer
{
    class Function : FCatNode
    {
        #region private members
        /// <summary>
        /// Operations created but kept out of Nodes while ShowAllParameters is off; Rebuild adds
        /// them back once it is on.
        /// </summary>
        private readonly List<Operation> mHiddenOperations;
        #endregion

        #region constructor
        public Function(IFCatNode node, DisplayMode displayMode, EnumSessionClient sessionClient)
            : base(node, displayMode, sessionClient)
        {
            mHiddenOperations = new List<Operation>();
        }
        #endregion
        
        #region IFCatNode overrides
        public override void CreateSubNodes(bool createAll)
        {
            // Returns early when HasSubNodes2Create is false; otherwise the current children are
            // discarded and recreated.
            if (!HasSubNodes2Create) return;

            Nodes.Clear();
            int idx = 0;

            IEnumerator e = NodeImpl.SubNodeList;
            while (e != null && e.MoveNext())
            {
                IFCatNode subNode = e.Current as IFCatNode;
                if (subNode != null)
                {
                    // InsertionIndex counts only IFCatNode entries, so the first, second and third
                    // operation get 0, 1 and 2 even if other objects sit in the list.
                    Operation op = new Operation(subNode, this.DisplayMode, this.SessionClient) { InsertionIndex = idx++ };
                    // With createAll the subtree below each operation is built immediately,
                    // recursively through Operation.CreateSubNodes.
                    if (createAll)
                    {
                        op.CreateSubNodes(createAll);
                    }
                    // With ShowAllParameters off only operations with NodeId 12 reach the tree;
                    // all others go to the hidden list and get no tooltip yet.
                    if (!ShowAllParameters && op.NodeId != 12)
                    {
                        mHiddenOperations.Add(op);
                    }
                    else
                    {
                        Nodes.Add(op);
                        op.BuildToolTipText();
                    }
                }
            }
        }

        public override void Rebuild()
        {
            // Taken before the loop: if operations are already hidden, the visible ones were
            // filtered earlier and are not collected again.
            bool rebuildList = mHiddenOperations.Count > 0;

            foreach (Operation op in Nodes.OfType<Operation>())
            {
                op.Rebuild();
                if (!rebuildList && !ShowAllParameters && op.NodeId != 12)
                {
                    mHiddenOperations.Add(op);
                }
            }
            // Hidden operations are appended to Nodes when ShowAllParameters is on; otherwise each
            // is removed, which also takes out those just collected above.
            foreach (Operation op in mHiddenOperations)
            {
                if (ShowAllParameters)
                {
                    Nodes.Add(op);
                    op.BuildToolTipText();
                }
                else
                {
                    Nodes.Remove(op);
                }
            }
            if (ShowAllParameters)
            {
                // Emptied once everything is back in the tree, so a later Rebuild with the filter
                // on collects afresh.
                mHiddenOperations.Clear();
            }
        }

        public override string DisplayText
        {
            get
            {
                // X3 pads the id to three hex digits, e.g. NodeId 42 gives "02A: " before the
                // name.
                return ShowIds ? String.Format("{0,3:X3}: {1}", NodeId, NodeName) : NodeName;
            }
        }

        public override String Description
        {
            get
            {
                int functionType = 0;
                int functionClass = 0;
                NodeImpl.GetAttrInt(FCatAttr.FCat_Function_Type, ref functionType);
                NodeImpl.GetAttrInt(FCatAttr.FCat_Function_SenderClass, ref functionClass);

                // Resource keys are built from the attribute values: type 3 looks up
                // "functionType_3", class 1 looks up "functionClass_01" (two hex digits).
                string str = String.Format("{0}: {1}\r\n{2}: {3}\r\n\r\n", FCatNode.ResourceManager.GetString("functionType"), FCatNode.ResourceManager.GetString(String.Format("functionType_{0}", functionType)), FCatNode.ResourceManager.GetString("functionClass"), FCatNode.ResourceManager.GetString(String.Format("functionClass_{0:X2}", functionClass)));
                // Tabs are stripped from the catalog text and trailing line breaks cut, so the
                // description ends without an empty line.
                return (str + NodeDescription.Replace("\t", "")).TrimEnd(new char[] { '\r', '\n' });
            }
        }
        #endregion

        protected override int Image
        {
            get
            {
                return !IsMethod ? sPropertyImageIndex : sMethodImageIndex;
            }
        }

        protected override bool CreateCustomMenu(ContextMenuStrip menuStrip)
        {
            CreateSortMenuItems(menuStrip, sortOpTypesAlphabetically, sortOpTypesByID);
            return true;
        }
    }
}
