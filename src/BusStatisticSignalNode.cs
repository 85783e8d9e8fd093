using Vector.CANalyzer;
using Vector.CANalyzer.BasicTypes;
using Vector.CANalyzer.DataExchange;
using System.Windows.Forms;

namespace Vector.MOST.FCatExplorer
{
    // Token: 0x0200002A RID: 42
    internal partial class BusStatisticSignalNode : TreeNode, IDragable
    {
        // Token: 0x0400019D RID: 413
        private const string cPrefix = "_Statistics::MOST1::";

        // Token: 0x0400019E RID: 414
        private readonly BusStatisticSignalNode.BusStatisticSignalType mType;

        // Token: 0x0400019F RID: 415
        private static readonly int sRootImageIndex = -1;

        // Token: 0x040001A0 RID: 416
        private static readonly int sSignalImageIndex = -1;

        // Token: 0x040001A7 RID: 423
        private SymbolSelectionItem mSymbolSelectionItem;

        // Token: 0x060001DC RID: 476 RVA: 0x00013A62 File Offset: 0x00011C62
        public static BusStatisticSignalNode CreateRoot()
        {
            // This is the only public way in. The root constructor builds all signal children, and
            // children add no nodes of their own.
            return new BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType.Root);
        }

        // Token: 0x060001DD RID: 477 RVA: 0x00013A6C File Offset: 0x00011C6C
        private BusStatisticSignalNode(BusStatisticSignalNode.BusStatisticSignalType type)
        {
            // Resource keys are the enum member name plus "Name", "Unit" or "Description".
            // Renaming a member breaks its lookup.
            mType = type;
            // For Frames this is "FramesName" + " " + "FramesUnit", giving "Frames []". A key not
            // found yields null, which the concatenation treats as empty.
            Text = SignalName + " " + ResourceManager.GetString(Type + "Unit");
            ToolTipText = ResourceManager.GetString(Type + "Description");
            if (Type == BusStatisticSignalNode.BusStatisticSignalType.Root)
            {
                ImageIndex = sRootImageIndex;
                SelectedImageIndex = sRootImageIndex;
                // Children appear in this order. Every member except Root is added once.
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
            // sSignalImageIndex is already set here, because the static constructor runs before
            // any instance is built.
            ImageIndex = sSignalImageIndex;
            SelectedImageIndex = sSignalImageIndex;
        }

        // Token: 0x060001DE RID: 478 RVA: 0x00013B94 File Offset: 0x00011D94
        public static bool IsBusStatisticSignal(int objectType, int objectId)
        {
            // Only objectType 6 qualifies. Any other type returns false before the id is checked.
            if (objectType != 6)
            {
                return false;
            }
            return IsStatisticSignalId(objectId);
        }

        // Token: 0x060001DF RID: 479 RVA: 0x00013C30 File Offset: 0x00011E30
        public static bool IsStatisticSystemVariable(int objectType, int objectId)
        {
            // Only objectType 9 qualifies. This uses the same id set as bus statistic signals.
            if (objectType != 9)
            {
                return false;
            }
            return IsStatisticSignalId(objectId);
        }

        /// <summary>
        /// The cast accepts any int. Ids outside the enum and Root (18) fall to default and give
        /// false. A new signal member must be added here as well.
        /// </summary>
        private static bool IsStatisticSignalId(int objectId)
        {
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

        // Token: 0x170000A1 RID: 161
        // (get) Token: 0x060001E2 RID: 482 RVA: 0x00013E0E File Offset: 0x0001200E
        public BusStatisticSignalNode.BusStatisticSignalType Type
        {
            get
            {
                return mType;
            }
        }

        /// <summary>
        /// The id is the enum position: Frames is 0 and EthernetPacketsTotal is 17. Reordering the
        /// enum changes every id handed out in drag data.
        /// </summary>
        public int Id
        {
            get
            {
                return (int)Type;
            }
        }

        // Token: 0x170000A2 RID: 162
        // (get) Token: 0x060001E4 RID: 484 RVA: 0x00013E18 File Offset: 0x00012018
        public string SignalName
        {
            get
            {
                // For AMSDuration the key is "AMSDurationName".
                return ResourceManager.GetString(Type + "Name");
            }
        }

        // Token: 0x060001E5 RID: 485 RVA: 0x00013E3D File Offset: 0x0001203D
        public int Compare(BusStatisticSignalNode other)
        {
            // A node without a parent sorts before any other node. Otherwise the display texts are
            // compared using the current culture.
            if (Parent == null)
            {
                return -1;
            }
            return Text.CompareTo(other.Text);
        }

        // Token: 0x060001EC RID: 492 RVA: 0x00013E78 File Offset: 0x00012078
        static BusStatisticSignalNode()
        {
            // The -1 field initializers run before this body. Each icon is registered once per
            // AppDomain, before the first node is constructed.
            BusStatisticSignalNode.sRootImageIndex = IconService.Singleton.AddIcon(BusStatisticSignalNode.BusStatisticSignalsRootImg);
            BusStatisticSignalNode.sSignalImageIndex = IconService.Singleton.AddIcon(BusStatisticSignalNode.SystemVariableImg);
        }

        // Token: 0x020000B8 RID: 184
        public enum BusStatisticSignalType
        {
            // Token: 0x0400042E RID: 1070
            Frames,
            // Token: 0x0400042F RID: 1071
            FramesTotal,
            // Token: 0x04000430 RID: 1072
            LightLock,
            // Token: 0x04000431 RID: 1073
            LightLockTotal,
            // Token: 0x04000432 RID: 1074
            Packets,
            // Token: 0x04000433 RID: 1075
            PacketsTotal,
            // Token: 0x04000434 RID: 1076
            CodingErrors,
            // Token: 0x04000435 RID: 1077
            CodingErrorsTotal,
            // Token: 0x04000436 RID: 1078
            Frequency,
            // Token: 0x04000437 RID: 1079
            State,
            // Token: 0x04000438 RID: 1080
            AMSMessages,
            // Token: 0x04000439 RID: 1081
            AMSMessagesTotal,
            // Token: 0x0400043A RID: 1082
            AMSTelegrams,
            // Token: 0x0400043B RID: 1083
            AMSDuration,
            // Token: 0x0400043C RID: 1084
            AMSRxError,
            // Token: 0x0400043D RID: 1085
            AMSTxError,
            // Token: 0x0400043E RID: 1086
            EthernetPackets,
            // Token: 0x0400043F RID: 1087
            EthernetPacketsTotal,
            // Token: 0x04000440 RID: 1088
            Root
        }
    }
}
