/*
 * Defines the XML data objects for an adapter's responses and the parameter objects for its
 * requests. The response classes are shaped for System.Xml.Serialization: properties and public
 * fields without attributes become child elements named after the member, XmlAttribute members map
 * to attributes, and an XmlElement on a List makes each item a repeated sibling element with no
 * wrapper. Every response root maps to an element named Response in one shared namespace, so the
 * XML alone does not pick the class; the caller must choose the matching root type for the
 * operation. The request classes further down carry no XML mapping and just hold ids and device
 * lists.
 */
namespace SyvoVia
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    /// <summary>
    /// The target attribute is read as a string. The element's text content is parsed as an int, so
    /// text such as "3" gives LunNum 3, while non-numeric text makes deserialization throw.
    /// </summary>
    public class Lun
    {
        [System.Xml.Serialization.XmlAttribute("target")]
        public string TargetIQN { get; set; }
        [System.Xml.Serialization.XmlTextAttribute()]
        public int LunNum { get; set; }
    }

    /// <summary>
    /// Holds at most one Lun child element; the property stays null when the element is absent.
    /// </summary>
    public class Identity
    {
        public Lun Lun { get; set; }
    }

    public class InitiatorInfo
    {
        [System.Xml.Serialization.XmlAttribute("type")]
        public string InitiatorType { get; set; }
        [System.Xml.Serialization.XmlAttribute("id")]
        public string InitiatorId { get; set; }
    }

    public class InitiatorGroup
    {
        /// <summary>
        /// The Initiator elements sit directly under InitiatorGroup with no wrapper. The list is
        /// created up front, so a group with no Initiator elements deserializes to an empty list
        /// rather than null.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "Initiator")]
        public List<InitiatorInfo> initiatorList = new List<InitiatorInfo>();
        [System.Xml.Serialization.XmlAttribute("id")]
        public string InitiatorGroupId { get; set; }
    }

    public class InitiatorGroups
    {
        /// <summary>
        /// Repeated InitiatorGroup elements map into this pre-created list, which is empty when
        /// none are present.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName="InitiatorGroup")]
        public List<InitiatorGroup> groupList =new List<InitiatorGroup>();
    }

    /// <summary>
    /// The key, id and state attributes are kept as raw strings and are not parsed. Name, Identity
    /// and Snapshot are optional child elements that stay null when absent.
    /// </summary>
    public class DiscoverDevicesTargetDevice
    {
        [System.Xml.Serialization.XmlAttribute("key")]
        public string TargetDeviceKey { get; set; }
        [System.Xml.Serialization.XmlAttribute("id")]
        public string DeviceId { get; set; }
        [System.Xml.Serialization.XmlAttribute("state")]
        public string DeviceState { get; set; }
        public string Name { get; set; }
        public Identity Identity { get; set; }
        public Snapshot Snapshot { get; set; }
    }

    /// <summary>
    /// Pairs a source device with at most one nested TargetDevice element, which uses the same
    /// shape as the entries in the target device list.
    /// </summary>
    public class DiscoverDevicesSourceDevice
    {
        [System.Xml.Serialization.XmlAttribute("id")]
        public string DeviceId { get; set; }
        [System.Xml.Serialization.XmlAttribute("state")]
        public string DeviceState { get; set; }
        public string Name { get; set; }
        public Identity Identity { get; set; }
        public DiscoverDevicesTargetDevice TargetDevice { get; set; }
    }

    public class DiscoverDevicesSourceDevices
    {
        /// <summary>
        /// Each SourceDevice element becomes one list entry, in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName="SourceDevice")]
        public List<DiscoverDevicesSourceDevice> sourceList = new List<DiscoverDevicesSourceDevice>();
    }

    public class DiscoverDevicesTargetDevices
    {
        [System.Xml.Serialization.XmlElement(ElementName="TargetDevice")]
        public List<DiscoverDevicesTargetDevice> targetList = new List<DiscoverDevicesTargetDevice>();
    }

    public class ReplicatedDevices
    {
        /// <summary>
        /// SourceDevices and TargetDevices are independent wrapper elements; either one may be
        /// missing, which leaves its property null.
        /// </summary>
        public DiscoverDevicesSourceDevices SourceDevices { get; set; }
        public DiscoverDevicesTargetDevices TargetDevices { get; set; }
    }

    /// <summary>
    /// Root for the device discovery result. The root element is Response, so this class is only
    /// correct when the caller knows the reply came from device discovery.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.vmware.com/srm/sra/v2", ElementName= "Response", DataType = "string", IsNullable = true)]
    public class discoverDevicesRsp
    {
        public ReplicatedDevices ReplicatedDevices { get; set; }
    }
    
    public class RecoveryPoint
    {
        /// <summary>
        /// Only the id is an attribute. Time and VmImageConsistencyEnabled are child elements kept
        /// as text, with no date or boolean parsing.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("id")]
        public string recoveryPointId { get; set; }
        public string Name { get; set; }
        public string Time { get; set; }
        public string VmImageConsistencyEnabled { get; set; }
    }

    public class RecoveryPoints
    {
        [System.Xml.Serialization.XmlElement(ElementName="RecoveryPoint")]
        public List<RecoveryPoint> recoveryPointList =new List<RecoveryPoint>();
    }

    public class TargetGroup
    {
        [System.Xml.Serialization.XmlAttribute("key")]
        public string targetGroupKey { get; set; }
        /// <summary>
        /// Maps the RecoveryPoints child element onto a property whose name differs from the
        /// element name; ElementName fixes the element name.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "RecoveryPoints", Type = typeof(RecoveryPoints))]
        public RecoveryPoints rps { get; set; }
    }

    public class TargetGroups
    {
        [System.Xml.Serialization.XmlElement(ElementName="TargetGroup")]
        public List<TargetGroup> targetGroupList =new List<TargetGroup>();
    }

    public class QueryRecoveryPointsTargetDevice
    {
        [System.Xml.Serialization.XmlAttribute("key")]
        public string targetDeviceKey { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "RecoveryPoints", Type = typeof(RecoveryPoints))]
        public RecoveryPoints recoveryPoints { get; set; }
        /// <summary>
        /// RecoveryPoints and Error are separate optional children of the same element. Whichever
        /// is absent stays null, so callers must check both.
        /// </summary>
        public Error Error { get; set; }
    }

    public class QueryRecoveryPointsTargetDevices
    {
        [System.Xml.Serialization.XmlElement(ElementName = "TargetDevice")]
        public List<QueryRecoveryPointsTargetDevice> targetDeviceList = new List<QueryRecoveryPointsTargetDevice>();
    }

    public class QueryRecoveryPointsResults
    {
        /// <summary>
        /// TargetGroups and TargetDevices are optional siblings; the ElementName values keep the
        /// XML names independent of the lowercase property names.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "TargetGroups", Type = typeof(TargetGroups))]
        public TargetGroups targetGroups { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "TargetDevices", Type = typeof(QueryRecoveryPointsTargetDevices))]
        public QueryRecoveryPointsTargetDevices targetDevices { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.vmware.com/srm/sra/v2", ElementName= "Response", DataType = "string", IsNullable = true)]
    public class queryRecoveryPointsRsp
    {
        public QueryRecoveryPointsResults QueryRecoveryPointsResults { get; set; }
    }

    public class ArrayVendor
    {
        /// <summary>
        /// The vendor's display text is the element content, while the stringId attribute is stored
        /// separately.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string VendorName { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="stringId")]
        public string VendorStringId { get; set; }
    }

    public class Model
    {
        public string Name { get; set; }
        /// <summary>
        /// A public field, which XmlSerializer handles the same way as a property: it becomes a
        /// Vendor child element.
        /// </summary>
        public ArrayVendor Vendor;
    }

    public class ReplicationSoftware
    {
        public string Name { get; set; }
        /// <summary>
        /// The Version text is parsed as a double in invariant format. "2.1" reads as 2.1, "2.10"
        /// also becomes 2.1 and is written back as "2.1", and a dotted value such as "2.1.3" fails
        /// to parse.
        /// </summary>
        public double Version;
    }

    public class PeerArray
    {
        [System.Xml.Serialization.XmlAttribute("id")]
        public string PeerArrayId { get; set; }
    }

    public class PeerArrays
    {
        [System.Xml.Serialization.XmlElement(ElementName = "PeerArray")]
        public List<PeerArray> peerArraysList = new List<PeerArray>();
    }

    /// <summary>
    /// Inside this namespace, the name Array resolves to this class rather than System.Array,
    /// because types declared in the namespace are found before those brought in by the using
    /// directives. Code here that needs System.Array must qualify it.
    /// </summary>
    public class Array
    {
        [System.Xml.Serialization.XmlAttribute("id")]
        public string ArrayId { get; set; }
        public string Name { get; set; }
        public Model Model { get; set; }
        public ReplicationSoftware ReplicationSoftware { get; set; }
        public PeerArrays PeerArrays { get; set; }
    }

    public class Arrays
    {
        /// <summary>
        /// The Array elements sit directly under Arrays, one list entry each.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "Array")]
        public List<Array> arraysList = new List<Array>();
    }

    /// <summary>
    /// Root for array discovery, sharing the Response element name with the other root types.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.vmware.com/srm/sra/v2", ElementName= "Response", DataType = "string", IsNullable = true)]
    public class discoverArraysRsp
    {
        public Arrays Arrays { get; set; }
    }

    // response for queryInfo
    public class AdapterInfoName
    {
        /// <summary>
        /// The adapter name is the element's text, and stringId is an attribute of that same
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Name { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="stringId")]
        public string StringId { get; set; }
    }
    
    public class AdapterInfoVendor
    {
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Vendor { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="stringId")]
        public string StringId { get; set; }
    }

    public class AdapterInfo
    {
        /// <summary>
        /// Name and Vendor are fields of the text-plus-attribute types above. Version and Uuid are
        /// plain string child elements.
        /// </summary>
        public AdapterInfoName Name;
        public AdapterInfoVendor Vendor;
        public string Version { get; set; }
        public string Uuid { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.vmware.com/srm/sra/v2", ElementName= "Response", DataType = "string", IsNullable = true)]
    public class queryInfoRsp
    {
        public AdapterInfo AdapterInfo { get; set; }
    }

    // define for the replication plan
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.velverix.com/sra/v2", ElementName = "plan", DataType = "string", IsNullable = true)]
    public class ReplicationSettings
    {
        /// <summary>
        /// The XmlRoot on this class, with element plan in its own namespace, only applies when the
        /// class is serialized on its own. When it is nested under a source device, the element is
        /// named after the containing property instead.
        /// </summary>
        public ReplicationPlan plan { get; set; }
    }

    public class ReplicationPlan
    {
        /// <summary>
        /// All four plan attributes are kept as strings; status values are not converted to enums.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("id")]
        public string PlanId { get; set; }
        [System.Xml.Serialization.XmlAttribute("role")]
        public string PlanRole { get; set; }
        [System.Xml.Serialization.XmlAttribute("status")]
        public string PlanStatus { get; set; }
        [System.Xml.Serialization.XmlAttribute("op_status")]
        public string PlanOPStatus { get; set; }
        public ReplicationCanDo canDo { get; set; }
        public ReplicationSchedule schedule { get; set; }
        public ReplicationSyncReport syncReport { get; set; }
    }

    public class ReplicationCanDo
    {
        /// <summary>
        /// The failover, reprotect and sync flags are raw attribute strings, not booleans.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("failover")]
        public string CanFailover { get; set; }
        [System.Xml.Serialization.XmlAttribute("reprotect")]
        public string CanReprotect { get; set; }
        [System.Xml.Serialization.XmlAttribute("sync")]
        public string CanSync { get; set; }
    }

    public class ReplicationSchedule
    {
        /// <summary>
        /// enabled and nextTime are raw strings, so any comparison or time parsing is up to the
        /// caller.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("mode")]
        public string ScheduleMode { get; set; }
        [System.Xml.Serialization.XmlAttribute("enabled")]
        public string IsEnabled { get; set; }
        [System.Xml.Serialization.XmlAttribute("nextTime")]
        public string NextTriggerTime { get; set; }
    }

    public class ReplicationSyncReport
    {
        /// <summary>
        /// The fail and success counts are strings. A value such as "5" must be converted by the
        /// caller before it can be used in arithmetic.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("fail")]
        public string FailCount { get; set; }
        [System.Xml.Serialization.XmlAttribute("success")]
        public string SuccessCount { get; set; }
    }

    public class ReplicationSettingSourceDevices
    {
        /// <summary>
        /// Each SourceDevice element is one list entry.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName="SourceDevice")]
        public List<ReplicationSettingSourceDevice> sourceList =new List<ReplicationSettingSourceDevice>();
    }

    public class ReplicationSettingSourceDevice
    {
        [System.Xml.Serialization.XmlAttribute("id")]
        public string DeviceId { get; set; }
        /// <summary>
        /// Serialized as a ReplicationSettings child element, whose content is a plan element.
        /// </summary>
        public ReplicationSettings ReplicationSettings { get; set; }
    }

    public class ReplicationSettingsResult
    {
        public ReplicationSettingSourceDevices SourceDevices { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.vmware.com/srm/sra/v2", ElementName= "Response", DataType = "string", IsNullable = true)]
    public class queryReplicationSettingsRsp
    {
        /// <summary>
        /// The ReplicationSettings property holds the result wrapper of source devices, not the
        /// ReplicationSettings class with the same name.
        /// </summary>
        public ReplicationSettingsResult ReplicationSettings { get; set; }
    }

    // Requests
    public class ConnectionReq
    {
        /// <summary>
        /// Connection details are plain public fields, set either by the constructor below or one
        /// at a time after the parameterless constructor.
        /// </summary>
        public string ConnectionID;
        public string AddressID;
        public string Address;
        public string Username;
        public string Password;

        public ConnectionReq() {}
        public ConnectionReq(string connID, string addressID, string address, string username, string password)
        {
            this.ConnectionID = connID;
            this.AddressID = addressID;
            this.Address = address;
            this.Username = username;
            this.Password = password;
        }
    }

    public class DevicePairReq
    {
        /// <summary>
        /// Both ids default to empty strings rather than null, so an unset pair has empty ids.
        /// Passing null to the constructor still stores null.
        /// </summary>
        public string ArrayId = "";
        public string PeerArrayId = "";

        public DevicePairReq() {}
        public DevicePairReq(string arrayID, string peerArrayID)
        {
            this.ArrayId = arrayID;
            this.PeerArrayId = peerArrayID;
        }
    }

    public class QueryRecoveryPointsParaReq
    {
        public string ArrayId = "";
        /// <summary>
        /// The list starts empty and is filled by the caller after construction; only the array id
        /// is taken in the constructor.
        /// </summary>
        public List<string> targetDevices = new List<string>();

        public QueryRecoveryPointsParaReq(string arrayId)
        {
            ArrayId = arrayId;
        }
    }

    public class SyncOnceParaReq
    {
        /// <summary>
        /// The pair field has no initializer and stays null until set, while the sourceDevices list
        /// starts empty.
        /// </summary>
        public DevicePairReq pair;
        public List<string> sourceDevices = new List<string>();
    }

    public class QuerySyncStatusSourceDevice
    {
        /// <summary>
        /// Both ids start as null.
        /// </summary>
        public string id;
        public string syncId;
    }

    public class QuerySyncStatusParaReq
    {
        public DevicePairReq pair;
        public List<QuerySyncStatusSourceDevice> sourceDevices = new List<QuerySyncStatusSourceDevice>();
    }

    public class CheckFailoverRelatedParaReq
    {
        public string ArrayId = "";
        /// <summary>
        /// Same shape as the recovery point query parameters: one array id plus a target device
        /// list filled after construction.
        /// </summary>
        public List<string> targetDevices = new List<string>();

        public CheckFailoverRelatedParaReq(string arrayId)
        {
            ArrayId = arrayId;
        }
    }

    public class TestFailoverStopParaReq
    {
        public string ArrayId = "";
        /// <summary>
        /// Also an array id plus a target device list that starts empty.
        /// </summary>
        public List<string> targetDevices = new List<string>();

        public TestFailoverStopParaReq(string arrayId)
        {
            ArrayId = arrayId;
        }
    }

    public class Initiator
    {
        public string type;
        public string iqn;

        /// <summary>
        /// The constructor takes the iqn first and the type second, the reverse of the field order
        /// above, so arguments must be passed in that order.
        /// </summary>
        public Initiator(string iqn, string type)
        {
            this.iqn = iqn;
            this.type = type;
        }
    }

    public class AccessGroup
    {
        /// <summary>
        /// The id defaults to an empty string and is replaced by the constructor argument. The
        /// initiator list starts empty.
        /// </summary>
        public string id = "";
        public List<Initiator> initiatorList = new List<Initiator>();

        public AccessGroup(string id)
        {
            this.id = id;
        }
    }

    public class FailoverTargetDevice
    {
        /// <summary>
        /// Only the device key is set by the constructor. recoveryPoint has no initializer and
        /// stays null unless assigned, and accessGroupList holds plain strings rather than
        /// AccessGroup objects.
        /// </summary>
        public string deviceKey = "";
        public string recoveryPoint;
        public List<string> accessGroupList = new List<string>();

        public FailoverTargetDevice(string devKey)
        {
            this.deviceKey = devKey;
        }
    }

    public class FailoverRelatedParaReq
    {
        public string ArrayId = "";
        /// <summary>
        /// Access groups and target devices are kept in two separate lists that both start empty.
        /// </summary>
        public List<AccessGroup> accessGroupList = new List<AccessGroup>();
        public List<FailoverTargetDevice> targetList = new List<FailoverTargetDevice>();

        public FailoverRelatedParaReq(string arrayId)
        {
            this.ArrayId = arrayId;
        }
    }

    public class PrepareFailoverParaReq
    {
        public string ArrayId = "";
        /// <summary>
        /// Lists source devices rather than target devices, and starts empty.
        /// </summary>
        public List<string> sourceDevices = new List<string>();

        public PrepareFailoverParaReq(string arrayId)
        {
            ArrayId = arrayId;
        }
    }

    public class ReverseRelatedParaReq
    {
        public string ArrayId = "";
        public string PeerArrayId = "";
        /// <summary>
        /// Carries both array ids, as DevicePairReq does, plus one device list that starts empty.
        /// </summary>
        public List<string> deviceList = new List<string>();

        public ReverseRelatedParaReq(string arrayId, string peerId)
        {
            ArrayId = arrayId;
            PeerArrayId = peerId;
        }
    }

    public class QueryReplicationSettingsParaReq
    {
        public string ArrayId = "";
        public string PeerArrayId = "";
        /// <summary>
        /// The source device list starts empty and is filled after both array ids have been set by
        /// the constructor.
        /// </summary>
        public List<string> sourceDevices = new List<string>();

        public QueryReplicationSettingsParaReq(string arrayId, string peerId)
        {
            ArrayId = arrayId;
            PeerArrayId = peerId;
        }
    }
}
