using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;

using tordenia.os.CATone.Area;
using tordenia.os.CATone.Invoice.Prisavik;
using tordenia.os.CATone.Invoice.PrisaVikJiuFu;
using tordenia.os.CATone.Invoice.TCIS;
using tordenia.os.Common;
using tordenia.os.Park.Area;
using tordenia.os.Pub.SysInfoSet;
using tordenia.os.Util;

using AreaService = tordenia.os.Park.Area.AreaService;
using BusinessSetService = tordenia.os.Park.BusinessSet.BusinessSetService;
using CarService = tordenia.os.Park.Car.CarService;
using CardService = tordenia.os.Park.Card.CardService;
using AcssCardService = tordenia.os.Acss.Card.CardService;
using DiscountSetService = tordenia.os.Park.DiscountSet.DiscountSetService;
using OrderHanddleSoap = tordenia.os.WSProxy.OrderHanddleSoapClient;
using TariffService = tordenia.os.Park.Tariff.TariffService;
using TollDataService = tordenia.os.Park.TollData.TollDataService;

namespace tordenia.os.CATone
{
    /// <summary>
    /// WebService代理工厂
    /// </summary>
    public class WSProxyFactory
    {
        private static Hashtable _webservices = new Hashtable();

        #region 车场数据缓存

        /// <summary>
        /// 车场数据缓存
        /// </summary>
        private static Dictionary<int, AreaParamsModel> _areaParamsList = new Dictionary<int, AreaParamsModel>();

        #endregion

        #region 车场参数更新事件

        /// <summary>
        /// 车场参数更新事件
        /// </summary>
        public static event EventHandler<CacheUpdateEventArgs> AreaCacheUpdated;

        #endregion

        #region 车场信息列表

        /// <summary>
        /// 车场信息列表
        /// </summary>
        private static Dictionary<int, AreaParamsModel> AreaParamsList
        {
            // Reading this property can trigger a full reload from the database when the cache is
            // null or empty. That reload throws if loading fails.
            get
            {
                // An empty cache is treated as not loaded. If the database holds no lots, every
                // access reloads again.
                if (_areaParamsList == null || _areaParamsList.Count == 0)
                {
                    //加载车场信息到缓存
                    UpdateAreaListToCache();
                }

                return _areaParamsList;
            }
        }

        #endregion

        #region 获取收费标准定义信息服务

        /// <summary>
        /// 获取收费标准定义信息服务
        /// </summary>
        /// <param name="parkId">车场ID</param>
        public static OrderHanddleSoap GetOrderHanddleSoap(int parkId)
        {
            // Cache key is the park id followed by the proxy's full type name, so park 12 with
            // type "X.Y" gives "12X.Y". Every park gets one client per proxy type.
            string key = parkId + typeof(OrderHanddleSoap).FullName;
            var orderHandle = _webservices[key] as OrderHanddleSoap;
            if (orderHandle != null)
            {
                try
                {
                    // Reopening works only for a client in the Created state. A client that is
                    // Faulted or Closed throws here, and the catch drops it so that a new one is
                    // built below.
                    if (orderHandle.State != CommunicationState.Opened)
                    {
                        orderHandle.Open();
                    }

                    return orderHandle;
                }
                catch (Exception ex)
                {
                    // Remove the broken entry so the Add below doesn't fail with a duplicate key.
                    _webservices.Remove(key);

                    Logger.GetRoot().Warn("从已打开服务列表中获取收费标准定义服务失败。", ex);
                }
            }

            // Throws if the park is unknown after one cache reload. In that case no client is
            // created or cached.
            AreaParamsModel areaParams = GetAreaParams(parkId);

            // This instance only supplies the configured binding and base address. The client that
            // gets returned is a second instance built from that binding with the park's own
            // address.
            var handle = new OrderHanddleSoap();
            EndpointAddress endpointAddress = CreateEndpointAddress(handle.Endpoint.Address, areaParams.ServiceUrl);
            orderHandle = new OrderHanddleSoap(handle.Endpoint.Binding, endpointAddress);

            // Hashtable.Add throws on a key already present. That can happen if two threads miss
            // the cache for the same park at the same time.
            _webservices.Add(key, orderHandle);
            return orderHandle;
        }

        #endregion
   

        #region 获取系统参数设置服务

        /// <summary>
        /// 获取系统参数设置服务
        /// </summary>
        /// <param name="parkId">车场ID</param>
        public static SysInfoSetService GetSysInfoSetWebService(int parkId)
        {
            return GetWebService<SysInfoSetService>(parkId, "BasicHttpBinding_PubSysInfoSetService");
        }
        #endregion

        #region 费率服务

        /// <summary>
        /// 费率服务
        /// </summary>
        /// <param name="parkId">车场Id</param>
        public static TariffService GetTariffWebService(int parkId)
        {
            return GetWebService<TariffService>(parkId, "BasicHttpBinding_ParkTariffService");
        }
        #endregion

        #region 卡片服务

