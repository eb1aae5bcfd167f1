/*
 * Receives a charging-order push as JSON, checks it, and passes it to
 * HuzongbaoService.PushChargingOrder together with the secret of the matching charging
 * configuration. The order is deserialized from the raw body. ParkID must parse as an integer and
 * Sig must be present. The park's area parameters must contain a configuration whose AreaID equals
 * that park ID and whose platform is 沪众宝. Any failure in these steps is logged and answered with
 * HuzongbaoResponse(1), and the service is then not called. Both the request and the final
 * response are logged.
 */
using System;
using System.Linq;
using System.Web.Http;
using tordenia.os.CATone;
using tordenia.os.CATone.Charging.Huzongbao;
using tordenia.os.Util;

namespace tordenia.WSConsole.Controllers
{
    public class HuzongbaoChargingNotifyController : ApiController
    {
        // 充电订单推送（道闸减免优惠）接口
        [HttpGet, HttpPost]
        public HuzongbaoResponse Post([FromBody] Newtonsoft.Json.Linq.JObject req)
        {
            HuzongbaoResponse resp = null;
            HuzongbaoChargingOrder order = null;
            string secret = null;

            try
            {
                string urlpath = this.Request.RequestUri.LocalPath;
                string str = req.ToString(Newtonsoft.Json.Formatting.None);
                Logger.GetRoot().Info(string.Format("（上海沪众宝）推送道闸减免优惠的请求:{0}\r\n{1}", this.Request.RequestUri.OriginalString, str));

                order = ObjectFactory.JsonDeserialize<HuzongbaoChargingOrder>(str);

                //验证参数
                int parkId = 0;
                // For example, ParkID "12a" or an empty Sig fails here with code 4003.
                if (string.IsNullOrEmpty(order.ParkID) || !int.TryParse(order.ParkID, out parkId) || string.IsNullOrEmpty(order.Sig))
                    throw new CAException(4003, "POST参数不合法");


                //获取车场分区
                var area = WSProxyFactory.GetAreaParams(parkId);
                if (area == null || area.ChargingConfigList == null || area.ChargingConfigList.Count == 0)
                    throw new CAException(4, "车场分区或充电配置不存在");

                // The configuration is matched by comparing AreaID with the park ID from the
                // request, and only the 沪众宝 platform type is accepted.
                var config = area.ChargingConfigList.FirstOrDefault(a => a.AreaID == parkId && a.PlatformType == (int)ChargingPlatformType.沪众宝);
                if (config == null)
                    throw new CAException(3, "充电配置不存在");

                secret = config.Secret;
            }
            catch (CAException ex)
            {
                Logger.GetRoot().Error("（上海沪众宝）推送道闸减免优惠的请求失败：" + ex.Message);
                // CAException is logged by message only, while other exceptions below are logged
                // with the exception itself.
                resp = new HuzongbaoResponse(1);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("（上海沪众宝）推送道闸减免优惠的请求失败：", ex);
                resp = new HuzongbaoResponse(1);
            }

            // resp is still null only when every check passed, so order and secret are both set at
            // this point.
            if (resp == null)
            {
                var service = tordenia.os.Util.ObjectFactory.GetService<HuzongbaoService>();
                resp = service.PushChargingOrder(order, secret);
            }
            Logger.GetRoot().Info(string.Format("（上海沪众宝）推送道闸减免优惠的应答:{0}", ObjectFactory.JsonSerializeNoFormat(resp)));
            return resp;
        }
    }
}
