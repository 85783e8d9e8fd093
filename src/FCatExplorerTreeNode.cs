using System;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using Vector.CANalyzer;
using Vector.CANalyzer.BasicTypes;
using Vector.CANalyzer.DataExchange;
using Vector.MOST.FCatExplorer.Properties;

namespace Vector.MOST.FCatExplorer
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal abstract class FCatNode : TreeNode, IContextMenuProvider, IDragable
    {
        #region constants
        protected const string cIntValueStringFormat = ", {0}: {1}";
        protected const string cIntValueDefaultReplacement = "-";
        protected const string cValueRangeStringFormat = "{0} - {1}";
        protected const string cWildcard = "*";
        #endregion

        #region private data
        /// <summary>
        /// indicates the FCat explorer instance, which was used to create a specific node
        /// </summary>
        protected readonly EnumSessionClient SessionClient;
        #endregion

        #region protected static data
        protected static int sFCatImageIndex = -1;
        protected static int sFBlockImageIndex = -1;
        protected static int sMethodImageIndex = -1;
        protected static int sPropertyImageIndex = -1;
        protected static int sRequestImageIndex = -1;
        protected static int sResponseImageIndex = -1;
        protected static int sParamImageIndex = -1;
        protected static int sSignalImageIndex = -1;
        protected static int sDescriptionParameterImageIndex = -1;
        #endregion

        #region static constructor
        static FCatNode()
        {
            DragParamsOnly = false;
            sFCatImageIndex = IconService.Singleton.AddIcon(FCatImg);
            sFBlockImageIndex = IconService.Singleton.AddIcon(FBlockImg);
            sMethodImageIndex = IconService.Singleton.AddIcon(MethodImg);
            sPropertyImageIndex = IconService.Singleton.AddIcon(PropertyImg);
            sRequestImageIndex = IconService.Singleton.AddIcon(RequestImg);
            sResponseImageIndex = IconService.Singleton.AddIcon(ResponseImg);
            sDescriptionParameterImageIndex = IconService.Singleton.AddIcon(DescriptionParameterImg);
            sParamImageIndex = IconService.Singleton.AddIcon(ParameterImg);
            sSignalImageIndex = IconService.Singleton.AddIcon(SignalImg);
        }
        #endregion
        
        #region constructor
        protected FCatNode(IFCatNode node, DisplayMode displayMode, EnumSessionClient sessionClient)
        {
            NodeImpl = node;
            DisplayMode = displayMode;
            SessionClient = sessionClient;

            IsEnabled = !IsDescriptionParam || HasSubNodes;

            if (DisplaySubNodes)
            {
                Nodes.Add("*");
            }

            Text = DisplayText;
            Name = Text;
            ImageIndex = Image;
            SelectedImageIndex = Image;
            SortSubNodesByName = false;
            this.InsertionIndex = -1;

            this.BuildToolTipText();
        }
        #endregion
        private FCatExplorerSessionState SessionState
        {
            get { return FCatExplorerSessionManager.Instance.GetState(this.SessionClient); }
        }

        protected IFCatNode NodeImpl { get; private set; }

        #region properties concerning subnodes
        public abstract void CreateSubNodes(bool createAll);
        public abstract string DisplayText { get; }
        protected abstract int Image { get; }
        public bool HasSubNodes2Create
        {
            get { return Nodes.Count > 0 && Nodes[0].Text == cWildcard && HasSubNodes; }
        }
        public virtual void Rebuild()
        {
            foreach (FCatNode node in Nodes.OfType<FCatNode>())
            {
                node.Rebuild();
            }
        }

        protected DisplayMode DisplayMode { get; private set; }

        public virtual bool DisplaySubNodes
        {
            get { return HasSubNodes; }
        }

        public bool SortSubNodesByName { get; set; }

        public int Compare(FCatNode other)
        {
            var parent = Parent as FCatNode;
            if (parent == null)
                return -1;

            return (parent.SortSubNodesByName) ? NodeName.CompareTo(other.NodeName) : NodeId.CompareTo(other.NodeId);
        }
        #endregion

        #region session state cached attributes
        protected bool ShowIds
        {
            get { return SessionState.ShowIds; }
        }
        protected bool ShowAllParameters
        {
            get { return SessionState.ShowAllParameters; }
        }
        protected bool ShowInstances
        {
            get { return SessionState.ShowInstances; }
        }
        #endregion

        #region implementation delegation
        public bool HasSubNodes
        {
            get { return NodeImpl.HasSubNodes; }
        }
        public IEnumerator SubNodeList
        {
            get { return NodeImpl.SubNodeList; }
        }
        public IEnumerator EnumList
        {
            get { return NodeImpl.EnumList; }
        }
        public virtual FCatNodeType NodeType
        {
            get { return NodeImpl.NodeType; }
        }
        public string NodeName
        {
            get { return NodeImpl.NodeName; }
        }
        public int NodeId
        {
            get
            {
                //override for descriptor parameters
                if (NodeType == FCatNodeType.FuncDescParam)
                {
                    return this.InsertionIndex;
                }

                return NodeImpl.NodeId;
            }
        }
        public string NodeDescription
        {
            get { return NodeImpl.NodeDescription; }
        }
        public string NodeFCatPath
        {
            get { return NodeImpl.NodeFCatPath; }
        }
        public bool ParamNodeHasSelector
        {
            get { return NodeImpl.ParamNodeHasSelector; }
        }
        public string SymID
        {
            get { return NodeImpl.SymID; }
        }
        public bool IsMethod
        {
            get { return NodeImpl.IsMethod; }
        }
        public bool IsSignal
        {
            get { return NodeImpl.IsSignal; }
        }
        public bool IsRequest
        {
            get { return NodeImpl.IsRequest; }
        }
        public bool IsDescriptionParam
        {
            get { return NodeImpl.IsDescriptionParam; }
        }
        public bool IsValid
        {
            get { return NodeImpl.IsValid(); }
        }
        #endregion

        #region ToolTipTexts
        /// <summary>
        /// Build string for the ToolTip
        /// </summary>
        internal void BuildToolTipText()
        {
            ToolTipText = WordWrap(Description, NodeFont ?? Control.DefaultFont);
        }
        #endregion

        public virtual string MessageName
        {
            get
            {
                string msgName = "";
                FCatNode parentNode = Parent as FCatNode;
                if (parentNode != null)
                {
                    msgName = parentNode.MessageName;
                }
                msgName += ".";
                msgName += NodeName;
                return msgName;
            }
        }

        public string FCatName
        {
            get
            {
                FCatNode fcatNode = this;
                while (fcatNode.Parent != null)
                {
                    fcatNode = (FCatNode)fcatNode.Parent;
                }
                return fcatNode.Name;
            }
        }

        public string FCatPath
        {
            get
            {
                FCatNode fcatNode = this;
                while (fcatNode.Parent != null)
                {
                    fcatNode = (FCatNode)fcatNode.Parent;
                }
                return fcatNode.NodeFCatPath;
            }
        }

        /// <summary>
        /// indicates if drag and drop is limited to param nodes only
        /// </summary>
        public static bool DragParamsOnly { get; set; }

        public virtual string Description
        {
            get { return NodeDescription.Replace("\t", "").TrimEnd(new char[] { '\r', '\n' }); }
        }

        public bool IsHidden
        {
            get { return !ShowAllParameters && NodeType == FCatNodeType.Param && NodeId != 12; }
        }

        public bool IsEnabled { get; protected set; }

        public int InsertionIndex { get; set; }

        public virtual string InfoString
        {
            get { return NodeType.ToString(); }
        }


        string WordWrap(string text, Font font)
        {
            string[] textSplitted = text.Split(' ');
            string wordWrapedText = "";
            int sumWidth = 0;

            for (int i = 0; i < textSplitted.Length; ++i)
            {
                string add = textSplitted[i];
                sumWidth += TextRenderer.MeasureText(add + " ", font).Width;

                bool newLineSymbolFound = textSplitted[i].Contains("\r\n") || textSplitted[i].Contains("\n");
                if (sumWidth > 300 && !newLineSymbolFound)
                {
                    if (i + 1 < textSplitted.Length)
                    {
                        add += "\r\n";
                        sumWidth = 0;
                    }
                }
                else if (add.Length > 0)
                {
                    add += " ";
                }

                if (newLineSymbolFound)
                {
                    int startIdxCrLf = add.LastIndexOf("\r\n");
                    if (startIdxCrLf < 0)
                    {
                        startIdxCrLf = add.LastIndexOf("\n");
                    }
                    if (startIdxCrLf >= 0)
                    {
                        Size tmp = TextRenderer.MeasureText(add.Substring(startIdxCrLf) + " ", font);
                        sumWidth = tmp.Width;
                    }
                }


                if (add.Contains("\r\n"))
                {
                    var textMeasure = TextRenderer.MeasureText(wordWrapedText, font);
                    if (textMeasure.Height > 400)
                    {
                        if (add.EndsWith("\r\n"))
                        {
                            wordWrapedText += "...";
                        }
                        else
                        {
                            var index = add.LastIndexOf("\r\n");
                            add = add.Remove(index + 2) + "...";
                            wordWrapedText += add;
                        }

                        break;
                    }
                }

                wordWrapedText += add;
            }
            return wordWrapedText;
        }

        protected virtual void Fire_SortOrderChanged()
        {
            var parent = Parent as FCatNode;
            if (parent != null)
            {
                parent.Fire_SortOrderChanged();
            }
        }

        #region protected methods
        protected string GetIntValueString(FCatAttr attribute, string description, int defaultValue)
        {
            return GetIntValueString(attribute, description, cIntValueStringFormat, cIntValueDefaultReplacement, defaultValue);
        }
        protected string GetIntValueString(FCatAttr attribute, string description, string formatString = cIntValueStringFormat, string replacementValue = cIntValueDefaultReplacement, int defaultValue = 0)
        {
            int intValue = defaultValue;
            if (NodeImpl.GetAttrInt(attribute, ref intValue) != FCatResult.FCatOk)
            {
                return string.Empty;
            }
            string intValueString = intValue != defaultValue ? intValue.ToString() : replacementValue;
            return string.Format(formatString, description, intValueString);
        }

        protected string GetValueRangeString(EnumNumberType numberType)
        {
            double minValue = 0, maxValue = 0;
            NodeImpl.GetAttrDouble(FCatAttr.ParamValueMin, ref minValue);
            NodeImpl.GetAttrDouble(FCatAttr.ParamValueMax, ref maxValue);

            var underlyingType = GetNumberType(numberType);
            if (underlyingType == null) return string.Empty;

            var minValueProperty = underlyingType.GetField("MinValue");
            var maxValueProperty = underlyingType.GetField("MaxValue");
            if (minValueProperty == null || maxValueProperty == null) return string.Empty;
            var underlyingMinValue = minValueProperty.GetValue(underlyingType);
            var underlyingMaxValue = maxValueProperty.GetValue(underlyingType);

            object min;
            try
            {
                min = Convert.ChangeType(minValue, underlyingType);
            }
            catch (Exception)
            {
                min = underlyingMinValue;
            }

            object max;
            try
            {
                max = Convert.ChangeType(maxValue, underlyingType);
            }
            catch (Exception)
            {
                max = underlyingMaxValue;
            }

            if (min.Equals(Convert.ChangeType(0, underlyingType)) && max.Equals(Convert.ChangeType(0, underlyingType)))
            {
                min = underlyingMinValue;
                max = underlyingMaxValue;
            }

            if (min.Equals(max)) return string.Empty;

            return string.Format(cIntValueStringFormat, Resources.InfoString_ValueRange, string.Format(cValueRangeStringFormat, min, max));
        }

        private Type GetNumberType(EnumNumberType numberType)
        {
            switch (numberType)
            {
                case EnumNumberType.UnsignedByte: return typeof(byte);
                case EnumNumberType.UnsignedWord: return typeof(ushort);
                case EnumNumberType.UnsignedLong: return typeof(uint);
                case EnumNumberType.UnsignedInt64: return typeof(ulong);
                case EnumNumberType.SignedByte: return typeof(sbyte);
                case EnumNumberType.SignedWord: return typeof(short);
                case EnumNumberType.SignedLong: return typeof(int);
                case EnumNumberType.SignedInt64: return typeof(long);
            }

            return null;
        }

        protected string GetNumberTypeString(EnumNumberType numberType)
        {
            switch (numberType)
            {
                case EnumNumberType.UnsignedByte: return "Unsigned byte";
                case EnumNumberType.UnsignedWord: return "Unsigned word";
                case EnumNumberType.UnsignedLong: return "Unsigned long";
                case EnumNumberType.UnsignedInt64: return "Unsigned int64";
                case EnumNumberType.SignedByte: return "Signed byte";
                case EnumNumberType.SignedWord: return "Signed word";
                case EnumNumberType.SignedLong: return "Signed long";
                case EnumNumberType.SignedInt64: return "Signed int64";

            }
            return string.Empty;
        }




        #endregion

        #region resources
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("Vector.MOST.FCatExplorer.FCatNode", typeof(FCatNode).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Ctx_Mnu_ShowInstances
        {
            get { return ResourceManager.GetString("Ctx_Mnu_ShowInstances", resourceCulture); }
        }

        internal static Bitmap DescriptionParameterImg
        {
            get { return (Bitmap)ResourceManager.GetObject("DescriptionParameterImg", resourceCulture); }
        }

        internal static Bitmap FBlockImg
        {
            get { return (Bitmap)ResourceManager.GetObject("FBlockImg", resourceCulture); }
        }

        internal static Bitmap FCatImg
        {
            get { return (Bitmap)ResourceManager.GetObject("FCatImg", resourceCulture); }
        }

        internal static string functionClass
        {
            get { return ResourceManager.GetString("functionClass", resourceCulture); }
        }

        internal static string functionClass_00
        {
            get { return ResourceManager.GetString("functionClass_00", resourceCulture); }
        }

        internal static string functionClass_01
        {
            get { return ResourceManager.GetString("functionClass_01", resourceCulture); }
        }

        internal static string functionClass_02
        {
            get { return ResourceManager.GetString("functionClass_02", resourceCulture); }
        }

        internal static string functionClass_10
        {
            get { return ResourceManager.GetString("functionClass_10", resourceCulture); }
        }

        internal static string functionClass_11
        {
            get { return ResourceManager.GetString("functionClass_11", resourceCulture); }
        }

        internal static string functionClass_12
        {
            get { return ResourceManager.GetString("functionClass_12", resourceCulture); }
        }

        internal static string functionClass_13
        {
            get { return ResourceManager.GetString("functionClass_13", resourceCulture); }
        }

        internal static string functionClass_14
        {
            get { return ResourceManager.GetString("functionClass_14", resourceCulture); }
        }

        internal static string functionClass_15
        {
            get { return ResourceManager.GetString("functionClass_15", resourceCulture); }
        }

        internal static string functionClass_16
        {
            get { return ResourceManager.GetString("functionClass_16", resourceCulture); }
        }

        internal static string functionClass_17
        {
            get { return ResourceManager.GetString("functionClass_17", resourceCulture); }
        }

        internal static string functionClass_18
        {
            get { return ResourceManager.GetString("functionClass_18", resourceCulture); }
        }

        internal static string functionClass_19
        {
            get { return ResourceManager.GetString("functionClass_19", resourceCulture); }
        }

        internal static string functionClass_1A
        {
            get { return ResourceManager.GetString("functionClass_1A", resourceCulture); }
        }

        internal static string functionClass_1B
        {
            get { return ResourceManager.GetString("functionClass_1B", resourceCulture); }
        }

        internal static string functionClass_1C
        {
            get { return ResourceManager.GetString("functionClass_1C", resourceCulture); }
        }

        internal static string functionClass_1D
        {
            get { return ResourceManager.GetString("functionClass_1D", resourceCulture); }
        }

        internal static string functionClass_FF
        {
            get { return ResourceManager.GetString("functionClass_FF", resourceCulture); }
        }

        internal static string functionType
        {
            get { return ResourceManager.GetString("functionType", resourceCulture); }
        }

        internal static string functionType_0
        {
            get { return ResourceManager.GetString("functionType_0", resourceCulture); }
        }

        internal static string functionType_1
        {
            get { return ResourceManager.GetString("functionType_1", resourceCulture); }
        }

        internal static string functionType_2
        {
            get { return ResourceManager.GetString("functionType_2", resourceCulture); }
        }

        internal static Bitmap MethodImg
        {
            get { return (Bitmap)ResourceManager.GetObject("MethodImg", resourceCulture); }
        }

        internal static Bitmap ParameterImg
        {
            get { return (Bitmap)ResourceManager.GetObject("ParameterImg", resourceCulture); }
        }

        internal static Bitmap PropertyImg
        {
            get { return (Bitmap)ResourceManager.GetObject("PropertyImg", resourceCulture); }
        }

        internal static Bitmap RequestImg
        {
            get { return (Bitmap)ResourceManager.GetObject("RequestImg", resourceCulture); }
        }

        internal static Bitmap ResponseImg
        {
            get { return (Bitmap)ResourceManager.GetObject("ResponseImg", resourceCulture); }
        }

        internal static Bitmap SignalImg
        {
            get { return (Bitmap)ResourceManager.GetObject("SignalImg", resourceCulture); }
        }

        internal static string sortFBlocksAlphabetically
        {
            get { return ResourceManager.GetString("sortFBlocksAlphabetically", resourceCulture); }
        }

        internal static string sortFBlocksByID
        {
            get { return ResourceManager.GetString("sortFBlocksByID", resourceCulture); }
        }

        internal static string sortFunctionsAlphabetically
        {
            get { return ResourceManager.GetString("sortFunctionsAlphabetically", resourceCulture); }
        }

        internal static string sortFunctionsByID
        {
            get { return ResourceManager.GetString("sortFunctionsByID", resourceCulture); }
        }

        internal static string sortOpTypesAlphabetically
        {
            get { return ResourceManager.GetString("sortOpTypesAlphabetically", resourceCulture); }
        }

        internal static string sortOpTypesByID
        {
            get { return ResourceManager.GetString("sortOpTypesByID", resourceCulture); }
        }

        internal static Bitmap SymbolExplorerMOSTImg
        {
            get { return (Bitmap)ResourceManager.GetObject("SymbolExplorerMOSTImg", resourceCulture); }
        }

        internal static string valueTable
        {
            get { return ResourceManager.GetString("valueTable", resourceCulture); }
        }
        #endregion

        #region IContextMenuProvider implementation
        /// <summary>
        /// method to create a custom context menu for the node
        /// </summary>
        /// <remarks>
        /// Implementation in derived class must be done via CreateCustomMenu, which is to be overridden in derived classes.
        /// </remarks>
        /// <param name="menuStrip">the menu catalogue to be used</param>
        /// <returns>True for indicating, that at least one item has been created</returns>
        public bool CreateMenu(ContextMenuStrip menuStrip)
        {
            return CreateCustomMenu(menuStrip);
        }

        /// <summary>
        /// designating method to be implemented in derived classes
        /// </summary>
        /// <param name="menuStrip">the menu catalogue to be used</param>
        /// <returns>True for indicating, that at least one item has been created</returns>
        protected virtual bool CreateCustomMenu(ContextMenuStrip menuStrip)
        {
            return false;
        }

        private void OnSortAlphabetically(object sender, EventArgs e)
        {
            this.SortSubNodesByName = true;
            this.Fire_SortOrderChanged();
        }

        private void OnSortByID(object sender, EventArgs e)
        {
            this.SortSubNodesByName = false;
            this.Fire_SortOrderChanged();
        }

        protected void CreateSortMenuItems(ContextMenuStrip menuStrip, string alphaText, string byIDText)
        {
            // any nodes without subnodes will not be sortable
            if (!this.HasSubNodes)
            {
                return;
            }

            var item = menuStrip.Items.Add(alphaText) as ToolStripMenuItem;
            if (item != null)
            {
                item.Checked = this.SortSubNodesByName;
                item.CheckOnClick = true;
                item.CheckStateChanged += new EventHandler(OnSortAlphabetically);
            }

            item = menuStrip.Items.Add(byIDText) as ToolStripMenuItem;
            if (item != null)
            {
                item.Checked = !this.SortSubNodesByName;
                item.CheckOnClick = true;
                item.CheckStateChanged += new EventHandler(OnSortByID);
            }
        }

        #endregion

        #region IDragable management
        /// <summary>
        /// indicator, if specific item can be dragged
        /// </summary>
        public bool CanDrag
        {
            get
            {
                return ((!this.IsDescriptionParam))
                    && (!DragParamsOnly || NodeType == FCatNodeType.FuncDescParam);
            }
        }

        /// <summary>
        /// start drag and drop operation. the item specific drag object is created from SymbolSelectionItem
        /// </summary>
        public void Drag()
        {
            // currently drag object is created from symbol selection item
            DragAndDrop.DragSymbolicData(this.SymbolSelectionItem, null);
        }
        #endregion

        /// <summary>
        /// the symbol selection item to be dragged.
        /// </summary>
        private SymbolSelectionItem mSymbolSelectionItem = null;
        public SymbolSelectionItem SymbolSelectionItem
        {
            get
            {
                if (mSymbolSelectionItem == null)
                {
                    mSymbolSelectionItem = new SymbolSelectionItem();
                    mSymbolSelectionItem.DatabaseName = "XML::" + this.FCatName;
                    mSymbolSelectionItem.NodeName = "";
                    mSymbolSelectionItem.NetworkName = "";
                    mSymbolSelectionItem.BusType = BusType.MOST;
                    if (NodeType != FCatNodeType.FCat)
                    {
                        mSymbolSelectionItem.ItemType = SymbolItemType.Message;
                        mSymbolSelectionItem.MessageName = this.MessageName;
                        mSymbolSelectionItem.MessageName += ".ffff";
                    }
                    if (((NodeType == FCatNodeType.FuncDescParam) || (NodeType == FCatNodeType.Signal)))
                    {
                        mSymbolSelectionItem.SignalName = this.SymID;
                    }
                }
                return mSymbolSelectionItem;
            }
        }

        public IList<SymbolSelectionItem> GetMessages(bool useWildcards)
        {
            if ((NodeType != FCatNodeType.FBlock)
                && (NodeType != FCatNodeType.Function)
                && (NodeType != FCatNodeType.Property)
                && (NodeType != FCatNodeType.OpType)
                && (NodeType != FCatNodeType.Param))
            {
                return new List<SymbolSelectionItem>();
            }

            if (NodeType == FCatNodeType.Param)
            {
                return new List<SymbolSelectionItem>() { this.SymbolSelectionItem };
            }

            if (useWildcards)
            {
                return new List<SymbolSelectionItem>() { this.SymbolSelectionItem };
            }

            // recursive run through leaf nodes
            IList<FCatNode> nodes = new List<FCatNode>() { this };
            while ((nodes.Count > 0) && (nodes.First().NodeType != FCatNodeType.Param))
            {
                nodes = GetNextLevelNodes(nodes);
            }

            List<SymbolSelectionItem> ret = new List<SymbolSelectionItem>();

            foreach (var node in nodes)
            {
                if (node.SymbolSelectionItem != null)
                {
                    ret.Add(node.SymbolSelectionItem);
                }
            }

            return ret;
        }

        private IList<FCatNode> GetNextLevelNodes(IEnumerable<FCatNode> parentNodes)
        {
            List<FCatNode> nodes = new List<FCatNode>();

            foreach (var cNode in parentNodes)
            {
                if ((cNode.Nodes.Count == 1) && (cNode.Nodes[0].Text == "*"))
                {
                    cNode.CreateSubNodes(false);
                }
                
                TreeNodeCollection subNodes = cNode.Nodes;
                
                foreach (TreeNode node in subNodes)
                {
                    FCatNode childNode = node as FCatNode;
                    if (childNode != null)
                    {
                        nodes.Add(childNode);
                    }
                }
            }

            return nodes;
        }
    }



    internal class FBlock : FCatNode
    {
        public FBlock(IFCatNode node, DisplayMode displayMode, EnumSessionClient sessionClient)
            : base(node, displayMode, sessionClient)
        {
            HiddenInstances = new List<Instance>();
        }

        private List<Instance> HiddenInstances { get; set; }

        public override void CreateSubNodes(bool createAll)
        {
            if (!HasSubNodes2Create)
            {
                return;
            }

            Nodes.Clear();
            int subNodeIndex = 0;

            int firstInstanceID = -1;
            IFCatNode instanceNode = null;
            if (NodeImpl.GetAttrNode(FCatAttr.IsFuncInstance, ref instanceNode) == FCatResult.FCatOk)
            {
                firstInstanceID = instanceNode.NodeId;
            }

            IEnumerator subNodeList = NodeImpl.SubNodeList;
            while (subNodeList != null && subNodeList.MoveNext())
            {
                var funcNode = subNodeList.Current as IFCatNode;
                if (funcNode != null)
                {
                    Instance instance = new Instance(funcNode, DisplayMode, this.SessionClient);
                    instance.InsertionIndex = subNodeIndex++;
                    instance.CreateSubNodes(createAll);
                    if (!this.ShowInstances)
                    {
                        // add to hidden list
                        HiddenInstances.Add(instance);

                        // Move subnodes to parent if it is the first instance name. Leave node
                        // empty for other instances
                        if (instance.FBlockName == NodeName && firstInstanceID == funcNode.NodeId)
                        {
                            firstFunctionInstanceIndex = instance.InsertionIndex;
                            var funcNodesCopied = new Function[instance.Nodes.Count];
                            instance.Nodes.CopyTo(funcNodesCopied, 0);
                            instance.Nodes.Clear();
                            Nodes.AddRange(funcNodesCopied);
                        }
                    }
                    else
                    {
                        if (firstFunctionInstanceIndex == -1)
                        {
                            if (instance.FBlockName == NodeName)
                            {
                                firstFunctionInstanceIndex = instance.InsertionIndex;
                            }
                        }

                        Nodes.Add(instance);
                        instance.BuildToolTipText();
                    }
                }
            }
        }

        public override void Rebuild()
        {
            bool anythingHidden = HiddenInstances.Count > 0;

            // Check whether ShowInstance mode has been changed...
            // showInstances = true -> add all found instances
            if (anythingHidden && this.ShowInstances)
            {
                // Get functions of empty function block
                Function[] funcNodesCopied = new Function[Nodes.Count];
                Nodes.CopyTo(funcNodesCopied, 0);
                Nodes.Clear();

                foreach (Instance subNode in HiddenInstances)
                {
                    Nodes.Add(subNode);
                    subNode.BuildToolTipText();
                    // Move functions to first instance node
                    if (subNode.InsertionIndex == firstFunctionInstanceIndex)
                    {
                        subNode.Nodes.AddRange(funcNodesCopied);
                    }
                }
                HiddenInstances.Clear();
            }

            // ... or showInstances = false -> hide all instances
            else if (!anythingHidden && !this.ShowInstances)
            {
                Function[] funcNodesCopied = null;
                // Check for function instance nodes
                foreach (Instance subNode in Nodes.OfType<Instance>())
                {
                    // add to hidden list
                    HiddenInstances.Add(subNode);

                    // move functions to func block node if it is the node with the right name
                    if (firstFunctionInstanceIndex == subNode.InsertionIndex)
                    {
                        funcNodesCopied = new Function[subNode.Nodes.Count];
                        subNode.Nodes.CopyTo(funcNodesCopied, 0);
                        subNode.Nodes.Clear();
                    }
                }

                // move saved functions to parent func block node
                if (funcNodesCopied != null)
                {
                    Nodes.AddRange(funcNodesCopied);
                }

                // remove hidden nodes from display
                foreach (Instance node in HiddenInstances)
                {
                    Nodes.Remove(node);
                }
            }
            base.Rebuild();
        }

        #region ValueGruppe
        public override string DisplayText
        {
            get
            {
                if (!this.ShowInstances)
                {
                    return (!this.ShowIds) ? NodeName : String.Format("{0,2:X2}: {1}", this.NodeId, this.NodeName);
                }

                int isFktInstance = 0;

                NodeImpl.GetAttrInt(FCatAttr.IsFktInstance, ref isFktInstance);
                if (isFktInstance != 1)
                {
                    return (!this.ShowIds) ? NodeName : String.Format("{0,2:X2}: {1}", this.NodeId, this.NodeName);

                }

                string nodeName = this.NodeName;
                IEnumerator subNodeList = NodeImpl.SubNodeList;
                while (subNodeList != null && subNodeList.MoveNext())
                {
                    var funcNode = subNodeList.Current as IFCatNode;
                    if (funcNode != null)
                    {
                        string instanceName = "";
                        funcNode.GetAttrString(FCatAttr.InstanceName, ref instanceName);
                        if (instanceName.Length > 0)
                        {
                            if (!nodeName.Contains(instanceName))
                            {
                                nodeName += ", ";
                                nodeName += instanceName;
                            }
                        }
                    }
                }
                return (!this.ShowIds) ? nodeName : String.Format("{0,2:X2}: {1}", this.NodeId, nodeName);
            }
        }
        #endregion

        public override string Description
        {
            get { return NodeDescription.Replace("\t", "").Trim(new char[] { '\r', '\n' }); }
        }

        #region internal private header
        private int firstFunctionInstanceIndex = -1;
        #endregion

        protected override int Image
        {
            get { return sFBlockImageIndex; }
        }

        protected override bool CreateCustomMenu(ContextMenuStrip menuStrip)
        {
            this.CreateSortMenuItems(menuStrip, FCatNode.sortFunctionsAlphabetically, FCatNode.sortFunctionsByID);
            return true;
        }

        public override string MessageName
        {
            get { return this.NodeName + ".ff"; }
        }
    }

    internal class FCat : FCatNode
    {
        public FCat(string name, IFCatNode node, DisplayMode displayMode, EnumSessionClient sessionClient)
            : base(node, displayMode, sessionClient)
        {
            Name = name;
            Text = name;
        }

        public int Compare(FCat other)
        {
            return this.InsertionIndex.CompareTo(other.InsertionIndex);
        }

        internal event SortOrderChangedHandler SortOrderChanged;

        public override void CreateSubNodes(bool createAll)
        {
            // only create subnode once
            // createAll checks, whether FB indices must be determined
            if (!HasSubNodes2Create)
            {
                return;
            }

            int subNodeIndex = 0;

            Nodes.Clear();
            IEnumerator subNodeList = this.NodeImpl.SubNodeList;
            while (subNodeList != null && subNodeList.MoveNext())
            {
                var fnBlockNode = subNodeList.Current as IFCatNode;
                if (fnBlockNode != null)
                {
                    FCatNode node = new FBlock(fnBlockNode, this.DisplayMode, this.SessionClient);
                    node.InsertionIndex = subNodeIndex++;
                    if (createAll)
                    {
                        // create subnodes for FB-Section only when all FB indices are to be determined
                        // for sorting
                        node.CreateSubNodes(createAll);
                    }
                    Nodes.Add(node);
                }
            }
        }

        public override string DisplayText
        {
            get { return this.Name; }
        }

        public override string Description
        {
            get { return this.FCatPath; }
        }

        protected override int Image
        {
            get { return sFCatImageIndex; }
        }

        protected override void Fire_SortOrderChanged()
        {
            if (SortOrderChanged != null)
            {
                SortOrderChanged();
            }
        }

        protected override bool CreateCustomMenu(ContextMenuStrip menuStrip)
        {
            this.CreateSortMenuItems(menuStrip, FCatNode.sortFBlocksAlphabetically, FCatNode.sortFBlocksByID);
            return true;
        }
    }
}