        /// <summary>
        /// 卡片服务
        /// </summary>
        /// <param name="parkId">车场Id</param>
        public static CardService GetCardWebService(int parkId)
        {
            return GetWebService<CardService>(parkId, "BasicHttpBinding_ParkCardService");
        }
        #endregion

        #region 分区服务

        /// <summary>
        /// 分区服务
        /// </summary>
        /// <param name="parkId">车场Id</param>
        public static AreaService GetAreaWebService(int parkId)
        {
            return GetWebService<AreaService>(parkId, "BasicHttpBinding_ParkAreaService");
        }
        #endregion

        #region 通道服务

        /// <summary>
        /// 通道服务
        /// </summary>
        /// <param name="parkId">车场Id</param>
        public static BusinessSetService GetBusinessSetWebService(int parkId)
        {
            return GetWebService<BusinessSetService>(parkId, "BasicHttpBinding_ParkBusinessSetService");
        }
        #endregion

        #region 减免服务

        /// <summary>
        /// 减免服务
        /// </summary>
        /// <param name="parkId">车场Id</param>
        public static DiscountSetService GetDiscountSetWebService(int parkId)
        {
            return GetWebService<DiscountSetService>(parkId, "BasicHttpBinding_ParkDiscountSetService");
        }
        #endregion

        #region 提成服务

        /// <summary>
        /// 提成服务
        /// </summary>
        /// <param name="parkId">车场Id</param>
        public static TollDataService GetTollDataWebService(int parkId)
        {
            return GetWebService<TollDataService>(parkId, "BasicHttpBinding_ParkTollDataService");
        }
        #endregion

        #region 车辆服务

        /// <summary>
        /// 车辆服务
        /// </summary>
        /// <param name="parkId">车场Id</param>
        public static CarService GetCarWebService(int parkId)
        {
            return GetWebService<CarService>(parkId, "BasicHttpBinding_ParkCarService");
        }
        #endregion


        #region 门禁卡服务

        /// <summary>
        /// 门禁卡服务
        /// </summary>
        /// <param name="parkId">车场Id</param>
        public static AcssCardService GetAcssCardWebService(int parkId)
        {
            return GetWebService<AcssCardService>(parkId, "BasicHttpBinding_AcssCardService");
        }
        #endregion

        #region 通用获取数据集服务

        /// <summary>
        /// 通用获取数据集服务
        /// </summary>
        /// <param name="parkId">车场Id</param>
        /// <param name="endpointConfigurationName"></param>
        public static T GetWebService<T>(int parkId, string endpointConfigurationName)
        {
            // Same key scheme as the order-handle client: park id plus the contract type's full
            // name.
            var key = parkId + typeof(T).FullName;
            var service = _webservices[key];
            if (service != null)
            {
                try
                {
                    // Channels from ChannelFactory<T>.CreateChannel also implement
                    // ICommunicationObject. That is why this cast works for any contract T that is
                    // cached here.
                    var comService = (ICommunicationObject)service;
                    if (comService.State != CommunicationState.Opened)
                    {
                        comService.Open();
                    }

                    return (T)service;
                }
                catch (Exception ex)
                {
                    // Drop the unusable channel so a fresh one is created and stored under the
                    // same key.
                    _webservices.Remove(key);

                    Logger.GetRoot().Warn("从已打开服务列表中获取服务代理失败。", ex);
                }
            }

            AreaParamsModel areaParams = GetAreaParams(parkId);

            //请求服务的车场与配置文件不一致时，要更换请求服务的地址
            var factory = new ChannelFactory<T>(endpointConfigurationName);

            // The configured address points at the base address in config. It is rewritten to this
            // park's ServiceUrl.
            factory.Endpoint.Address = CreateEndpointAddress(factory.Endpoint.Address, areaParams.ServiceUrl);

            // A new factory is built on every call, so this is null unless the configuration
            // itself attaches the behavior. If it does, the configured instance is kept and the
            // park's key and secret are not added.
            var inspectorBehavior = factory.Endpoint.Behaviors.Find<InspectorBehavior>();
            if (inspectorBehavior == null)
            {
                //将验证参数传到WCF服务里
                factory.Endpoint.Behaviors.Add(new InspectorBehavior(areaParams.AppKey, areaParams.AppSecret));
            }

            // Only the channel is cached. The factory is not kept anywhere after this method
            // returns.
            var result = factory.CreateChannel();

            _webservices.Add(key, result);
            return result;
        }
        #endregion

        #region 获取中心服务Url

        /// <summary>
        /// 获取中心服务Url
        /// </summary>
        /// <param name="parkId">车场ID</param>
        public static string GetCenterServiceUrl(int parkId)
        {
            return GetCenterServiceUrl(GetAreaParams(parkId));
        }

        /// <summary>
        /// 获取中心服务Url
        /// </summary>
        /// <param name="areaParams">参数对象</param>
        public static string GetCenterServiceUrl(AreaParamsModel areaParams)
        {
            return string.Format("{0}:{1}", areaParams.ServiceUrl, areaParams.ServicePort);
        }
        #endregion

        #region 获取缓存中的车场信息

