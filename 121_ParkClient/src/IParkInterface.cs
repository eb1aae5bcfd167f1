/*
 * Contract that ParkInterface implements for COM: four record calls take a sequence number and a
 * data string, plus file upload and opening and closing the connection, each returning JSON text.
 */
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web;

namespace ParkClient
{
    //当CLASS INTERFACE None时，我们必须为自己的COM类实现一个接口，
    //因为没有了自动产生的类接口，COM客户端将不能通过这个类的接口访问这个类了
    interface IParkInterface
    {
        string parkingEnter(string seqno, string data);
        string parkingLeave(string seqno, string data);
        string trafficCard(string seqno, string data);
        string parkingRecord(string seqno, string data);
        string uploadFile(string filepath);
        string openConn(string param);
        string breakConn(string param);
    }
}
