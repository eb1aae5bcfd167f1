/*
 * Exposes a Web API POST endpoint that returns a JSON array with parking-space counts for every
 * site listed in the main database. Post logs the raw request body and wraps it in a request
 * packet. Handle then reads the site rows and, for each site with a file-server upload path, opens
 * that site's own database through a park factory to get its lot totals. A failure at one site is
 * logged and that site is left out. A failure in the site query sets code 500 on the response
 * packet instead.
 */
using ALROREN.Center.Comm.Packets;
using ALROREN.Park;
using ALROREN.Park.Car;
using TordeNia.Common.Data;
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Http;
using ALROREN.Client.UI.Models;
namespace ALROREN.Client.UI.Controllers
{
    /// <summary>
    /// 深圳高铁接口-停车场数据同步
    /// </summary>
    public class FenvelorParkDataSyncController : ApiController
    {
        /// <summary>
        /// 深圳高铁接口 , 停车场数据同步
        /// </summary>
        public object Post([FromBody]JObject value)
        {
            ResJsonPacket result = new ResJsonPacket();
            try
            {
                string reqJson = "";
                // A missing body is logged as an empty string and leaves the packet's Data null.
                if (value != null)
                    reqJson = value.ToString(Newtonsoft.Json.Formatting.None);
                Logger.Log(string.Format("{0} FenvelorParkDataSync-req:{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), reqJson));

                ALROREN.Center.Comm.Packets.ReqJsonPacket reqJsonPacket = new ALROREN.Center.Comm.Packets.ReqJsonPacket();
                reqJsonPacket.Data = value;

                result = Handle(reqJsonPacket) as ResJsonPacket;
            }
            catch (Exception ex)
            {
                result.Code = 1;
                result.Message = ex.Message;
            }
            // The whole packet, including Code and Message, is serialised here only for the log
            // line below.
            JObject res = result.ToJObject();
            Logger.Log(string.Format("{0} FenvelorParkDataSync-res:{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), res.ToString(Newtonsoft.Json.Formatting.None)));
            // Only Data goes back to the caller, so an error code or message set above shows up in
            // the log but not in the HTTP response.
            return result.Data;
        }


        private Center.Comm.Packets.JsonPacket Handle(Center.Comm.Packets.JsonPacket req)
        {
            ResJsonPacket resp = new ResJsonPacket();
            try
            {
                //查询所有停车场
                string allSql = @"SELECT ID as SiteID,Name as SiteName
                        ,DBConnection,FileServerUploadPath,FileServerIISAddress,DataCenterServiceAddress FROM Pub_Code";
                IEnumerable<object> allSite = null;
                // The site list comes from the connection string under the DBConnection app
                // setting, while each site's figures come from that row's own DBConnection column.
                DbContext dbMain = new DbContext(ConfigurationManager.AppSettings["DBConnection"]);
                allSite = dbMain.Query(allSql);

                // With no rows, resp.Data is never assigned and the packet keeps its default Data.
                if (allSite.Count() > 0)
                {
                    JArray data = new JArray();
                    foreach (dynamic site in allSite)
                    {
                        //根据连接字符串建立工厂
                        if (site.FileServerUploadPath != null && site.FileServerUploadPath != "")
                        {
                            // This per-site try lets the remaining sites still be reported when
                            // one site's database fails.
                            try
                            {
                                ParkFactory factory = new ParkFactory(site.DBConnection);
                                ICarService car = factory.GetService<ICarService>();
                                ParkLotSurplusInfo surplusInfo = car.GetParkLotSurplusInfo(-1);

                                JObject item = new JObject();
                                item["id"] = site.SiteID;
                                item["name"] = site.SiteName;
                                item["location"] = site.SiteName;
                                item["total"] = surplusInfo.Total;
                                // For example, Total 100 and UseLotNow 30 give used 70 and free
                                // 30.
                                item["used"] = surplusInfo.Total - surplusInfo.UseLotNow;
                                item["free"] = surplusInfo.UseLotNow;
                                data.Add(item);
                            }
                            catch (Exception ex)
                            {
                                tordenia.os.Util.Logger.GetRoot().Error(string.Format("停车场[{0}-{1}]数据同步时出现错误", site.SiteID, site.SiteName), ex);
                            }
                        }
                    }
                    resp.Data = data;
                }
            }
            catch (Exception e)
            {
                resp.Code = 500;
                resp.Message = e.Message;
                tordenia.os.Util.Logger.GetRoot().Error("停车场数据同步时出现错误", e);
            }

            return resp;
        }
    }
}
