/*
 * Provides service proxies per park and keeps an in-memory cache of area (park) parameters loaded
 * from AreaDao. The cache is a dictionary of master areas keyed by AreaID, and each master holds
 * its backup areas in BackList. Any read of an empty cache reloads everything from the database.
 * SaveToCache, RemoveFromCache and the full reload also keep the e-invoice account lists of
 * TCISUtil, PrisavikUtil and PrisaVikJiuFuUtil and the third-party app registries in step with the
 * cached areas. Saving or removing areas raises AreaCacheUpdated. Other helpers edit per-area ad
 * lists and pick payment configurations, and the order-handling client is cached per park in the
 * _webservices Hashtable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;

using tordenia.os.Util;
using tordenia.os.Pub.ThirdPlatform;
using tordenia.os.Acss.Card;
using tordenia.os.Park.Card;
using tordenia.os.Park.Tariff;
using tordenia.os.Park.Area;
using tordenia.os.Park.BusinessSet;
using tordenia.os.Park.TollData;
using tordenia.os.Park.Car;
using tordenia.os.CATone.Area;
using AreaService = tordenia.os.Park.Area.AreaService;
using AreaDao = tordenia.os.CATone.Area.AreaDao;
using tordenia.os.CATone.Third.Privoro;
using tordenia.os.CATone.Invoice.TCIS;
using tordenia.os.CATone.Invoice.Prisavik;
using tordenia.os.CATone.Invoice.PrisaVikJiuFu;
using tordenia.os.Common;

namespace tordenia.os.CATone {
    public partial class WSProxyFactory {
        /// <summary>
        /// 保存已打开的服务：key=WS的url#DTO对象类型的FullName
        /// </summary>
        private static Hashtable _webservices = new Hashtable();
        /// <summary>
        /// 保存分区参数的集合:key=PkAreaID
        /// </summary>
        private static Dictionary<int, AreaParamsModel> _areaParamsList = new Dictionary<int, AreaParamsModel>();
        #region 分区参数更新事件

        /// <summary>
        /// Raised by SaveToCache, RemoveFromCache and RemoveBackAreaFromCache, never by
        /// UpdateAreaListToCache or UpdateAreaToCache. The sender is the master area's params and
        /// the args carry the change type and area ID. After a remove of an ID that was not cached,
        /// the sender is null.
        /// </summary>
        public static event EventHandler<CacheUpdateEventArgs> AreaCacheUpdated;
        #endregion

        /// <summary>
        /// 获取区域参数集合
        /// </summary>
        private static Dictionary<int, AreaParamsModel> AreaParamsList {
            // Loads lazily. Every read that finds the dictionary empty runs a full reload, so if
            // the database has no areas, each access queries it again. Because
            // UpdateAreaListToCache wraps and rethrows failures, reading this property can throw.
            get {
                // 情况一：缓存参数工厂对象未初始化。 或
                // 情况二：缓存参数工厂对象已初始化但出现特殊情况，缓存的参数集合对象为null或者里面没有数据。
                if (_areaParamsList == null || _areaParamsList.Count == 0) {
                    // 更新区域参数缓存
                    UpdateAreaListToCache();
                }

                // This may be a different dictionary instance from the one before the call,
                // because the reload swaps in a newly built dictionary.
                return _areaParamsList;
            }
        }


        #region 公共服务接口

        /// <summary>
        /// 获取系统配置服务端代理对象
        /// </summary>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static Pub.SysInfoSet.SysInfoSetService GetSysInfoSetWebService(int parkId) {
            // Each getter passes the park ID and an endpoint configuration name to GetWebService,
            // which resolves and returns the typed proxy for that park.
            return GetWebService<Pub.SysInfoSet.SysInfoSetService>(parkId, "BasicHttpBinding_PubSysInfoSetService");
        }
        #endregion
        
        #region 车场关联的服务

        /// <summary>
        /// 获取车场的收费标准服务代理对象
        /// </summary>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static TariffService GetTariffWebService(int parkId) {
            return GetWebService<TariffService>(parkId, "BasicHttpBinding_ParkTariffService");
        }

        /// <summary>
        /// 获取车场的临时卡业务服务代理对象
        /// </summary>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static Park.Card.CardService GetCardWebService(int parkId) {
            return GetWebService<Park.Card.CardService>(parkId, "BasicHttpBinding_ParkCardService");
        }

        /// <summary>
        /// 获取车场分区配置服务代理对象
        /// </summary>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static AreaService GetAreaWebService(int parkId) {
            return GetWebService<AreaService>(parkId, "BasicHttpBinding_ParkAreaService");
        }
       
        /// <summary>
        /// 获取车场业务设置服务代理对象（功能参数设置时调用）
        /// </summary>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static BusinessSetService GetBusinessSetWebService(int parkId) {
            return GetWebService<BusinessSetService>(parkId, "BasicHttpBinding_ParkBusinessSetService");
        }
        
        /// <summary>
        /// 获取车场优惠设置服务代理对象
        /// </summary>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static Park.DiscountSet.DiscountSetService GetDiscountSetWebService(int parkId) {
            return GetWebService<Park.DiscountSet.DiscountSetService>(parkId, "BasicHttpBinding_ParkDiscountSetService");
        }

        /// <summary>
        /// 获取车场收费数据服务代理对象
        /// </summary>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static TollDataService GetTollDataWebService(int parkId) {
            return GetWebService<TollDataService>(parkId, "BasicHttpBinding_ParkTollDataService");
        }

        /// <summary>
        /// 获取车牌批量上传服务代理对象
        /// </summary>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static CarService GetCarWebService(int parkId) {
            return GetWebService<CarService>(parkId, "BasicHttpBinding_ParkCarService");
        }
        #endregion

        #region 企业物联网服务

        /// <summary>
        /// 获取门禁卡信息自动同步读取服务代理对象
        /// </summary>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static Acss.Card.CardService GetAcssCardWebService(int parkId) {
            return GetWebService<Acss.Card.CardService>(parkId, "BasicHttpBinding_AcssCardService");
        }

#endregion
#region 具体业务方法

        #endregion

        #region 分区参数业务方法:缓存访问服务

        /// <summary>
        /// 根据车场ID在缓存中获取该车场的中央服务URL
        /// <br/>格式：http://ip:port
        /// </summary>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static string GetCenterServiceUrl(int parkId) {
            // GetAreaParams throws CAException with code 4 when the park is unknown even after one
            // reload, so a null is never passed on from here.
            AreaParamsModel areaParams = GetAreaParams(parkId);

            return GetCenterServiceUrl(areaParams);
        }

        /// <summary>
        /// 根据配置参数获取中央服务地址。
        /// </summary>
        /// <param name="areaParams">分区参数，是代理车场参数或者主车场参数，不能为空。</param>
        /// <returns></returns>
        public static string GetCenterServiceUrl(AreaParamsModel areaParams) {
            return string.Format("{0}:{1}", areaParams.ServiceUrl, areaParams.ServicePort);
        }

        /// <summary>
        /// 返回缓存中所有车场的分区参数
        /// </summary>
        /// <returns></returns>
        public static List<AreaParamsModel> GetAllAreaParams() {
            // Reading the property already reloads an empty cache, so reaching this branch means
            // the reload produced no areas. Callers get null here, not an empty list.
            if (AreaParamsList == null || AreaParamsList.Count == 0) {
                // 缓存更新失败说明数据库中也不存在分区
                return null;
            }
            else {
                // Only master areas are returned; backups are reachable through each master's
                // BackList. The list is new, but its elements are the cached objects themselves,
                // so edits to them change the cache.
                return AreaParamsList.Values.ToList();
            }
        }

        /// <summary>
        /// Lookup with a retry budget. It tries the master key first, then every master's BackList,
        /// and only then reloads and recurses with one less retry. With a budget of 1: miss,
        /// reload, recurse with 0, miss again, throw CAException code 4. It never returns null.
        /// </summary>
        private static AreaParamsModel GetAreaParams(int parkId, int updateCacheNum) {
            AreaParamsModel areaParams = null;
            // Backup areas are never keys of this dictionary, so a backup ID always falls through
            // to the BackList search.
            if (AreaParamsList.ContainsKey(parkId)) {
                // key = 主车场ID
                areaParams = AreaParamsList[parkId];
            }
            if (areaParams == null) {
                //在备车场中搜寻
                areaParams = GetAreaParamsFromBack(parkId);
                if (areaParams == null) {
                    if (updateCacheNum > 0) {
                        // 代理车场可能未加载
                        UpdateAreaListToCache();
                        updateCacheNum--;

                        // The reduced counter bounds the recursion, so at most budget + 1 lookups
                        // happen.
                        return GetAreaParams(parkId, updateCacheNum);
                    }
                    else {
                        // 已更新缓存依然没有找到车场则返回没有找到的异常信息
                        throw new CAException(4, string.Format("不存在车场【{0}】。", parkId));
                    }
                }
            }

            return areaParams;
        }

        /// <summary>
        /// 根据指定车场ID获取分区参数。
        /// <br/>1.当parkId对应的是主车场时直接返回缓存中对应的参数；
        /// 俩当parkId对应的是代理车场时先解包获取其主车场的缓存参数，若没有获取到，则会立即更新
        /// 缓存并重新解包一次，直到获取到结果；
        /// </summary>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static AreaParamsModel GetAreaParams(int parkId) {
            // 只尝试一次，应该不会出现数据库连接方面的问题，连接出错的话捕获异常重试完全没有意义
            return GetAreaParams(parkId, 1);
        }
        /// <summary>
        /// 从备车场集合中解包
        /// </summary>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static AreaParamsModel GetAreaParamsFromBack(int parkId) {
            // The property access may trigger a reload. An empty result after that means the
            // database returned no areas.
            if (AreaParamsList == null || AreaParamsList.Count == 0) {
                // 缓存更新失败说明数据库中也不存在分区
                return null;
            }
            ///1.复制Values
            AreaParamsModel[] tempAreaParamsList = AreaParamsList.Values.ToArray();
            ///2.查询备车场
            foreach (AreaParamsModel area in tempAreaParamsList) {
                // Masters without backups are skipped, so a null BackList does not break the
                // search.
                if (area.BackList == null || area.BackList.Count == 0) {
                    continue;
                }
                // Only the first backup with this AreaID is taken. Later masters are not checked
                // once a match is found.
                AreaParamsModel target = area.BackList.FirstOrDefault(a => a.AreaID == parkId);
                if (target != null) {
                    return target;
                }
            }

            return null;
        }

        /// <summary>
        /// 将特定场区的缓存信息保存至分区参数的本地集合中
        /// </summary>
        /// <param name="areaParams"></param>
        public static void SaveToCache(AreaParamsModel areaParams) {
            // Backups are stored inside their master's BackList; masters go directly into the
            // dictionary along with their invoice and third-party registrations.
            if (areaParams.IsBack) {
                //备车场
                if (AreaParamsList.ContainsKey(areaParams.MasterAreaID)) {
                    // The backup is attached to the cached master object in place. No dictionary
                    // entry changes.
                    AreaParamsModel master = AreaParamsList[areaParams.MasterAreaID];//主车场
                    if (master.BackList == null) {
                        master.BackList = new List<AreaParamsModel>();
                    }
                    // Replaces a backup with the same AreaID by removing it and appending the new
                    // object. The updated backup therefore moves to the end of BackList.
                    AreaParamsModel temp = master.BackList.FirstOrDefault(_ => _.AreaID == areaParams.AreaID);
                    if (temp != null) {
                        master.BackList.Remove(temp);
                    }
                    master.BackList.Add(areaParams);
                    // The event reports an Update of the master, with the master as sender, not an
                    // Add of the backup.
                    if (AreaCacheUpdated != null) AreaCacheUpdated(master, new CacheUpdateEventArgs(CacheUpdateType.Update, master.AreaID));
                }
                else {
                    // If the master is not cached, a full reload from the database runs instead.
                    // The passed object is not inserted, and no event is raised on this path.
                    UpdateAreaListToCache();
                }
            }
            else {
                //主车场

                #region 一车一码。易通电子发票账号缓存
                if ((areaParams.EInvoiceAccount != null && !string.IsNullOrEmpty(areaParams.EInvoiceAccount.Account)) && areaParams.EInvoiceAccount.PlatformType == 0) {
                    // Routing by PlatformType: 0 goes to TCISUtil, 1 to PrisavikUtil, 2 to
                    // PrisaVikJiuFuUtil, each as an upsert keyed by AppKey. Any other type is
                    // cached in none of them. This runs before the area is stored and the event is
                    // raised, while third-party apps are registered only after the event.
                    AppUserInfo userInfo = new AppUserInfo(areaParams.EInvoiceAccount.Account, areaParams.EInvoiceAccount.Password);
                    // Upsert keyed by AppUserInfo.AppKey, so a repeated account overwrites the
                    // earlier credentials.
                    if (TCISUtil.AppList.ContainsKey(userInfo.AppKey)) {
                        TCISUtil.AppList[userInfo.AppKey] = userInfo;
                    }
                    else {
                        TCISUtil.AppList.Add(userInfo.AppKey, userInfo);
                    }
                }
                // Same upsert as above, for platform type 1 into PrisavikUtil.
                if ((areaParams.EInvoiceAccount != null && !string.IsNullOrEmpty(areaParams.EInvoiceAccount.Account)) && areaParams.EInvoiceAccount.PlatformType == 1)
                {
                    AppUserInfo userInfo = new AppUserInfo(areaParams.EInvoiceAccount.Account, areaParams.EInvoiceAccount.Password);
                    if (PrisavikUtil.AppList.ContainsKey(userInfo.AppKey))
                    {
                        PrisavikUtil.AppList[userInfo.AppKey] = userInfo;
                    }
                    else
                    {
                        PrisavikUtil.AppList.Add(userInfo.AppKey, userInfo);
                    }
                }
                // Same upsert, for platform type 2 into PrisaVikJiuFuUtil.
                if ((areaParams.EInvoiceAccount != null && !string.IsNullOrEmpty(areaParams.EInvoiceAccount.Account)) && areaParams.EInvoiceAccount.PlatformType == 2)
                {
                    AppUserInfo userInfo = new AppUserInfo(areaParams.EInvoiceAccount.Account, areaParams.EInvoiceAccount.Password);
                    if (PrisaVikJiuFuUtil.AppList.ContainsKey(userInfo.AppKey))
                    {
                        PrisaVikJiuFuUtil.AppList[userInfo.AppKey] = userInfo;
                    }
                    else
                    {
                        PrisaVikJiuFuUtil.AppList.Add(userInfo.AppKey, userInfo);
                    }
                }
                #endregion

                #region 分区参数本地缓存更新
                // Replaces the cached reference outright, so backups held in the old object's
                // BackList survive only if the new object carries them. Whether the key already
                // existed decides between an Update and an Add event.
                if (AreaParamsList.ContainsKey(areaParams.AreaID)) {
                    AreaParamsList[areaParams.AreaID] = areaParams;
                    if (AreaCacheUpdated != null) AreaCacheUpdated(areaParams, new CacheUpdateEventArgs(CacheUpdateType.Update, areaParams.AreaID));
                }
                else {
                    AreaParamsList.Add(areaParams.AreaID, areaParams);
                    if (AreaCacheUpdated != null) AreaCacheUpdated(areaParams, new CacheUpdateEventArgs(CacheUpdateType.Add, areaParams.AreaID));
                }
                #endregion

                #region 杭州行云第三方平台认证，保存应用秘钥等参数

                // 再保存第三方应用系统的参数设置
                if (areaParams.ThirdPlatform != null && areaParams.ThirdPlatform.IsEnabled && !string.IsNullOrEmpty(areaParams.ThirdPlatform.AppID)) {
                    // Only enabled platforms with a non-empty AppID are registered. A disabled
                    // platform leaves any existing registration untouched here;
                    // UpdateThirdPlatform is where removal happens.
                    ThirdAppInfo appInfo = new ThirdAppInfo(areaParams.ThirdPlatform.AppID, areaParams.ThirdPlatform.AppSecret, areaParams.ThirdPlatform.PlatformNo, areaParams.ThirdPlatform.Url, areaParams.ThirdPlatform.AheadOfTimeOnRefreshAccessToken,areaParams.ThirdPlatform.ProductCode);
                    // The Privoro platform is handed to its session manager. Every other platform
                    // goes into ThirdAppUtil.AppList keyed by AppKey.
                    if (areaParams.ThirdPlatform.PlatformNo == PrivoroSessionManager.PlatformNo) {
                        // 更新或新增杭州行云的应用信息。
                        PrivoroSessionManager.AddAppInfo(appInfo);
                    }
                    else {
                        // The lock is taken on the current dictionary instance.
                        // UpdateAreaListToCache assigns a new instance, so later callers lock that
                        // one.
                        lock (ThirdAppUtil.AppList) {
                            if (ThirdAppUtil.AppList.ContainsKey(appInfo.AppKey)) {
                                ThirdAppUtil.AppList[appInfo.AppKey] = appInfo;
                            }
                            else {
                                ThirdAppUtil.AppList.Add(appInfo.AppKey, appInfo);
                            }
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// 更新缓存中所有车场是否停止上传入场通行记录
        /// </summary>
        /// <param name="isStop">是否停止</param>
        public static void UpdateStopUploadInData(bool isStop) {
            // Sets the flag on every cached master and on each of its backups. The array snapshot
            // keeps the loop independent of later changes to the dictionary itself.
            try {
                AreaParamsModel[] arr = AreaParamsList.Values.ToArray();
                foreach (AreaParamsModel ap in arr) {
                    ap.StopUploadInData = isStop;
                    if(ap.BackList != null)
                        foreach (AreaParamsModel backAp in ap.BackList) {
                            backAp.StopUploadInData = isStop;
                        }
                }
            }
            catch (Exception ex) {
                // The error is logged and swallowed. Entries updated before the failure keep the
                // new value.
                Logger.GetRoot().Error("在缓存中更新所有分区是否停止上传入场记录时出现错误：" + isStop, ex);
            }
        }

        /// <summary>
        /// 更新缓存中所有车场是否停止上传出场通行记录
        /// </summary>
        /// <param name="isStop">是否停止</param>
        public static void UpdateStopUploadOutData(bool isStop) {
            try {
                // Same walk over masters and backups as the entry flag above, for the exit-record
                // upload flag.
                AreaParamsModel[] arr = AreaParamsList.Values.ToArray();
                foreach (AreaParamsModel ap in arr) {
                    ap.StopUploadOutData = isStop;
                    if (ap.BackList != null)
                        foreach (AreaParamsModel backAp in ap.BackList) {
                            backAp.StopUploadOutData = isStop;
                        }
                }
            }
            catch (Exception ex) {
                // As above, the error is logged only and partial updates remain.
                Logger.GetRoot().Error("在缓存中更新所有分区是否停止上传出场记录时出现错误：" + isStop, ex);
            }
        }

        /// <summary>
        /// 更新第三方合作平台认证信息
        /// </summary>
        /// <param name="thirdPlatform"></param>
        public static void UpdateThirdPlatform(ThirdPlatformModel thirdPlatform) {
            // GetAreaParams throws CAException if the park is unknown after one reload, so an
            // unknown AreaID aborts the whole update here. A backup AreaID resolves to the backup
            // object.
            AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(thirdPlatform.AreaID);
            if (areaParams != null) {
                areaParams.ThirdPlatform = thirdPlatform;
            }
            // The app info is built in every case, but it is used only in the enabled branch.
            ThirdAppInfo appInfo = new ThirdAppInfo(thirdPlatform.AppID, thirdPlatform.AppSecret, thirdPlatform.PlatformNo, thirdPlatform.Url, thirdPlatform.AheadOfTimeOnRefreshAccessToken,thirdPlatform.ProductCode);
            // There are three outcomes. Enabled with an AppID upserts the app, disabled with an
            // AppID removes it, and an empty AppID only attaches the model to the area.
            if (thirdPlatform.IsEnabled && !string.IsNullOrEmpty(thirdPlatform.AppID)) {
                if (thirdPlatform.PlatformNo == PrivoroSessionManager.PlatformNo) {
                    // 更新或新增杭州行云的应用信息。
                    PrivoroSessionManager.AddAppInfo(appInfo);
                }
                else {
                    // The non-Privoro registry is keyed here by thirdPlatform.AppID, while
                    // SaveToCache and the full reload key it by ThirdAppInfo.AppKey.
                    if (ThirdAppUtil.AppList.ContainsKey(thirdPlatform.AppID)) {
                        ThirdAppUtil.AppList[thirdPlatform.AppID] = appInfo;
                    }
                    else {
                        ThirdAppUtil.AppList.Add(thirdPlatform.AppID, appInfo);
                    }
                }
            }
            else if (!thirdPlatform.IsEnabled && !string.IsNullOrEmpty(thirdPlatform.AppID)) {
                // 移除APP
                if (thirdPlatform.PlatformNo == PrivoroSessionManager.PlatformNo) {
                    // Same AppID plus ProductCode key as used when the Privoro list is loaded.
                    PrivoroSessionManager.RemoveAppInfo(thirdPlatform.AppID + thirdPlatform.ProductCode);
                }
                else if(ThirdAppUtil.AppList.ContainsKey(thirdPlatform.AppID)) {
                    // Removal is keyed by AppID and happens only when that key is present.
                    ThirdAppUtil.AppList.Remove(thirdPlatform.AppID);
                }
            }
        }



        #region 广告相关

        /// <summary>
        /// 新增车道广告设备
        /// </summary>
        /// <param name="adVendor"></param>
        public static void AddAdVendor(AdVendorModel adVendor) {
            // Appends without checking for duplicates. UpdateAdVendor is the method that matches
            // an existing entry.
            AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(adVendor.AreaID);
            if (areaParams != null) {
                if (areaParams.AdVendorList == null) {
                    areaParams.AdVendorList = new List<AdVendorModel>();
                }
                areaParams.AdVendorList.Add(adVendor);
            }
        }

        /// <summary>
        /// 修改车道广告设备
        /// </summary>
        /// <param name="adVendor"></param>
        public static void UpdateAdVendor(AdVendorModel adVendor) {
            // Upsert. A new or empty list simply receives the vendor; otherwise the first entry
            // matching both AreaID and Vendor is replaced, and the vendor is appended if nothing
            // matches.
            AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(adVendor.AreaID);
            if (areaParams != null) {
                if (areaParams.AdVendorList == null) {
                    areaParams.AdVendorList = new List<AdVendorModel>();
                }
                if (areaParams.AdVendorList.Count == 0) {
                    areaParams.AdVendorList.Add(adVendor);
                }
                else {
                    bool isExist = false;
                    for (int i = 0; i < areaParams.AdVendorList.Count; i++) {
                        // An entry counts as the same only when both its AreaID and its Vendor are
                        // equal to the incoming ones.
                        if (areaParams.AdVendorList[i].AreaID == adVendor.AreaID && areaParams.AdVendorList[i].Vendor == adVendor.Vendor) {
                            areaParams.AdVendorList[i] = adVendor;
                            isExist = true;
                            break;
                        }
                    }
                    if (!isExist) {
                        areaParams.AdVendorList.Add(adVendor);
                    }
                }
            }
        }

        /// <summary>
        /// 删除车道广告设备
        /// </summary>
        /// <param name="adVendor"></param>
        public static void DeleteAdVendor(AdVendorModel adVendor) {
            // Removes only the first entry matching AreaID and Vendor. A missing list or no match
            // leaves the list unchanged.
            AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(adVendor.AreaID);
            if (areaParams != null && areaParams.AdVendorList != null && areaParams.AdVendorList.Count > 0) {
                for (int i = 0; i < areaParams.AdVendorList.Count; i++) {
                    if (areaParams.AdVendorList[i].AreaID == adVendor.AreaID && areaParams.AdVendorList[i].Vendor == adVendor.Vendor) {
                        areaParams.AdVendorList.RemoveAt(i);
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// 新增广告播放配置
        /// </summary>
        /// <param name="adConfig"></param>
        public static void AddAdConfig(AdConfigModel adConfig) {
            // Appends without a duplicate check; UpdateAdConfig matches entries by AutoID.
            AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(adConfig.AreaID);
            if (areaParams != null) {
                if (areaParams.AdConfigList == null) {
                    areaParams.AdConfigList = new List<AdConfigModel>();
                }
                areaParams.AdConfigList.Add(adConfig);
            }
        }

        /// <summary>
        /// 修改广告播放配置
        /// </summary>
        /// <param name="adConfig"></param>
        public static void UpdateAdConfig(AdConfigModel adConfig) {
            // Upsert keyed by AutoID. The first entry with the same AutoID is replaced, otherwise
            // the config is appended.
            AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(adConfig.AreaID);
            if (areaParams != null) {
                if (areaParams.AdConfigList == null) {
                    areaParams.AdConfigList = new List<AdConfigModel>();
                }
                if (areaParams.AdConfigList.Count == 0) {
                    areaParams.AdConfigList.Add(adConfig);
                }
                else {
                    bool isExist = false;
                    for (int i = 0; i < areaParams.AdConfigList.Count; i++) {
                        if (areaParams.AdConfigList[i].AutoID == adConfig.AutoID) {
                            areaParams.AdConfigList[i] = adConfig;
                            isExist = true;
                            break;
                        }
                    }
                    if (!isExist) {
                        areaParams.AdConfigList.Add(adConfig);
                    }
                }
            }
        }

        /// <summary>
        /// 删除广告播放配置
        /// </summary>
        /// <param name="adConfig"></param>
        public static void DeleteAdConfig(AdConfigModel adConfig) {
            // Removes at most one entry, the first with a matching AutoID.
            AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(adConfig.AreaID);
            if (areaParams != null && areaParams.AdConfigList != null && areaParams.AdConfigList.Count > 0) {
                for (int i = 0; i < areaParams.AdConfigList.Count; i++) {
                    if (areaParams.AdConfigList[i].AutoID == adConfig.AutoID) {
                        areaParams.AdConfigList.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 全部清除缓存中的广告播放配置
        /// </summary>
        public static void DeleteAllAdConfigs() {
            // Reads the field directly rather than the property, so an empty cache is not reloaded
            // just to be cleared. Only master areas are cleared; backups' AdConfigList values stay
            // as they are.
            if (_areaParamsList != null && _areaParamsList.Count > 0) {
                AreaParamsModel[] arr = _areaParamsList.Values.ToArray();
                AreaParamsModel a;
                for (int i = 0; i < arr.Length; i++) {
                    a = arr[i];
                    a.AdConfigList = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// 移除缓存。
        /// </summary>
        /// <param name="parkId">场区（主车场）ID。</param>
        public static void RemoveFromCache(int parkId) {
            // The property access can itself trigger a full reload when the cache is empty.
            if (AreaParamsList == null) {
                return;
            }
            // 先移除不属于此类对象管理的第三方应用配置。
            AreaParamsModel areaParams = null;
            if (AreaParamsList.ContainsKey(parkId)) {
                // key = 主车场ID
                areaParams = AreaParamsList[parkId];
            }
            if (areaParams != null && areaParams.EInvoiceAccount != null && !string.IsNullOrEmpty(areaParams.EInvoiceAccount.Account) && areaParams.EInvoiceAccount.PlatformType == 0) {
                // The invoice registries are cleared by the Account value. SaveToCache adds them
                // under the AppKey of AppUserInfo.
                TCISUtil.AppList.Remove(areaParams.EInvoiceAccount.Account);
            }
            if (areaParams != null && areaParams.EInvoiceAccount != null && !string.IsNullOrEmpty(areaParams.EInvoiceAccount.Account) && areaParams.EInvoiceAccount.PlatformType == 1)
            {
                PrisavikUtil.AppList.Remove(areaParams.EInvoiceAccount.Account);
            }
            if (areaParams != null && areaParams.EInvoiceAccount != null && !string.IsNullOrEmpty(areaParams.EInvoiceAccount.Account) && areaParams.EInvoiceAccount.PlatformType == 2)
            {
                PrisaVikJiuFuUtil.AppList.Remove(areaParams.EInvoiceAccount.Account);
            }
            if (areaParams != null && areaParams.ThirdPlatform != null && !string.IsNullOrEmpty(areaParams.ThirdPlatform.AppID)) {
                if (areaParams.ThirdPlatform.PlatformNo == PrivoroSessionManager.PlatformNo) {
                    // Privoro entries are keyed by AppID plus ProductCode, matching the key used
                    // by the full reload.
                    PrivoroSessionManager.RemoveAppInfo(areaParams.ThirdPlatform.AppID + areaParams.ThirdPlatform.ProductCode);
                }
                else {
                    lock (ThirdAppUtil.AppList) {
                        ThirdAppUtil.AppList.Remove(areaParams.ThirdPlatform.AppID);
                    }
                }
            }
            // Dictionary.Remove on a missing key does nothing. The master's backups leave the
            // cache with it, because they live only in its BackList.
            AreaParamsList.Remove(parkId);
            // Raised even when the ID was not cached, in which case the sender is null.
            if (AreaCacheUpdated != null) AreaCacheUpdated(areaParams, new CacheUpdateEventArgs(CacheUpdateType.Remove, parkId));
        }

        /// <summary>
        /// 在主车场缓存中移除备车场
        /// </summary>
        /// <param name="parkId">备车场Id</param>
        /// <param name="masterParkId">主车车场Id</param>
        public static void RemoveBackAreaFromCache(int parkId, int masterParkId) {
            // Only the master's BackList changes. The backup's own third-party or invoice
            // registrations are not touched.
            if (AreaParamsList == null) {
                return;
            }

            // 移除备车场
            AreaParamsModel areaParams = null;
            if (AreaParamsList.ContainsKey(masterParkId)) {
                areaParams = AreaParamsList[masterParkId];
            }
            //没有在当前主车场找到备车场
            if (areaParams == null) {
                // An unknown master ends the call silently, with no event.
                return;
            }

            // Finds the backup by AreaID inside the master's BackList and removes that one object.
            AreaParamsModel backArea = areaParams.BackList.FirstOrDefault(_ => _.AreaID == parkId);
            if (backArea != null) {
                areaParams.BackList.Remove(backArea);
            }
            // Raised with the master as sender even when no backup matched.
            if (AreaCacheUpdated != null) AreaCacheUpdated(areaParams, new CacheUpdateEventArgs(CacheUpdateType.Update, masterParkId));
        }

        /// <summary>
        /// 从远程服务中更新指定车场的缓存数据
        /// </summary>
        /// <param name="parkId"></param>
        public static void UpdateAreaToCache(int parkId) {
            // The property access may reload an empty cache first. Unlike the full reload, this
            // refresh leaves the invoice and third-party registries unchanged and raises no event.
            if (AreaParamsList == null) {
                // 缓存更新失败说明数据库中也不存在分区
                return;
            }
            // 从分区配置中加载分区参数的缓存
            try {
                AreaDao areaDao = ObjectFactory.GetDao<AreaDao>();

                // 更新本场区的分区参数的本地缓存
                AreaParamsModel areaParams = areaDao.GetAreaParams(parkId);
                if (areaParams != null) {
                    if (AreaParamsList.ContainsKey(parkId)) {
                        AreaParamsList[parkId] = areaParams;
                    }
                    else {
                        AreaParamsList.Add(parkId, areaParams);
                    }
                }
            }
            catch (Exception ex) {
                // Failures are logged and rethrown wrapped, so callers see the DAO error as the
                // inner exception.
                Logger.GetRoot().Error("更新指定场区的缓存失败。", ex);
                throw new Exception("更新指定场区的缓存失败。", ex);
            }
        }

        /// <summary>
        /// 更新当前分区的本地缓存
        /// </summary>
        public static void UpdateAreaListToCache() {
            // 从分区配置中加载分区参数的缓存
            Dictionary<int, AreaParamsModel> areaParamsList = new Dictionary<int, AreaParamsModel>();
            // Everything is built into local dictionaries and assigned only after the loop
            // succeeds. An exception therefore leaves every previous cache and registry as it was.
            Dictionary<string, AppUserInfo> tcis_appList = new Dictionary<string, AppUserInfo>();
            Dictionary<string, AppUserInfo> prisavik_appList = new Dictionary<string, AppUserInfo>();
            Dictionary<string, AppUserInfo> PrisaVikJiuFu_appList = new Dictionary<string, AppUserInfo>();
            Dictionary<string, ThirdAppInfo> pub_thirdAppList = new Dictionary<string, ThirdAppInfo>();
            Dictionary<string, ThirdAppInfo> privoro_thirdAppList = new Dictionary<string, ThirdAppInfo>();
            try {
                AreaDao areaDao = ObjectFactory.GetDao<AreaDao>();
                // A null list from the DAO is not an error. All caches are then replaced with
                // empty dictionaries, and the next property read reloads again.
                List<AreaParamsModel> areaList = areaDao.GetAllArea(null);
                if (areaList != null) {
                    foreach (AreaParamsModel ap in areaList) {
                        // With duplicate AreaIDs the first row wins, and the later rows are not
                        // registered for invoices or third-party apps either.
                        if (areaParamsList.ContainsKey(ap.AreaID)) {
                            // 由于特殊情况存在同一个分区ID，就只保留第一个账户【键：分区ID】。
                            continue;
                        }
                        areaParamsList.Add(ap.AreaID, ap);
                        #region 易通电子发票账号缓存
                        // The first area using an account wins. Later areas with the same Account
                        // do not overwrite its credentials.
                        if ((ap.EInvoiceAccount != null && !string.IsNullOrEmpty(ap.EInvoiceAccount.Account)) && ap.EInvoiceAccount.PlatformType == 0 && !tcis_appList.ContainsKey(ap.EInvoiceAccount.Account)) {
                            AppUserInfo userInfo = new AppUserInfo(ap.EInvoiceAccount.Account, ap.EInvoiceAccount.Password);
                            tcis_appList.Add(userInfo.AppKey, userInfo);
                        }
                        if ((ap.EInvoiceAccount != null && !string.IsNullOrEmpty(ap.EInvoiceAccount.Account)) && ap.EInvoiceAccount.PlatformType == 1 && !prisavik_appList.ContainsKey(ap.EInvoiceAccount.Account))
                        {
                            AppUserInfo userInfo = new AppUserInfo(ap.EInvoiceAccount.Account, ap.EInvoiceAccount.Password);
                            prisavik_appList.Add(userInfo.AppKey, userInfo);
                        }
                        if ((ap.EInvoiceAccount != null && !string.IsNullOrEmpty(ap.EInvoiceAccount.Account)) && ap.EInvoiceAccount.PlatformType == 2 && !PrisaVikJiuFu_appList.ContainsKey(ap.EInvoiceAccount.Account))
                        {
                            AppUserInfo userInfo = new AppUserInfo(ap.EInvoiceAccount.Account, ap.EInvoiceAccount.Password);
                            PrisaVikJiuFu_appList.Add(userInfo.AppKey, userInfo);
                        }
                        #endregion
                        #region 杭州行云第三方平台认证，保存应用秘钥等参数
                        // 再保存第三方应用系统的参数设置
                        if (ap.ThirdPlatform != null && ap.ThirdPlatform.IsEnabled && !string.IsNullOrEmpty(ap.ThirdPlatform.AppID)) {
                            // Only enabled platforms with an AppID are registered, the same rule
                            // SaveToCache applies.
                            ThirdAppInfo appInfo = new ThirdAppInfo(ap.ThirdPlatform.AppID, ap.ThirdPlatform.AppSecret, ap.ThirdPlatform.PlatformNo, ap.ThirdPlatform.Url, ap.ThirdPlatform.AheadOfTimeOnRefreshAccessToken,ap.ThirdPlatform.ProductCode);
                            if (ap.ThirdPlatform.PlatformNo == PrivoroSessionManager.PlatformNo) {
                                // 杭州行云的AppKey定义与统一的不同，即是一个AppID有指定多个ProductCode组成
                                if (!privoro_thirdAppList.ContainsKey(appInfo.AppKey + appInfo.ProductCode)) {
                                    // The Privoro key is AppKey followed by ProductCode, so one
                                    // app with products P1 and P2 gets two entries. A repeat of
                                    // the same pair keeps the first.
                                    privoro_thirdAppList.Add(appInfo.AppKey + appInfo.ProductCode, appInfo);
                                }
                            }
                            else if (!pub_thirdAppList.ContainsKey(appInfo.AppKey)) {
                                // Non-Privoro apps are keyed by AppKey alone, and the first area
                                // wins.
                                pub_thirdAppList.Add(appInfo.AppKey, appInfo);
                            }
                        }
                        #endregion
                    }
                }
                // The swap happens only here, after the loop has finished. Readers see either the
                // old set of dictionaries or the new one.
                _areaParamsList = areaParamsList;
                TCISUtil.AppList = tcis_appList;
                PrisavikUtil.AppList = prisavik_appList;
                PrisaVikJiuFuUtil.AppList = PrisaVikJiuFu_appList;
                ThirdAppUtil.AppList = pub_thirdAppList;
                // The Privoro list is handed over through ResetAppList rather than assigned.
                PrivoroSessionManager.ResetAppList(privoro_thirdAppList);
            }
            catch (Exception ex) {
                // The wrapped exception propagates to the property getter and to GetAreaParams, so
                // a database failure surfaces wherever the cache is read.
                Logger.GetRoot().Error("获取车场信息失败。", ex);
                throw new Exception("获取车场信息失败。", ex);
            }
        }

        /// <summary>
        /// 根据指定的支付类型从车场参数中查找支付配置项。
        /// </summary>
        /// <param name="areaParams">场区参数，不能为空。</param>
        /// <param name="payType">支付方式类型，如果不包含此类型则返回null。</param>
        /// <returns></returns>
        public static PaymentConfigModel GetPaymentConfig(AreaParamsModel areaParams, PayType payType) {
            // Returns the first entry whose PaySystem equals payType, whether or not it is
            // enabled. Null is returned when there is no match or no configs.
            if (areaParams == null || areaParams.PaymentConfigs == null || areaParams.PaymentConfigs.Count == 0)
                return null;
            PaymentConfigModel paymentConfig = null;
            foreach (var item in areaParams.PaymentConfigs) {
                if (item.PaySystem == payType) {
                    paymentConfig = item;
                    break;
                }
            }
            return paymentConfig;
        }

        /// <summary>
        /// 获取其他消费码支付的配置
        /// </summary>
        /// <param name="areaParams">场区参数，不能为空。</param>
        public static PaymentConfigModel GetOtherMicroPaymentConfig(AreaParamsModel areaParams) {
            if (areaParams == null || areaParams.PaymentConfigs == null || areaParams.PaymentConfigs.Count == 0)
                return null;
            PaymentConfigModel paymentConfig = null;
            foreach (var item in areaParams.PaymentConfigs) {
                // Returns the first enabled entry in list order whose type is any of the five
                // micro-pay types. List order decides, not the order of the types.
                if (item.IsEnabled && ((item.PaySystem == PayType.OtherMicroPaySs || item.PaySystem == PayType.OtherMicroPayWx) ||
                    (item.PaySystem == PayType.UnionpayMicro || item.PaySystem == PayType.UnionpayMicroYsf) || item.PaySystem == PayType.FujianYsMerchant)) {
                    paymentConfig = item;
                    break;
                }
            }
            return paymentConfig;
        }

        /// <summary>
        /// 获取统一收款码支付方式的配置
        /// </summary>
        /// <param name="areaParams">场区参数，不能为空。</param>
        /// <returns></returns>
        public static PaymentConfigModel GetUnifiedReceivablesQrcodePaymentConfig(AreaParamsModel areaParams) {
            if (areaParams == null || areaParams.PaymentConfigs == null || areaParams.PaymentConfigs.Count == 0)
                return null;
            PaymentConfigModel paymentConfig = null;
            foreach (var item in areaParams.PaymentConfigs) {
                // First enabled UnifiedReceivablesQrcode entry, or null if there is none.
                if (item.IsEnabled && item.PaySystem == PayType.UnifiedReceivablesQrcode) {
                    paymentConfig = item;
                    break;
                }
            }
            return paymentConfig;
        }

        /// <summary>
        /// 获取免密支付配置（支付宝优先，两个支付宝都不可用的情况下查找微信）
        /// </summary>
        /// <param name="areaParams"></param>
        /// <returns></returns>
        public static PaymentConfigModel GetNoPswPaymentConfig(AreaParamsModel areaParams) {
            // Within the loop, each later match overwrites the earlier one, so the last qualifying
            // entry of each kind is kept. Option2 AliPay and WeChat entries are captured even when
            // not enabled. An enabled AliPay or WeChat-app entry without Option2 is ignored.
            if (areaParams == null || areaParams.PaymentConfigs == null || areaParams.PaymentConfigs.Count == 0)
                return null;
            PaymentConfigModel paySsOption2Model = null;//蚂蚁免密支付
            PaymentConfigModel payWxOption2Model = null;//微信免密支付
            PaymentConfigModel paymentConfig = null;
            foreach (var item in areaParams.PaymentConfigs) {
                if (item.Option2 && item.PaySystem==PayType.AliPayPayment) {
                    paySsOption2Model = item;
                }
                else if (item.Option2 && item.PaySystem == PayType.WxAppIdPayment) {
                    payWxOption2Model = item;
                }
                else if(item.IsEnabled) {
                    // The last enabled entry among Zoss, SelfNoPsw and OtherMicroPayWx becomes the
                    // base candidate, whichever of the three it is.
                    if (item.PaySystem == PayType.Zoss)
                    {//zoss
                        paymentConfig = item;
                    }
                    else if (item.PaySystem == PayType.SelfNoPsw)
                    {//自主免密码
                        paymentConfig = item;
                    }
                    else if (item.PaySystem == PayType.OtherMicroPayWx)
                    {//微信
                        paymentConfig = item;
                    }
                }
            }
            // An AliPay Option2 entry replaces the enabled entry from the loop unless that one has
            // Option1 set. A WeChat Option2 entry then replaces the result unless the result has
            // Option2 set or is a Zoss entry with Option1 set. Example: an enabled Zoss entry with Option1 false, plus AliPay and
            // WeChat Option2 entries, yields the AliPay entry, because its Option2 keeps WeChat
            // out.
            if (paySsOption2Model != null && (paymentConfig == null || !paymentConfig.Option1)) {
              //Zoss为优先一，Zoss为空或Zoss没有开通时，优先使用蚂蚁免密，蚂蚁免密和Zoss都为空或没有开通时，优先使用微信支付
                paymentConfig = paySsOption2Model;
            }
            // Unlike the AliPay check, Option1 protects only a Zoss result here. Example: an
            // enabled SelfNoPsw entry with Option1 true and Option2 false keeps out AliPay, but a
            // WeChat Option2 entry still replaces it.
            if (payWxOption2Model!=null && (paymentConfig == null || !(paymentConfig.Option2 || (paymentConfig.PaySystem == PayType.Zoss && paymentConfig.Option1)))) {
                paymentConfig = payWxOption2Model;
            }
            return paymentConfig;
        }

        /// <summary>
        /// 注册事件给缓存
        /// </summary>
        public static void RegisterCacheProxy() {
            // Subscribes only once per process, so repeated calls do not add duplicate handlers.
            if (_hasRegisterCacheProxy) {
                return;
            }
            _hasRegisterCacheProxy = true;
            // Any AppList cache update in TCISUtil triggers a full reload of all areas and
            // registries, and an exception from that reload propagates into TCISUtil's raising
            // code.
            TCISUtil.AppListCacheUpdated += (sender, e) => {
                UpdateAreaListToCache();
            };
        }
        /// <summary>
        /// Guards RegisterCacheProxy against adding the handler more than once.
        /// </summary>
        private static bool _hasRegisterCacheProxy = false;
        #endregion

        #region 中央服务接口：订单处理

        /// <summary>
        /// 获取订单处理WebService
        /// </summary>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static WSProxy.OrderHanddleSoapClient GetOrderHanddleSoap(int parkId) {
            // The cache key is the park ID followed by the client type's full name; for park 12
            // that is "12" plus the name.
            string key = parkId + typeof(WSProxy.OrderHanddleSoapClient).FullName;
            WSProxy.OrderHanddleSoapClient ws = _webservices[key] as WSProxy.OrderHanddleSoapClient;
            if (ws != null) {
                try {
                    // A cached client that is not open is reopened. If that throws, it is dropped
                    // from the cache and a new client is built below.
                    if (ws.State != CommunicationState.Opened) {
                        ws.Open();
                    }

                    return ws;
                }
                catch (Exception ex) {
                    _webservices.Remove(key);
                    Logger.GetRoot().Warn("从已打开服务列表中获取收费标准定义服务失败。", ex);
                }
            }

            // Can throw CAException for an unknown park, in which case nothing is added to
            // _webservices.
            AreaParamsModel areaParams = GetAreaParams(parkId);
            // This client is created only to read the binding and address from the endpoint
            // configuration.
            WSProxy.OrderHanddleSoapClient newWs = new WSProxy.OrderHanddleSoapClient();
            // The configured address and the area's ServiceUrl are passed to
            // CreateEndpointAddress, which builds the address the new client will call.
            EndpointAddress ea = CreateEndpointAddress(newWs.Endpoint.Address, areaParams.ServiceUrl);
            // The client is built with the configured binding and the park-specific address. It is
            // not opened here; a later call finds it in the cache and opens it there.
            ws = new WSProxy.OrderHanddleSoapClient(newWs.Endpoint.Binding, ea);
            // Hashtable.Add throws if the key is already present.
            _webservices.Add(key, ws);

            return ws;
        }
        #endregion
    }
}
