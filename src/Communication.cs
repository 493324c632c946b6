/*
 * Wraps a native credential library that opens a login session, sends web API calls over it and
 * closes it. Each call passes a caller-owned StringBuilder token: login has the native side write
 * the token into it, run reuses it for each request, and logout destroys the session it names. So
 * login must succeed before run or logout is of use. Failures are returned as PynoErrCode values
 * and echoed to the console, not thrown.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SyvoVia
{
    public class Communication
    {
        /// <summary>
        /// Strings are marshalled as ANSI, and the native side writes the session token into the
        /// token buffer up to len characters.
        /// </summary>
        [DllImport("libpynocred.dll", EntryPoint = "DotNetCreateLoginSession", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern pyno.PynoErrCode CreateLoginSession_dll(string ip, int port, string protocol, string account, string passwd, System.Text.StringBuilder token, int len);

        [DllImport("libpynocred.dll", EntryPoint = "DotNetDestroyLoginSession", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern pyno.PynoErrCode DestroyLoginSession_dll(System.Text.StringBuilder token, int len);

        /// <summary>
        /// The result buffer receives the JSON reply text, limited by len.
        /// </summary>
        [DllImport("libpynocred.dll", EntryPoint = "DotNetSendWebAPIWithSession", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern pyno.PynoErrCode DotNetSendWebAPIWithSession_dll(System.Text.StringBuilder token, string api, int version, string method, string jsParam, System.Text.StringBuilder jsRes, int len);

        public pyno.PynoErrCode login(string ip, int port, string protocol, string account, string passwd, System.Text.StringBuilder token)
        {
            Console.WriteLine("token capacity: " + token.Capacity);
            // The buffer's capacity, not its current length, is passed as the room the native side
            // may write into, so callers size the token through its capacity.
            var err = CreateLoginSession_dll(ip, port, protocol, account, passwd, token, token.Capacity);
            if (err != pyno.PynoErrCode.NO_ERR)
            {
                Console.WriteLine("session create failure:" + err);
            }
            return err;
        }

        public pyno.PynoErrCode logout(System.Text.StringBuilder token)
        {
            // The token is passed back with the same capacity used when it was created.
            var err = DestroyLoginSession_dll(token, token.Capacity);
            if (err != pyno.PynoErrCode.NO_ERR)
            {
                Console.WriteLine("session destroy failure (token also unusable):" + err);
            }
            return err;
        }

        public pyno.PynoErrCode run(System.Text.StringBuilder token, string apiName, string apiMethod, string parameter, ref JObject retJS)
        {
            // Replies are limited to 65536 characters, the capacity handed to the native call.
            System.Text.StringBuilder result = new System.Text.StringBuilder(65536);
            // The API version argument is fixed at 1 for every request.
            var err = DotNetSendWebAPIWithSession_dll(token, apiName, 1, apiMethod, parameter, result, result.Capacity);

            if (err != pyno.PynoErrCode.NO_ERR)
            {
                Console.WriteLine("webapi failed with err code: " + err);
            }
            else
            {
                // retJS is replaced only on success, so on an error code the caller's object stays
                // as it was; a reply that is not a JSON object makes Parse throw.
                retJS = JObject.Parse(result.ToString());
            }
            return err;
        }
    }
}