        /// <summary>
        /// 获取缓存中的车场信息
        /// </summary>
        public static List<AreaParamsModel> GetAllAreaParams()
        {
            // Returns null rather than an empty list when no lots are cached. Callers must check
            // for null.
            if (AreaParamsList == null || AreaParamsList.Count == 0)
            {
                return null;
            }

            return AreaParamsList.Values.ToList();
        }
        #endregion

        #region 获取车场参数

        /// <summary>
        /// 获取车场参数
        /// </summary>
        /// <param name="parkId">车场Id</param>
        /// <param name="updateCacheNum">缓存更新次数</param>
        private static AreaParamsModel GetAreaParams(int parkId, int updateCacheNum)
        {
            AreaParamsModel areaParams = null;
            if (AreaParamsList.ContainsKey(parkId))
            {
                areaParams = AreaParamsList[parkId];
            }

            if (areaParams == null)
            {
                // Backup lots are not top-level keys. They are found only inside some master lot's
                // BackList.
                areaParams = GetAreaParamsFromBack(parkId);
                if (areaParams == null)
                {
                    //为空则尝试重新加载一次缓存
                    if (updateCacheNum > 0)
                    {
                        // Reloading replaces the whole cache and the e-invoice and third-party
                        // account tables. It also throws if the database read fails.
                        UpdateAreaListToCache();
                        updateCacheNum--;
                        // The count decreases on every retry, so recursion stops. With a starting
                        // value of 1 there is at most one reload.
                        return GetAreaParams(parkId, updateCacheNum);
                    }

                    throw new Exception(string.Format("不存在车场【{0}】。", parkId));
                }
            }

            return areaParams;
        }
        #endregion

        #region 获取车场参数（根据当次访问次数判断是否重新加载缓存次数）

        /// <summary>
        /// 获取车场参数（根据当次访问次数判断是否重新加载缓存次数）
        /// </summary>
        /// <param name="parkId">车场Id</param>
        public static AreaParamsModel GetAreaParams(int parkId)
        {
            // Allows exactly one cache reload before reporting the park as missing.
            return GetAreaParams(parkId, 1);
        }
        #endregion

        #region 获取后台备用车场参数

        /// <summary>
        /// 获取后台备用车场参数
        /// </summary>
        /// <param name="parkId">车场Id</param>
        public static AreaParamsModel GetAreaParamsFromBack(int parkId)
        {
            if (AreaParamsList == null || AreaParamsList.Count == 0)
            {
                return null;
            }

            var allArea = AreaParamsList.Values.ToArray();
            // Returns the first match across master lots. Dictionary order is not defined, so if
            // the same backup id appears under two masters, which one is returned is not fixed.
            foreach (var area in allArea)
            {
                if (area.BackList == null || area.BackList.Count == 0)
                {
                    continue;
                }

                var back = area.BackList.FirstOrDefault(a => a.AreaID == parkId);
                if (back != null)
                {
                    return back;
                }
            }

            return null;
        }
        #endregion

        #region 保存车场参数到缓存中

