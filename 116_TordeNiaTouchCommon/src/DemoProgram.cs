/*
 * Declares two entry points into a native library, plus a console program that waits six seconds
 * and then sends one signed request packet over HTTP. It prints the compact JSON reply and, after
 * a key press, parses that reply into a ResJsonPacket.
 */
using TordeNia.Common;
using TordeNia.Touch.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace TordeNia.Touch.Common
{
    public class loaddll
    {
        [DllImportAttribute("./MisProtocol.dll", EntryPoint = "bankall_back")]
        public static extern int bankall_back(byte[] req, byte[] rep, callbackfunc cab);

        [DllImportAttribute("./MisProtocol.dll", EntryPoint = "bankall")]
        public static extern int bankall(byte[] req, byte[] rep);
    }

    class DemoProgram
    {
        static void Main(string[] args)
        {
            Thread.Sleep(6000);
            string key = "UUUUUUU";
            DefaultHttpCommunicate http = new DefaultHttpCommunicate("http://203.0.113.10:9022/api.aspx/getstates");
            ReqJsonPacket req = new ReqJsonPacket();
            req.From = "UT";
            req.BranchNo = "1001";
            req.Data = null;
            req.Signs(key);

            var res = http.Send(req.ToJObject(), 10000);
            string test = res.ToString(Formatting.None);
            Console.WriteLine(test);
            Console.ReadKey();


            // Create expects status, message and code in the reply and throws if any of them is
            // missing.
            ResJsonPacket o = ResJsonPacket.Create(res);

        }
    }
}
