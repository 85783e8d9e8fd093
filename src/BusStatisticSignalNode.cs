/*
 * Builds a tree of MOST bus statistic signals under one root node. CreateRoot makes the root, and
 * its constructor adds one child for every enum member except Root. The captions, tooltips and
 * names of all nodes come from resource keys formed by joining the enum member's name with "Name",
 * "Unit" or "Description". The static constructor registers both icons once, and the instance
 * constructor then takes the stored indices. Static helpers check whether an object type and id
 * pair refers to one of these signals.
 */
using Vector.CANalyzer;
using Vector.CANalyzer.BasicTypes;
using Vector.CANalyzer.DataExchange;
using System.Windows.Forms;

namespace Vector.MOST.FCatExplorer
{
    internal partial class BusStatisticSignalNode : TreeNode, IDragable
    {
        /// <summary>
        /// Put in front of SignalName to form the database name of the drag item.
        /// </summary>
        private const string cPrefix = "_Statistics::MOST1::";

        private readonly BusStatisticSignalNode.BusStatisticSignalType mType;

        /// <summary>
        /// Starts at -1; the static constructor replaces it with the index returned when the icon
        /// is registered.
        /// </summary>
        private static readonly int sRootImageIndex = -1;

        private static readonly int sSignalImageIndex = -1;

        private SymbolSelectionItem mSymbolSelectionItem;

        public static BusStatisticSignalNode CreateRoot()
        {
            return new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.Root);
        }

        private BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType type)
        {
            mType = type;
            // For AMSDuration this reads the keys "AMSDurationName" and "AMSDurationUnit", giving
            // "AMSDuration [%]".
            Text = SignalName + " " + ResourceManager.GetString(Type + "Unit");
            ToolTipText = ResourceManager.GetString(Type + "Description");
            if (Type == BusStatisticSignalNode.BusStatisticSignalType.Root)
            {
                ImageIndex = sRootImageIndex;
                SelectedImageIndex = sRootImageIndex;
                // The root adds 18 children, one for each enum member other than Root. Each child
                // is built by this same constructor and goes down the signal-image path below.
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.AMSDuration));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.AMSMessages));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.AMSMessagesTotal));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.AMSRxError));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.AMSTelegrams));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.AMSTxError));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.CodingErrors));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.CodingErrorsTotal));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.Frames));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.FramesTotal));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.Frequency));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.LightLock));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.LightLockTotal));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.Packets));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.PacketsTotal));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.State));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.EthernetPacketsTotal));
                Nodes.Add(new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.EthernetPackets));
                return;
            }
            ImageIndex = sSignalImageIndex;
            SelectedImageIndex = sSignalImageIndex;
        }

        public static bool IsBusStatisticSignal(int objectType, int objectId)
        {
            // Only bus statistic signals qualify. Any other type returns false before the id is
            // checked.
            if (objectType != (int)SymbolItemType.BusStatisticSignal)
            {
                return false;
            }
            return IsStatisticSignalId(objectId);
        }

        public static bool IsStatisticSystemVariable(int objectType, int objectId)
        {
            // Only statistic system variables qualify. This uses the same id set as bus statistic
            // signals.
            if (objectType != (int)SymbolItemType.STAT_SYSVAR)
            {
                return false;
            }
            return IsStatisticSignalId(objectId);
        }

        private static bool IsStatisticSignalId(int objectId)
        {
            // The enum numbers its members from 0, so ids 0 (Frames) through 17
            // (EthernetPacketsTotal) are accepted. 18 (Root) and any other value fall to the
            // default and give false.
            switch ((BusStatisticSignalNode.BusStatisticSignalType)objectId)
            {
                case BusStatisticSignalNode.BusStatisticSignalType.Frames:
                case BusStatisticSignalNode.BusStatisticSignalType.FramesTotal:
                case BusStatisticSignalNode.BusStatisticSignalType.LightLock:
                case BusStatisticSignalNode.BusStatisticSignalType.LightLockTotal:
                case BusStatisticSignalNode.BusStatisticSignalType.Packets:
                case BusStatisticSignalNode.BusStatisticSignalType.PacketsTotal:
                case BusStatisticSignalNode.BusStatisticSignalType.CodingErrors:
                case BusStatisticSignalNode.BusStatisticSignalType.CodingErrorsTotal:
                case BusStatisticSignalNode.BusStatisticSignalType.Frequency:
                case BusStatisticSignalNode.BusStatisticSignalType.State:
                case BusStatisticSignalNode.BusStatisticSignalType.AMSMessages:
                case BusStatisticSignalNode.BusStatisticSignalType.AMSMessagesTotal:
                case BusStatisticSignalNode.BusStatisticSignalType.AMSTelegrams:
                case BusStatisticSignalNode.BusStatisticSignalType.AMSDuration:
                case BusStatisticSignalNode.BusStatisticSignalType.AMSRxError:
                case BusStatisticSignalNode.BusStatisticSignalType.AMSTxError:
                case BusStatisticSignalNode.BusStatisticSignalType.EthernetPackets:
                case BusStatisticSignalNode.BusStatisticSignalType.EthernetPacketsTotal:
                    return true;
                default:
                    return false;
            }
        }

        public BusStatisticSignalNode.BusStatisticSignalType Type
        {
            get
            {
                return mType;
            }
        }

        public int Id
        {
            get
            {
                // The id is the enum value, so for example Frames has id 0 and State has id 9.
                return (int)Type;
            }
        }

        public string SignalName
        {
            get
            {
                return ResourceManager.GetString(Type + "Name");
            }
        }

        public int Compare(BusStatisticSignalNode other)
        {
            // A node without a parent (the root) always sorts first, whatever the other node is.
            // Other nodes compare by their caption text.
            if (Parent == null)
            {
                return -1;
            }
            return Text.CompareTo(other.Text);
        }

        static BusStatisticSignalNode()
        {
            // Each icon is registered once for the type, and every node then shares the returned
            // index.
            BusStatisticSignalNode.sRootImageIndex = IconService.Singleton.AddIcon(BusStatisticSignalNode.BusStatisticSignalsRootImg);
            BusStatisticSignalNode.sSignalImageIndex = IconService.Singleton.AddIcon(BusStatisticSignalNode.SystemVariableImg);
        }

        /// <summary>
        /// The order matters: each member's numeric value is the node's Id and the symbol item's
        /// ID.
        /// </summary>
        public enum BusStatisticSignalType
        {
            Frames,
            FramesTotal,
            LightLock,
            LightLockTotal,
            Packets,
            PacketsTotal,
            CodingErrors,
            CodingErrorsTotal,
            Frequency,
            State,
            AMSMessages,
            AMSMessagesTotal,
            AMSTelegrams,
            AMSDuration,
            AMSRxError,
            AMSTxError,
            EthernetPackets,
            EthernetPacketsTotal,
            Root
        }
    }
}
