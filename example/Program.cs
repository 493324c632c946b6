using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Text;

namespace SyvoVia.Example
{
    // A caller's part: log in to the array, run one web API call with a plan's test failover
    // parameters, print the reply and log out.
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 5)
            {
                Console.WriteLine("usage: ACCOUNT PASSWORD API METHOD PLAN_ID");
                return 2;
            }
            var comm = new Communication();
            var token = new StringBuilder(256);
            var err = comm.login("localhost", Global.commPort, "http", args[0], args[1], token);
            if (err != pyno.PynoErrCode.NO_ERR)
            {
                return 1;
            }
            var param = JsonConvert.SerializeObject(new planTestFailoverWebAPIParam(args[4]));
            JObject reply = null;
            err = comm.run(token, args[2], args[3], param, ref reply);
            if (reply != null)
            {
                Console.WriteLine(reply.ToString());
            }
            comm.logout(token);
            return err == pyno.PynoErrCode.NO_ERR ? 0 : 1;
        }
    }
}
