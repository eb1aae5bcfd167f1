/*
 * Sends one signed request without business data to a getstates endpoint and prints the reply as
 * compact JSON. After a key press, it parses the reply into a ResJsonPacket.
 */
using TordeNia.ParkLotSystem.Common.Http;
using TordeNia.ParkLotSystem.Common;
using Newtonsoft.Json.Linq;
using System;

namespace TordeNia.ParkLotSystem.Server.SDK.CaCenter
{
    class DemoProgram
    {
        static void Main(string[] args)
        {
            System.Threading.Thread.Sleep(6000); //等6秒，等api.aspx启动
            string PrivateKey = "<PRIVATE_KEY>";
            DefaultHttpCommunicate client = new DefaultHttpCommunicate("http://192.168.3.235:9022/api.aspx/getstates");
            ReqJsonPacket packet = new ReqJsonPacket();
            packet.From = "UT";
            packet.BranchNo = "1001";
            JObject data = new JObject();

            // Data is null, so no business data is signed or sent.
            packet.Data = null;
            packet.Signs(PrivateKey);
            // Send is given the packet's JObject itself, with a 5000 ms timeout.
            JObject res = client.Send(packet.ToJObject(), 5000);
            
            string resJson = res.ToString(Newtonsoft.Json.Formatting.None);
            System.Console.WriteLine(resJson);
            System.Console.ReadKey();
            ResJsonPacket resPacket = ResJsonPacket.Create(res);
        }
    }
}
