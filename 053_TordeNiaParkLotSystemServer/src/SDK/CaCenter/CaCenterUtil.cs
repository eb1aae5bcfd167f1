/*
 * Reports parking-lot status to a central server as signed JSON. UploadParkLotStatus packs the lot
 * fields into a JObject and passes them to Request. Request wraps them in a ReqJsonPacket that
 * carries From and BranchNo from Config, signs it with the private key and sends the compact JSON.
 * The static ServerAddress and PrivateKey have to be set before any call. A host can assign
 * ServerCommunicatorReqeust to carry requests made with protocol 1.
 */
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Common.Http;
using Newtonsoft.Json.Linq;
using System;

namespace TordeNia.ParkLotSystem.Server.SDK.CaCenter
{
    public class CaCenterUtil
    {
        public static string ServerAddress { get; set; }
        public static string PrivateKey { get; set; }

        #region 上报车位锁状态
        /// <summary>
        /// 上报停车坐状态
        /// </summary>
        /// <param name="parkLotNo">车位编号</param>
        /// <param name="parkLotName">车位名称</param>
        /// <param name="status">车位状态(0:空闲;1:占用或锁定;2:非停车位)</param>
        /// <param name="licensePlate">停放车辆车牌号码</param>
        /// <param name="imgUrl">如果是视屏,则是视频的截图路径</param>
        /// <param name="updateDate">状态更新时间</param>
        /// <param name="timeout">请求的超时时间</param>
        public static ResJsonPacket UploadParkLotStatus(string from, string parkLotNo, string parkLotName, int status, string licensePlate, string imgUrl, DateTime updateDate, int timeout = 10000)
        {
            // The endpoint path is joined to ServerAddress on every call, so a changed address
            // takes effect on the next upload.
            string requestUrl = HttpHelper.CombinePath(ServerAddress, "api.aspx/cat.upload.parklotstatus");

            JObject data = new JObject();
            data["from"] = from;
            data["parkLotNo"] = parkLotNo;
            data["parkLotName"] = parkLotName;
            // Status and time are sent as strings: status 1 becomes "1", and the time uses a
            // 24-hour clock with milliseconds.
            data["status"] = status.ToString();
            data["licensePlate"] = licensePlate;
            data["imgUrl"] = imgUrl;
            data["updateDate"] = updateDate.ToString("yyyy-MM-dd HH:mm:ss.fff");

            // Protocol stays at its default of 0 here, so this upload always goes through
            // DefaultHttpCommunicate, even when the delegate is assigned.
            return Request(requestUrl, PrivateKey, data, timeout: timeout);
        }
        #endregion

        /// <summary>
        /// 请求服务器
        /// </summary>
        private static ResJsonPacket Request(string requestUrl, string pk, JObject data, int protocol = 0, int parkId = 0, JObject queryFormat = null, int timeout = 10000)
        {
            ReqJsonPacket packet = new ReqJsonPacket();
            packet.From = Config.Get("center.from");
            packet.BranchNo = Config.Get("center.branchNo");
            packet.QueryFormat = queryFormat;
            packet.Data = data;
            // Signs is called only after From, BranchNo, QueryFormat and Data have all been filled
            // in.
            packet.Signs(pk);

            string reqData = packet.ToJObject().ToString(Newtonsoft.Json.Formatting.None);
            JObject responseJson = null;

            // The delegate is used only for protocol 1, and only when it has been assigned; in
            // every other case a DefaultHttpCommunicate client sends the request.
            if (protocol == 1 && ServerCommunicatorReqeust != null)
            {
                responseJson = ServerCommunicatorReqeust(parkId, requestUrl, reqData, timeout);

            }
            else
            {

                DefaultHttpCommunicate client = new DefaultHttpCommunicate(requestUrl);
                responseJson = client.Send(reqData, timeout);
            }

            return ResJsonPacket.Create(responseJson);
        }



        /// <summary>
        /// Null until a host assigns it; it receives the park id, URL, serialized request and
        /// timeout, and it returns the response JSON.
        /// </summary>
        public static ServerCommunicatorReqeustEvent ServerCommunicatorReqeust = null;
        public delegate JObject ServerCommunicatorReqeustEvent(int parkId, string requestUrl, string reqData, int timeout = 10000);
    }
}
