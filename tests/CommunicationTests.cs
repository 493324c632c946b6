/*
 * Tests one Communication session from start to end. login fills the caller's StringBuilder with a
 * token. run sends one web API call and hands the reply back through a ref JObject. logout ends
 * the session. After logout the same token makes run fail without replacing the reply, and a
 * second logout fails as well. An empty password makes login return LOGIN_FAILED and leaves the
 * token empty.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text;
using Xunit;
using pyno;

namespace SyvoVia.Tests
{
    // Runs Communication against the stand-in for libpynocred that stubs/pynocred.c builds.
    public class CommunicationTests
    {
        [Fact]
        public void SessionRunsWebApiCallsUntilLogout()
        {
            var comm = new Communication();
            // login writes the token into this buffer in place, and later calls read the session
            // from it.
            var token = new StringBuilder(256);
            Assert.Equal(PynoErrCode.NO_ERR, comm.login("localhost", Global.commPort, "http", "admin", "secret", token));
            Assert.NotEqual("", token.ToString());

            var param = JsonConvert.SerializeObject(new planTestFailoverWebAPIParam("p1"));
            JObject reply = null;
            Assert.Equal(PynoErrCode.NO_ERR, comm.run(token, "plan", "test_failover", param, ref reply));
            var data = reply["data"];
            Assert.Equal(("plan", "test_failover", 1), ((string)data["api"], (string)data["method"], (int)data["version"]));
            // The parameters come back as parsed JSON, so they are compared as trees and
            // differences in key order or spacing do not count.
            Assert.True(JToken.DeepEquals(JObject.Parse(param), data["params"]));

            Assert.Equal(PynoErrCode.NO_ERR, comm.logout(token));
            var kept = reply;
            Assert.NotEqual(PynoErrCode.NO_ERR, comm.run(token, "plan", "get", param, ref reply));
            // On failure run leaves the ref argument as it was, so the old reply object is still
            // there.
            Assert.Same(kept, reply);
            Assert.NotEqual(PynoErrCode.NO_ERR, comm.logout(token));
        }

        [Fact]
        public void LoginWithoutPasswordFails()
        {
            var token = new StringBuilder(256);
            Assert.Equal(PynoErrCode.LOGIN_FAILED, new Communication().login("localhost", Global.commPort, "http", "admin", "", token));
            Assert.Equal("", token.ToString());
        }
    }
}
