/*
 * Tests the XmlSerializer mappings of the SRA response classes. Each hand-written body is wrapped
 * in a Response element in the SRA namespace, read into objects, written back and compared with
 * the input, so any element or attribute the mapping misses or misnames fails the test. Each test
 * then checks the values that reach the object model: ids and keys, numbers parsed from text,
 * optional children that read as null and repeated elements gathered into lists in document order.
 * Where one body is read by two response types, the test checks that both types map it the same
 * way. A theory checks that text which is not a number makes reading throw.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Xunit;

namespace SyvoVia.Tests
{
    public class SraResponseTests
    {
        /// <summary>
        /// Default namespace of every test document. A body that declares no namespace of its own
        /// inherits it, so the round trip passes only if the classes map their elements into this
        /// namespace.
        /// </summary>
        const string Sra = "http://www.vmware.com/srm/sra/v2";

        // Reads the hand-written response, then checks that writing the objects back gives the
        // same elements, attributes and values, each in the namespace that the text names.
        static T RoundTrip<T>(string body)
        {
            // The body is spliced in as text, so its elements inherit the default namespace from
            // Response unless they declare another.
            var text = "<Response xmlns=\"" + Sra + "\">" + body + "</Response>";
            var serializer = new XmlSerializer(typeof(T));
            // XmlSerializer drops elements and attributes it does not know while reading, so a gap
            // in the mapping shows up below as a missing part of the written text.
            var read = (T)serializer.Deserialize(new StringReader(text));
            var written = new StringWriter();
            serializer.Serialize(written, read);
            // Element order, attribute order, names and values must all match. The normalizing
            // step removes only the namespace declarations, the formatting and the XML declaration
            // that the serializer writes.
            Assert.Equal(Normalized(text), Normalized(written.ToString()));
            return read;
        }

        static string Normalized(string xml)
        {
            var doc = XDocument.Parse(xml);
            // Removing the declarations keeps each name's namespace, because LINQ to XML stores it
            // in the XName and writes the declarations it needs on output. The xsi and xsd
            // declarations that XmlSerializer adds, and any difference in prefixes, no longer
            // count.
            doc.Descendants().Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            // Formatting is disabled so that both sides come out as single lines with no
            // whitespace added between elements.
            return doc.Root.ToString(SaveOptions.DisableFormatting);
        }

        [Fact]
        public void Discovery()
        {
            var info = RoundTrip<queryInfoRsp>(
                "<AdapterInfo><Name stringId=\"n\">Adapter</Name><Vendor stringId=\"v\">Maker</Vendor>"
                + "<Version>2.0</Version><Uuid>u-1</Uuid></AdapterInfo>");
            // Name and Vendor are element classes whose text and stringId attribute map to
            // separate members.
            Assert.Equal("Adapter", info.AdapterInfo.Name.Name);
            Assert.Equal("v", info.AdapterInfo.Vendor.StringId);

            var arrays = RoundTrip<discoverArraysRsp>(
                "<Arrays><Array id=\"a1\"><Name>one</Name><Model><Vendor stringId=\"s\">Maker</Vendor><Name>m</Name></Model>"
                + "<ReplicationSoftware><Version>2.5</Version><Name>rep</Name></ReplicationSoftware>"
                + "<PeerArrays><PeerArray id=\"a2\" /><PeerArray id=\"a3\" /></PeerArrays></Array></Arrays>");
            var array = Assert.Single(arrays.Arrays.arraysList);
            // Version is read as a number, so "2.5" compares as the double 2.5. The theory at the
            // end shows that "2.1.3" cannot be read.
            Assert.Equal(2.5, array.ReplicationSoftware.Version);
            Assert.Equal("Maker", array.Model.Vendor.VendorName);
            // Each PeerArray is an empty element carrying only its id, and all of them are
            // gathered into one list in document order.
            Assert.Equal(new[] { "a2", "a3" }, array.PeerArrays.peerArraysList.Select(p => p.PeerArrayId));

            // s2 and t2 have no Identity, Snapshot or TargetDevice children. Reading must leave
            // them absent and writing must leave them out again.
            var devices = RoundTrip<discoverDevicesRsp>(
                "<ReplicatedDevices><SourceDevices>"
                + "<SourceDevice id=\"s1\" state=\"read-write\"><Name>lun1</Name><Identity><Lun target=\"iqn.a\">3</Lun></Identity>"
                + "<TargetDevice key=\"k1\" /></SourceDevice>"
                + "<SourceDevice id=\"s2\" state=\"read-write\"><Name>lun2</Name></SourceDevice>"
                + "</SourceDevices><TargetDevices>"
                + "<TargetDevice key=\"k1\" id=\"t1\" state=\"read-only\"><Name>lun1</Name><Identity><Lun target=\"iqn.b\">7</Lun></Identity>"
                + "<Snapshot id=\"snap\"><RecoveryPoint id=\"rp\"><Time>t</Time></RecoveryPoint></Snapshot></TargetDevice>"
                + "<TargetDevice key=\"k2\" id=\"t2\" state=\"read-only\" />"
                + "</TargetDevices></ReplicatedDevices>");
            var sources = devices.ReplicatedDevices.SourceDevices.sourceList;
            Assert.Equal(new[] { "s1", "s2" }, sources.Select(s => s.DeviceId));
            // The Lun element carries the target IQN as an attribute and the LUN number as its
            // text, which is read as an integer.
            Assert.Equal(3, sources[0].Identity.Lun.LunNum);
            // A source device refers to its target only by key, and that key matches the key
            // attribute of an entry under TargetDevices.
            Assert.Equal("k1", sources[0].TargetDevice.TargetDeviceKey);
            var targets = devices.ReplicatedDevices.TargetDevices.targetList;
            Assert.Equal(new[] { "t1", "t2" }, targets.Select(t => t.DeviceId));
            Assert.Equal("rp", targets[0].Snapshot.RecoveryPoint.recoveryPointId);
        }

        [Fact]
        public void ReplicationSettingsNestTheirPlanInTheirOwnNamespace()
        {
            // The plan element declares its own default namespace. The round trip passes only if
            // the plan classes map into that namespace while their parent elements stay in the SRA
            // one.
            var rsp = RoundTrip<queryReplicationSettingsRsp>(
                "<ReplicationSettings><SourceDevices><SourceDevice id=\"s1\">"
                + "<ReplicationSettings><plan xmlns=\"http://www.velverix.com/sra/v2\" id=\"p1\" role=\"1\" status=\"1\" op_status=\"16\">"
                + "<canDo failover=\"true\" reprotect=\"false\" sync=\"true\" /><schedule mode=\"daily\" enabled=\"true\" nextTime=\"t\" />"
                + "<syncReport fail=\"0\" success=\"4\" /></plan></ReplicationSettings>"
                + "</SourceDevice><SourceDevice id=\"s2\" /></SourceDevices></ReplicationSettings>");
            var devices = rsp.ReplicationSettings.SourceDevices.sourceList;
            Assert.Equal(2, devices.Count);
            var plan = devices[0].ReplicationSettings.plan;
            Assert.Equal("p1", plan.PlanId);
            // Plan attributes such as op_status and the canDo and syncReport values are kept as
            // strings, so 16, false and 4 compare as text.
            Assert.Equal("16", plan.PlanOPStatus);
            Assert.Equal("false", plan.canDo.CanReprotect);
            Assert.Equal("4", plan.syncReport.SuccessCount);
            // s2 has no ReplicationSettings child, so that member reads as null.
            Assert.Null(devices[1].ReplicationSettings);
        }

        [Fact]
        public void RecoveryPoints()
        {
            var rsp = RoundTrip<queryRecoveryPointsRsp>(
                "<QueryRecoveryPointsResults><TargetGroups><TargetGroup key=\"g1\"><RecoveryPoints>"
                + "<RecoveryPoint id=\"r1\"><Name>a</Name><Time>t1</Time><VmImageConsistencyEnabled>true</VmImageConsistencyEnabled></RecoveryPoint>"
                + "<RecoveryPoint id=\"r2\"><Name>b</Name></RecoveryPoint></RecoveryPoints></TargetGroup></TargetGroups>"
                + "<TargetDevices><TargetDevice key=\"k1\"><RecoveryPoints><RecoveryPoint id=\"r3\" /></RecoveryPoints></TargetDevice>"
                + "<TargetDevice key=\"k2\"><Error code=\"2001\" /></TargetDevice></TargetDevices></QueryRecoveryPointsResults>");
            // Groups and devices both keep their points inside a RecoveryPoints wrapper, with one
            // RecoveryPoint per entry. A point may have only an id, as r2 and r3 show.
            var group = Assert.Single(rsp.QueryRecoveryPointsResults.targetGroups.targetGroupList);
            Assert.Equal(new[] { "r1", "r2" }, group.rps.recoveryPointList.Select(r => r.recoveryPointId));
            var devices = rsp.QueryRecoveryPointsResults.targetDevices.targetDeviceList;
            Assert.Equal("r3", devices[0].recoveryPoints.recoveryPointList[0].recoveryPointId);
            // A device that reports an Error has no RecoveryPoints wrapper, and the wrapper member
            // reads as null.
            Assert.Null(devices[1].recoveryPoints);
            // The code 2001 in the body equals NoSnapshot's value, so the enum value written as a
            // decimal string matches the attribute text.
            Assert.Equal(((int)SRAErrorWarning.NoSnapshot).ToString(), devices[1].Error.errorCode);
            // errorCode is a plain string, so it can be set from another enum value and parsed
            // back to that enum's name.
            devices[1].Error.errorCode = ((int)SRAErrorWarning.MismatchRecoveryPoint).ToString();
            Assert.Equal("MismatchRecoveryPoint", ((SRAErrorWarning)int.Parse(devices[1].Error.errorCode)).ToString());
        }

        [Fact]
        public void Sync()
        {
            // One device list is read by two response types, which checks that both map
            // SourceDevice the same way. s2 carries both a Warning and an Error, and the round
            // trip needs Warning to come first.
            const string devices = "<SourceDevices><SourceDevice id=\"s1\"><DeviceSync id=\"y1\" status=\"running\" /></SourceDevice>"
                + "<SourceDevice id=\"s2\"><Warning code=\"2002\" /><Error code=\"1102\" /></SourceDevice></SourceDevices>";
            var once = RoundTrip<syncOnceRsp>("<SyncOnceResults>" + devices + "</SyncOnceResults>");
            var status = RoundTrip<querySyncStatusRsp>("<QuerySyncStatusResults>" + devices + "</QuerySyncStatusResults>");
            foreach (var list in new[] { once.SyncOnceResults.SourceDevices.sourceList, status.QuerySyncStatusResults.SourceDevices.sourceList })
            {
                Assert.Equal("running", list[0].DeviceSync.SyncStatus);
                // A device with a DeviceSync and no Error reads Error as null.
                Assert.Null(list[0].Error);
                Assert.Equal("1102", list[1].Error.errorCode);
                Assert.Equal("2002", list[1].Warning.warningCode);
            }
        }

        [Fact]
        public void FailoverChecks()
        {
            // k1 has an empty Success element and k2 has a Warning followed by an Error. The same
            // list is read by both check result types.
            const string devices = "<TargetDevices><TargetDevice key=\"k1\"><Success /></TargetDevice>"
                + "<TargetDevice key=\"k2\"><Warning code=\"2102\" /><Error code=\"2101\" /></TargetDevice></TargetDevices>";
            var failover = RoundTrip<checkFailoverRsp>("<CheckFailoverResults>" + devices + "</CheckFailoverResults>");
            var test = RoundTrip<checkTestFailoverStartRsp>("<CheckTestFailoverStartResults>" + devices + "</CheckTestFailoverStartResults>");
            foreach (var list in new[] { failover.CheckFailoverResults.TargetDevices.targetDeviceList, test.CheckTestFailoverStartResults.TargetDevices.targetDeviceList })
            {
                Assert.Equal(new[] { "k1", "k2" }, list.Select(d => d.deviceKey));
                // An empty Success element reads as an empty string, not null.
                Assert.Equal("", list[0].Success);
                Assert.Equal("2101", list[1].Error.errorCode);
            }
        }

        [Fact]
        public void TestFailover()
        {
            // k2 carries a Warnings wrapper with two Warning children, unlike the single Warning
            // element in the sync and check results.
            var start = RoundTrip<testFailoverStartRsp>(
                "<TestFailoverStartResults><TargetDevices>"
                + "<TargetDevice key=\"k1\"><Snapshot id=\"sn1\"><Identity><Lun target=\"iqn.t\">0</Lun></Identity></Snapshot></TargetDevice>"
                + "<TargetDevice key=\"k2\"><Warnings><Warning code=\"5001\" /><Warning code=\"5002\" /></Warnings></TargetDevice>"
                + "</TargetDevices></TestFailoverStartResults>");
            var started = start.TestFailoverStartResults.TargetDevices.targetList;
            // A test failover snapshot has its own Identity with a Lun, read the same way as a
            // device identity.
            Assert.Equal("iqn.t", started[0].Snapshot.Identity.Lun.TargetIQN);
            Assert.Equal(new[] { "5001", "5002" }, started[1].Warnings.warningList.Select(w => w.warningCode));

            var stop = RoundTrip<testFailoverStopRsp>(
                "<TestFailoverStopResults><TargetDevices><TargetDevice key=\"k1\"><Success>ok</Success></TargetDevice>"
                + "<TargetDevice key=\"k2\"><Error code=\"1102\" /></TargetDevice></TargetDevices></TestFailoverStopResults>");
            var stopped = stop.TestFailoverStopResults.TargetDevices.targetList;
            // In stop results Success can carry text, and that text comes back as the string.
            Assert.Equal("ok", stopped[0].Success);
            Assert.Equal("1102", stopped[1].Error.errorCode);
        }

        [Fact]
        public void Failover()
        {
            var prepare = RoundTrip<prepareFailoverRsp>(
                "<PrepareFailoverResults><SourceDevices><SourceDevice id=\"s1\"><Success /></SourceDevice>"
                + "<SourceDevice id=\"s2\"><Error code=\"2002\" /></SourceDevice></SourceDevices></PrepareFailoverResults>");
            Assert.Equal("2002", prepare.PrepareFailoverResults.SourceDevices.sourceList[1].Error.errorCode);

            // k2 has only a key and an Error, so id, state, Identity and RecoveryPoint must all be
            // optional on a failover target.
            var failover = RoundTrip<failoverRsp>(
                "<FailoverResults><TargetDevices>"
                + "<TargetDevice key=\"k1\" id=\"t1\" state=\"read-write\"><Identity><Lun target=\"iqn.f\">2</Lun></Identity>"
                + "<RecoveryPoint id=\"r1\" /></TargetDevice>"
                + "<TargetDevice key=\"k2\"><Error code=\"5002\" /></TargetDevice></TargetDevices></FailoverResults>");
            var devices = failover.FailoverResults.TargetDevices.targetList;
            // The state attribute lands in deviceState as the raw string.
            Assert.Equal("read-write", devices[0].deviceState);
            Assert.Equal(2, devices[0].Identity.Lun.LunNum);
            Assert.Equal("5002", devices[1].Error.errorCode);
        }

        [Fact]
        public void ReverseReplication()
        {
            // Reverse replication results list Device elements under Devices, not source or target
            // devices. Both response types must read them the same way.
            const string devices = "<Devices><Device id=\"s1\"><Success /></Device><Device id=\"s2\"><Error code=\"1103\" /></Device></Devices>";
            var prepare = RoundTrip<prepareReverseReplcationRsp>("<PrepareReverseReplicationResults>" + devices + "</PrepareReverseReplicationResults>");
            var reverse = RoundTrip<reverseReplcationRsp>("<ReverseReplicationResults>" + devices + "</ReverseReplicationResults>");
            foreach (var list in new[] { prepare.PrepareReverseReplicationResults.Devices.deviceList, reverse.ReverseReplicationResults.Devices.deviceList })
            {
                Assert.Equal(new[] { "s1", "s2" }, list.Select(d => d.DeviceId));
                Assert.Equal("1103", list[1].Error.errorCode);
            }
        }

        /// <summary>
        /// Each case puts text that is not a number where a number is read: a LUN given as a word,
        /// and a version with two dots.
        /// </summary>
        [Theory]
        [InlineData(typeof(discoverDevicesRsp), "<ReplicatedDevices><SourceDevices><SourceDevice id=\"s\"><Identity><Lun>three</Lun></Identity></SourceDevice></SourceDevices></ReplicatedDevices>")]
        [InlineData(typeof(discoverArraysRsp), "<Arrays><Array id=\"a\"><ReplicationSoftware><Version>2.1.3</Version></ReplicationSoftware></Array></Arrays>")]
        public void MalformedNumbersMakeReadingThrow(Type type, string body)
        {
            // Wrapped the same way as in RoundTrip, but only reading is tried.
            var text = "<Response xmlns=\"" + Sra + "\">" + body + "</Response>";
            // XmlSerializer wraps the format error in an InvalidOperationException, so the test
            // expects that type and not a FormatException.
            Assert.Throws<InvalidOperationException>(() => new XmlSerializer(type).Deserialize(new StringReader(text)));
        }
    }
}
