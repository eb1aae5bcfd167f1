/*
 * Answers a discount-settings query for an area: it loads the area's third-party platform
 * settings, has the platform confirm that the given mobile has a valid order, and only then asks
 * the park business service for discount data.
 */
using System;
using tordenia.os.Util;
using tordenia.os.Park;
using System.ServiceModel;
using tordenia.os.CATone.Businesses;
using tordenia.os.CATone.Third.Privoro;
using tordenia.os.Common;

namespace tordenia.os.CATone.Third
{
    public class ThirdBusiness : ThirdService
    {
        #region 接口方法
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="platformNo"></param>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public virtual ResResult GetDiscountSet(int areaId, string platformNo, string mobile)
        {
            // 获取第三方平台的参数设置
            var areaCfg = WSProxyFactory.GetAreaParams(areaId);
            if (areaCfg == null)
            {
                return new ResResult((int)ErrorCode.客户端请求错误, "场区不存在");
            }
            // A missing and a disabled platform setting both give the same error.
            if (areaCfg.ThirdPlatform == null || !areaCfg.ThirdPlatform.IsEnabled)
            {
                return new ResResult((int)ErrorCode.服务器处理客户端请求时发生系统错误, "第三方平台设置未配置或未启用");
            }
            ResResult resResult = null;
            // Only "Privoro" is handled. Any other PlatformNo yields the unsupported-command error,
            // which the check below returns.
            switch (areaCfg.ThirdPlatform.PlatformNo)
            {
                case "Privoro":
                    var service = ObjectFactory.GetService<PrivoroThirdService>();
                    resResult = service.ExistsValidOrder(areaCfg.ThirdPlatform, mobile);
                    break;
                default:
                    resResult = new ResResult((int)ErrorCode.控制车场客户端不支持命令, "不支持的第三方平台");
                    break;
            }
            // A nonzero ErrCode from the order check is returned as is, before any discount
            // lookup.
            if (resResult.ErrCode != 0)
            {
                return resResult;
            }
            try
            {
                var service = ObjectFactory.GetService<BusinessService>();
                // PublicKey and the integer parse of PrivateKey go in as the second and third
                // arguments; a PrivateKey that is not a number throws and lands in the catch
                // below, becoming the generic error result.
                resResult = service.GetDiscountSet(areaCfg.ThirdPlatform.AreaID, areaCfg.ThirdPlatform.PublicKey
                            , int.Parse(areaCfg.ThirdPlatform.PrivateKey));
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("从车场获取消费优惠数据时出现错误：", e);
                resResult = new ResResult((int)ErrorCode.服务器处理客户端请求时发生系统错误, "无法从车场获取消费优惠数据");
            }
            return resResult;
        }
        #endregion
    }


}
