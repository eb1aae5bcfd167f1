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
    public class AdBusiness : AdService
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
        /// <summary>
        /// 获取所有的广告类型，广告信息。
        /// </summary>
        /// <param name="condition">查询条件。</param>
        /// <returns></returns>
        public ResResult GetAdInfoList(AdConfigModel condition)
        {
            if (condition == null)
            {
                return new ResResult(1, "参数为空");
            }
            var resResult = new ResResult() {
                List = new List<ResultData>()
            };
            try
            {
                var area = WSProxyFactory.GetAreaParams(condition.AreaID);
                if (area == null)
                {
                    return new ResResult(4,"分区已不存在");
                }
                var page = area.AdConfigList.Where(a => a.Page == condition.Page);
                string[] positions = null;
                if (!string.IsNullOrEmpty(condition.Positions))
                {
                    positions = condition.Positions.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                }
                List<int> errorVendors = new List<int>();
                foreach (var config in page)
                {
                    if ((null != positions && !positions.Any(p => p == config.Position.ToString()))
                        || errorVendors.Contains(config.Vendor))
                    {
                        continue;
                    }
                    var myConfig = config.Clone();
                    var vendor = area.AdVendorList.FirstOrDefault(a => a.Vendor == myConfig.Vendor);
                    if (null == vendor)
                    {
                        continue;
                    }
                    myConfig.ClientIP = condition.ClientIP;
                    myConfig.UserAgent = condition.UserAgent;
                    var adService = AdUtil.GetAdService(vendor.Vendor);
                    var result = adService.GetAdInfo(vendor, myConfig);
                    if (result.ErrCode != 0)
                    {
                        if (!errorVendors.Contains(config.Vendor))
                        {
                            errorVendors.Add(myConfig.Vendor);
                        }
                        continue;
                    }
                    AdModel ad = null;
                    if (null != result.Data2)
                    {
                        ad = result.Data2 as AdModel;
                    }else
                    {
                        ad = new AdModel();
                    }                        
                    ad.AdVendor = vendor;
                    ad.AdConfig = myConfig;
                    resResult.List.Add(ad);
                }
            }
            catch (Exception ex)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "获取广告信息列表失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取广告信息列表时出现错误:场区ID={0},页面={1}", condition.AreaID, condition.Page), ex);
            }
            return resResult;
        }
    }
}
