/*
 * A console demo that waits six seconds, builds a request packet with source and branch fields and
 * null data, and signs it with a key. It then sends the packet over HTTP with a 5000 timeout,
 * prints the JSON reply and parses it into a response packet.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Util.CaCenter
{
    class DemoProgram
    {
        static void Main(string[] args)
        {
            System.Threading.Thread.Sleep(6000);
            //密钥
            string MyAuthKey = "UUUUUUU";
            //创建通信对象
            DefaultHttpCommunicate demo = new DefaultHttpCommunicate("http://192.168.3.235:9022/api.aspx/getstates");
            //生成请求数据包
            ReqJsonPacket reqPacket = new ReqJsonPacket();
            reqPacket.From = "UT";
            reqPacket.BranchNo = "1001";
            
            //发送并获取响应数据包
            reqPacket.Data = null;
            reqPacket.Signs(MyAuthKey);
            JObject resObj = demo.Send(reqPacket.ToJObject(), 5000);

            // Formatting.None prints the JSON on a single line.
            Console.WriteLine(resObj.ToString(Formatting.None));
            Console.ReadKey();
            ResJsonPacket res = ResJsonPacket.Create(resObj);
        }
    }
}
