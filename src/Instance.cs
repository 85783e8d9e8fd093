/*
 * Represents one instance of a function block in the catalog tree, with one Function child per sub
 * node of the wrapped catalog node. Its label shows the instance id in hex, and its description is
 * borrowed from the parent node. MessageName joins the block name read from the catalog with the
 * instance id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Vector.MOST.FCatExplorer
{
    class Instance : FCatNode
    {
        #region Properties
        public string FBlockName
        {
            get
            {
                string name = String.Empty;
                NodeImpl.GetAttrString(FCatAttr.FCat_FBlock_Name, ref name);
                return name;
            }
        }
        #endregion

        #region constructor
        public Instance(IFCatNode node, DisplayMode displayMode, EnumSessionClient sessionClient)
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
                    // Each child is a Function numbered by its position among the IFCatNode
                    // entries.
                    Function node = new Function(subNode, this.DisplayMode, SessionClient) { InsertionIndex = idx++ };

                    if (createAll)
                    {
                        node.CreateSubNodes(createAll);
                    }

                    Nodes.Add(node);
                }
            }
        }

        public override void Rebuild()
        {
            // Every child must be a Function, since the foreach casts each node and would throw on
            // any other type. Children are rebuilt, then cleared and re-added in the same order.
            Function[] nodes = new Function[Nodes.Count];

            int i = 0;
            foreach (Function node in Nodes)
            {
                node.Rebuild();
                nodes[i] = node;
                ++i;
            }
            Nodes.Clear();
            Nodes.AddRange(nodes);
        }

        public override string DisplayText
        {
            // Two hex digits, e.g. NodeId 5 shows as "Instance: 05".
            get { return String.Format("Instance: {0,2:X2}", NodeId); }
        }

        public override String Description
        {
            get
            {
                FCatNode parent = Parent as FCatNode;
                return parent != null ? parent.Description : String.Empty;
            }
        }
        #endregion

        protected override int Image
        {
            get
            {
                return sFBlockImageIndex;
            }
        }

        public override string MessageName
        {
            get
            {
                string messageName = FBlockName;
                // Instance id 0 is written as "ff", e.g. block "Amp" gives "Amp.ff", while id 3
                // gives "Amp.03"; "ff" is also the default SetInstance in MostDropObjectFCatElem
                // puts into stream names.
                if (NodeId == 0)
                {
                    messageName += ".ff";
                }
                else
                {
                    messageName += String.Format(".{0,2:X2}", NodeId);
                }
                return messageName;
            }
        }
    }
}
