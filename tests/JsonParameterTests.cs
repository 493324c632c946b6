/*
 * Checks how Json.NET writes and reads the request and reply parameter classes. Request classes
 * built through argument constructors must come back from their JSON with nested lists and objects
 * intact. Web API parameter classes must write their default values when only the plan id is
 * given. A plan reply must load all its nested objects even when it has keys the class does not
 * know. A negative snapshot time must make loading throw.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using Xunit;

namespace SyvoVia.Tests
{
    public class JsonParameterTests
    {
        [Fact]
        public void RequestParametersWithoutParameterlessConstructorsComeBack()
        {
            var query = new QueryRecoveryPointsParaReq("a1");
            query.targetDevices.Add("k1");
            // The type is built through a constructor that takes the array id, so the round trip
            // passes only if Json.NET matches the ArrayId value to that argument and still fills
            // the list afterwards.
            var queryBack = JsonConvert.DeserializeObject<QueryRecoveryPointsParaReq>(JsonConvert.SerializeObject(query));
            Assert.Equal("a1", queryBack.ArrayId);
            Assert.Equal(new[] { "k1" }, queryBack.targetDevices);

            var failover = new FailoverRelatedParaReq("a1");
            var group = new AccessGroup("g1");
            group.initiatorList.Add(new Initiator("iqn.host", "iSCSI"));
            failover.accessGroupList.Add(group);
            var device = new FailoverTargetDevice("k1") { recoveryPoint = "r1" };
            device.accessGroupList.Add("g1");
            failover.targetList.Add(device);
            // k2 gets no recovery point, so the test can check that an unset field is written as
            // an explicit JSON null and is not left out.
            failover.targetList.Add(new FailoverTargetDevice("k2"));

            var json = JObject.Parse(JsonConvert.SerializeObject(failover));
            Assert.Equal("iqn.host", (string)json["accessGroupList"][0]["initiatorList"][0]["iqn"]);
            Assert.Equal(JTokenType.Null, json["targetList"][1]["recoveryPoint"].Type);

            // Reads back from the parsed JObject through ToObject, the same path the web API reply
            // tests below use.
            var back = json.ToObject<FailoverRelatedParaReq>();
            Assert.Equal("a1", back.ArrayId);
            var initiator = back.accessGroupList.Single().initiatorList.Single();
            Assert.Equal(("iqn.host", "iSCSI"), (initiator.iqn, initiator.type));
            Assert.Equal(new[] { "k1", "k2" }, back.targetList.Select(t => t.deviceKey));
            Assert.Equal("r1", back.targetList[0].recoveryPoint);
            Assert.Equal(new[] { "g1" }, back.targetList[0].accessGroupList);
        }

        [Fact]
        public void WebApiParametersKeepTheirDefaults()
        {
            var test = JObject.Parse(JsonConvert.SerializeObject(new planTestFailoverWebAPIParam("p1")));
            Assert.Equal("p1", (string)test["plan_id"]);
            // Only plan_id is passed, so nowait being true and service_info being null come from
            // the class's own defaults.
            Assert.True((bool)test["nowait"]);
            Assert.Equal(JTokenType.Null, test["service_info"].Type);

            var cleanup = JObject.Parse(JsonConvert.SerializeObject(new planCleanupTestFailoverWebAPIParam("p1")));
            Assert.True((bool)cleanup["is_data_deleted"]);
        }

        [Fact]
        public void PlanReplyLoadsWithItsNestedObjects()
        {
            // The trailing unknown key must be ignored, and the empty nested objects must still
            // load as objects and not as null.
            var reply = JObject.Parse(@"{""plan_id"":""p1"",""role"":1,""status"":4096,""op_status"":99,""is_mapped"":true,
                ""test_failover_info"":{""state"":1},""src_target_info"":{},""can_do"":{""sync"":true},""schedule"":{},
                ""sync_report"":{},""main_site_info"":{""name"":""a""},""dr_site_info"":{},""unknown"":1}");
            var plan = reply.ToObject<planGetWebAPIResult>();
            Assert.Equal("p1", plan.plan_id);
            // role, status and op_status are plain numbers, so 4096 and 99 come back exactly as
            // given.
            Assert.Equal((1, 4096, 99), (plan.role, plan.status, plan.op_status));
            Assert.True(plan.is_mapped);
            Assert.NotNull(plan.test_failover_info);
            Assert.NotNull(plan.src_target_info);
            Assert.NotNull(plan.can_do);
            Assert.NotNull(plan.schedule);
            Assert.NotNull(plan.sync_report);
            Assert.NotNull(plan.main_site_info);
            Assert.NotNull(plan.dr_site_info);
        }

        [Fact]
        public void NegativeSnapshotTimeFails()
        {
            var reply = JObject.Parse(@"{""snapshot_version"":""v1"",""create_time"":-1,""blConsistent"":true}");
            // Json.NET reports the failed conversion of -1 as a JsonException subtype, so
            // ThrowsAny is used rather than an exact type.
            Assert.ThrowsAny<JsonException>(() => reply.ToObject<snapshotListWebAPIResult>());
        }
    }
}
