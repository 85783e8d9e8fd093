/*
 * Orders explorer tree nodes. Nodes of the same kind compare through their own Compare method.
 * Across kinds, bus statistic signal nodes come before system signal nodes, which come before FCat
 * nodes.
 */
using System.Collections;
using System.Windows.Forms;

namespace Vector.MOST.FCatExplorer
{
	internal class FCatNodeSorter : IComparer
	{
		#region IComparer Members

		public int Compare(object objA, object objB)
		{
			TreeNode NodeA = objA as TreeNode;
			TreeNode NodeB = objB as TreeNode;
			// Any argument that is not a TreeNode counts as greater than the other.
			if (NodeA == null || NodeB == null)
			{
				return 1;
			}
			// Same-kind checks run in this order, so a node that matches more than one type uses
			// the first matching comparison.
			if (NodeA is FCat && NodeB is FCat)
			{
				FCat FCatNodeX = NodeA as FCat;
				FCat FCatNodeY = NodeB as FCat;
				return FCatNodeX.Compare(FCatNodeY);
			}
			if (NodeA is FCatNode && NodeB is FCatNode)
			{
				FCatNode FCatNodeX = NodeA as FCatNode;
				FCatNode FCatNodeY = NodeB as FCatNode;
				return FCatNodeX.Compare(FCatNodeY);
			}
			if (NodeA is SysSignalNode && NodeB is SysSignalNode)
			{
				SysSignalNode FCatNodeX = NodeA as SysSignalNode;
				SysSignalNode FCatNodeY = NodeB as SysSignalNode;
				return FCatNodeX.Compare(FCatNodeY);
			}
			if (NodeA is BusStatisticSignalNode && NodeB is BusStatisticSignalNode)
			{
				BusStatisticSignalNode FCatNodeX = NodeA as BusStatisticSignalNode;
				BusStatisticSignalNode FCatNodeY = NodeB as BusStatisticSignalNode;
				return FCatNodeX.Compare(FCatNodeY);
			}
			// Only these three mixed pairings return -1, and the reverse orders fall through to 1.
			// For example, SysSignalNode against BusStatisticSignalNode gives 1, which still
			// places the bus statistic node first.
			if (NodeA is BusStatisticSignalNode && NodeB is SysSignalNode)
			{
				// BusStatisticSignalNode goes before SysSignalNode
				return -1;
			}
			if (NodeA is SysSignalNode && NodeB is FCatNode)
			{
				// SysSignalNode goes before FCatNode
				return -1;
			}
			if (NodeA is BusStatisticSignalNode && NodeB is FCatNode)
			{
				// BusStatisticSignalNode goes before FCatNode
				return -1;
			}
			// Mixed pairs not listed above, such as FCat against FCatNode, give 1 whichever side
			// each node is on.
			return 1;
		}

		#endregion
	}
}
