/*
 * Forwards park initialisation and ad lookups to the service for the vendor named in
 * adVendor.Vendor, which AdUtil.GetAdService chooses, and returns that service's ResResult
 * unchanged. Any exception is logged with the area ID, and with the page for ad lookups, and
 * turned into a ResResult with code 1. This covers both choosing the service and calling it, so
 * callers always get a result rather than an exception.
 */
using System;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using tordenia.os.WSProxy;
using tordenia.os.Park.Area;

namespace tordenia.os.CATone.Ad
{
    public partial class AdBusiness : AdService
    {
        /// <summary>
        /// 初始化车场信息。
        /// </summary>
        /// <param name="adVendor"></param>
        /// <returns></returns>
        public ResResult InitParkInfo(AdVendorModel adVendor)
        {
            ResResult result = null;
            try
            {
                // The vendor service is looked up again on every call, so no instance is kept
                // between calls.
                var adService = AdUtil.GetAdService(adVendor.Vendor);
                result = adService.InitParkInfo(adVendor);
            }
            catch (Exception ex)
            {
                result = new ResResult(1, "车场信息初始化失败");
                Logger.GetRoot().Error(string.Format("车场信息初始化时出现错误:场区ID={0}", adVendor.AreaID), ex);
            }
            return result;
        }
        /// <summary>
        /// 获取指定类型广告信息。
        /// </summary>
        /// <param name="adVendor">广告供应商。</param>
        /// <param name="adConfig">广告配置。</param>
        /// <returns></returns>
        public ResResult GetAdInfo(AdVendorModel adVendor, AdConfigModel adConfig)
        {
            ResResult result = null;
            try
            {
                // The same vendor lookup as InitParkInfo is used, and adConfig is passed through
                // untouched.
                var adService = AdUtil.GetAdService(adVendor.Vendor);
                result = adService.GetAdInfo(adVendor, adConfig);
            }
            catch (Exception ex)
            {
                result = new ResResult(1, "获取广告信息失败");
                Logger.GetRoot().Error(string.Format("获取广告信息时出现错误:场区ID={0},页面={1}", adConfig.AreaID, adConfig.Page), ex);
            }
            return result;
        }
    }
}
