/*
 * Wraps a symbol chosen in the catalog explorer as an IMostDropObject, splitting its names into
 * catalog level, block, instance, function, operation type, channel and parameter. Constructors
 * first clear every text property with Init. They then parse a dotted message name through Create
 * and SetProps, or a "::"-separated signal name for stream and statistics signals. Instance or
 * channel text not below its wildcard becomes "*", and InstanceId and ChannelId map such text back
 * to 0xFF and 0xFFFF. SetChannel and SetInstance later override these and rewrite the stored
 * SymbolSelectionItem names to match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;

using Vector.CANalyzer.Serialization;
using Vector.CANalyzer.BasicTypes;
using Vector.CANalyzer;
using System.Text.RegularExpressions;

namespace Vector.MOST.FCatExplorer
{
    /// <summary>
    /// Class which contains an FCat Node. This class implements the
    /// MostDropObject interface. 
    /// 
    /// </summary>
    /// <remarks>
    /// this is the last moment before we need to store MOST symbols
    /// like FunctionIDs as numbers instead as strings
    /// </remarks>
    internal class MostDropObjectFCatElem : IMostDropObject
    {
        /// <summary>
        /// Wildcard ids: parsed instance and channel values are kept only when strictly below
        /// these.
        /// </summary>
        private const uint cInstIdWildcard = 0xFF;
        private const uint cChannelWildcard = 0xFFFF;

        #region public member methods
        public bool IsSignal
        {
            get{return ObjectType == SymbolItemType.StreamSignal ||
                      ObjectType == SymbolItemType.Signal ||
                      ObjectType == SymbolItemType.StreamStatStruc;}       
        }
        #endregion

        #region c'tors

        private string mUserDefinedName = String.Empty; 

        /// <summary>
        /// Create a FCat element
        /// </summary>
        /// <param name="symbolicData"> A database name on which the worker will find the signal.</param>
        public MostDropObjectFCatElem(SymbolSelectionItem symbolicData)
        {
            // Init runs first so every text property is non-null even when Create matches no known
            // message layout.
            Init();
            ObjectType = symbolicData.ItemType;
            ObjectID = symbolicData.ID;
            SymbolSelectionItem = symbolicData;

            Create(symbolicData.DatabaseName, symbolicData.MessageName, symbolicData.SignalName);
        }

        /// <summary>
        /// Create a FCat element
        /// </summary>
        /// <param name="symbolicData"> A database name on which the worker will find the signal.</param>
        /// <param name="userDefinedName"> A user defined signal name.</param>
        public MostDropObjectFCatElem(SymbolSelectionItem symbolicData, string userDefinedName)
        {
            Init();
            ObjectType = symbolicData.ItemType;
            ObjectID = symbolicData.ID;
            SymbolSelectionItem = symbolicData;

            Create(symbolicData.DatabaseName, symbolicData.MessageName, symbolicData.SignalName);

            // Set after Create because SetUserDefinedName compares the value with the Name that
            // Create derives.
            UserDefinedName = userDefinedName;
        }


        /// <summary>
        /// Create a FCat element
        /// </summary>
        /// <param name="type"> The symbol item type.</param>
        /// <param name="id"> The symbol id.</param>
        /// <param name="databaseName"> The database name.</param>
        /// <param name="messageName"> The message name.</param>
        /// <param name="signalName"> The signal name.</param>
        public MostDropObjectFCatElem(SymbolItemType type, int id, 
                                      string databaseName, string messageName, string signalName)
        {
            Init();
            ObjectType = type;
            ObjectID = id;
            // A selection item is built from the parts so that SetChannel and SetInstance have
            // names to rewrite.
            SymbolSelectionItem = new SymbolSelectionItem { ItemType = type, ID = id, DatabaseName = databaseName, MessageName = messageName, SignalName = signalName };

            Create(databaseName, messageName, signalName);
        }

        /// <summary>
        /// Parses only the signal name; when it fits neither layout below, Name, Channel and FCat
        /// stay empty from Init and FCatElemType keeps its default.
        /// </summary>
        public MostDropObjectFCatElem(SymbolItemType type, int id, string signalName)
        {
            Init();
            ObjectType = type;
            ObjectID = id;
            SymbolSelectionItem = new SymbolSelectionItem { ItemType = type, ID = id, SignalName = signalName };

            const string cSep = "::";
            Regex regex = new Regex(@"(\" + cSep + @")");
            // The capture group keeps each separator in the result, e.g. "MOST 2::Sig" splits into
            // "MOST 2", "::", "Sig".
            string[] strs = regex.Split(signalName);

            //allow for channel on streams
            if (strs.Length == 3 && strs[0].Contains("MOST ") && strs[1] == cSep)
            {
                // Stream layout: "MOST 2::Sig" gives Name "Sig" and Channel "2", with no range
                // check. Contains accepts "MOST " anywhere, but Remove always cuts the first five
                // characters.
                Name = strs[2];
                Channel = strs[0].Remove(0, "MOST ".Length);
                return;
            }

            //allow for channel on statistics
            if (type == SymbolItemType.StreamStatStruc && 
                strs.Length == 5 && strs[0] == "_Statistics" && strs[1] == cSep &&
                strs[2].Contains("MOST") && strs[3] == cSep)
            {
                // Statistics layout: "_Statistics::MOST3::Cnt" keeps the full text as FCat and
                // yields Name "Cnt" and Channel "3".
                FCat = signalName;
                Name = strs[4];
                Channel = strs[2].Remove(0, "MOST".Length);
                return;
            }
        }

        private void Init()
        {
            // Resets all fields; called at the start of every constructor.
            FCatElemType = default(FCatNodeType);
            Name = String.Empty;
            FCat = String.Empty;
            FBlock = String.Empty;
            Function = String.Empty;
            OpType = String.Empty;
            Param = String.Empty;
            Instance = String.Empty;
            Channel = String.Empty;
        }

        private void Create(string databaseName, string messageName, string signalName)
        {
            FCat = databaseName;
            
            //Split the Message Name
            const char cSep = '.';
            Regex regex = new Regex(@"(\" + cSep + @")");
            // Splitting on a captured "." keeps the separators, so n dotted parts give 2n-1
            // elements: 1 part gives 1, 3 give 5, 4 give 7, 5 give 9. Any other count matches no
            // case and leaves the Init values.
            string[] strs = regex.Split(messageName);

            switch (strs.Length)
            {
                // A name without dots marks the catalog itself, whose Name is the database name.
                case 1: SetProps(FCatNodeType.FCat,
                                 String.Empty, //FBlock
                                 String.Empty, //Instance
                                 String.Empty, //Function
                                 String.Empty, //OpType
                                 String.Empty, //Channel
                                 String.Empty);//Parameter
                        Name = FCat;
                        break;
                // Three parts are block, instance and channel, e.g. "FB.02.1".
                case 5: SetProps(FCatNodeType.FBlock,
                                 strs[0],      //FBlock
                                 strs[2],      //Instance
                                 String.Empty, //Function
                                 String.Empty, //OpType
                                 strs[4],      //Channel
                                 String.Empty);//Parameter
                        Name = FBlock;
                        break;
                // Four parts are block, instance, function and channel.
                case 7: SetProps(FCatNodeType.Function,
                                 strs[0],      //FBlock
                                 strs[2],      //Instance
                                 strs[4],      //Function
                                 String.Empty, //OpType
                                 strs[6],      //Channel
                                 String.Empty);//Parameter
                        Name = Function;
                        break;
                case 9: 
                        // check if it is a parameter-type
                        if (signalName.Length == 0)
                        {
                            // Five parts describe an operation type when the signal name is empty,
                            // and a parameter named by it otherwise. E.g. "FB.02.Fn.Op.1" with
                            // signal "Vol" gives Parameter "Vol". signalName must not be null
                            // here.
                            SetProps(FCatNodeType.OpType,
                                     strs[0], //FBlock
                                     strs[2], //Instance
                                     strs[4], //Function
                                     strs[6], //OpType
                                     strs[8], //Channel
                                     String.Empty);//Parameter
                            Name = OpType;
                        }
                        else
                        {
                            SetProps(FCatNodeType.Parameter,
                                     strs[0], //FBlock
                                     strs[2], //Instance
                                     strs[4], //Function
                                     strs[6], //OpType
                                     strs[8], //Channel
                                     signalName); //Parameter
                            Name = signalName;
                        }
                        break;

            }
        }

        private void SetProps(FCatNodeType fcatType, string fblock, string instance, string function, string optype, string channel, string param)
        {
            FCatElemType = fcatType;

            FBlock = fblock;

            uint inst;
            // An instance that fails to parse or reaches 0xFF is stored as "*"; the channel is
            // handled the same way at 0xFFFF.
            Instance = Utils.TryParseInstance(instance, out inst) && inst < cInstIdWildcard
                           ? instance
                           : "*";
            Function = function;
            OpType = optype;

            uint chan;
            Channel = Utils.TryParseChannel(channel, out chan) && chan < cChannelWildcard
                          ? channel
                          : "*";

            Param = param;

            // Read through InstanceId, so it is false whenever the stored instance does not map to
            // a value below 0xFF.
            IsInstanceUsed = (InstanceId != cInstIdWildcard);
        } 
        #endregion

        public void SetChannel(string channel)
        {
            int ch;
            // Unlike SetProps, no upper bound is checked; any text TryParseChannel accepts is
            // kept.
            bool useChannel = Utils.TryParseChannel(channel, out ch);

            // Invalid text shows as "*", while the symbol names below receive "ffff" instead.
            Channel = useChannel ? channel : "*";
            
            // default for symbols
            channel = useChannel ? channel : "ffff";

            // replace hex wildcard id by real id
            if (ObjectType == SymbolItemType.Signal)
            {
                // Signals are rewritten only for a valid channel: MessageName becomes the channel
                // text and the MOST prefix of SignalName is replaced.
                if (useChannel)
                {
                    SymbolSelectionItem.MessageName = Channel;
                    SymbolSelectionItem.SignalName = ReplaceChannel(this.ObjectType, SymbolSelectionItem.SignalName, channel);
                }    
            }
            else if (ObjectType == SymbolItemType.StreamStatStruc)
            {
                if (useChannel)
                {
                    // Statistics rewrite FCat, Name and DatabaseName, e.g.
                    // "_Statistics::MOST3::Cnt" with channel "5" becomes
                    // "_Statistics::MOST5::Cnt".
                    FCat = ReplaceChannel(this.ObjectType, FCat, Channel);
                    Name = ReplaceChannel(this.ObjectType, Name, Channel);
                    SymbolSelectionItem.DatabaseName = ReplaceChannel(this.ObjectType, SymbolSelectionItem.DatabaseName, channel);
                }
            }
            else if (ObjectType == SymbolItemType.Stream)
            {
                // Streams are rewritten even for an invalid channel, e.g. "A.01.3" becomes
                // "A.01.5", or "A.01.ffff" when parsing failed.
                SymbolSelectionItem.MessageName = ReplaceChannel(this.ObjectType, SymbolSelectionItem.MessageName, channel);
            }
        }

        public void SetInstance(string instance)
        {
            int inst;
            bool useInstance = Utils.TryParseInstance(instance, out inst);

            // As in SetChannel no range check applies; invalid text shows "*" while the stream
            // message name receives "ff".
            Instance = useInstance ? instance : "*";

            // default for symbols
            instance = useInstance ? instance : "ff";

            if (ObjectType == SymbolItemType.Stream)
            {
                // Only stream items get the instance written into their message name, e.g.
                // "A.01.3" with "04" becomes "A.04.3".
                SymbolSelectionItem.MessageName = ReplaceInstance(this.ObjectType, SymbolSelectionItem.MessageName, instance);
            }
        }

        #region private member methods
        private string ReplaceChannel(SymbolItemType itemType, string item, string channel)
        {
            // Null or empty names are returned unchanged.
            if (String.IsNullOrEmpty(item))
            {
                return item;
            }

            if (itemType == SymbolItemType.Signal)
            {
                const char cDelimiter = ':';
                string[] splitName = item.Split(cDelimiter);

                // Splitting "MOST 2::Sig" on ':' gives "MOST 2", "", "Sig". The first part becomes
                // "MOST" plus the channel with no space, so channel "5" gives "MOST5::Sig".
                if (splitName.Length > 0 && splitName[0].StartsWith("MOST"))
                {
                    splitName[0] = "MOST" + channel;
                }

                return String.Join(cDelimiter.ToString(), splitName);
            }

            if (itemType == SymbolItemType.StreamStatStruc)
            {
                const char cDelimiter = ':';
                string[] splitName = item.Split(cDelimiter);

                // The third ':'-part is replaced, which in "_Statistics::MOST3::Cnt" is "MOST3";
                // shorter names stay as they are.
                if (splitName.Length > 2)
                {
                    splitName[2] = "MOST" + channel;
                }

                return String.Join(cDelimiter.ToString(), splitName);
            }

            if (itemType == SymbolItemType.Stream) // stream
            {
                const char cDelimiter = '.';
                string[] splitName = item.Split(cDelimiter);

                // Needs at least three dotted parts, and the last one takes the channel.
                if (splitName.Length > 2)
                {
                    splitName[splitName.Length - 1] = channel;
                }

              return String.Join(cDelimiter.ToString(), splitName);
            }

            return item;
        }

        private string ReplaceInstance(SymbolItemType itemType, string item, string instance)
        {
            if (String.IsNullOrEmpty(item))
            {
                return item;
            }

            if (itemType == SymbolItemType.Stream) // stream
            {
                const char cDelimiter = '.';
                string[] splitName = item.Split(cDelimiter);

                // The second dotted part takes the instance; a name without a dot is returned as
                // is.
                if (splitName.Length > 1)
                {
                    splitName[1] = instance;
                }

                return String.Join(cDelimiter.ToString(), splitName);
            }

            return item;
        } 
        #endregion

        #region object properties
        private bool NameEquals(string userDefinedName)
        {
            // ArrayIndexDialog strips array indices from both names before comparing, and an empty
            // Name never matches.
            string name = ArrayIndexDialog.GetNameWithoutArrayIndex(Name);
            string udname = ArrayIndexDialog.GetNameWithoutArrayIndex(userDefinedName);

            return !string.IsNullOrEmpty(name) && name.Equals(udname);
        }

        private void SetUserDefinedName(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                mUserDefinedName = string.Empty;
            }
            else if (NameEquals(value))
            {
                // A value equal to Name apart from its array index stores no custom name. The
                // index is read from it and handed to ArrayIndexDialog.SetArrayIndex for this
                // object.
                uint index = ArrayIndexDialog.GetArrayIndexFromName(value);

                // no user defined name in this case
                mUserDefinedName = string.Empty;

                ArrayIndexDialog.SetArrayIndex(this, index);
            }
            else
            {
                mUserDefinedName = value;
            }
        }
        #endregion

        #region IMostDropObject Interface implementation

        public SymbolItemType ObjectType { get; set; }
        public int ObjectID { get; set; }
        public FCatNodeType FCatElemType { get; set; }
        public string Name { get; set; }
        public string UserDefinedName
        {
            get
            {
                return mUserDefinedName;
            }
            set
            {
                SetUserDefinedName(value);
            }
        }
        public string FCat { get; set; }
        public string FBlock { get; set; }
        public string Function { get; set; }
        public string OpType { get; set; }
        public string Param { get; set; }
        public string Instance
        {
            get; set;
        }
        public uint InstanceId
        {
            get
            {
                uint inst;
                // Gives 0xFF for text that fails to parse or is 0xFF or more, including values
                // SetInstance stored without a range check.
                return (Utils.TryParseInstance(Instance, out inst) && inst < cInstIdWildcard) ? inst : cInstIdWildcard;
            }
        }
        public string Channel { get; set; }
        public uint ChannelId
        {
            get
            {
                uint chan;
                // Gives 0xFFFF for text that fails to parse or is 0xFFFF or more, including values
                // SetChannel stored without a range check.
                return (Utils.TryParseChannel(Channel, out chan) && chan < cChannelWildcard) ? chan : cChannelWildcard;
            }
        }
        public bool IsInstanceUsed { get; set; }
        public SymbolSelectionItem SymbolSelectionItem { get; set; }
        #endregion
    }
}
