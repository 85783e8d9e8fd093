/*
 * Represents an operation of a function in the catalog tree, with Parameter children created from
 * the wrapped catalog node. DisplaySubNodes is true only when there are sub nodes and DisplayMode
 * has the Signals flag. The label prints the id in unpadded hex, the description is the parent's,
 * and the icon tells request from response.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Vector.MOST.FCatExplorer
{
    class Operation : FCatNode
    {

        #region constructor
        public Operation(IFCatNode node, DisplayMode displayMode, EnumSessionClient sessionClient)
            : base(node, displayMode, sessionClient)
        {
        }
        #endregion

        #region IFCatNode overrides
        public override void CreateSubNodes(bool createAll)
        {
            if (!HasSubNodes2Create) return;
            Nodes.Clear();
            int idx = 0;
            System.Collections.IEnumerator e = NodeImpl.SubNodeList;
            while (e != null && e.MoveNext())
            {
                IFCatNode subNode = e.Current as IFCatNode;
                if (subNode != null)
                {
                    // Children are numbered 0, 1, 2 by position among IFCatNode entries; with
                    // createAll each parameter builds its own nested parameters.
                    FCatNode param = new Parameter(subNode, this.DisplayMode, SessionClient);
                    param.InsertionIndex = idx++;
                    if (createAll)
                    {
                        param.CreateSubNodes(createAll);
                    }
                    Nodes.Add(param); 
                }
            }
        }

        public override bool DisplaySubNodes
        {
            get
            {
                return HasSubNodes && DisplayMode.HasFlag(DisplayMode.Signals);
            }
        }

        public override string DisplayText
        {
            get
            {
                // {0:X} has no padding, so NodeId 12 shows as "C: " and 0x200 as "200: ".
                return ShowIds ? String.Format("{0:X}: {1}", NodeId, NodeName) : NodeName;
            }
        }

        public override String Description
        {
            get
            {
                FCatNode parent = Parent as FCatNode;
                // An empty string when the parent is not an FCatNode.
                return parent != null ? parent.Description : String.Empty;
            }
        }
        #endregion

        protected override int Image
        {
            get
            {
                return IsRequest ? sRequestImageIndex : sResponseImageIndex;
            }
        }
    }
}
