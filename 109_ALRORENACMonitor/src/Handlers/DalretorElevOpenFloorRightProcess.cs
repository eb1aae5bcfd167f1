/*
 * Verifies a QR code read at an elevator controller against a remote HTTP service and, if the
 * service accepts it, opens the floor the service names. Process hands the package to a new
 * background thread running AuthToElev, so the caller returns before any controller or network
 * work. AuthToElev finds the device for the sender's address, reads the controller's MAC with a
 * synchronous request, and posts the MAC and QR text as a form with a Basic header from
 * GetBasicAuth. On errorCode 1, the floor from ParseFloor is mapped to a relay number and sent in
 * an X2400 request. After a parsed reply, a record is written through the data service; any
 * exception is logged and ends the thread.
 */
using System;
using ALROREN.AM.Monitor.Handlers;
using TordeNia.CardSystem.Server.Packages;
using System.Threading;
using System.Configuration;
using System.Collections.Generic;
using System.Text;
using MELTERIA.Unity.Common;
using ALROREN.AC.Services.Packages;
using System.Security.Cryptography;
using Newtonsoft.Json;
using ALROREN.AC.Services.Packages.Dalretor;
using System.IO;
using System.Net;
using System.Web;
using ALROREN.AC.Monitor.Services;
using ALROREN.AC.Monitor.Models;
using System.Net.Sockets;

namespace ALROREN.AC.Monitor.Handlers
{
    public class DalretorElevOpenFloorRightProcess : IProcess
    {
        public void Process(Package package)
        {
            Logger.Info(string.Format("传入参数:[{0}]", package.ToString()));
            // IsBackground lets the process exit while a verification is still waiting on the
            // controller or the HTTP call.
            _thread = new Thread(AuthToElev);
            _thread.IsBackground = true;
            _thread.Start(package);
        }

        /// <summary>
        /// Holds only the thread started by the latest Process call.
        /// </summary>
        private Thread _thread = null;

        /// <summary>
        /// Takes object because it runs as a ParameterizedThreadStart. The four strings are
        /// declared outside the try so the catch can log them, with auth masked.
        /// </summary>
        private static void AuthToElev(object obj)
        {
            string url = null;
            string mac = null;
            string qrcode = null;
            string auth = null;
            try
            {
                Package receive = obj as Package;
                if (receive == null)
                {
                    Logger.Error("参数转换失败");
                    return;
                }
                // Matches on the full source address or its low 12 bits; see
                // ElevManager.GetDevice.
                var device = ElevManager.Instance.GetDevice(receive);
                if (device == null)
                {
                    Logger.Error(string.Format("控制器不存在:[{0}]", receive.SrcAddr));
                    return;
                }

                //获取mac
                X128AReqPackage macPackage = new X128AReqPackage();
                macPackage.DestAddr = receive.SrcAddr;
                // SyncSend blocks until the controller answers; null means no reply came.
                Package pack = macPackage.SyncSend();
                if (pack == null)
                {
                    Logger.Error(string.Format("获取mac地址失败:[{0}]", receive.SrcAddr));
                    return;
                }

                Logger.Info(string.Format("获取mac:[{0}]", pack.ToString()));
                byte[] bytes = new byte[6];
                // The MAC is bytes 12 to 17 of the reply data. Shorter data makes Array.Copy
                // throw, which the catch below logs.
                Array.Copy(pack.GetData(), 12, bytes, 0, 6);
                mac = pack.BytesToHexString(bytes);


                qrcode = Encoding.Default.GetString(receive.GetData());
                // Drops the first character of the decoded data. Empty data makes Substring throw,
                // which ends up in the catch.
                qrcode = qrcode.Substring(1, qrcode.Length - 1);
                Dictionary<string, string> data = new Dictionary<string, string>();
                data.Add("mac", mac);
                data.Add("qrcodeStr", qrcode);

                url = ConfigurationManager.AppSettings["dalretor.qrcode.url"];
                string appId = ConfigurationManager.AppSettings["dalretor.app.appId"];
                string appSecret = ConfigurationManager.AppSettings["dalretor.app.appSecret"];
                auth = GetBasicAuth(appId, appSecret);
                // The body looks like "mac=...&qrcodeStr=..." with escaped values; FormatPostData
                // leaves out a pair whose value is null or empty.
                string f = HttpPostWithBasic(url, FormatPostData(data), auth);
                Logger.Info(string.Format("点亮楼层权限:[{0}]", f));
                QrcodeVerifyResp verify = JsonConvert.DeserializeObject<QrcodeVerifyResp>(f);

                // Only errorCode 1 counts as accepted. Any other code is logged with the auth
                // header masked, and no floor is opened.
                if (verify.errorCode == 1)
                {
                    var floor = ParseFloor(verify.body);
                    // ParseFloor gives the actual floor number; the relay table turns it into the
                    // controller's relay number for this device's cell.
                    floor = BLL.Elev_Relay.Instance().GetRelayNoByActualFloorNo(device.CellID, floor);
                    X2400ReqPackage x2400 = new X2400ReqPackage()
                    {
                        DestAddr = receive.SrcAddr,
                        CtrlType = 1,
                        FloorNo = floor,
                        OpenTime = 5
                    };
                    pack = x2400.SyncSend();
                    if (pack != null && pack.Status == 0)
                    {
                        Logger.Info(string.Format("点亮楼层成功[{0}]", floor));
                    }
                    else
                    {
                        Logger.Error(string.Format("点亮楼层失败[{0}]", floor));
                    }
                }
                else
                {
                    Logger.Error(string.Format("验证失败-url:[{0}],mac:[{1}],qrcode:[{2}],auth:[{3}]", url, mac, qrcode, "******"));
                }

                // The record's result depends only on whether body is empty, not on errorCode, so
                // a rejected code that still has a body is written with 7.
                int result = string.IsNullOrEmpty(verify.body) ? 0 : 7;
                Interface.IDataService dataService = ServiceFactory.Instance.CreateDataService();
                dataService.WriteRecord(device.ControllerNo,
                    device.RelayNo,
                    verify.body,
                    result, DateTime.Now, 35);
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("发送失败-url:[{0}],mac:[{1}],qrcode:[{2}],auth:[{3}]", url, mac, qrcode, "******"), ex);

            }
        }

