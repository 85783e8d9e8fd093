using System.Drawing;
using System.Resources;
using System.Globalization;
namespace Vector.MOST.FCatExplorer {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal partial class BusStatisticSignalNode {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BusStatisticSignalNode() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Vector.MOST.FCatExplorer.BusStatisticSignalNode", typeof(BusStatisticSignalNode).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duration of AMS data traffic.
        /// </summary>
        internal static string AMSDurationDescription {
            get {
                return ResourceManager.GetString("AMSDurationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AMSDuration.
        /// </summary>
        internal static string AMSDurationName {
            get {
                return ResourceManager.GetString("AMSDurationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [%].
        /// </summary>
        internal static string AMSDurationUnit {
            get {
                return ResourceManager.GetString("AMSDurationUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AMS messages in last measuring interval.
        /// </summary>
        internal static string AMSMessagesDescription {
            get {
                return ResourceManager.GetString("AMSMessagesDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AMSMessages.
        /// </summary>
        internal static string AMSMessagesName {
            get {
                return ResourceManager.GetString("AMSMessagesName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AMS telegrams in complete MOST statistic period.
        /// </summary>
        internal static string AMSMessagesTotalDescription {
            get {
                return ResourceManager.GetString("AMSMessagesTotalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AMSMessagesTotal.
        /// </summary>
        internal static string AMSMessagesTotalName {
            get {
                return ResourceManager.GetString("AMSMessagesTotalName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string AMSMessagesTotalUnit {
            get {
                return ResourceManager.GetString("AMSMessagesTotalUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string AMSMessagesUnit {
            get {
                return ResourceManager.GetString("AMSMessagesUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AMS telegrams with indication of a receive error in last measuring interval.
        /// </summary>
        internal static string AMSRxErrorDescription {
            get {
                return ResourceManager.GetString("AMSRxErrorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AMSRxError.
        /// </summary>
        internal static string AMSRxErrorName {
            get {
                return ResourceManager.GetString("AMSRxErrorName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string AMSRxErrorUnit {
            get {
                return ResourceManager.GetString("AMSRxErrorUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AMS telegrams in last measuring interval.
        /// </summary>
        internal static string AMSTelegramsDescription {
            get {
                return ResourceManager.GetString("AMSTelegramsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AMSTelegrams.
        /// </summary>
        internal static string AMSTelegramsName {
            get {
                return ResourceManager.GetString("AMSTelegramsName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string AMSTelegramsUnit {
            get {
                return ResourceManager.GetString("AMSTelegramsUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AMS telegrams with indication of a receive error in last measuring interval.
        /// </summary>
        internal static string AMSTxErrorDescription {
            get {
                return ResourceManager.GetString("AMSTxErrorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AMSTxError.
        /// </summary>
        internal static string AMSTxErrorName {
            get {
                return ResourceManager.GetString("AMSTxErrorName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string AMSTxErrorUnit {
            get {
                return ResourceManager.GetString("AMSTxErrorUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buffer level of asynchronous max. 3 buffers in a node..
        /// </summary>
        internal static string BufferLevelDescription {
            get {
                return ResourceManager.GetString("BufferLevelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BufferLevel.
        /// </summary>
        internal static string BufferLevelName {
            get {
                return ResourceManager.GetString("BufferLevelName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string BufferLevelUnit {
            get {
                return ResourceManager.GetString("BufferLevelUnit", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap BusStatisticSignalImg {
            get {
                object obj = ResourceManager.GetObject("BusStatisticSignalImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BusStatisticSignalsRootImg {
            get {
                object obj = ResourceManager.GetObject("BusStatisticSignalsRootImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too large difference in speed measuring &quot;Decoding errors&quot;.
        /// </summary>
        internal static string CodingErrorsDescription {
            get {
                return ResourceManager.GetString("CodingErrorsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CodingErrors.
        /// </summary>
        internal static string CodingErrorsName {
            get {
                return ResourceManager.GetString("CodingErrorsName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amount of &quot;Decoding errors&quot; in complete statistic period.
        /// </summary>
        internal static string CodingErrorsTotalDescription {
            get {
                return ResourceManager.GetString("CodingErrorsTotalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CodingErrorsTotal.
        /// </summary>
        internal static string CodingErrorsTotalName {
            get {
                return ResourceManager.GetString("CodingErrorsTotalName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string CodingErrorsTotalUnit {
            get {
                return ResourceManager.GetString("CodingErrorsTotalUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string CodingErrorsUnit {
            get {
                return ResourceManager.GetString("CodingErrorsUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too large difference in speed measuring &quot;Ethernet packets&quot;.
        /// </summary>
        internal static string EthernetPacketsDescription {
            get {
                return ResourceManager.GetString("EthernetPacketsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EthernetPackets.
        /// </summary>
        internal static string EthernetPacketsName {
            get {
                return ResourceManager.GetString("EthernetPacketsName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amount of successfully transmitted Ethernet packets in complete statistic period.
        /// </summary>
        internal static string EthernetPacketsTotalDescription {
            get {
                return ResourceManager.GetString("EthernetPacketsTotalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EthernetPacketsTotal.
        /// </summary>
        internal static string EthernetPacketsTotalName {
            get {
                return ResourceManager.GetString("EthernetPacketsTotalName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string EthernetPacketsTotalUnit {
            get {
                return ResourceManager.GetString("EthernetPacketsTotalUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string EthernetPacketsUnit {
            get {
                return ResourceManager.GetString("EthernetPacketsUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too large difference in speed measuring &quot;Frames&quot;.
        /// </summary>
        internal static string FramesDescription {
            get {
                return ResourceManager.GetString("FramesDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frames.
        /// </summary>
        internal static string FramesName {
            get {
                return ResourceManager.GetString("FramesName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amount of successfully transmitted frames in complete statistic period.
        /// </summary>
        internal static string FramesTotalDescription {
            get {
                return ResourceManager.GetString("FramesTotalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FramesTotal.
        /// </summary>
        internal static string FramesTotalName {
            get {
                return ResourceManager.GetString("FramesTotalName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string FramesTotalUnit {
            get {
                return ResourceManager.GetString("FramesTotalUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string FramesUnit {
            get {
                return ResourceManager.GetString("FramesUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transmission speed.
        /// </summary>
        internal static string FrequencyDescription {
            get {
                return ResourceManager.GetString("FrequencyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frequency.
        /// </summary>
        internal static string FrequencyName {
            get {
                return ResourceManager.GetString("FrequencyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string FrequencyUnit {
            get {
                return ResourceManager.GetString("FrequencyUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too large difference in speed measuring &quot;Lightlock&quot;.
        /// </summary>
        internal static string LightLockDescription {
            get {
                return ResourceManager.GetString("LightLockDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LightLock.
        /// </summary>
        internal static string LightLockName {
            get {
                return ResourceManager.GetString("LightLockName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amount of &quot;Light lock&quot; in complete statistic period.
        /// </summary>
        internal static string LightLockTotalDescription {
            get {
                return ResourceManager.GetString("LightLockTotalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LightLockTotal.
        /// </summary>
        internal static string LightLockTotalName {
            get {
                return ResourceManager.GetString("LightLockTotalName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string LightLockTotalUnit {
            get {
                return ResourceManager.GetString("LightLockTotalUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string LightLockUnit {
            get {
                return ResourceManager.GetString("LightLockUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too large difference in speed measuring &quot;Packets&quot;.
        /// </summary>
        internal static string PacketsDescription {
            get {
                return ResourceManager.GetString("PacketsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Packets.
        /// </summary>
        internal static string PacketsName {
            get {
                return ResourceManager.GetString("PacketsName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amount of successfully transmitted streaming packets.
        /// </summary>
        internal static string PacketsTotalDescription {
            get {
                return ResourceManager.GetString("PacketsTotalDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PacketsTotal.
        /// </summary>
        internal static string PacketsTotalName {
            get {
                return ResourceManager.GetString("PacketsTotalName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string PacketsTotalUnit {
            get {
                return ResourceManager.GetString("PacketsTotalUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [].
        /// </summary>
        internal static string PacketsUnit {
            get {
                return ResourceManager.GetString("PacketsUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bus statistic signals root node.
        /// </summary>
        internal static string RootDescription {
            get {
                return ResourceManager.GetString("RootDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bus statistics.
        /// </summary>
        internal static string RootName {
            get {
                return ResourceManager.GetString("RootName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to -1 (not fitting to any number space), if there is no FBlock with the searched address, 0, if there is a FBlock, but its SystemOn bit is not set, 1, if FBlock with SystemOn bit set..
        /// </summary>
        internal static string StateDescription {
            get {
                return ResourceManager.GetString("StateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State.
        /// </summary>
        internal static string StateName {
            get {
                return ResourceManager.GetString("StateName", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap SystemVariableImg {
            get {
                object obj = ResourceManager.GetObject("SystemVariableImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
