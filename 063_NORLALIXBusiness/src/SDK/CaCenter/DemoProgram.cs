/*
 * Hand-run sample of one request and reply. After a six-second pause it builds a request with no
 * data, signs it and posts it with a five-second timeout. It prints the compact reply and, after a
 * key press, parses it into a ResJsonPacket.
 */
using TordeNia.CardSystem.Server;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace NORLALIX.Business.SDK.CaCenter
{
    class DemoProgram
    {
        static void Main(string[] args)
        {
            System.Threading.Thread.Sleep(6000);
            string privateKey ="YOUR_PRIVATE_KEY";
            DefaultHttpCommunicate httpCom = new DefaultHttpCommunicate("http://203.0.113.10:9022/api.aspx/getstates");
            ReqJsonPacket reqJson = new ReqJsonPacket();
            reqJson.From = "UT";
            reqJson.BranchNo = "1001";

            reqJson.Data = null;

            reqJson.Signs(privateKey);
            var jObject = httpCom.Send((JObject)reqJson.ToJObject(), 5000);
            var temp = jObject.ToString(Formatting.None);

            Console.WriteLine(temp);

            Console.ReadKey();

            var resJson = ResJsonPacket.Create(jObject);
        }
    }
}