        /// <summary>
        /// Expects an 8-character room string and reads characters 4 and 5 as the floor. For
        /// example, "01020305" gives "03", and then "3", because the leading zero is dropped. Any
        /// other length is logged and gives an empty string. Non-digits make Convert throw, and
        /// AuthToElev's catch handles it.
        /// </summary>
        static string ParseFloor(string res)
        {
            if (res.Length != 8)
            {
                Logger.Error("房号格式不正确");
                return string.Empty;

            }
            string floor = res.Substring(4, 2);
            return Convert.ToInt32(floor).ToString();
        }

        /// <summary>
        /// Builds "appId:seconds:md5::3", where seconds counts from 1970-01-01 UTC and md5 is the
        /// lowercase hex hash of "seconds|3|appSecret". The result is Base64 of its UTF-8 bytes.
        /// For example, appId "a" and 1000 seconds give "a:1000:&lt;32 hex&gt;::3" before encoding.
        /// The value changes each second.
        /// </summary>
        private static string GetBasicAuth(string appId, string appSecret)
        {
            int timespan = (int)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
            string verify = GetMd5Hash(string.Format("{0}|{1}|{2}", timespan, 3, appSecret));
            string auth = string.Format("{0}:{1}:{2}::{3}", appId, timespan, verify, 3);

            byte[] authdata = Encoding.UTF8.GetBytes(auth);
            string encodeAuth = Convert.ToBase64String(authdata);
            return encodeAuth;
        }
        /// <summary>
        /// 格式化提交数据
        /// </summary>
        /// <param name="keyValues">参数</param>
        /// <returns></returns>
        private static string FormatPostData(IEnumerable<KeyValuePair<string, string>> keyValues)
        {
            StringBuilder builder = new StringBuilder();
            bool amp = false;
            // The amp flag puts "&" only between pairs that are written, so a skipped pair leaves
            // no stray separator. Only values are escaped, not keys: {mac:"A1", qrcodeStr:"x y"}
            // gives "mac=A1&qrcodeStr=x%20y".
            foreach (KeyValuePair<string, string> key in keyValues)
            {
                if (!string.IsNullOrEmpty(key.Key) && !string.IsNullOrEmpty(key.Value))
                {
                    if (amp)
                    {
                        builder.Append("&");
                    }
                    builder.Append(key.Key);
                    builder.Append("=");
                    builder.Append(Uri.EscapeDataString(key.Value));
                    amp = true;
                }
            }
            return builder.ToString();
        }

        private static string HttpPostWithBasic(string url, string param, string auth)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.PreAuthenticate = true;
            request.Headers.Add("Authorization", "Basic " + auth);
            // The 10-second timeout covers both getting the request stream and GetResponse.
            request.Timeout = 10000;

            byte[] bytes = Encoding.UTF8.GetBytes(param);
            // HttpWebRequest needs ContentLength set before GetRequestStream is called.
            request.ContentLength = bytes.Length;
            Stream writer = request.GetRequestStream();
            try
            {
                writer.Write(bytes, 0, bytes.Length);
                writer.Close();
            }
            finally
            {
                if (writer != null) writer.Dispose();
            }

            // GetResponse throws WebException for a non-success status, so only success bodies are
            // returned; the caller's catch logs the error.
            HttpWebResponse httpWebResponse = (HttpWebResponse)request.GetResponse();
            // The same variable is reused for the response stream, so the finally below disposes
            // whichever stream was opened.
            writer = null;
            try
            {
                // A response that names no charset is read as UTF-8; an unknown one throws, and the
                // response is still closed.
                Encoding encoding = string.IsNullOrEmpty(httpWebResponse.CharacterSet) ? Encoding.UTF8 : Encoding.GetEncoding(httpWebResponse.CharacterSet);
                writer = httpWebResponse.GetResponseStream();
                StreamReader reader = new StreamReader(writer, encoding);

                string result = reader.ReadToEnd();
                return result;
            }
            finally
            {
                if (writer != null) writer.Dispose();
                httpWebResponse.Close();
            }

        }

        /// <summary>
        /// Gives 32 lowercase hex characters. "x2" pads each byte to two digits, so 0x0A becomes
        /// "0a".
        /// </summary>
        private static string GetMd5Hash(string input)
        {
            using (MD5 md5Hash = MD5.Create())
            {
                byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    builder.Append(data[i].ToString("x2"));
                }
                return builder.ToString();
            }
        }
    }
}
