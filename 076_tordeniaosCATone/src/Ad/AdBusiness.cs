/*
 * Builds the ad list for one area page. It loads the area's parameters, keeps the ad
 * configurations for the requested page, optionally narrows them to a comma-separated list of
 * positions, and asks each configuration's vendor service for an ad. Each returned ad is tagged
 * with its vendor and a cloned configuration that carries the caller's IP and user agent. Once a
 * vendor fails, its remaining configurations are skipped for the rest of this request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Util;
using tordenia.os.Park.Area;

namespace tordenia.os.CATone.Ad
{
    public partial class AdBusiness:AdService
    {
        /// <summary>
        /// 获取场区的广告信息
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public ResResult GetAdInfoList(AdConfigModel condition)
        {
            // A null condition returns error code 1 before any area lookup.
            if (condition == null)
            {
                return new ResResult(1, "参数为空");
            }
            ResResult res = new ResResult();
            res.List = new List<ResultData>();
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(condition.AreaID);
                if (areaParams == null)
                {
                    // Code 4 means the area has no parameters, so there is nothing to filter.
                    return new ResResult(4, "分区已不存在");
                }
                var enumAdConfig = areaParams.AdConfigList.Where(a => a.Page == condition.Page);
                string[] positions = null;
                if (!string.IsNullOrEmpty(condition.Positions))
                {
                    // Empty entries are dropped, so "1,,3" becomes ["1","3"]; a null or empty
                    // Positions leaves positions null, which means every position is kept.
                    positions = condition.Positions.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                }
                List<int> error_vendor = new List<int>();
                foreach (var config in enumAdConfig)
                {
                    // Because && binds tighter than ||, a config is skipped when a position list
                    // excludes it, or when its vendor has already failed in this loop.
                    if (positions != null && !positions.Any(p => p == config.Position.ToString()) || error_vendor.Contains(config.Vendor))
                    {
                        continue;
                    }
                    // The request-specific ClientIP and UserAgent are set on this clone, not on
                    // the config taken from the area's list.
                    var adConfig = config.Clone();
                    var adVendor = areaParams.AdVendorList.FirstOrDefault(a => a.Vendor == adConfig.Vendor);
                    if (adVendor == null)
                    {
                        // A config whose vendor is not in the area's vendor list is silently
                        // skipped.
                        continue;
                    }
                    adConfig.ClientIP = condition.ClientIP;
                    adConfig.UserAgent = condition.UserAgent;
                    AdService adService = AdUtil.GetAdService(adVendor.Vendor);
                    ResResult resAd = adService.GetAdInfo(adVendor, adConfig);
                    if (resAd.ErrCode != 0)
                    {
                        // The failed vendor is recorded once, so its later configs are skipped by
                        // the check at the top of the loop.
                        if (!error_vendor.Contains(config.Vendor))
                        {
                            error_vendor.Add(adConfig.Vendor);
                        }
                        continue;
                    }
                    AdModel adModel = null;
                    if (resAd.Data2 != null)
                    {
                        adModel = resAd.Data2 as AdModel;
                    }
                    else
                    {
                        // When the vendor returns no model, an empty AdModel still carries the
                        // vendor and config into the list.
                        adModel = new AdModel();
                    }
                    adModel.AdVendor = adVendor;
                    adModel.AdConfig = adConfig;
                    res.List.Add(adModel);
                }
            }
            catch (Exception ex)
            {
                // Ads gathered before the exception stay in res.List, but the error code is set to
                // 1.
                res.ErrCode = 1;
                res.ErrMsg = "获取广告信息列表失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取广告信息列表时出现错误:场区ID={0},页面={1}", condition.AreaID, condition.Page), ex);
            }
            return res;
        }
    }
}