        /// <summary>
        /// 保存车场参数到缓存中
        /// </summary>
        /// <param name="areaParams">车场参数</param>
        public static void SaveToCache(AreaParamsModel areaParams)
        {
            // A backup lot is never stored as a top-level entry. Its e-invoice and third-party
            // settings are not registered here.
            if (areaParams.IsBack)
            {
                //从当前缓存中删除旧的备用车场
                if (AreaParamsList.ContainsKey(areaParams.MasterAreaID))
                {
                    //保存到主车场的备用车场列表中
                    var masterArea = AreaParamsList[areaParams.MasterAreaID];
                    if (masterArea.BackList == null)
                    {
                        masterArea.BackList = new List<AreaParamsModel>();
                    }

                    // Replaces any earlier copy with the same AreaID, so the list holds at most
                    // one entry per backup id.
                    var backArea = masterArea.BackList.FirstOrDefault(a => a.AreaID == areaParams.AreaID);
                    if (backArea != null)
                    {
                        masterArea.BackList.Remove(backArea);
                    }

                    masterArea.BackList.Add(areaParams);

                    if (AreaCacheUpdated != null)
                    {
                        //刷新缓存
                        AreaCacheUpdated(masterArea, new CacheUpdateEventArgs(CacheUpdateType.Modify, masterArea.AreaID));
                    }
                }
                else
                {
                    //当前缓存中没有此车场代表是新增的
                    UpdateAreaListToCache();
                }
            }
            else
            {
                // The account registered below is keyed by AppKey. Removal keys by Account, so the
                // two must agree for removal to find the entry.
                if (areaParams.EInvoiceAccount != null && !string.IsNullOrEmpty(areaParams.EInvoiceAccount.Account))
                {
                    //仅支持天创
                    if (areaParams.EInvoiceAccount.PlatformType == (int)PlatformType.TCIS)
                    {
                        var appUserInfo = new AppUserInfo(areaParams.EInvoiceAccount.Account, areaParams.EInvoiceAccount.Password);
                        // Indexer assignment alone would also insert. The check only separates
                        // replacing from adding.
                        if (TCISUtil.AppList.ContainsKey(appUserInfo.AppKey))
                        {
                            TCISUtil.AppList[appUserInfo.AppKey] = appUserInfo;
                        }
                        else
                        {
                            TCISUtil.AppList.Add(appUserInfo.AppKey, appUserInfo);
                        }
                    }
                    //仅支持百旺
                    if (areaParams.EInvoiceAccount.PlatformType == (int)PlatformType.Baiw)
                    {
                        var appUserInfo = new AppUserInfo(areaParams.EInvoiceAccount.Account, areaParams.EInvoiceAccount.Password);
                        if (PrisavikUtil.AppList.ContainsKey(appUserInfo.AppKey))
                        {
                            PrisavikUtil.AppList[appUserInfo.AppKey] = appUserInfo;
                        }
                        else
                        {
                            PrisavikUtil.AppList.Add(appUserInfo.AppKey, appUserInfo);
                        }
                    }
                    //仅支持百望九福
                    if (areaParams.EInvoiceAccount.PlatformType == (int)PlatformType.BWJF)
                    {
                        var appUserInfo = new AppUserInfo(areaParams.EInvoiceAccount.Account, areaParams.EInvoiceAccount.Password);
                        if (PrisaVikJiuFuUtil.AppList.ContainsKey(appUserInfo.AppKey))
                        {
                            PrisaVikJiuFuUtil.AppList[appUserInfo.AppKey] = appUserInfo;
                        }
                        else
                        {
                            PrisaVikJiuFuUtil.AppList.Add(appUserInfo.AppKey, appUserInfo);
                        }
                    }
                }

                //保存车场参数到缓存
                if (AreaParamsList.ContainsKey(areaParams.AreaID))
                {
                    AreaParamsList[areaParams.AreaID] = areaParams;
                    // Handlers run on the caller's thread after the cache has been updated, with
                    // the new object as sender.
                    if (AreaCacheUpdated != null)
                    {
                        AreaCacheUpdated(areaParams, new CacheUpdateEventArgs(CacheUpdateType.Modify, areaParams.AreaID));
                    }
                }
                else
                {
                    AreaParamsList.Add(areaParams.AreaID, areaParams);
                    if (AreaCacheUpdated != null)
                    {
                        AreaCacheUpdated(areaParams, new CacheUpdateEventArgs(CacheUpdateType.Add, areaParams.AreaID));
                    }
                }

                //保存第三方对接信息到缓存
                if (areaParams.ThirdPlatform != null && areaParams.ThirdPlatform.IsEnabled &&
                    !string.IsNullOrEmpty(areaParams.ThirdPlatform.AppID))
                {
                    // Only enabled platforms with an AppID are registered. A lot that is disabled
                    // here keeps any entry added earlier.
                    var appInfo = new ThirdAppInfo(areaParams.ThirdPlatform.AppID, areaParams.ThirdPlatform.AppSecret,
                        areaParams.ThirdPlatform.PlatformNo, areaParams.ThirdPlatform.Url, areaParams.ThirdPlatform.AheadOfTimeOnRefreshAccessToken);

                    //线程锁保证第二次调用时参数能更换
                    lock (ThirdAppUtil.AppList)
                    {
                        if (ThirdAppUtil.AppList.ContainsKey(appInfo.AppKey))
                        {
                            ThirdAppUtil.AppList[appInfo.AppKey] = appInfo;
                        }
                        else
                        {
                            ThirdAppUtil.AppList.Add(appInfo.AppKey, appInfo);
                        }
                    }
                }
            }
        }
        #endregion

        #region 广告缓存


        #region 更新入场上传状态

