/*
 * Receives a geomagnetic detector report with mac, status and uploadtime fields and finds the
 * detector's parking lot through BerthService. It then loads that lot's area parameters and sends
 * the status to the area's center URL through CaCenterUtil. Each failed step throws
 * HttpResponseException, and any failure sets Status 1002 with the message. A successful report
 * returns the default BotongRespone, and the response is always logged.
 */
using tordenia.os.CATone;
using tordenia.os.CATone.Berth;
using tordenia.os.CATone.Botong;
using tordenia.os.Park.Area;
using tordenia.os.Park.BerthStatus;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Web.Http;
using HttpResponseException = tordenia.os.Util.HttpResponseException;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 泊通地磁控制器
    /// </summary>
    public class BotongUploadParkLotStatusController : ApiController
    {
        /// <summary>
        /// 泊通地磁上报停车位状态
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [HttpGet, HttpPost]
        public BotongRespone Post([FromBody]JObject req)
        {
            // Created before the try block, so the success and failure paths return the same
            // object; on success it keeps its default values.
            BotongRespone res = new BotongRespone();
            try
            {
                var reqStr = req.ToString(Newtonsoft.Json.Formatting.None);
                Logger.GetRoot().Info(string.Format("泊通地磁上报停车位状态的请求:{0}\r\n{1}", base.Request.RequestUri.OriginalString, reqStr));
                // A missing field throws NullReferenceException, which the general catch turns
                // into 1002.
                var mac = req["mac"].ToString();
                int status = int.Parse(req["status"].ToString());
                // uploadtime is a millisecond timestamp converted to local time.
                var uploadTime = DateUtil.FromTimestampMsToLocal(long.Parse(req["uploadtime"].ToString()));

                BerthService berthService = ObjectFactory.GetService<BerthService>();
                var ret = berthService.GetParkLotByOutdoorDetectionDevMac(mac);//调用caTone中的方法查询地磁所在的车位
                if (ret.ErrCode != 0)
                {
                    throw new HttpResponseException(ret.ErrMsg);
                }
                // Anything other than a ParkLotModel in Data2 is treated as an unknown detector.
                var parklot = ret.Data2 as ParkLotModel;
                if (parklot == null)
                {
                    throw new HttpResponseException("地磁不存在于车安通。请确认地磁已在车场的车位引导管理系统中部署，并成功上传车安通");
                }
                AreaParamsModel area = WSProxyFactory.GetAreaParams(parklot.AreaID);
                if (area == null)
                {
                    throw new HttpResponseException("场区不存在");
                }
                var url = WSProxyFactory.GetCenterServiceUrl(area);
                var json = CaCenterUtil.UpdateBerthStatus(url, area.AppSecret, parklot.ParkLotNo, status, string.Empty, uploadTime, area.Protocol, area.AreaID);//调用接口将车位状态上传到中心
                if (!json.Status)
                {
                    throw new HttpResponseException(json.Message);
                }
            }
            catch (HttpResponseException ex)
            {
                Logger.GetRoot().Error("泊通地磁上报停车位状态的请求失败：" + ex.Message);
                res.Message = ex.Message;
                res.Status = 1002;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("泊通地磁上报停车位状态的请求失败：", ex);
                res.Message = ex.Message;
                res.Status = 1002;
            }
            Logger.GetRoot().Info(string.Format("泊通地磁上报停车位状态的应答:{0}",
            ObjectFactory.JsonSerializeNoFormat(res)));
            return res;
        }
    }
}
