/*
 * Defines plain data types with no behavior beyond constructors that fill fields. The types up to
 * taskInfoWebAPIResult use public fields, whose names under Newtonsoft.Json default settings serve
 * directly as JSON keys. From ReverseRelatedDevice on, the types mirror XML response content
 * through System.Xml.Serialization: each class ending in Rsp is a root element named Response in
 * one fixed namespace, holding a results element that nests a list of per-device entries, whose
 * attributes and child elements report each device's outcome.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace SyvoVia
{
    /** structures for plan API **/
    public class planTestFailoverWebAPIParam
    {
        /// <summary>
        /// Field initializers run before this body, so plan_id always ends up as planId, even when
        /// that is null.
        /// </summary>
        public planTestFailoverWebAPIParam(string planId)
        {
            this.plan_id = planId;
        }
        public string plan_id = "";
        public bool nowait = true;
        public string snapshot_version;
        public string target_name;
        /// <summary>
        /// ServiceInfo has no members, so with Newtonsoft.Json defaults this is written as an empty
        /// object when set and as null when left unset.
        /// </summary>
        public SyvoVia.ServiceInfo service_info;
    }

    public class ServiceInfo
    {
        public ServiceInfo()
        {
        }
    }

    public class planCleanupTestFailoverWebAPIParam
    {
        public string plan_id = "";
        public bool is_data_deleted = true;
        public planCleanupTestFailoverWebAPIParam(string planId)
        {
            this.plan_id = planId;
        }
    }

    public class planReprotectWebAPIParam
    {
        public string plan_id;
        public bool nowait = true;
        public planReprotectWebAPIParam(string planId)
        {
            this.plan_id = planId;
        }
    }

    /** structures for target API **/
    public class targetListWebAPIParam
    {
        public targetListWebAPIParam(string lunUuid)
        {
            this.lun_uuid = lunUuid;
        }
        public string lun_uuid;
    }
    public class targetUnmapWebAPIParam
    {
        /// <summary>
        /// Keeps the caller's list reference, replacing the empty list from the initializer: later
        /// changes to that list show up when this object is serialized, and a null argument leaves
        /// target_ids null.
        /// </summary>
        public targetUnmapWebAPIParam(string strUuid, List<int> targetIds)
        {
            this.uuid = strUuid;
            this.target_ids = targetIds;
        }
        public string uuid;
        public List<int> target_ids = new List<int>();
    }


    public class acl_struct
    {
        public string iqn;
        public string permission;
        /// <summary>
        /// The parameterless form leaves iqn and permission null; it lets a deserializer or an
        /// object initializer build the entry, while the two-argument form sets both.
        /// </summary>
        public acl_struct()
        {
        }

        public acl_struct(string targetIqn, string accessPermission)
        {
            this.iqn = targetIqn;
            this.permission = accessPermission;
        }
    }
    public class targetMasksSetWebAPI
    {
        public targetMasksSetWebAPI()
        {
        }
        public int target_id;
        /// <summary>
        /// acls starts as an empty list, so entries can be added right after construction without a
        /// null check.
        /// </summary>
        public List<acl_struct> acls = new List<acl_struct>();
    }

    /** struct for task **/
    public class taskInfoWebAPI
    {
        public taskInfoWebAPI()
        {
        }
        public string uuid;
    }

    public class planGetWebAPIResult
    {
        public planGetWebAPIResult(string id)
        {
            this.plan_id = id;
        }
        /// <summary>
        /// When both constructors exist, Newtonsoft.Json uses this public parameterless one and
        /// then assigns fields from the payload, so plan_id comes from the data.
        /// </summary>
        public planGetWebAPIResult()
        {
        }
        public string plan_id;
        /// <summary>
        /// role, status and op_status are plain ints, so whatever number the payload carries is
        /// kept as-is.
        /// </summary>
        public int role;
        public int status;
        public int op_status;
        public bool is_mapped;
        /// <summary>
        /// The nested types below declare no members, so with Newtonsoft.Json defaults their
        /// contents are skipped on read; only whether each object was present or null survives.
        /// </summary>
        public testFailoverInfo test_failover_info;
        public targetInfo src_target_info;
        public planCanDo can_do;
        public planScheduleInfo schedule;
        public planSyncReport sync_report;
        public siteInfo main_site_info;
        public siteInfo dr_site_info;
    }

    public class testFailoverInfo
    {
        public testFailoverInfo()
        {
        }
    }

    public class targetInfo
    {
        public targetInfo()
        {
        }
    }

    public class planCanDo
    {
        public planCanDo()
        {
        }
    }

    public class planScheduleInfo
    {
        public planScheduleInfo()
        {
        }
    }

    public class planSyncReport
    {
        public planSyncReport()
        {
        }
    }

    public class siteInfo
    {
        public siteInfo()
        {
        }
    }

    public class targetListWebAPIResult
    {
        public targetListWebAPIResult()
        {
        }
        public targetListWebAPIResult(int targetId, string name, string iqn)
        {
            this.target_id = targetId;
            this.name = name;
            this.iqn = iqn;
        }
        public int target_id;
        public string name;
        public string iqn;
    }

    public class snapshotListWebAPIResult
    {
        public snapshotListWebAPIResult()
        {
        }
        public string snapshot_version;
        public string name;
        /// <summary>
        /// UInt32, so deserializing a negative value or one above 4294967295 fails instead of
        /// storing it; task_status below has the same range.
        /// </summary>
        public UInt32 create_time;
        public bool blConsistent; /* snapshot is consistent or not */
    }

    public class taskListWebAPIResult
    {
        public taskListWebAPIResult()
        {
        }
        public string task_id;
        public string dst_lun_uuid;
        public Boolean blSource;
    }

    public class taskInfoWebAPIResult
    {
        public taskInfoWebAPIResult()
        {
        }
        public UInt32 task_status;
        public Boolean is_locked;
    }


    /// <summary>
    /// The id attribute fills DeviceId; Success and Error are read from child elements named after
    /// the properties.
    /// </summary>
    public class ReverseRelatedDevice
    {
        [XmlAttribute("id")]
        public string DeviceId { get; set; }

        /// <summary>
        /// An empty Success element gives an empty string, while a missing one leaves null.
        /// </summary>
        public string Success { get; set; }

        public Error Error { get; set; }
    }

    public class ReverseRelatedDevices
    {
        public ReverseRelatedDevices()
        {
        }

        /// <summary>
        /// XmlElement makes each Device child one list item with no wrapper element between; the
        /// list starts empty, so a response without Device children yields an empty list, not null.
        /// </summary>
        [XmlElement("Device")]
        public List<ReverseRelatedDevice> deviceList = new List<ReverseRelatedDevice>();
    }

    public class PrepareReverseReplicationResults
    {
        public PrepareReverseReplicationResults()
        {
        }

        public ReverseRelatedDevices Devices { get; set; }
    }

    public class ReverseReplicationResults
    {
        public ReverseReplicationResults()
        {
        }

        public ReverseRelatedDevices Devices { get; set; }
    }

    /// <summary>
    /// Shares root name and namespace with the other Response classes, so the type given to
    /// XmlSerializer picks which results element is read; other children are ignored by default.
    /// </summary>
    [XmlRoot(Namespace = "http://www.vmware.com/srm/sra/v2", ElementName = "Response", DataType = "string", IsNullable = true)]
    public class prepareReverseReplcationRsp
    {
        public prepareReverseReplcationRsp()
        {
        }

        public PrepareReverseReplicationResults PrepareReverseReplicationResults { get; set; }
    }

    [XmlRoot(Namespace = "http://www.vmware.com/srm/sra/v2", ElementName = "Response", DataType = "string", IsNullable = true)]
    public class reverseReplcationRsp
    {
        public reverseReplcationRsp()
        {
        }
        public ReverseReplicationResults ReverseReplicationResults { get; set; }
    }

    /// <summary>
    /// Keeps the code attribute as text without parsing it; Error below has the same shape.
    /// </summary>
    public class Warning
    {
        [XmlAttribute("code")]
        public string warningCode { get; set; }
    }

    public class Error
    {
        [XmlAttribute("code")]
        public string errorCode { get; set; }
    }

    /// <summary>
    /// Both properties are ints, so XmlSerializer throws if either element's text is not a whole
    /// number.
    /// </summary>
    public class DeviceSyncInfo
    {
        public int Progress { get; set; }

        public int RemainingTimeEstimate { get; set; }
    }

    public class DeviceSync
    {
        [XmlAttribute("id")]
        public string SyncId { get; set; }

        [XmlAttribute("status")]
        public string SyncStatus { get; set; }
    }

    /// <summary>
    /// Holds a single Warning and a single Error child directly, unlike TestStartTargetDevice,
    /// which reads warnings through a Warnings wrapper list.
    /// </summary>
    public class SyncSourceDevice
    {
        [XmlAttribute("id")]
        public string DeviceId { get; set; }

        public Warning Warning { get; set; }

        public Error Error { get; set; }

        public DeviceSync DeviceSync { get; set; }
    }
    public class SyncSourceDevices
    {
        public SyncSourceDevices()
        {
        }

        /// <summary>
        /// Repeated SourceDevice children fill this list directly; SyncOnceResult and
        /// QuerySyncStatusResult both use this same shape.
        /// </summary>
        [System.Xml.Serialization.XmlElement("SourceDevice")]
        public List<SyncSourceDevice> sourceList = new List<SyncSourceDevice>();
    }

    public class SyncOnceResult
    {
        public SyncOnceResult()
        {
        }

        public SyncSourceDevices SourceDevices { get; set; }
    }

    public class QuerySyncStatusResult
    {
        public QuerySyncStatusResult()
        {
        }

        public SyncSourceDevices SourceDevices { get; set; }
    }

    [XmlRoot(Namespace = "http://www.vmware.com/srm/sra/v2", ElementName = "Response", DataType = "string", IsNullable = true)]
    public class syncOnceRsp
    {
        public syncOnceRsp()
        {
        }

        /// <summary>
        /// Read from an element named SyncOnceResults, after the property, even though the type is
        /// SyncOnceResult.
        /// </summary>
        public SyncOnceResult SyncOnceResults { get; set; }
    }

    [XmlRoot(Namespace = "http://www.vmware.com/srm/sra/v2", ElementName = "Response", DataType = "string", IsNullable = true)]
    public class querySyncStatusRsp
    {
        public querySyncStatusRsp()
        {
        }
        public QuerySyncStatusResult QuerySyncStatusResults { get; set; }
    }

    /// <summary>
    /// A missing Warnings element leaves the owner's property null; a present but empty one gives
    /// an object with an empty warningList.
    /// </summary>
    public class Warnings
    {
        public Warnings()
        {
        }

        [XmlElement("Warning")]
        public List<Warning> warningList = new List<Warning>();
    }

    /// <summary>
    /// Only id is an attribute; Identity and RecoveryPoint are child elements of the same names.
    /// </summary>
    public class Snapshot
    {
        [XmlAttribute("id")]
        public string snapshotId { get; set; }

        public Identity Identity { get; set; }
        public RecoveryPoint RecoveryPoint { get; set; }
    }

    /// <summary>
    /// Identified by a key attribute rather than the id used by source-device entries.
    /// </summary>
    public class TestStopTargetDevice
    {
        [XmlAttribute("key")]
        public string deviceKey { get; set; }

        public string Success { get; set; }
        public Warning Warning { get; set; }
        public Error Error { get; set; }
    }

    public class TestStopTargetDevices
    {
        public TestStopTargetDevices()
        {
        }

        /// <summary>
        /// TargetDevice is also the item name in TestStartTargetDevices and FailoverDevices; the
        /// enclosing class decides which item type parses it.
        /// </summary>
        [XmlElement("TargetDevice")]
        public List<TestStopTargetDevice> targetList = new List<TestStopTargetDevice>();
    }

    public class TestStartTargetDevice
    {
        [XmlAttribute("key")]
        public string deviceKey { get; set; }

        public Snapshot Snapshot { get; set; }
        public Warnings Warnings { get; set; }
    }

    public class TestStartTargetDevices
    {
        public TestStartTargetDevices()
        {
        }

        [XmlElement("TargetDevice")]
        public List<TestStartTargetDevice> targetList = new List<TestStartTargetDevice>();
    }

    /// <summary>
    /// Carries key, id and state as three attributes on one TargetDevice element, with optional
    /// Identity, RecoveryPoint and Error children.
    /// </summary>
    public class FailoverDevice
    {
        [XmlAttribute("key")]
        public string deviceKey { get; set; }

        [XmlAttribute("id")]
        public string deviceId { get; set; }

        [XmlAttribute("state")]
        public string deviceState { get; set; }

        public Identity Identity { get; set; }
        public RecoveryPoint RecoveryPoint { get; set; }
        public Error Error { get; set; }
    }

    public class FailoverDevices
    {
        public FailoverDevices()
        {
        }

        [XmlElement("TargetDevice")]
        public List<FailoverDevice> targetList = new List<FailoverDevice>();
    }

    public class PrepareFailoverDevice
    {
        [XmlAttribute("id")]
        public string DeviceId { get; set; }

        public string Success { get; set; }

        public Error Error { get; set; }
    }

    public class PrepareFailoverSourceDevices
    {
        public PrepareFailoverSourceDevices()
        {
        }

        [XmlElement("SourceDevice")]
        public List<PrepareFailoverDevice> sourceList = new List<PrepareFailoverDevice>();
    }

    public class TestFailoverStopResults
    {
        public TestFailoverStopResults()
        {
        }

        public TestStopTargetDevices TargetDevices { get; set; }
    }

    public class TestFailoverStartResults
    {
        public TestFailoverStartResults()
        {
        }

        public TestStartTargetDevices TargetDevices { get; set; }
    }

    public class FailoverResults
    {
        public FailoverResults()
        {
        }

        public FailoverDevices TargetDevices { get; set; }
    }

    public class PrepareFailoverResults
    {
        public PrepareFailoverResults()
        {
        }

        public PrepareFailoverSourceDevices SourceDevices { get; set; }
    }

    /// <summary>
    /// A payload whose Response child is not TestFailoverStopResults deserializes without error but
    /// leaves that property null.
    /// </summary>
    [XmlRoot(Namespace = "http://www.vmware.com/srm/sra/v2", ElementName = "Response", DataType = "string", IsNullable = true)]
    public class testFailoverStopRsp
    {
        public testFailoverStopRsp()
        {
        }

        public TestFailoverStopResults TestFailoverStopResults { get; set; }
    }

    [XmlRoot(Namespace = "http://www.vmware.com/srm/sra/v2", ElementName = "Response", DataType = "string", IsNullable = true)]
    public class testFailoverStartRsp
    {
        public testFailoverStartRsp()
        {
        }

        public TestFailoverStartResults TestFailoverStartResults { get; set; }
    }

    [XmlRoot(Namespace = "http://www.vmware.com/srm/sra/v2", ElementName = "Response", DataType = "string", IsNullable = true)]
    public class failoverRsp
    {
        public failoverRsp()
        {
        }

        public FailoverResults FailoverResults { get; set; }
    }

    [XmlRoot(Namespace = "http://www.vmware.com/srm/sra/v2", ElementName = "Response", DataType = "string", IsNullable = true)]
    public class prepareFailoverRsp
    {
        public prepareFailoverRsp()
        {
        }

        public PrepareFailoverResults PrepareFailoverResults { get; set; }
    }
}
