/*
 * Forwards a vehicle booking to a park's data-center service. The unsigned JSON body is logged and
 * checked for a park id and plate. The park's service address and key are then looked up in
 * Pub_Code, and a park.booking.create request is sent with the plate and time window. The caller
 * receives only the Data part of the result, which is filled in solely when the remote reply
 * reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using ALROREN.Center.Configurations;
using ALROREN.Client.UI.Models;
using ALROREN.Pub;
using ALROREN.Pub.SysInfoSet;
using TordeNia.Common.Data;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Logger = tordenia.os.Util.Logger;
using DateUtil = ALROREN.Center.Comm.DateUtil;

namespace ALROREN.Client.UI.Controllers
{
    public class FenvelorParkBookingAddController : ApiController
    {
        public object Post([FromBody]JObject value)
        {
            ResJsonPacket res = new ResJsonPacket();

            try
            {
                string reqString = "";
                // A null body is still logged, as an empty string, and Handle then rejects it.
                if (value != null)
                {
                    reqString = value.ToString(Formatting.None);
                }
                Models.Logger.Log($"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")} FenvelorParkBookingAdd-req:{reqString}\r\n");

                ReqJsonPacket jReq = new ReqJsonPacket();
                jReq.Data = value;


                // Handle always returns a ResJsonPacket, so this cast never yields null.
                res = this.Handle(jReq) as ResJsonPacket;
            }
            catch (Exception ex)
            {
                // This branch runs when Handle throws during validation. The message shows up in
                // the response log line, but this branch leaves the returned Data unchanged.
                res.Code = 1;
                res.Message = ex.Message;
            }

            JObject jRes = res.ToJObject();
            Models.Logger.Log($"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")} FenvelorParkBookingAdd-res:{jRes.ToString(Formatting.None)}\r\n");
            // Only Data is returned, so Code and Message appear in the log line but not in the
            // reply.
            return res.Data;
        }
        private JsonPacket Handle(JsonPacket req)
        {
            // Validation failures here throw up to Post instead of being caught by the try block
            // below.
            if (req.Data == null) { throw new Exception("参数为空"); }
            ResJsonPacket resPack = new ResJsonPacket();
            int parkId = 0;
            string vehicleNumber = "";
            // Without startTime or endTime, the window runs from the start value set here up to
            // DateTime.MaxValue.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0);
            DateTime endTime = DateTime.MaxValue;
            if (req.Data["parkId"] != null && req.Data["parkId"].ToString() != "")
            {
                // A non-numeric park id such as "abc" throws, so only an integer ever reaches the
                // query text below.
                if (!int.TryParse(req.Data["parkId"].ToString(), out parkId))
                {
                    throw new Exception("停车场id无效");
                }
            }
            else
            {
                throw new Exception("停车场id为空");
            }
            if (req.Data["vehicleNumber"] != null && req.Data["vehicleNumber"].ToString() != "")
            {
                vehicleNumber = req.Data["vehicleNumber"].ToString();
            }
            else
            {
                throw new Exception("车牌号为空");
            }
            if (req.Data["startTime"] != null && req.Data["startTime"].ToString() != "")
            {
                startTime = DateUtil.FromLong(req.Data["startTime"].ToString());
            }
            if (req.Data["endTime"] != null && req.Data["endTime"].ToString() != "")
            {
                endTime = DateUtil.FromLong(req.Data["endTime"].ToString());
            }

            try
            {
                string sql = string.Format(@"SELECT ID as SiteID,Name as SiteName
                        ,DBConnection,FileServerUploadPath,FileServerIISAddress,DataCenterServiceAddress
                        ,DataCenterServiceKey
                        FROM Pub_Code
                        WHERE ID={0}", parkId);
                System.Collections.Generic.IEnumerable<dynamic> sites = null;
                DbContext db = new DbContext(System.Configuration.ConfigurationManager.AppSettings["DBConnection"]);
                sites = db.Query(sql);

                // An unknown park id ends in the catch below, with code 500 and the park id in the
                // message.
                if (sites.Count() == 0)
                {
                    throw new Exception(string.Format("停车场【{0}】不存在", parkId));
                }
                dynamic obj = sites.First();

                JObject dataReq = new JObject();
                dataReq["licensePlate"] = vehicleNumber;
                dataReq["startTime"] = DateUtil.Format(startTime);
                dataReq["endTime"] = DateUtil.Format(endTime);

                string serviceUrl = $"{obj.DataCenterServiceAddress}/api.aspx/park.booking.create";
                Logger.GetRoot().Info($"parkId:{parkId}, serviceUrl:{serviceUrl}");
                // Each park has its own service address and key, both read from the row just
                // fetched.
                DefaultHttpCommunicate pwReq = new DefaultHttpCommunicate(parkId.ToString(), serviceUrl, obj.DataCenterServiceKey, dataReq);
                JObject res = pwReq.Send(10000);

                ResJsonPacket ps = ResJsonPacket.Create(res);
                // When the remote reply does not report success, resPack is returned with no Data
                // and no code set.
                if (ps.Status)
                {
                    JObject resData = new JObject();
                    resData["success"] = "true";
                    resPack.Data = resData;
                    resPack.Code = 200;
                    resPack.Status = true;
                }
            }
            catch (Exception ex)
            {
                // Database, lookup and communication errors are logged and reported through Code
                // and Message, which Post does not return to the caller.
                resPack.Code = 500;
                resPack.Message = ex.Message;
                Logger.GetRoot().Error("车辆出入授权添加（预约功能）时出现错误", ex);
            }
            return resPack;
        }

    }
}
