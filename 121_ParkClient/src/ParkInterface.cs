/*
 * Exposes the parking operations to COM clients as JSON-in, JSON-out calls. Each request method
 * checks the key set by setKey, wraps seqno, data and a numeric operation code into a JSON
 * envelope, and sends it over a one-shot TClient connection, then strips "code" from the parsed
 * reply. openConn, callBack and breakConn instead share one static long connection, and openConn
 * must run before the other two can use its stream. uploadFile goes over HTTP instead of TCP. A
 * missing key or a failed connect comes back as JSON with a numeric result, not as an exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Runtime.InteropServices;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.IO;
using System.Web;


namespace ParkClient
{
    /// <summary>
    /// With no generated class interface, members not declared in IParkInterface, such as setKey
    /// and callBack, get no COM interface from this class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]//不产生类接口
    public class ParkInterface : IParkInterface
    {
        /// <summary>
        /// Used only by setIP and openConn; the request methods declare a local TClient also named
        /// tc, which hides this field.
        /// </summary>
        TCPConfig tc = new TCPConfig();
        private TCPData tcpData = new TCPData();
        /// <summary>
        /// Stays null until setKey is called; every operation checks it before anything is sent.
        /// </summary>
        private string key = null;
        /// <summary>
        /// Static, so all ParkInterface instances share the one long connection opened by openConn.
        /// </summary>
        public static TcpClient tcpClient = null;
        private static NetworkStream ntwStream = null;
        //设置连接IP
        public void setIP(String ip)
        {
            tc.setIP(ip);
        }

        /// <summary>
        /// Only the first non-null value is kept, so passing an empty string first fixes the key at
        /// empty and every later operation fails its key check.
        /// </summary>
        public void setKey(String _key)
        {
            if (key == null)
            {
                key = _key;
            }
        }

        public String parkingEnter(String seqno, String data)
        {
            String result = "";
            JObject enterObj = new JObject();
            // This check does not trim, unlike the other methods, so a key made only of spaces is
            // sent to the server.
            if (key == null || key == "")
            {
                enterObj.Add("seqno", seqno);
                enterObj.Add("result", 2);
                enterObj.Add("msg", "key不能为空！");
                result = enterObj.ToString();
            }
            else
            {
                // Code 100 marks an entry; data is added as a JSON string value, so any JSON
                // inside it arrives escaped within the envelope.
                enterObj.Add("code", 100);
                enterObj.Add("seqno", seqno);
                enterObj.Add("key", key);
                enterObj.Add("data", data);

                // This TClient opens its own connection to port 8555, sends one message and closes
                // after one reply.
                TClient tc = new TClient();
                result = tc.tcpSendData(enterObj.ToString());
            }
            // Both the local key-error JSON and the server reply pass through here; JObject.Parse
            // throws if the reply is not JSON, and an empty reply is returned unchanged.
            if (result != "")
            {
                JObject resultObj = JObject.Parse(result);
                // Removes the operation code, so callers never see it; all other reply fields pass
                // through as the server sent them.
                resultObj.Remove("code");
                return resultObj.ToString();
            }
            else
                return result;
        }

        public String parkingLeave(String seqno, String data)
        {
            DateTime st = DateTime.Now;
            String result = "";
            JObject leaveObj = new JObject();
            // A key that is null, empty or only whitespace gives a local result 2 reply without
            // opening any connection.
            if (String.IsNullOrEmpty(key) || key.Trim() == "")
            {
                leaveObj.Add("seqno", seqno);
                leaveObj.Add("result", 2);
                leaveObj.Add("msg", "key不能为空！");
                leaveObj.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                result = leaveObj.ToString();
            }
            else
            {
                // Code 101; unlike parkingEnter, the request also carries the client time as
                // systime, formatted yyyyMMddHHmmss (14 digits).
                leaveObj.Add("code", 101);
                leaveObj.Add("key", key);
                leaveObj.Add("seqno", seqno);
                leaveObj.Add("data", data);
                leaveObj.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                TClient tc = new TClient();
                result = tc.tcpSendData(leaveObj.ToString());
            }

            if (result != "")
            {
                JObject resultObj = JObject.Parse(result);
                resultObj.Remove("code");
                return resultObj.ToString();
            }
            else
                return result;
        }

        public String trafficCard(String seqno, String data)
        {
            DateTime st = DateTime.Now;
            JObject trafficObj = new JObject();
            String result = "";
            if (String.IsNullOrEmpty(key) || key.Trim() == "")
            {
                trafficObj.Add("seqno", seqno);
                trafficObj.Add("result", 2);
                trafficObj.Add("msg", "key不能为空！");
                trafficObj.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                result = trafficObj.ToString();
            }
            else
            {
                // Code 102; no systime is sent, though st is still used for the key-error reply.
                trafficObj.Add("code", 102);
                trafficObj.Add("key", key);
                trafficObj.Add("seqno", seqno);
                trafficObj.Add("data", data);

                TClient tc = new TClient();
                result = tc.tcpSendData(trafficObj.ToString());
            }
            if (result != "")
            {
                JObject resultObj = JObject.Parse(result);
                resultObj.Remove("code");
                return resultObj.ToString();
            }
            else
                return result;
        }

        public String parkingRecord(String seqno, String data)
        {
            DateTime st = DateTime.Now;
            JObject prObj = new JObject();
            String result = "";
            if (String.IsNullOrEmpty(key) || key.Trim() == "")
            {
                prObj.Add("seqno", seqno);
                prObj.Add("result", 2);
                prObj.Add("msg", "key不能为空！");
                prObj.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                result = prObj.ToString();
            }
            else
            {
                prObj.Add("code", 103);
                prObj.Add("key", key);
                prObj.Add("seqno", seqno);
                // Code 103. Line breaks in data become spaces before it is embedded, so a
                // multi-line record travels as one line; data must not be null here, or Replace
                // throws.
                prObj.Add("data", data.Replace("\n", " ").Replace('\r', ' '));

                TClient tc = new TClient();
                result = tc.tcpSendData(prObj.ToString());
            }
            if (result != "")
            {
                JObject resultObj = JObject.Parse(result);
                resultObj.Remove("code");
                return resultObj.ToString();
            }
            else
                return result;
        }

        public String uploadFile(String filepath)
        {
            DateTime st = DateTime.Now;
            String filepath2 = filepath;
            // The name sent is the text after the last backslash, e.g. dir\a.jpg gives a.jpg, and
            // Path.GetFileName is applied again before it goes into the query.
            String[] strs = filepath2.Split('\\');
            String responseData =  "";
            string file = strs[strs.Length - 1];
            // The whole file is read into memory before the try block, so a missing or locked file
            // throws to the caller instead of becoming a result 2 reply.
            FileStream fs1 = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] b1 = new byte[fs1.Length];
            fs1.Read(b1, 0, b1.Length);
            fs1.Close();
            JObject saveObj = new JObject();
            try
            {
                Uri address = new Uri("http://203.0.113.2:8084/uploadFiles.ashx" );
                UriBuilder ub = new UriBuilder(address);
                ub.Query = string.Format("filename={0}", Path.GetFileName(file));
                System.Net.WebClient wc = new WebClient();
                // Posts the raw bytes with the file name as the query string; on success the
                // response body, decoded as UTF-8, becomes msg.
                byte[] returnByte = wc.UploadData(ub.Uri, "post", b1);
                responseData = System.Text.Encoding.GetEncoding("UTF-8").GetString(returnByte);
                saveObj.Add("result", 1);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                saveObj.Add("result", 2);
                responseData = "网络连接失败！";
            }
            saveObj.Add("seqno", "");
            saveObj.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
            saveObj.Add("msg", responseData);
            return saveObj.ToString();
        }

        /// <summary>
        /// 开启通信
        /// </summary>
        public String openConn(String seqno)
        {
            DateTime st = DateTime.Now;
            String result = "";
            JObject param = new JObject();
            // The key is checked before connecting, so without a key no socket is opened.
            if (String.IsNullOrEmpty(key) || key.Trim() == "")
            {
                param.Add("seqno", seqno);
                param.Add("result", 2);
                param.Add("msg", "key不能为空！");
                param.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                result = param.ToString();
            }
            else
            {
                // Port 8556 is the long connection, separate from port 8555 that TClient uses per
                // request; the static field now holds this client for every instance.
                tcpClient = tc.tcpC(8556);
                if (tcpClient.Connected)
                {
                    param.Add("seqno", seqno);
                    param.Add("key", key);
                    // Code 200 opens the session; the server's first framed reply becomes the
                    // result.
                    param.Add("code", 200);

                    ntwStream = tcpClient.GetStream();
                    tcpData.sendData(ntwStream, param.ToString());
                    result = tcpData.receiveData(ntwStream, tcpClient);
                }
                else
                {
                    param.Add("seqno", "");
                    // A failed connect reports result 4 here, while the other methods use 2 for a
                    // network failure.
                    param.Add("result", 4);
                    param.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                    param.Add("msg", "网络连接失败！");
                    result = param.ToString();
                }

            }
            if (result != "")
            {
                JObject resultObj = JObject.Parse(result);
                resultObj.Remove("code");
                // seqno is blanked in every reply, including the key-error reply that carried the
                // caller's seqno.
                resultObj["seqno"] = "";
                return resultObj.ToString();
            }
            else
                return result;
        }

        /// <summary>
        /// 使用长连接进行回调
        /// </summary>
        public String callBack(string seqno)
        {
            DateTime st = DateTime.Now;
            JObject param = new JObject();
            String receMsg = "";
            if (String.IsNullOrEmpty(key) || key.Trim() == "")
            {
                param.Add("seqno", seqno);
                param.Add("result", 2);
                param.Add("msg", "key不能为空！");
                param.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                receMsg = param.ToString();
            }
            else
            {
                // Code 201 uses the current time as seqno and ignores the caller's seqno. It
                // writes on the static stream, so openConn must have connected first, and the
                // reply is returned with its code kept.
                param.Add("seqno", System.DateTime.Now.ToLongTimeString());
                param.Add("code", 201);
                param.Add("key", key);
                tcpData.sendData(ntwStream, param.ToString());
                receMsg = tcpData.receiveData(ntwStream, tcpClient);
            }
            return receMsg;
        }

        /// <summary>
        /// 关闭通信
        /// </summary>
        public String breakConn(String seqno)
        {
            DateTime st = DateTime.Now;
            JObject param = new JObject();
            String result = "";
            if (String.IsNullOrEmpty(key) || key.Trim()==""){
                param.Add("seqno", seqno);
                param.Add("result", 2);
                param.Add("msg", "key不能为空！");
                param.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                result = param.ToString();
            }
            else
            {
                // Only a null client counts as not connected; a client left by a failed openConn
                // is non-null and passes this check.
                if (tcpClient == null)
                {
                    param.Add("seqno", seqno);
                    param.Add("result", 2);
                    param.Add("msg", "系统未连接，请先打开连接！");
                    param.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                    result = param.ToString();
                }
                else
                {
                    param.Add("seqno", seqno);
                    param.Add("code", 202);
                    param.Add("key", key);
                    // Code 202 is sent over the long stream; the socket stays assigned afterwards
                    // and the reply keeps its code.
                    tcpData.sendData(ntwStream, param.ToString());
                    result = tcpData.receiveData(ntwStream, tcpClient);
                }
            }
            return result;
        }

        /// <summary>
        /// 停车场同步
        /// </summary>
        public String parkingSpotSync(String seqno, String data)
        {
            DateTime st = DateTime.Now;
            String result = "";
            JObject syncObj = new JObject();
            if (String.IsNullOrEmpty(key) || key.Trim()=="")
            {
                syncObj.Add("seqno", seqno);
                syncObj.Add("result", 2);
                syncObj.Add("msg", "key不能为空！");
                syncObj.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                result = syncObj.ToString();
            }
            else
            {
                // Code 104 with systime; sending and code stripping work as in parkingEnter.
                syncObj.Add("code", 104);
                syncObj.Add("key", key);
                syncObj.Add("seqno", seqno);
                syncObj.Add("data", data);
                syncObj.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                TClient tc = new TClient();
                result = tc.tcpSendData(syncObj.ToString());
            }
            if (result != "")
            {
                JObject resultObj = JObject.Parse(result);
                resultObj.Remove("code");
                return resultObj.ToString();
            }
            else
                return result;
        }

        public String getCarPayment(String seqno,String data)
        {
            DateTime st = DateTime.Now;
            String result = "";
            JObject getCarObj = new JObject();
            if (String.IsNullOrEmpty(key) || key.Trim()=="")
            {
                getCarObj.Add("seqno", seqno);
                getCarObj.Add("result", 2);
                getCarObj.Add("msg", "key不能为空！");
                getCarObj.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                result = getCarObj.ToString();
            }
            else
            {
                // Code 105; envelope and reply handling match parkingSpotSync.
                getCarObj.Add("code", 105);
                getCarObj.Add("key", key);
                getCarObj.Add("seqno", seqno);
                getCarObj.Add("data", data);
                getCarObj.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                TClient tc = new TClient();
                result = tc.tcpSendData(getCarObj.ToString());
            }
            if (result != "")
            {
                JObject resultObj = JObject.Parse(result);
                resultObj.Remove("code");
                return resultObj.ToString();
            }
            else
                return result;
        }

        public String parkingPayMoneyLog(String seqno,String data)
        {
            DateTime st = DateTime.Now;
            String result = "";
            JObject moneyLogObj = new JObject();
            if (String.IsNullOrEmpty(key) || key.Trim()=="")
            {
                moneyLogObj.Add("seqno", seqno);
                moneyLogObj.Add("result", 2);
                moneyLogObj.Add("msg", "key不能为空！");
                moneyLogObj.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                result = moneyLogObj.ToString();
            }
            else
            {
                // Code 106; envelope and reply handling match parkingSpotSync.
                moneyLogObj.Add("code", 106);
                moneyLogObj.Add("key", key);
                moneyLogObj.Add("seqno", seqno);
                moneyLogObj.Add("data", data);
                moneyLogObj.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));

                TClient tc = new TClient();
                result = tc.tcpSendData(moneyLogObj.ToString());
            }
            if (result != "")
            {
                JObject resultObj = JObject.Parse(result);
                resultObj.Remove("code");
                return resultObj.ToString();
            }
            else
                return result;
        }

        public String invoiceRec(String seqno,String data)
        {
            DateTime st = DateTime.Now;
            String result="";
            JObject invoiceObj = new JObject();
            if (String.IsNullOrEmpty(key)||key.Trim()==""){
                invoiceObj.Add("seqno", seqno);
                invoiceObj.Add("result", 2);
                invoiceObj.Add("msg", "key不能为空！");
                invoiceObj.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                result = invoiceObj.ToString();
            }
            else
            {
                // Code 107; envelope and reply handling match parkingSpotSync.
                invoiceObj.Add("code", 107);
                invoiceObj.Add("key", key);
                invoiceObj.Add("seqno", seqno);
                invoiceObj.Add("data", data);
                invoiceObj.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                TClient tc = new TClient();
                result = tc.tcpSendData(invoiceObj.ToString());
            }
            if (result != "")
            {
                JObject resultObj = JObject.Parse(result);
                resultObj.Remove("code");
                return resultObj.ToString();
            }
            else
                return result;
        }
    }
}