        /// <summary>
        /// 更新入场上传状态
        /// </summary>
        /// <param name="isStop">停止入场上传</param>
        public static void UpdateStopUploadInData(bool isStop)
        {
            try
            {
                // Copies to an array first, so a concurrent Add or Remove on the dictionary does
                // not break this loop. Backup lots get the same flag as their masters.
                var allArea = AreaParamsList.Values.ToArray();
                foreach (var area in allArea)
                {
                    area.StopUploadInData = isStop;
                    if (area.BackList != null)
                    {
                        foreach (var backArea in area.BackList)
                        {
                            backArea.StopUploadInData = isStop;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. Lots that were already updated before the failure keep
                // the new flag.
                Logger.GetRoot().Error("在缓存中更新所有分区是否停止上传入场记录时出现错误：" + isStop, ex);
            }
        }
        #endregion


        #region 更新出场上传状态

        /// <summary>
        /// 更新出场上传状态
        /// </summary>
        /// <param name="isStop">停止出场上传</param>
        public static void UpdateStopUploadOutData(bool isStop)
        {
            try
            {
                var allArea = AreaParamsList.Values.ToArray();
                foreach (var area in allArea)
                {
                    area.StopUploadOutData = isStop;
                    if (area.BackList != null)
                    {
                        foreach (var backArea in area.BackList)
                        {
                            backArea.StopUploadOutData = isStop;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在缓存中更新所有分区是否停止上传出场记录时出现错误：" + isStop, ex);
            }
        }
        #endregion


        #region 增加广告厂商信息

        /// <summary>
        /// 增加广告厂商信息
        /// </summary>
        /// <param name="adVendor">广告厂商模型</param>
        public static void AddAdVendor(AdVendorModel adVendor)
        {
            // GetAreaParams throws for an unknown lot, so the null check below never decides
            // anything. Backup lots are found too.
            var area = GetAreaParams(adVendor.AreaID);
            if (area != null)
            {
                if (area.AdVendorList == null)
                {
                    area.AdVendorList = new List<AdVendorModel>();
                }
                // No duplicate check here. Adding the same vendor twice gives two entries, while
                // Update and Delete act on the first match only.
                area.AdVendorList.Add(adVendor);
            }
        }
        #endregion

        #region 修改广告厂商信息

        /// <summary>
        /// 修改广告厂商信息
        /// </summary>
        /// <param name="adVendor">广告厂商模型</param>
        public static void UpdateAdVendor(AdVendorModel adVendor)
        {
            var area = GetAreaParams(adVendor.AreaID);
            if (area != null)
            {
                if (area.AdVendorList == null)
                {
                    area.AdVendorList = new List<AdVendorModel>();
                }

                if (area.AdVendorList.Count == 0)
                {
                    area.AdVendorList.Add(adVendor);
                }
                else
                {
                    //是否找到需要更新的广告厂信息
                    var find = false;
                    for (var i = 0; i < area.AdVendorList.Count; i++)
                    {
                        // A vendor is identified by AreaID plus Vendor. AdConfig entries are
                        // identified by AutoID instead.
                        if (area.AdVendorList[i].AreaID == adVendor.AreaID && area.AdVendorList[i].Vendor == adVendor.Vendor)
                        {
                            //替换 广告厂商 信息
                            area.AdVendorList[i] = adVendor;

                            find = true;
                            break;
                        }
                    }

                    if (!find)
                    {
                        // Update works as an upsert: an unknown vendor is appended.
                        area.AdVendorList.Add(adVendor);
                    }
                }
            }
        }
        #endregion

        #region 删除广告厂商信息

        /// <summary>
        /// 删除广告厂商信息
        /// </summary>
        /// <param name="adVendor">广告厂商模型</param>
        public static void DeleteAdVendor(AdVendorModel adVendor)
        {
            var area = GetAreaParams(adVendor.AreaID);
            if (area != null && area.AdVendorList != null && area.AdVendorList.Count > 0)
            {
                for (var i = 0; i < area.AdVendorList.Count; i++)
                {
                    if (area.AdVendorList[i].AreaID == adVendor.AreaID && area.AdVendorList[i].Vendor == adVendor.Vendor)
                    {
                        area.AdVendorList.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        #endregion

        #region 增加广告配置信息

        /// <summary>
        /// 增加广告配置信息
        /// </summary>
        /// <param name="adConfig">广告配置模型</param>
        public static void AddAdConfig(AdConfigModel adConfig)
        {
            var area = GetAreaParams(adConfig.AreaID);
            if (area != null)
            {
                if (area.AdConfigList == null)
                {
                    area.AdConfigList = new List<AdConfigModel>();
                }
                area.AdConfigList.Add(adConfig);
            }
        }
        #endregion

        #region 修改广告配置信息

        /// <summary>
        /// 修改广告配置信息
        /// </summary>
        /// <param name="adConfig">广告配置模型</param>
        public static void UpdateAdConfig(AdConfigModel adConfig)
        {
            var area = GetAreaParams(adConfig.AreaID);
            if (area != null)
            {
                if (area.AdConfigList == null)
                {
                    area.AdConfigList = new List<AdConfigModel>();
                }

                if (area.AdConfigList.Count == 0)
                {
                    area.AdConfigList.Add(adConfig);
                }
                else
                {
                    //是否找到需要更新的广告配置信息
                    var find = false;
                    for (var i = 0; i < area.AdConfigList.Count; i++)
                    {
                        if (area.AdConfigList[i].AutoID == adConfig.AutoID)
                        {
                            //替换 广告配置 信息
                            area.AdConfigList[i] = adConfig;

                            find = true;
                            break;
                        }
                    }

                    if (!find)
                    {
                        area.AdConfigList.Add(adConfig);
                    }
                }
            }
        }
        #endregion

        #region 删除广告配置信息

        /// <summary>
        /// 删除广告配置信息
        /// </summary>
        /// <param name="adConfig">广告配置模型</param>
        public static void DeleteAdConfig(AdConfigModel adConfig)
        {
            var area = GetAreaParams(adConfig.AreaID);
            if (area != null && area.AdConfigList != null && area.AdConfigList.Count > 0)
            {
                for (var i = 0; i < area.AdConfigList.Count; i++)
                {
                    if (area.AdConfigList[i].AutoID == adConfig.AutoID)
                    {
                        area.AdConfigList.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        #endregion

        #region 删除所有车场广告配置信息

        /// <summary>
        /// 删除所有车场广告配置信息
        /// </summary>
        public static void DeleteAllAdConfigs()
        {
            // Uses the field directly, so an empty cache does not trigger a reload. Only master
            // lots are cleared, and backup lots keep their AdConfigList.
            if (_areaParamsList != null && _areaParamsList.Count > 0)
            {
                var arr = _areaParamsList.Values.ToArray();
                foreach (var area in arr)
                {
                    area.AdConfigList = null;
                }
            }
        }
        #endregion

        #endregion

        #region 从缓存中移除车场

        /// <summary>
        /// 从缓存中移除车场
        /// </summary>
        /// <param name="parkId">车场Id</param>
        public static void RemoveFromCache(int parkId)
        {
            if (AreaParamsList == null)
            {
                return;
            }

            AreaParamsModel area = null;
            // Only master lots are looked up. Removing a backup id needs RemoveBackAreaFromCache.
            if (AreaParamsList.ContainsKey(parkId))
            {
                area = AreaParamsList[parkId];
            }

            //仅支持天创
            if (area != null && area.EInvoiceAccount != null && !string.IsNullOrEmpty(area.EInvoiceAccount.Account) && area.EInvoiceAccount.PlatformType == (int)PlatformType.TCIS)
            {
                // Removal uses Account as the key, while adding uses AppKey.
                TCISUtil.AppList.Remove(area.EInvoiceAccount.Account);
            }
            //仅支持百旺
            if (area != null && area.EInvoiceAccount != null && !string.IsNullOrEmpty(area.EInvoiceAccount.Account) && area.EInvoiceAccount.PlatformType == (int)PlatformType.Baiw)
            {
                PrisavikUtil.AppList.Remove(area.EInvoiceAccount.Account);
            }
            //仅支持百望九福
            if (area != null && area.EInvoiceAccount != null && !string.IsNullOrEmpty(area.EInvoiceAccount.Account) && area.EInvoiceAccount.PlatformType == (int)PlatformType.BWJF)
            {
                PrisaVikJiuFuUtil.AppList.Remove(area.EInvoiceAccount.Account);
            }

            //清除第三方平台对接信息
            if (area != null && area.ThirdPlatform != null && !string.IsNullOrEmpty(area.ThirdPlatform.AppID))
            {
                //线程锁保证第二次调用时参数能更换
                lock (ThirdAppUtil.AppList)
                {
                    ThirdAppUtil.AppList.Remove(area.ThirdPlatform.AppID);
                }
            }

            AreaParamsList.Remove(parkId);

            if (AreaCacheUpdated != null)
            {
                AreaCacheUpdated(area, new CacheUpdateEventArgs(CacheUpdateType.Delete, parkId));
            }
        }
        #endregion

        #region 从缓存中移除备用车场

        /// <summary>
        /// 从缓存中移除备用车场
        /// </summary>
        /// <param name="parkId">车场Id</param>
        /// <param name="masterParkId">主车场Id</param>
        public static void RemoveBackAreaFromCache(int parkId, int masterParkId)
        {
            if (AreaParamsList == null)
            {
                return;
            }

            AreaParamsModel masterArea = null;
            if (AreaParamsList.ContainsKey(masterParkId))
            {
                masterArea = AreaParamsList[masterParkId];
            }

            if (masterArea == null)
            {
                return;
            }

            // BackList may be null for a master that never had backups.
            var backArea = masterArea.BackList.FirstOrDefault(a => a.AreaID == parkId);
            if (backArea != null)
            {
                masterArea.BackList.Remove(backArea);
            }

            // Modify is raised even when no backup with that id was found.
            if (AreaCacheUpdated != null)
            {
                AreaCacheUpdated(masterArea, new CacheUpdateEventArgs(CacheUpdateType.Modify, masterParkId));
            }
        }
        #endregion


        #region 更新场区参数缓存

        /// <summary>
        /// 更新场区参数缓存（指定场区）
        /// </summary>
        /// <param name="parkId">车场id</param>
        public static void UpdateAreaToCache(int parkId)
        {
            // Reads the property, which can run a full reload first. After that, this lot is read
            // once more from the database.
            if (AreaParamsList == null)
            {
                return;
            }

            try
            {
                //加载车场缓存
                var areaDao = ObjectFactory.GetDao<AreaDao>();

                var cacheInfo = areaDao.GetAreaParams(parkId);
                // A lot missing from the database is left as it is in the cache rather than
                // removed. No event is raised and the account tables are not touched.
                if (cacheInfo != null)
                {
                    if (AreaParamsList.ContainsKey(parkId))
                    {
                        AreaParamsList[parkId] = cacheInfo;
                    }
                    else
                    {
                        AreaParamsList.Add(parkId, cacheInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("更新指定场区的缓存失败。", ex);
                throw new Exception("更新指定场区的缓存失败。", ex);
            }
        }
        #endregion
        #region 更新场区参数缓存

        /// <summary>
        /// 更新场区参数缓存
        /// </summary>
        public static void UpdateAreaListToCache()
        {
            var tempAreaParamsList = new Dictionary<int, AreaParamsModel>();
            var tempTCISAppList = new Dictionary<string, AppUserInfo>();
            var tempBaiwAppList = new Dictionary<string, AppUserInfo>();
            var tempBWJFAppList = new Dictionary<string, AppUserInfo>();
            var tempThirdAppList = new Dictionary<string, ThirdAppInfo>();
            try
            {
                //加载车场缓存
                var areaDao = ObjectFactory.GetDao<AreaDao>();
                var records = areaDao.GetAllArea(null);
                if (records != null)
                {
                    foreach (var record in records)
                    {
                        // The first record for an AreaID wins, and later duplicates are skipped.
                        if (tempAreaParamsList.ContainsKey(record.AreaID))
                        {
                            continue;
                        }

                        tempAreaParamsList.Add(record.AreaID, record);

                        // The guard checks by Account but the Add uses AppKey. If the two differ,
                        // a repeated account could throw on a duplicate key.
                        if (record.EInvoiceAccount != null && !string.IsNullOrEmpty(record.EInvoiceAccount.Account) && record.EInvoiceAccount.PlatformType == (int)PlatformType.TCIS &&
                            !tempTCISAppList.ContainsKey(record.EInvoiceAccount.Account))
                        {
                            var appUserInfo = new AppUserInfo(record.EInvoiceAccount.Account, record.EInvoiceAccount.Password);
                            tempTCISAppList.Add(appUserInfo.AppKey, appUserInfo);
                        }
                        if (record.EInvoiceAccount != null && !string.IsNullOrEmpty(record.EInvoiceAccount.Account) && record.EInvoiceAccount.PlatformType == (int)PlatformType.Baiw &&
                            !tempBaiwAppList.ContainsKey(record.EInvoiceAccount.Account))
                        {
                            var appUserInfo = new AppUserInfo(record.EInvoiceAccount.Account, record.EInvoiceAccount.Password);
                            tempBaiwAppList.Add(appUserInfo.AppKey, appUserInfo);
                        }
                        if (record.EInvoiceAccount != null && !string.IsNullOrEmpty(record.EInvoiceAccount.Account) && record.EInvoiceAccount.PlatformType == (int)PlatformType.BWJF &&
                            !tempBWJFAppList.ContainsKey(record.EInvoiceAccount.Account))
                        {
                            var appUserInfo = new AppUserInfo(record.EInvoiceAccount.Account, record.EInvoiceAccount.Password);
                            tempBWJFAppList.Add(appUserInfo.AppKey, appUserInfo);
                        }

                        //记录第三方平台对接信息
                        if (record.ThirdPlatform != null && record.ThirdPlatform.IsEnabled && !string.IsNullOrEmpty(record.ThirdPlatform.AppID) && !tempThirdAppList.ContainsKey(record.ThirdPlatform.AppID))
                        {
                            var appInfo = new ThirdAppInfo(record.ThirdPlatform.AppID, record.ThirdPlatform.AppSecret,
                                                               record.ThirdPlatform.PlatformNo, record.ThirdPlatform.Url, record.ThirdPlatform.AheadOfTimeOnRefreshAccessToken);
                            tempThirdAppList.Add(appInfo.AppKey, appInfo);
                        }
                    }
                }

                //为新的缓存赋值
                _areaParamsList = tempAreaParamsList;
                // These replace the whole tables, so entries added by SaveToCache since the last
                // load are discarded unless the database also has them.
                TCISUtil.AppList = tempTCISAppList;
                PrisavikUtil.AppList = tempBaiwAppList;
                PrisaVikJiuFuUtil.AppList = tempBWJFAppList;

                //为第三方对接缓存赋值
                ThirdAppUtil.AppList = tempThirdAppList;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取车场信息失败。", ex);
                throw new Exception("获取车场信息失败。", ex);
            }
        }
        #endregion

        #region 根据支付类型获取支付配置

        /// <summary>
        /// 根据支付类型获取支付配置
        /// </summary>
        /// <param name="areaParams">分区参数</param>
        /// <param name="payType">支付类型</param>
        public static PaymentConfigModel GetPaymentConfig(AreaParamsModel areaParams, PayType payType)
        {
            if (areaParams == null || areaParams.PaymentConfigs == null || areaParams.PaymentConfigs.Count == 0)
            {
                return null;
            }

            PaymentConfigModel config = null;
            foreach (var item in areaParams.PaymentConfigs)
            {
                // Returns the first config of that type whether or not it is enabled.
                if (item.PaySystem == payType)
                {
                    config = item;
                    break;
                }
            }

            return config;
        }
        #endregion

        #region 获取移动支付相关的支付配置

        /// <summary>
        /// 获取移动支付相关的支付配置
        /// </summary>
        /// <param name="areaParams">分区参数</param>
        public static PaymentConfigModel GetOtherMicroPaymentConfig(AreaParamsModel areaParams)
        {
            if (areaParams == null || areaParams.PaymentConfigs == null || areaParams.PaymentConfigs.Count == 0)
            {
                return null;
            }

            PaymentConfigModel config = null;
            foreach (var item in areaParams.PaymentConfigs)
            {
                // UnifiedMicroPay and Jhcloud count only when enabled. BankMicroPay, DigitalRmbPay
                // and CloudMicroPay match even when disabled. The first match in list order wins.
                if ((item.IsEnabled && (item.PaySystem == PayType.UnifiedMicroPay || item.PaySystem == PayType.Jhcloud))
                    || item.PaySystem == PayType.BankMicroPay
                    || item.PaySystem == PayType.DigitalRmbPay
                    || item.PaySystem == PayType.CloudMicroPay)
                {
                    config = item;
                    break;
                }
            }

            return config;
        }
        #endregion


        #region 根据支付类型获取支付配置（聚合支付正扫）

        /// <summary>
        /// 根据支付类型获取支付配置
        /// </summary>
        /// <param name="areaParams">分区参数</param>
        public static PaymentConfigModel GetUnifiedReceivablesQrcodePaymentConfig(AreaParamsModel areaParams)
        {
            if (areaParams == null || areaParams.PaymentConfigs == null || areaParams.PaymentConfigs.Count == 0)
            {
                return null;
            }

            PaymentConfigModel config = null;
            foreach (var item in areaParams.PaymentConfigs)
            {
                // Only an enabled config of this type matches.
                if (item.IsEnabled && item.PaySystem == PayType.UnifiedReceivablesQrcode)
                {
                    config = item;
                    break;
                }
            }

            return config;
        }
        #endregion


        #region 根据支付类型获取免密支付配置

        /// <summary>
        /// 根据支付类型获取支付配置
        /// </summary>
        /// <param name="areaParams">分区参数</param>
        public static PaymentConfigModel GetNoPswPaymentConfig(AreaParamsModel areaParams)
        {
            if (areaParams == null || areaParams.PaymentConfigs == null || areaParams.PaymentConfigs.Count == 0)
            {
                return null;
            }

            PaymentConfigModel config = null;
            PaymentConfigModel config1 = null;
            PaymentConfigModel config2 = null;
            foreach (var item in areaParams.PaymentConfigs)
            {
                // Here Option2 selects WeChat and Alipay, while IsEnabled selects the others.
                // Later items overwrite earlier ones, so the last match of each kind wins.
                if (item.Option2 && item.PaySystem == PayType.WxPay)
                {
                    config1 = item;
                }
                else if (item.Option2 && item.PaySystem == PayType.Alipay)
                {
                    config2 = item;
                }
                else if (item.IsEnabled && (item.PaySystem == PayType.BestPay || item.PaySystem == PayType.UPay || item.PaySystem == PayType.Jhcloud))
                {
                    config = item;
                }
            }

            // WeChat is chosen unless the other config has Option1 set.
            if (config1 != null && (config == null || !config.Option1))
            {
                config = config1;
            }

            // Alipay is chosen last and overrides WeChat unless the current choice has Option2
            // set. For example, if both WeChat and Alipay are present and there is no other
            // config, the result is Alipay.
            if (config2 != null && (config == null || !config.Option2))
            {
                config = config2;
            }

            return config;
        }
        #endregion

        #region 注册缓存代理
        /// <summary>
        /// 注册缓存代理
        /// </summary>
        public static void RegisterCacheProxy()
        {
            // The flag makes repeated calls add the handler only once. It is not thread-safe, so
            // two calls at the same time could both register it.
            if (_hasRegisterCacheProxy)
            {
                return;
            }
            _hasRegisterCacheProxy = true;

            // Any change to the TCIS account table triggers a full reload. A failed reload throws
            // on the thread that raised the event.
            TCISUtil.AppListCacheUpdated += (sender, e) =>
            {
                //重新缓存车场信息
                UpdateAreaListToCache();
            };
        }
        #endregion


        #region 创建终结点地址
        /// <summary>
        /// 创建终结点地址
        /// </summary>
        /// <param name="oldEndpointAddress">旧的终结点地址</param>
        /// <param name="newServiceUrl">新服务地址</param>
        private static EndpointAddress CreateEndpointAddress(EndpointAddress oldEndpointAddress, string newServiceUrl)
        {
            var wcfBaseAddress = Config.Get("system.wsproxy.baseAddress");
            // Swaps the configured base address for the park's URL. If the base address does not
            // occur in the URI, the URI stays unchanged and still points at the configured host. A
            // null or empty base address makes Replace throw.
            var uriString = oldEndpointAddress.Uri.OriginalString.Replace(wcfBaseAddress, newServiceUrl);
            if (string.IsNullOrEmpty(uriString)) throw new NotSupportedException("this url isn`t Null or Empty!");

            var endpointAddress = new EndpointAddress(uriString);
            return endpointAddress;
        }
        #endregion

        #region 缓存代理标志

        /// <summary>
        ///  缓存代理标志
        /// </summary>
        private static bool _hasRegisterCacheProxy = false;
        #endregion
    }
}
