/*
 * Keeps an in-process cache of areas (AreaParamsModel) fetched through CAToneAreaWebService, an
 * organization tree that those areas are attached to, berth map metadata whose images are written
 * under the application's images/Map folder, and two sets of system settings. Most lookups reload
 * the area list when it is empty and then scan it linearly. Area inserts, updates and deletes also
 * refresh the app and merchant credential dictionaries held by PosB2CUtil, UmsTradeUtil,
 * WXMiniProgramUtil and WXPayUtil, and RegisterCacheProxy hooks those utilities' rebuild events
 * back into this class. The remaining members build URLs and redirects from the current
 * HttpContext and expose single settings as typed properties.
 */
namespace tordenia.CATone.Common
{
    using tordenia.AlipayServices;
    using tordenia.AlipayServices.Menu;
    using tordenia.CATone.WSModel;
    using tordenia.CATone.WSProxy;
    using tordenia.os.CATone;
    using tordenia.os.CATone.SysInfoSet;
    using tordenia.os.Pub.SysInfoSet;
    using tordenia.os.Util;
    using tordenia.UmsService.PosB2C;
    using tordenia.UmsService.Ums;
    using tordenia.Util;
    using tordenia.WXServices;
    using tordenia.WXServices.AccessToken;
    using tordenia.WXServices.JSApi;
    using tordenia.WXServices.MiniProgram;
    using tordenia.WXServices.Msg;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Web;
    using System.Web.UI;
    using CatSysInfoSetModel = tordenia.CATone.WSModel.CatSysInfoSetModel;
    using ResResult = tordenia.CATone.WSModel.ResResult;
    using SysInfoSetModel = tordenia.CATone.WSModel.SysInfoSetModel;
    using Config = tordenia.Util.Config;
    using FileUtil = tordenia.Util.FileUtil;
    using HttpHelper = tordenia.Util.HttpHelper;
    using Logger = tordenia.Util.Logger;
    using ObjectFactory = tordenia.Util.ObjectFactory;
    using ResultData = tordenia.CATone.WSModel.ResultData;
    using SysInfoSetService = tordenia.os.CATone.SysInfoSet.SysInfoSetService;

    public static class AppUtil
    {
        /// <summary>
        /// Berth map metadata for every area. UpdateBerthMapFiles replaces the whole list, and
        /// single lookups that fall back to the web service append to it. Image bytes are cleared
        /// before an entry is stored, so only paths and sizes stay in memory.
        /// </summary>
        private static List<BerthMapInfo> _berthMapInfos = new List<BerthMapInfo>();
        /// <summary>
        /// Cached areas. Readers treat an empty list the same as null and call
        /// UpdateAreaListToCache, so a server that really has zero areas causes a web-service fetch
        /// on every lookup.
        /// </summary>
        private static List<AreaParamsModel> _areaList = new List<AreaParamsModel>();
        /// <summary>
        /// Root organization nodes. Each node has Children and an AreaList that
        /// MappingAreaToOrganization fills. The list is rebuilt only from inside
        /// UpdateAreaListToCache.
        /// </summary>
        private static List<OrganizationModel> _organizationListWithArea = new List<OrganizationModel>();
        /// <summary>
        /// Filled lazily by GetSysInfoSet while it holds _lockCatSysInfoSetModel.
        /// GetSysInfoSetFromDB and UpdateCatSysInfoSet assign it without taking that lock.
        /// </summary>
        private static CatSysInfoSetModel _catSysInfoSet = null;
        private static object _lockCatSysInfoSetModel = new object();
        /// <summary>
        /// Monitoring settings, guarded the same way by _lockSysMonInfo inside GetSysMonInfo and
        /// assigned directly by GetSysMonInfoFromDB and UpdateSysMonInfo.
        /// </summary>
        private static CatSysInfoSetModel _sysMonInfo = null;
        private static object _lockSysMonInfo = new object();
        /// <summary>
        /// Relative to AppDomain.CurrentDomain.BaseDirectory. The berth map methods below combine
        /// the same literal "images/Map" with the base directory.
        /// </summary>
        public const string IMAGES_Path_MAP = "images/Map";

        /// <summary>
        /// Appends to the ad list of the area found by GetAreaFromCache. That can be the master
        /// area when adConfig.AreaID is one of its BackList entries. No duplicate check on AutoID
        /// is made, so adding the same config twice stores it twice. An unknown area is ignored.
        /// </summary>
        public static void AddAdConfig(AdConfigModel adConfig)
        {
            AreaParamsModel areaParam = GetAreaFromCache(adConfig.AreaID);
            if (areaParam != null)
            {
                List<AdConfigModel> list = null;
                if ((areaParam.AdConfigList != null) && (areaParam.AdConfigList.Length > 0))
                {
                    // The array cannot grow, so it is copied into a list, extended, and then
                    // assigned back as a new array.
                    list = new List<AdConfigModel>(areaParam.AdConfigList);
                }
                else
                {
                    list = new List<AdConfigModel>();
                }
                list.Add(adConfig);
                areaParam.AdConfigList = list.ToArray();
            }
        }

        /// <summary>
        /// Replaces in place the first entry whose AutoID matches. When no entry matches, or the
        /// list is null or empty, nothing is added and the cache stays as it was.
        /// </summary>
        public static void UpdateAdConfig(AdConfigModel adConfig)
        {
            AreaParamsModel areaParam = GetAreaFromCache(adConfig.AreaID);
            if (((areaParam != null) && (areaParam.AdConfigList != null)) && (areaParam.AdConfigList.Length > 0))
            {
                for (int i = 0; i < areaParam.AdConfigList.Length; i++)
                {
                    if (areaParam.AdConfigList[i].AutoID == adConfig.AutoID)
                    {
                        areaParam.AdConfigList[i] = adConfig;
                        break;
                    }
                }
            }
        }

        public static void DeleteAllAdConfigs()
        {
            // GetAreaListFromCache may trigger a reload first. Iterating a ToArray snapshot keeps
            // the loop independent of later changes to the live list.
            List<AreaParamsModel> areaList = GetAreaListFromCache();
            if ((areaList != null) && (areaList.Count > 0))
            {
                foreach (AreaParamsModel model in areaList.ToArray())
                {
                    model.AdConfigList = null;
                }
            }
        }

        /// <summary>
        /// Same append pattern as AddAdConfig. The area is resolved through GetAreaFromCache, so a
        /// back-area ID attaches the vendor to its master.
        /// </summary>
        public static void AddAdVendor(AdVendorModel adVendor)
        {
            AreaParamsModel areaParam = GetAreaFromCache(adVendor.AreaID);
            if (areaParam != null)
            {
                List<AdVendorModel> list = null;
                if ((areaParam.AdVendorList != null) && (areaParam.AdVendorList.Length > 0))
                {
                    list = new List<AdVendorModel>(areaParam.AdVendorList);
                }
                else
                {
                    list = new List<AdVendorModel>();
                }
                list.Add(adVendor);
                areaParam.AdVendorList = list.ToArray();
            }
        }

        /// <summary>
        /// Resolves the area from the cache and delegates to the overload below.
        /// </summary>
        public static void UpdateAdVendor(AdVendorModel adVendor)
        {
            AreaParamsModel areaParam = GetAreaFromCache(adVendor.AreaID);
            UpdateAdVendor(areaParam, adVendor);
        }

        /// <summary>
        /// Entries are matched on AreaID and Vendor together. When no entry matches, AddAdVendor
        /// runs; it looks the area up again from adVendor.AreaID instead of using areaParams. When
        /// AdVendorList is null or empty, the outer check skips both the replace and the add.
        /// </summary>
        public static void UpdateAdVendor(AreaParamsModel areaParams, AdVendorModel adVendor)
        {
            if (((areaParams != null) && (areaParams.AdVendorList != null)) && (areaParams.AdVendorList.Length > 0))
            {
                bool found = false;
                for (int i = 0; i < areaParams.AdVendorList.Length; i++)
                {
                    if ((areaParams.AdVendorList[i].AreaID == adVendor.AreaID) && (areaParams.AdVendorList[i].Vendor == adVendor.Vendor))
                    {
                        areaParams.AdVendorList[i] = adVendor;
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    AddAdVendor(adVendor);
                }
            }
        }

        public static string GetAlipayAppID(int areaId)
        {
            return AlipayConfig.AppID;
        }

        /// <summary>
        /// Returns the live cached list, not a copy, so a caller that edits it edits the cache. If
        /// the reload fails, the list that was already there is returned, which can be empty.
        /// </summary>
        public static List<AreaParamsModel> GetAreaListFromCache()
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            return _areaList;
        }

        /// <summary>
        /// Returns null rather than an empty list when nothing can be loaded. Each item is a fresh
        /// reduced copy made by NewSimpleAreaParams, so changes to the items do not reach the
        /// cache.
        /// </summary>
        public static List<AreaParamsModel> GetSimpleAreaListFromCache()
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                return null;
            }
            List<AreaParamsModel> list = new List<AreaParamsModel>();
            foreach (AreaParamsModel model in _areaList)
            {
                list.Add(NewSimpleAreaParams(model));
            }
            return list;
        }

        /// <summary>
        /// Keeps areas whose EnableBusinessDiscount is set. It returns null when no areas are
        /// cached and an empty list when none qualify. The items are the cached instances
        /// themselves.
        /// </summary>
        public static List<AreaParamsModel> GetDiscountAreaListFromCache()
        {
            List<AreaParamsModel> areaList = GetAreaListFromCache();
            if ((areaList == null) || (areaList.Count == 0))
            {
                return null;
            }
            List<AreaParamsModel> list = new List<AreaParamsModel>();
            foreach (AreaParamsModel model in areaList)
            {
                if (model.EnableBusinessDiscount)
                {
                    list.Add(model);
                }
            }
            return list;
        }

        /// <summary>
        /// Maps an area code (AreaNo) to its AreaID and returns the first match. It returns -1 when
        /// the code is unknown or the cache cannot be loaded, so callers must check for -1 and not
        /// for 0.
        /// </summary>
        public static int GetAreaNo(string areaNo)
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                return -1;
            }
            foreach (AreaParamsModel model in _areaList)
            {
                if (model.AreaNo == areaNo)
                {
                    return model.AreaID;
                }
            }
            return -1;
        }

        /// <summary>
        /// Only reports the current size and never triggers a reload, so it returns 0 before the
        /// first load.
        /// </summary>
        public static int GetAreaParamsCount()
        {
            if (_areaList == null)
            {
                return 0;
            }
            return _areaList.Count;
        }

        /// <summary>
        /// A userId of 0 acts as a wildcard that matches any owner, while parkId must equal AreaID
        /// exactly. Unlike the single-argument overload, BackList entries are not searched.
        /// </summary>
        public static AreaParamsModel GetAreaFromCache(int userId, int parkId)
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            if ((_areaList != null) && (_areaList.Count > 0))
            {
                foreach (AreaParamsModel model in _areaList)
                {
                    if (((model.UserID == userId) || (userId == 0)) && (model.AreaID == parkId))
                    {
                        return model;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// For each cached master, its own ID is checked first and then its BackList. A hit in a
        /// back list returns the master, not the back area. For example, if master 10 lists back
        /// area 11, GetAreaFromCache(11) returns area 10, and its payment and ad settings apply.
        /// </summary>
        public static AreaParamsModel GetAreaFromCache(int areaId)
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                return null;
            }
            foreach (AreaParamsModel model in _areaList)
            {
                if (model.AreaID == areaId)
                {
                    return model;
                }
                if (model.BackList != null)
                {
                    foreach (AreaParamsModel backArea in model.BackList)
                    {
                        if (backArea.AreaID == areaId)
                        {
                            return model;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches master AreaIDs only, without searching BackList, and returns a reduced copy
        /// instead of the cached instance.
        /// </summary>
        public static AreaParamsModel GetSimpleAreaFromCache(int areaId)
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                return null;
            }
            foreach (AreaParamsModel model in _areaList)
            {
                if (model.AreaID == areaId)
                {
                    return NewSimpleAreaParams(model);
                }
            }
            return null;
        }

        /// <summary>
        /// Copies only the visitor, mini-program and notice fields listed here. PaymentConfigs,
        /// AppKey, AppSecret, the ad lists and BackList are not set on the copy, so it must not be
        /// used where those are needed.
        /// </summary>
        private static AreaParamsModel NewSimpleAreaParams(AreaParamsModel areaParams)
        {
            return new AreaParamsModel
            {
                AreaID = areaParams.AreaID,
                AreaNo = areaParams.AreaNo,
                Address = areaParams.Address,
                VisitorApprovalType = areaParams.VisitorApprovalType,
                VisitorRequestRight = areaParams.VisitorRequestRight,
                EnableWxMini = areaParams.EnableWxMini,
                EnableGuestFaceRecognition = areaParams.EnableGuestFaceRecognition,
                NeedGuestFace = areaParams.NeedGuestFace,
                VisitOnCurrentDay = areaParams.VisitOnCurrentDay,
                VisitorSingleDayBooking = areaParams.VisitorSingleDayBooking,
                VisitorDoubleLang = areaParams.VisitorDoubleLang,
                VisitorHideIDType = areaParams.VisitorHideIDType,
                VisitorHideID = areaParams.VisitorHideID,
                DelayedAccessTime = areaParams.DelayedAccessTime,
                EnableWxMiniShake = areaParams.EnableWxMiniShake,
                MiniHomeQRCodeTip = areaParams.MiniHomeQRCodeTip,
                EnableVisitorNotice = areaParams.EnableVisitorNotice,
                ReadTimeForVisitorNotice = areaParams.ReadTimeForVisitorNotice,
                VisitorNotice = areaParams.VisitorNotice,
                EnableVisitorRelateParkBooking = areaParams.EnableVisitorRelateParkBooking,
                BlueSecret = areaParams.BlueSecret,
                EnableQtbpmVisitor = areaParams.EnableQtbpmVisitor
            };
        }

        /// <summary>
        /// For every cached area, asks the berth web service for its map list, saves each image
        /// under images/Map, reads its pixel size, drops the image bytes and collects the metadata.
        /// The new list replaces _berthMapInfos only at the end. An exception anywhere aborts the
        /// refresh, is logged, and leaves the previous list in place.
        /// </summary>
        public static void UpdateBerthMapFiles(bool isFromArea)
        {
            try
            {
                string mapDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images/Map");
                if (!Directory.Exists(mapDir))
                {
                    // The folder is created on first use so that WriteAllBytes below does not fail
                    // on a fresh deployment.
                    Directory.CreateDirectory(mapDir);
                }
                List<AreaParamsModel> areaList = GetAreaListFromCache();
                if ((areaList == null) || (areaList.Count == 0))
                {
                    // Without areas there is nothing to refresh, and the previous berth map list
                    // is kept.
                    return;
                }
                CAToneBerthWebService webService = ObjectFactory.GetWebService<CAToneBerthWebService>();
                ResResult result = null;
                List<BerthMapInfo> list = new List<BerthMapInfo>();
                foreach (AreaParamsModel area in areaList)
                {
                    Logger.GetRoot().Info(string.Format("正在更新分区【{0}】车位地图缓存信息...", area.AreaNo));
                    // isFromArea selects the "FromArea" service call and, further down, forces
                    // existing image files to be overwritten.
                    if (isFromArea)
                    {
                        result = webService.GetBerthMapInfoListFromArea(area.AreaID);
                    }
                    else
                    {
                        result = webService.GetBerthMapInfoList(area.AreaID);
                    }
                    // A failing area is logged and skipped, and the loop moves on. Its maps are
                    // then missing from the new list until a later lookup fetches them one at a
                    // time.
                    if (result.ErrCode != 0)
                    {
                        Logger.GetRoot().Error(string.Format("分区【{0}】车位地图缓存信息更新时出现错误：{1}", area.AreaNo, result.ErrMsg));
                    }
                    else if ((result.List == null) || (result.List.Length == 0))
                    {
                        Logger.GetRoot().Info(string.Format("分区【{0}】车位地图缓存信息更新完成【数量=0】", area.AreaNo));
                    }
                    else
                    {
                        foreach (ResultData data in result.List)
                        {
                            BerthMapInfo info = data as BerthMapInfo;
                            // MapPath is used as a file name relative to the map folder.
                            string fileName = Path.Combine(mapDir, info.MapPath);
                            // A normal refresh keeps an existing file, so a changed image on the
                            // server is only written again when isFromArea is true.
                            if (isFromArea || !File.Exists(fileName))
                            {
                                File.WriteAllBytes(fileName, info.ImgData);
                            }
                            // A size read failure only logs a warning. The entry is still stored,
                            // and UpdateBerthMapSize tries again later because it reacts to a zero
                            // width or height.
                            try
                            {
                                if (File.Exists(fileName))
                                {
                                    Size dimensions = FileUtil.GetDimensions(fileName);
                                    info.MapWidth = dimensions.Width;
                                    info.MapHeight = dimensions.Height;
                                }
                            }
                            catch (Exception exception)
                            {
                                Logger.GetRoot().Warn(string.Format("无法获取地图尺寸:{0}", fileName), exception);
                            }
                            // Image bytes are dropped once written to disk so the cache holds
                            // metadata only.
                            info.ImgData = null;
                            list.Add(info);
                        }
                        Logger.GetRoot().Info(string.Format("分区【{0}】车位地图缓存信息更新完成【数量={1}】", area.AreaNo, result.List.Length));
                    }
                }
                // Swapped in with a single assignment. Readers take a ToArray snapshot before
                // iterating.
                _berthMapInfos = list;
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("更新车位地图缓存信息时出现错误。", exception);
            }
        }

        /// <summary>
        /// Refreshes the maps and overwrites every image file.
        /// </summary>
        public static void UpdateBerthMapFilesFromArea()
        {
            UpdateBerthMapFiles(true);
        }

        /// <summary>
        /// Throws when mapNo is empty. If the cache is empty, it is first rebuilt without
        /// overwriting existing images. A cached entry matching both AreaID and MapNo is returned
        /// with its size filled in. Otherwise the single map is fetched from the service and
        /// appended, so the next lookup for the same pair is answered from the cache.
        /// </summary>
        public static BerthMapInfo GetBerthMapInfo(int areaId, string mapNo)
        {
            if (string.IsNullOrEmpty(mapNo))
            {
                throw new Exception("地图编号不能为空");
            }
            if ((_berthMapInfos == null) || (_berthMapInfos.Count == 0))
            {
                UpdateBerthMapFiles(false);
                if ((_berthMapInfos == null) || (_berthMapInfos.Count == 0))
                {
                    return UpdateBerthMapInfoFromDB(areaId, mapNo);
                }
            }
            // A snapshot keeps enumeration independent of appends made by UpdateBerthMapInfoFromDB
            // or UpdateBerthMapInfo.
            BerthMapInfo[] infoArray = _berthMapInfos.ToArray();
            foreach (BerthMapInfo info in infoArray)
            {
                if ((info.AreaID == areaId) && (info.MapNo == mapNo))
                {
                    UpdateBerthMapSize(info);
                    return info;
                }
            }
            return UpdateBerthMapInfoFromDB(areaId, mapNo);
        }

        /// <summary>
        /// Asks the berth web service for one map. It returns null when the service reports
        /// nothing, and also on any exception, which is logged with the area and map number.
        /// </summary>
        private static BerthMapInfo GetBerthMapInfoFromDB(int areaId, string mapNo)
        {
            try
            {
                CAToneBerthWebService webService = ObjectFactory.GetWebService<CAToneBerthWebService>();
                ResResult result = webService.GetBerthMapInfo(areaId, mapNo);
                if (result.Data2 != null)
                {
                    return (result.Data as BerthMapInfo);
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error(string.Format("无法从数据库中获取车位地图信息:场区={0}，地图编号={1}", areaId, mapNo), exception);
            }
            return null;
        }

        /// <summary>
        /// On success, clears the image bytes, appends the entry to the cache and fills in its size
        /// from the image file. It returns null when nothing was found, and then the cache is
        /// unchanged.
        /// </summary>
        private static BerthMapInfo UpdateBerthMapInfoFromDB(int areaId, string mapNo)
        {
            BerthMapInfo berthMap = GetBerthMapInfoFromDB(areaId, mapNo);
            if (berthMap != null)
            {
                berthMap.ImgData = null;
                _berthMapInfos.Add(berthMap);
                UpdateBerthMapSize(berthMap);
            }
            return berthMap;
        }

        /// <summary>
        /// Acts only when the width or height is still 0. It reads the dimensions of the image file
        /// under images/Map. If that fails, a warning is logged and the zeros are left, so the next
        /// call tries again.
        /// </summary>
        private static void UpdateBerthMapSize(BerthMapInfo berthMapInfo)
        {
            if ((berthMapInfo.MapWidth == 0) || (berthMapInfo.MapHeight == 0))
            {
                string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images/Map", berthMapInfo.MapPath);
                try
                {
                    Size dimensions = FileUtil.GetDimensions(fileName);
                    berthMapInfo.MapWidth = dimensions.Width;
                    berthMapInfo.MapHeight = dimensions.Height;
                }
                catch (Exception exception)
                {
                    Logger.GetRoot().Warn(string.Format("无法获取地图尺寸:{0}", fileName), exception);
                }
            }
        }

        /// <summary>
        /// Fills in the size of the given entry first, then makes sure the cache is loaded. An
        /// existing entry with the same MapNo only receives the new width and height; its other
        /// fields are kept. AreaID is not compared, so the first entry with that MapNo in any area
        /// is the one updated. When there is no match, the given object is appended.
        /// </summary>
        public static void UpdateBerthMapInfo(BerthMapInfo berthMapInfo)
        {
            UpdateBerthMapSize(berthMapInfo);
            if ((_berthMapInfos == null) || (_berthMapInfos.Count == 0))
            {
                UpdateBerthMapFiles(false);
            }
            if ((_berthMapInfos != null) && (_berthMapInfos.Count > 0))
            {
                BerthMapInfo[] infoArray = _berthMapInfos.ToArray();
                foreach (BerthMapInfo info in infoArray)
                {
                    if (info.MapNo == berthMapInfo.MapNo)
                    {
                        info.MapWidth = berthMapInfo.MapWidth;
                        info.MapHeight = berthMapInfo.MapHeight;
                        return;
                    }
                }
            }
            _berthMapInfos.Add(berthMapInfo);
        }

        /// <summary>
        /// Fetches every organization (the filter argument is empty) and replaces the root list
        /// only when the result has items. An empty result or an error keeps the previous tree.
        /// Each item is cast directly, so an element of another type throws and is logged.
        /// </summary>
        private static void UpdateOrganizationListToCache()
        {
            List<OrganizationModel> list = new List<OrganizationModel>();
            try
            {
                CAToneAreaWebService webService = ObjectFactory.GetWebService<CAToneAreaWebService>();
                ResResult result = webService.GetOrganizationList(string.Empty);
                if ((result.List != null) && (result.List.Length > 0))
                {
                    foreach (ResultData data in result.List)
                    {
                        OrganizationModel item = (OrganizationModel) data;
                        list.Add(item);
                    }
                    _organizationListWithArea = list;
                }
                else if (result.ErrCode != 0)
                {
                    Logger.GetRoot().Error("更新组织架构列表缓存时出现错误。" + result.ErrMsg);
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("更新组织架构列表缓存时出现错误。", exception);
            }
        }

        /// <summary>
        /// When the area cache is empty, this does a full reload, which rebuilds the organization
        /// tree from the server, and does not insert the passed node itself. With a PID, the node
        /// becomes a child of the cached parent, replacing any child with the same ID. Without a
        /// PID, it is inserted or replaced among the root nodes.
        /// </summary>
        public static void InsertOrganizationToCache(OrganizationModel organizationInfo)
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            else if (!string.IsNullOrEmpty(organizationInfo.PID))
            {
                OrganizationModel parent = GetOrganizationFromCache(organizationInfo.PID);
                if (parent.Children == null)
                {
                    parent.Children = new OrganizationModel[1];
                    parent.Children[0] = organizationInfo;
                }
                else
                {
                    // Children is an array, so it is copied to a list, the child is inserted or
                    // replaced, and the array is assigned back.
                    List<OrganizationModel> children = new List<OrganizationModel>(parent.Children);
                    int index = children.FindIndex(o => o.ID == organizationInfo.ID);
                    if (index == -1)
                    {
                        children.Add(organizationInfo);
                    }
                    else
                    {
                        children[index] = organizationInfo;
                    }
                    parent.Children = children.ToArray();
                }
            }
            else
            {
                int index = _organizationListWithArea.FindIndex(o => o.ID == organizationInfo.ID);
                if (index == -1)
                {
                    _organizationListWithArea.Add(organizationInfo);
                }
                else
                {
                    _organizationListWithArea[index] = organizationInfo;
                }
            }
        }

        /// <summary>
        /// Returns AreaNo, the area code, rather than a separate display name. It returns null when
        /// the ID is unknown or nothing can be loaded, and back areas are not searched.
        /// </summary>
        public static string GetAreaName(int areaId)
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                return null;
            }
            foreach (AreaParamsModel model in _areaList)
            {
                if (model.AreaID == areaId)
                {
                    return model.AreaNo;
                }
            }
            return null;
        }

        /// <summary>
        /// When the cache is empty, a full reload runs and the server's data is expected to include
        /// the new area. Otherwise the area replaces the entry with the same AreaID or is appended.
        /// It is then attached to its organization, and the payment, mini-program, merchant and
        /// app-user caches are refreshed.
        /// </summary>
        public static void InsertAreaToCache(AreaParamsModel areaParams)
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            else
            {
                if (_areaList == null)
                {
                    _areaList = new List<AreaParamsModel>();
                }
                int index = _areaList.FindIndex(delegate (AreaParamsModel a) {
                    return a.AreaID == areaParams.AreaID;
                });
                AreaParamsModel oldAreaParams = null;
                if (index == -1)
                {
                    _areaList.Add(areaParams);
                }
                else
                {
                    oldAreaParams = _areaList[index];
                    _areaList[index] = areaParams;
                }
                // The previous version of the area (null when it was newly added) is passed to the
                // Save methods. They use it to remove credentials stored under an old partner or
                // app ID.
                MappingAreaToOrganization(areaParams, _organizationListWithArea.ToArray());
                SavePosB2CConfigCache(areaParams, oldAreaParams);
                SaveWxMiniConfigCache(areaParams, oldAreaParams);
                SaveWxMerchantgCache(areaParams);
                AppUserUtil.SaveToCache(new AppUserInfo(areaParams.AreaID, areaParams.AppKey, areaParams.AppSecret));
                // The setting "cat.webservice.type" equal to "1" also makes WSProxyFactory refresh
                // its entry for this area.
                if ("1".Equals(Config.Get("cat.webservice.type")))
                {
                    WSProxyFactory.UpdateAreaToCache(areaParams.AreaID);
                }
                SaveUmsMopC2BConfigCache(areaParams, oldAreaParams);
            }
        }

        /// <summary>
        /// Walks the tree depth-first and adds the area to the AreaList of the first node whose ID
        /// equals areaParams.Organization. The return ends only the current recursion level;
        /// callers above it keep scanning the remaining siblings. No check is made for an entry
        /// already in the list, so mapping the same area twice lists it twice. Nothing happens when
        /// Organization is empty.
        /// </summary>
        private static void MappingAreaToOrganization(AreaParamsModel areaParams, OrganizationModel[] organizationList)
        {
            if (((organizationList != null) && (organizationList.Length != 0)) && ((areaParams != null) && !string.IsNullOrEmpty(areaParams.Organization)))
            {
                try
                {
                    foreach (OrganizationModel model in organizationList)
                    {
                        if (model.ID == areaParams.Organization)
                        {
                            if (model.AreaList == null)
                            {
                                model.AreaList = new List<AreaParamsModel>();
                            }
                            model.AreaList.Add(areaParams);
                            return;
                        }
                        MappingAreaToOrganization(areaParams, model.Children);
                    }
                }
                catch (Exception exception)
                {
                    Logger.GetRoot().Error("更新组织架构列表缓存时出现错误。", exception);
                }
            }
        }

        /// <summary>
        /// RemoveAll drops every entry with the given AreaID from the matching node. An area listed
        /// twice there therefore returns 2. It returns 0 for an empty tree, when the area is not
        /// found, or after a logged exception.
        /// </summary>
        private static int DeleteAreaFromOrganization(int areaId, OrganizationModel[] organizationList)
        {
            if ((organizationList == null) || (organizationList.Length == 0))
            {
                return 0;
            }
            try
            {
                foreach (OrganizationModel model in organizationList)
                {
                    int removedCount;
                    // A node's own AreaList is searched first; when the area is not in it, its
                    // children are searched next. The count returned is the number removed from
                    // the first node that had a match.
                    if ((model.AreaList != null) && (model.AreaList.Count > 0))
                    {
                        removedCount = model.AreaList.RemoveAll(a => a.AreaID == areaId);
                        if (removedCount > 0)
                        {
                            return removedCount;
                        }
                    }
                    removedCount = DeleteAreaFromOrganization(areaId, model.Children);
                    if (removedCount > 0)
                    {
                        return removedCount;
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("删除缓存在组织架构中的分区时出现错误。", exception);
            }
            return 0;
        }

        /// <summary>
        /// Builds a new list from GetAllArea. The organization tree is refreshed once, right before
        /// the first area is mapped, so it is refreshed only when the server returns at least one
        /// area. Each area is then attached to the tree and its AppKey and AppSecret are stored
        /// through AppUserUtil. _areaList is replaced only when the result has items; otherwise the
        /// previous list stays.
        /// </summary>
        public static void UpdateAreaListToCache()
        {
            List<AreaParamsModel> list = new List<AreaParamsModel>();
            bool organizationsRefreshed = false;
            try
            {
                CAToneAreaWebService webService = ObjectFactory.GetWebService<CAToneAreaWebService>();
                ResResult result = webService.GetAllArea(string.Empty);
                if ((result.List != null) && (result.List.Length > 0))
                {
                    foreach (ResultData data in result.List)
                    {
                        // A direct cast: an element of another type throws and is caught below. By
                        // then the organization tree may already have been replaced and partly
                        // mapped, while _areaList keeps its old value.
                        AreaParamsModel item = (AreaParamsModel) data;
                        list.Add(item);
                        if (!organizationsRefreshed)
                        {
                            UpdateOrganizationListToCache();
                            organizationsRefreshed = true;
                        }
                        MappingAreaToOrganization(item, _organizationListWithArea.ToArray());
                        AppUserUtil.SaveToCache(new AppUserInfo(item.AreaID, item.AppKey, item.AppSecret));
                    }
                    _areaList = list;
                }
                else if (result.ErrCode != 0)
                {
                    Logger.GetRoot().Error("更新分区列表缓存时出现错误。" + result.ErrMsg);
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("更新分区列表缓存时出现错误。", exception);
            }
        }

        /// <summary>
        /// Also notifies WSProxyFactory when the web-service type setting allows it.
        /// </summary>
        public static void UpdateAreaToCache(AreaParamsModel areaParams)
        {
            UpdateAreaToCache(areaParams, true);
        }

        /// <summary>
        /// When the cache is empty, a reload runs instead. Otherwise the entry with the same AreaID
        /// is replaced. If none exists, the area is not added to _areaList, but the organization
        /// and credential steps below still run with a null previous model. The overload that takes
        /// a parkId passes updateToWCF false so WSProxyFactory is not notified again.
        /// </summary>
        public static void UpdateAreaToCache(AreaParamsModel areaParams, bool updateToWCF)
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            else
            {
                if ((_areaList == null) || (_areaList.Count == 0))
                {
                    return;
                }
                string organization = areaParams.Organization;
                string oldOrganization = "";
                AreaParamsModel model = null;
                for (int i = 0; i < _areaList.Count; i++)
                {
                    if (_areaList[i].AreaID == areaParams.AreaID)
                    {
                        model = _areaList[i];
                        oldOrganization = model.Organization;
                        _areaList[i] = areaParams;
                        break;
                    }
                }
                // Null values become "" so the organization comparison below treats null and empty
                // alike. For example, an old null and a new "" are equal, so the tree is left
                // alone.
                if (organization == null)
                {
                    organization = "";
                }
                if (oldOrganization == null)
                {
                    oldOrganization = "";
                }
                // A changed organization moves the area, and an unchanged non-empty one replaces
                // it: it is removed from the organization tree and mapped under the new one.
                if (oldOrganization != organization || organization != "")
                {
                    // Example: old "A" and new "" removes the area from A.
                    // MappingAreaToOrganization then does nothing for an empty Organization, so
                    // the area is left attached to no node.
                    DeleteAreaFromOrganization(areaParams.AreaID, _organizationListWithArea.ToArray());
                    MappingAreaToOrganization(areaParams, _organizationListWithArea.ToArray());
                }
                // The replaced model lets each Save method remove credentials that were registered
                // under the area's previous IDs.
                SavePosB2CConfigCache(areaParams, model);
                SaveWxMiniConfigCache(areaParams, model);
                SaveWxMerchantgCache(areaParams);
                AppUserUtil.SaveToCache(new AppUserInfo(areaParams.AreaID, areaParams.AppKey, areaParams.AppSecret));
                if (updateToWCF && ("1".Equals(Config.Get("cat.webservice.type"))))
                {
                    WSProxyFactory.UpdateAreaToCache(areaParams.AreaID);
                }
                SaveUmsMopC2BConfigCache(areaParams, model);
            }
        }

        /// <summary>
        /// Fetches one area from the web service and applies it without notifying WSProxyFactory.
        /// Service exceptions are not caught here and reach the caller. A result without data
        /// leaves the cache unchanged.
        /// </summary>
        public static void UpdateAreaToCache(int parkId)
        {
            CAToneAreaWebService webService = ObjectFactory.GetWebService<CAToneAreaWebService>();
            ResResult result = webService.GetArea(parkId);
            if (result.Data != null)
            {
                AreaParamsModel areaParams = result.Data as AreaParamsModel;
                UpdateAreaToCache(areaParams, false);
            }
        }

        /// <summary>
        /// Sets the flag directly on every cached area object. Unlike most members, it does not
        /// reload an empty cache, so calling it before the first load has no effect.
        /// </summary>
        public static void UpdateStopUploadInData(bool isStop)
        {
            try
            {
                if ((_areaList == null) || (_areaList.Count == 0))
                {
                    return;
                }
                foreach (AreaParamsModel model in _areaList.ToArray())
                {
                    model.StopUploadInData = isStop;
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("在缓存中更新所有分区是否停止上传入场记录时出现错误：" + isStop, exception);
            }
        }

        /// <summary>
        /// Same as UpdateStopUploadInData but for the outbound-data flag.
        /// </summary>
        public static void UpdateStopUploadOutData(bool isStop)
        {
            try
            {
                if ((_areaList == null) || (_areaList.Count == 0))
                {
                    return;
                }
                foreach (AreaParamsModel model in _areaList.ToArray())
                {
                    model.StopUploadOutData = isStop;
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("在缓存中更新所有分区是否停止上传出场记录时出现错误：" + isStop, exception);
            }
        }

        /// <summary>
        /// When the cache is empty, a reload runs instead. Otherwise the area is first removed from
        /// the organization tree, then the first list entry with that ID is removed, and its AppKey
        /// and mini-program app ID leave their caches. WSProxyFactory is told to drop the area even
        /// when no entry matched.
        /// </summary>
        public static void DeleteAreaToCache(int areaId)
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            else
            {
                DeleteAreaFromOrganization(areaId, _organizationListWithArea.ToArray());
                if ((_areaList == null) || (_areaList.Count == 0))
                {
                    return;
                }
                AreaParamsModel model = null;
                for (int i = 0; i < _areaList.Count; i++)
                {
                    if (_areaList[i].AreaID == areaId)
                    {
                        model = _areaList[i];
                        _areaList.RemoveAt(i);
                        break;
                    }
                }
                if (model != null)
                {
                    AppUserUtil.RemoveFromCache(model.AppKey);
                    if (!string.IsNullOrEmpty(model.WxMiniAppID))
                    {
                        WXMiniProgramUtil.AppList.Remove(model.WxMiniAppID);
                    }
                }
                if ("1".Equals(Config.Get("cat.webservice.type")))
                {
                    WSProxyFactory.RemoveFromCache(areaId);
                }
            }
        }

        /// <summary>
        /// Reloads all areas and, through them, rebuilds the whole organization tree. The passed
        /// model is not read.
        /// </summary>
        public static void UpdateOrganizationToCache(OrganizationModel organizationInfo)
        {
            UpdateAreaListToCache();
        }

        /// <summary>
        /// Changes the manager and audit fields in place on the cached node with that ID. It does
        /// nothing when the node is missing or the tree is empty, and it reloads everything instead
        /// when the area cache is empty.
        /// </summary>
        public static void UpdateOrganizationManagerToCache(string id, int manageId, int updateUser, DateTime updateTime)
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            else
            {
                if ((_organizationListWithArea == null) || (_organizationListWithArea.Count == 0))
                {
                    return;
                }
                OrganizationModel organizationFromCache = GetOrganizationFromCache(id);
                if (organizationFromCache != null)
                {
                    organizationFromCache.ManageUserID = manageId;
                    organizationFromCache.UpdateOperID = updateUser;
                    organizationFromCache.UpdateDate = updateTime;
                }
            }
        }

        /// <summary>
        /// Recursive delete by ID that removes only the first match; the node's whole subtree goes
        /// with it. A child array is copied to a list for the recursion and written back only when
        /// something was removed below it. It returns 1 on removal and 0 otherwise.
        /// </summary>
        public static int DeleteOrganizationToCache(List<OrganizationModel> organizationList, string id)
        {
            if ((organizationList == null) || (organizationList.Count == 0))
            {
                return 0;
            }
            for (int i = 0; i < organizationList.Count; i++)
            {
                if (organizationList[i].ID == id)
                {
                    organizationList.RemoveAt(i);
                    return 1;
                }
                if (organizationList[i].Children != null)
                {
                    List<OrganizationModel> list = new List<OrganizationModel>(organizationList[i].Children);
                    int removed = DeleteOrganizationToCache(list, id);
                    if (removed > 0)
                    {
                        organizationList[i].Children = list.ToArray();
                        return 1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns 0 without deleting when the area cache had to be reloaded. The freshly loaded
        /// tree comes from the server, so it already reflects whatever the server holds.
        /// </summary>
        public static int DeleteOrganizationToCache(string id)
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
                return 0;
            }
            if ((_organizationListWithArea == null) || (_organizationListWithArea.Count == 0))
            {
                return 0;
            }
            return DeleteOrganizationToCache(_organizationListWithArea, id);
        }

        /// <summary>
        /// Requires an exact UserID match; there is no 0 wildcard as in GetAreaFromCache(userId,
        /// parkId). It returns null when no areas can be loaded and an empty list when the user
        /// owns none.
        /// </summary>
        public static List<AreaParamsModel> GetAreaListFromCache(int userId)
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                return null;
            }
            List<AreaParamsModel> list = new List<AreaParamsModel>();
            foreach (AreaParamsModel model in _areaList)
            {
                if (model.UserID == userId)
                {
                    list.Add(model);
                }
            }
            return list;
        }

        /// <summary>
        /// Same filter as GetAreaListFromCache(int), but each result is a reduced copy from
        /// NewSimpleAreaParams.
        /// </summary>
        public static List<AreaParamsModel> GetSimpleAreaListFromCache(int userId)
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                return null;
            }
            List<AreaParamsModel> list = new List<AreaParamsModel>();
            foreach (AreaParamsModel model in _areaList)
            {
                if (model.UserID == userId)
                {
                    list.Add(NewSimpleAreaParams(model));
                }
            }
            return list;
        }

        /// <summary>
        /// Reloads the areas (and so the tree) when needed, then searches the organization tree for
        /// a node tied to the user.
        /// </summary>
        public static OrganizationModel GetOrganizationFromCache(int userId)
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            if ((_organizationListWithArea == null) || (_organizationListWithArea.Count == 0))
            {
                return null;
            }
            return GetOrganizationFromCache(_organizationListWithArea.ToArray(), userId);
        }

        /// <summary>
        /// A node matches when the user is its manager or its creator, searched in pre-order with
        /// the first hit winning. A deeper match comes back wrapped in clones of its ancestors. For
        /// example, with root R and child C managed by user 5, the result is a clone of R without
        /// its other children, whose Children is just [C] and whose DisabledEdit is true. C itself
        /// is the cached instance.
        /// </summary>
        private static OrganizationModel GetOrganizationFromCache(OrganizationModel[] organizationList, int userId)
        {
            if ((organizationList == null) || (organizationList.Length == 0))
            {
                return null;
            }
            OrganizationModel model = null;
            foreach (OrganizationModel organization in organizationList)
            {
                if ((organization.ManageUserID == userId) || (organization.CreateOperID == userId))
                {
                    model = organization;
                    break;
                }
                OrganizationModel found = GetOrganizationFromCache(organization.Children, userId);
                if (found != null)
                {
                    model = organization.CloneExcludeChild();
                    model.Children = new OrganizationModel[1];
                    model.Children[0] = found;
                    model.DisabledEdit = true;
                    break;
                }
            }
            return model;
        }

        /// <summary>
        /// Looks up by node ID after making sure the cache is loaded.
        /// </summary>
        public static OrganizationModel GetOrganizationFromCache(string id)
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            if ((_organizationListWithArea == null) || (_organizationListWithArea.Count == 0))
            {
                return null;
            }
            return GetOrganizationFromCache(_organizationListWithArea.ToArray(), id);
        }

        /// <summary>
        /// Pre-order search by ID that returns the cached node itself, not a clone, so callers such
        /// as InsertOrganizationToCache change the tree directly through it.
        /// </summary>
        private static OrganizationModel GetOrganizationFromCache(OrganizationModel[] organizationList, string id)
        {
            if ((organizationList == null) || (organizationList.Length == 0))
            {
                return null;
            }
            OrganizationModel model = null;
            foreach (OrganizationModel organization in organizationList)
            {
                if (organization.ID == id)
                {
                    model = organization;
                    break;
                }
                OrganizationModel found = GetOrganizationFromCache(organization.Children, id);
                if (found != null)
                {
                    model = found;
                    break;
                }
            }
            return model;
        }

        /// <summary>
        /// Returns the live root list, not a copy.
        /// </summary>
        public static List<OrganizationModel> GetOrganizationListFromCache()
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            return _organizationListWithArea;
        }

        /// <summary>
        /// Returns the first config for the given pay system whether or not it is enabled. Callers
        /// check IsEnabled themselves. A null area gives null.
        /// </summary>
        public static PaymentConfigModel GetPaymentConfig(AreaParamsModel areaParams, PayType payType)
        {
            if (((areaParams == null) || (areaParams.PaymentConfigs == null)) || (areaParams.PaymentConfigs.Length == 0))
            {
                return null;
            }
            PaymentConfigModel model = null;
            foreach (PaymentConfigModel config in areaParams.PaymentConfigs)
            {
                if (config.PaySystem == payType)
                {
                    model = config;
                    break;
                }
            }
            return model;
        }

        /// <summary>
        /// Option2 on an XmPay or AliPay config marks a candidate regardless of IsEnabled. Among
        /// enabled UmsNoPsw, WxNopswPay and CcbPay configs, the last one wins. Example: an enabled
        /// UmsNoPsw with Option1 false plus an XmPay with Option2 gives XmPay. A later AliPay
        /// candidate does not replace it, because the chosen XmPay already has Option2 set.
        /// </summary>
        public static PaymentConfigModel GetNoPswPaymentConfig(AreaParamsModel areaParams)
        {
            if (((areaParams == null) || (areaParams.PaymentConfigs == null)) || (areaParams.PaymentConfigs.Length == 0))
            {
                return null;
            }
            PaymentConfigModel wxConfig = null;
            PaymentConfigModel alipayConfig = null;
            PaymentConfigModel model = null;
            foreach (PaymentConfigModel config in areaParams.PaymentConfigs)
            {
                // The else-if order means an XmPay or AliPay config without Option2 falls through
                // to the enabled branch, where it matches none of the three types and is ignored.
                if (config.Option2 && (config.PaySystem == PayType.XmPay))
                {
                    wxConfig = config;
                }
                else if (config.Option2 && (config.PaySystem == PayType.AliPay))
                {
                    alipayConfig = config;
                }
                else if (config.IsEnabled)
                {
                    if (config.PaySystem == PayType.UmsNoPsw)
                    {
                        model = config;
                    }
                    else if (config.PaySystem == PayType.WxNopswPay)
                    {
                        model = config;
                    }
                    else if (config.PaySystem == PayType.CcbPay)
                    {
                        model = config;
                    }
                }
            }
            if ((wxConfig != null) && ((model == null) || !model.Option1))
            {
                model = wxConfig;
            }
            if ((alipayConfig != null) && ((model == null) || !model.Option2))
            {
                model = alipayConfig;
            }
            return model;
        }

        /// <summary>
        /// Searches every area for the first config whose PartnerID equals merchantId, with no
        /// check on pay system or IsEnabled. A blank id returns null.
        /// </summary>
        public static PaymentConfigModel GetAbcC2BPaymengConfig(string merchantId)
        {
            if (string.IsNullOrWhiteSpace(merchantId))
            {
                return null;
            }
            List<AreaParamsModel> areaList = GetAreaListFromCache();
            foreach (AreaParamsModel model in areaList)
            {
                if ((model.PaymentConfigs == null) || (model.PaymentConfigs.Length == 0))
                {
                    continue;
                }
                foreach (PaymentConfigModel config in model.PaymentConfigs)
                {
                    if (config.PartnerID == merchantId)
                    {
                        return config;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first enabled CcbPay config whose PartnerID equals posId, scanning areas in
        /// cache order; the inner break and the outer check stop at the first hit.
        /// </summary>
        public static PaymentConfigModel GetCcbPaymentConfig(string posId)
        {
            if (string.IsNullOrEmpty(posId))
            {
                return null;
            }
            PaymentConfigModel model = null;
            List<AreaParamsModel> areaList = GetAreaListFromCache();
            if ((areaList == null) || (areaList.Count == 0))
            {
                return null;
            }
            foreach (AreaParamsModel area in areaList)
            {
                if ((area.PaymentConfigs == null) || (area.PaymentConfigs.Length == 0))
                {
                    continue;
                }
                foreach (PaymentConfigModel config in area.PaymentConfigs)
                {
                    if ((config.IsEnabled && (config.PaySystem == PayType.CcbPay)) && (config.PartnerID == posId))
                    {
                        model = config;
                        break;
                    }
                }
                if (model != null)
                {
                    break;
                }
            }
            return model;
        }

        /// <summary>
        /// Matches on the config's own AreaID while scanning every area's configs, instead of
        /// looking up the area first. A config listed under any area with a matching AreaID is
        /// returned.
        /// </summary>
        public static PaymentConfigModel GetAllinPaymentConfig(int areaId)
        {
            PaymentConfigModel model = null;
            List<AreaParamsModel> areaList = GetAreaListFromCache();
            if ((areaList == null) || (areaList.Count == 0))
            {
                return null;
            }
            foreach (AreaParamsModel area in areaList)
            {
                if ((area.PaymentConfigs == null) || (area.PaymentConfigs.Length == 0))
                {
                    continue;
                }
                foreach (PaymentConfigModel config in area.PaymentConfigs)
                {
                    if ((config.IsEnabled && (config.PaySystem == PayType.AllinPay)) && (config.AreaID == areaId))
                    {
                        model = config;
                        break;
                    }
                }
                if (model != null)
                {
                    break;
                }
            }
            return model;
        }

        /// <summary>
        /// The per-system lookups below share GetEnabledPaymentConfig, so a back-area parkId
        /// resolves to the master area's configs.
        /// </summary>
        public static PaymentConfigModel GetPosC2BPaymentConfig(int parkId)
        {
            return GetEnabledPaymentConfig(parkId, PayType.PosC2B);
        }

        public static PaymentConfigModel GetUmsMopPaymentConfig(int parkId)
        {
            return GetEnabledPaymentConfig(parkId, PayType.UmsMopC2B);
        }

        public static PaymentConfigModel GetHzBankC2BPaymentConfig(int parkId)
        {
            return GetEnabledPaymentConfig(parkId, PayType.HzBankC2B);
        }

        public static PaymentConfigModel GetBcmBankC2BPaymentConfig(int parkId)
        {
            return GetEnabledPaymentConfig(parkId, PayType.BcmBankC2B);
        }

        /// <summary>
        /// Returns the first enabled config of the given type in the area found by
        /// GetAreaFromCache, or null when the area is unknown or has no configs.
        /// </summary>
        private static PaymentConfigModel GetEnabledPaymentConfig(int parkId, PayType payType)
        {
            AreaParamsModel areaParams = GetAreaFromCache(parkId);
            if (((areaParams == null) || (areaParams.PaymentConfigs == null)) || (areaParams.PaymentConfigs.Length == 0))
            {
                return null;
            }
            foreach (PaymentConfigModel model in areaParams.PaymentConfigs)
            {
                if (model.IsEnabled && (model.PaySystem == payType))
                {
                    return model;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches the merchant code against PayAccount, not PartnerID, among enabled UmsNoPsw
        /// configs in all areas.
        /// </summary>
        public static PaymentConfigModel GetUmsNoPswPaymentConfig(string merCode)
        {
            if (string.IsNullOrEmpty(merCode))
            {
                return null;
            }
            PaymentConfigModel model = null;
            List<AreaParamsModel> areaList = GetAreaListFromCache();
            if ((areaList == null) || (areaList.Count == 0))
            {
                return null;
            }
            foreach (AreaParamsModel area in areaList)
            {
                if ((area.PaymentConfigs == null) || (area.PaymentConfigs.Length == 0))
                {
                    continue;
                }
                foreach (PaymentConfigModel config in area.PaymentConfigs)
                {
                    if ((config.IsEnabled && (config.PaySystem == PayType.UmsNoPsw)) && (config.PayAccount == merCode))
                    {
                        model = config;
                        break;
                    }
                }
                if (model != null)
                {
                    break;
                }
            }
            return model;
        }

        /// <summary>
        /// Further requires the config to be set for park-level payment (PayAt Park), with
        /// PartnerID used as the park code.
        /// </summary>
        public static PaymentConfigModel GetUmsNoPswPaymentConfigByParkCode(string parkCode)
        {
            if (string.IsNullOrEmpty(parkCode))
            {
                return null;
            }
            PaymentConfigModel model = null;
            List<AreaParamsModel> areaList = GetAreaListFromCache();
            if ((areaList == null) || (areaList.Count == 0))
            {
                return null;
            }
            foreach (AreaParamsModel area in areaList)
            {
                if ((area.PaymentConfigs == null) || (area.PaymentConfigs.Length == 0))
                {
                    continue;
                }
                foreach (PaymentConfigModel config in area.PaymentConfigs)
                {
                    if (((config.IsEnabled && (config.PaySystem == PayType.UmsNoPsw)) && (config.PayAt == PayAtType.Park)) && (config.PartnerID == parkCode))
                    {
                        model = config;
                        break;
                    }
                }
                if (model != null)
                {
                    break;
                }
            }
            return model;
        }

        /// <summary>
        /// Caches the count in the session once per calendar day, using the server's local date. On
        /// a service error or exception it returns -1 and stores nothing, so the next request
        /// retries. It needs HttpContext.Current and a session to exist.
        /// </summary>
        public static int GetYestodayLoginCount()
        {
            object lastDate = HttpContext.Current.Session["totalInfo.date"];
            int count = -1;
            if ((lastDate == null) || (((DateTime) lastDate).Date != DateTime.Now.Date))
            {
                try
                {
                    CAToneTotalInfoWebService webService = ObjectFactory.GetWebService<CAToneTotalInfoWebService>();
                    ResResult result = webService.GetYestodayLoginCount();
                    if (result.ErrCode != 0)
                    {
                        Logger.GetRoot().Error("获取昨日登录系统数量失败：" + result.ErrMsg);
                    }
                    else
                    {
                        count = (int) result.Total;
                        HttpContext.Current.Session["totalInfo.yestodayLoginCount"] = count;
                        HttpContext.Current.Session["totalInfo.date"] = DateTime.Now;
                        return count;
                    }
                }
                catch (Exception exception)
                {
                    Logger.GetRoot().Error("获取昨日登录系统数量时出现错误", exception);
                }
            }
            else
            {
                // Within the same day the stored count is read back; Convert.ToInt32 turns a
                // missing value into 0.
                count = Convert.ToInt32(HttpContext.Current.Session["totalInfo.yestodayLoginCount"]);
            }
            return count;
        }

        public static string GetWxAppID(int areaId)
        {
            return WXPayUtil.AppID;
        }

        /// <summary>
        /// Uses the area's enabled XmPay config, preferring Option4 over PartnerID when both are
        /// set. Otherwise it falls back to the global WXPayUtil.Partner, which is also used when
        /// the area is unknown.
        /// </summary>
        public static string GetWxPartner(int areaId)
        {
            AreaParamsModel areaFromCache = GetAreaFromCache(areaId);
            PaymentConfigModel merchantConfig = GetPaymentConfig(areaFromCache, PayType.XmPay);
            if ((merchantConfig != null) && merchantConfig.IsEnabled)
            {
                if (!string.IsNullOrEmpty(merchantConfig.Option4))
                {
                    return merchantConfig.Option4;
                }
                if (!string.IsNullOrEmpty(merchantConfig.PartnerID))
                {
                    return merchantConfig.PartnerID;
                }
            }
            return WXPayUtil.Partner;
        }

        /// <summary>
        /// Returns the BackList of the master with that ID, or null when it is not found. The ID is
        /// compared with masters only, so passing a back area's ID gives null.
        /// </summary>
        public static AreaParamsModel[] GetBackAreasFromCache(int masterAreaId)
        {
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
            }
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                return null;
            }
            foreach (AreaParamsModel model in _areaList)
            {
                if (model.AreaID == masterAreaId)
                {
                    return model.BackList;
                }
            }
            return null;
        }

        /// <summary>
        /// A load succeeds only with a non-null ConfigList; otherwise every call tries the web
        /// service again. After a successful load, five values are pushed into the WeChat token,
        /// ticket and message helpers. Those properties call GetItemValue, which re-enters this
        /// method on the same thread; Monitor locks are re-entrant, and the cache is already set,
        /// so no second fetch or deadlock occurs.
        /// </summary>
        public static CatSysInfoSetModel GetSysInfoSet()
        {
            bool lockTaken = false;
            object lockObject = null;
            try
            {
                Monitor.Enter(lockObject = _lockCatSysInfoSetModel, ref lockTaken);
                if ((_catSysInfoSet == null) || (_catSysInfoSet.ConfigList == null))
                {
                    try
                    {
                        CAToneSysInfoSetWebService webService = ObjectFactory.GetWebService<CAToneSysInfoSetWebService>();
                        ResResult result = webService.GetSysInfoSet();
                        if (result.Data != null)
                        {
                            _catSysInfoSet = result.Data as CatSysInfoSetModel;
                            if ((_catSysInfoSet != null) && (_catSysInfoSet.ConfigList != null))
                            {
                                WXAccessTokenManager.IsGetWxTokenFromSpecifiedService = IsGetWxTokenFromSpecifiedService;
                                WXAccessTokenManager.WxTokenServerType = WxTokenServerType;
                                WXAccessTokenManager.Address4GetWxToken = Address4GetWxToken;
                                WXJSApiTicketManager.Address4GetWxJSApiTicket = Address4GetWxJSApiTicket;
                                WXMsgUtil.WxTempMsgNoticeMethod = WxTempMsgNoticeMethod;
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        Logger.GetRoot().Error("获取车安通系统配置时出现错误", exception);
                    }
                }
                // On failure this is null or the previous value, and the error has already been
                // logged.
                return _catSysInfoSet;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }
        }

        /// <summary>
        /// Loads the settings through the local SysInfoSetService instead of the web service and
        /// converts each item into the web-service model type. It overwrites the cache without the
        /// lock and re-syncs the WeChat helpers. On an exception it returns whatever was cached
        /// before.
        /// </summary>
        public static CatSysInfoSetModel GetSysInfoSetFromDB()
        {
            try
            {
                SysInfoSetService service = ObjectFactory.GetService<SysInfoSetService>();
                tordenia.os.Util.ResResult result = service.GetSysInfoSet();
                if (result.Data2 != null)
                {
                    tordenia.os.CATone.SysInfoSet.CatSysInfoSetModel model = result.Data2 as tordenia.os.CATone.SysInfoSet.CatSysInfoSetModel;
                    if (model.ConfigList != null)
                    {
                        _catSysInfoSet = new CatSysInfoSetModel();
                        _catSysInfoSet.ConfigList = new List<SysInfoSetModel>();
                        foreach (tordenia.os.Pub.SysInfoSet.SysInfoSetModel setting in model.ConfigList)
                        {
                            _catSysInfoSet.ConfigList.Add(new SysInfoSetModel(setting.SysType, setting.ItemName, setting.ItemValue));
                        }
                        WXAccessTokenManager.IsGetWxTokenFromSpecifiedService = IsGetWxTokenFromSpecifiedService;
                        WXAccessTokenManager.WxTokenServerType = WxTokenServerType;
                        WXAccessTokenManager.Address4GetWxToken = Address4GetWxToken;
                        WXJSApiTicketManager.Address4GetWxJSApiTicket = Address4GetWxJSApiTicket;
                        WXMsgUtil.WxTempMsgNoticeMethod = WxTempMsgNoticeMethod;
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("获取车安通系统配置时出现错误", exception);
            }
            return _catSysInfoSet;
        }

        /// <summary>
        /// Falls back to "20" when the setting is missing or empty.
        /// </summary>
        public static string GetMaxDiffStrengthInShakeDevices()
        {
            string itemValue = GetItemValue("MaxDiffStrengthInShakeDevices");
            if ((itemValue == null) || (itemValue == ""))
            {
                return "20";
            }
            return itemValue;
        }

        /// <summary>
        /// Linear search on exact item name. It returns "" when the item or the settings are
        /// unavailable, which is why the boolean properties below compare with "1" and treat a
        /// missing item as off.
        /// </summary>
        public static string GetItemValue(string itemName)
        {
            string str = "";
            CatSysInfoSetModel sysInfoSet = GetSysInfoSet();
            if ((sysInfoSet == null) || (sysInfoSet.ConfigList == null))
            {
                return str;
            }
            foreach (SysInfoSetModel setting in sysInfoSet.ConfigList)
            {
                if (setting.ItemName == itemName)
                {
                    str = setting.ItemValue;
                    break;
                }
            }
            return str;
        }

        /// <summary>
        /// Changes only the in-memory item; nothing is saved. Unknown names are ignored, not added.
        /// </summary>
        public static void SetItemValue(string itemName, string itemValue)
        {
            CatSysInfoSetModel sysInfoSet = GetSysInfoSet();
            if ((sysInfoSet != null) && (sysInfoSet.ConfigList != null))
            {
                foreach (SysInfoSetModel setting in sysInfoSet.ConfigList)
                {
                    if (setting.ItemName == itemName)
                    {
                        setting.ItemValue = itemValue;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the whole set through the web service. Only on ErrCode 0 is the passed object
        /// taken as the new cache and the WeChat helpers re-synced from it. It returns false on a
        /// service error or exception, and the cache is then unchanged.
        /// </summary>
        public static bool UpdateCatSysInfoSet(CatSysInfoSetModel catSysInfoSet)
        {
            bool updated = false;
            try
            {
                CAToneSysInfoSetWebService webService = ObjectFactory.GetWebService<CAToneSysInfoSetWebService>();
                ResResult result = webService.UpdateSysInfoSet(catSysInfoSet);
                if (result.ErrCode == 0)
                {
                    updated = true;
                    _catSysInfoSet = catSysInfoSet;
                    WXAccessTokenManager.IsGetWxTokenFromSpecifiedService = IsGetWxTokenFromSpecifiedService;
                    WXAccessTokenManager.WxTokenServerType = WxTokenServerType;
                    WXAccessTokenManager.Address4GetWxToken = Address4GetWxToken;
                    WXJSApiTicketManager.Address4GetWxJSApiTicket = Address4GetWxJSApiTicket;
                    WXMsgUtil.WxTempMsgNoticeMethod = WxTempMsgNoticeMethod;
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("更新车安通系统配置时出现错误", exception);
            }
            return updated;
        }

        /// <summary>
        /// The return address is PageBase.OldUrl when set, otherwise the current raw URL if
        /// includeCurrUrl is true. It is URL-encoded into an "old" parameter. Response.Redirect
        /// with a URL alone ends the current response.
        /// </summary>
        private static void RedirectUrl(bool includeCurrUrl, string newUrl, bool isAdmin, bool appendParkID = false)
        {
            string oldUrl = PageBase.OldUrl;
            if (string.IsNullOrEmpty(oldUrl) && includeCurrUrl)
            {
                oldUrl = HttpContext.Current.Request.RawUrl;
            }
            string parameters = !string.IsNullOrEmpty(oldUrl) ? string.Format("{0}={1}", "old", HttpUtility.UrlEncode(oldUrl)) : string.Empty;
            HttpContext.Current.Response.Redirect(ResolveUrl(newUrl, parameters, isAdmin, appendParkID));
        }

        /// <summary>
        /// Event handler body that clears the dictionary and rebuilds it from enabled PosB2C
        /// configs. For each area, the first such config whose PartnerID is not yet present is
        /// added and the loop moves to the next area. When the area cache is empty and cannot be
        /// loaded, the dictionary stays empty.
        /// </summary>
        private static void UpdatePosB2CAppList(Dictionary<string, AppUserBase> appList)
        {
            appList.Clear();
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
                if ((_areaList == null) || (_areaList.Count == 0))
                {
                    return;
                }
            }
            for (int i = 0; i < _areaList.Count; i++)
            {
                if ((_areaList[i].PaymentConfigs != null) && (_areaList[i].PaymentConfigs.Length != 0))
                {
                    foreach (PaymentConfigModel model in _areaList[i].PaymentConfigs)
                    {
                        if (model.PaySystem != PayType.PosB2C)
                        {
                            continue;
                        }
                        if (model.IsEnabled && !appList.ContainsKey(model.PartnerID))
                        {
                            AppUserBase item = new AppUserBase(model.PartnerID, model.PartnerKey);
                            appList.Add(item.AppKey, item);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps PosB2CUtil.AppList in step with an area change. Example: old enabled PartnerID
        /// "P1" and new enabled "P2" removes P1, inserts or overwrites P2, and refreshes P2's
        /// access token. A new config that is missing or disabled removes the old one instead.
        /// </summary>
        private static void SavePosB2CConfigCache(AreaParamsModel areaParams, AreaParamsModel oldAreaParams)
        {
            if (((areaParams == null) || (areaParams.PaymentConfigs == null)) || (areaParams.PaymentConfigs.Length == 0))
            {
                DeletePosB2CConfigCache(oldAreaParams);
            }
            else
            {
                PaymentConfigModel paymentConfig = GetPaymentConfig(areaParams, PayType.PosB2C);
                if ((paymentConfig != null) && paymentConfig.IsEnabled)
                {
                    PaymentConfigModel oldConfig = GetPaymentConfig(oldAreaParams, PayType.PosB2C);
                    if (((oldConfig != null) && oldConfig.IsEnabled) && !paymentConfig.PartnerID.Equals(oldConfig.PartnerID))
                    {
                        DeletePosB2CConfigCache(oldAreaParams);
                    }
                    AppUserBase item = new AppUserBase(paymentConfig.PartnerID, paymentConfig.PartnerKey);
                    bool lockTaken = false;
                    object syncRoot = null;
                    try
                    {
                        // The dictionary itself is the lock object, so other code that locks it is
                        // serialized with these writes.
                        Monitor.Enter(syncRoot = PosB2CUtil.AppList, ref lockTaken);
                        if (!PosB2CUtil.AppList.ContainsKey(item.AppKey))
                        {
                            PosB2CUtil.AppList.Add(item.AppKey, item);
                        }
                        else
                        {
                            PosB2CUtil.AppList[item.AppKey] = item;
                        }
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(syncRoot);
                        }
                    }
                    // Runs after the lock is released, so the token refresh does not hold the
                    // dictionary.
                    PosB2CAccessTokenManager.GetManager().UpdateAccessToken(item.AppKey);
                }
                else
                {
                    DeletePosB2CConfigCache(oldAreaParams);
                }
            }
        }

        /// <summary>
        /// Removes the partner only when the old config was enabled, because disabled configs are
        /// never added by the Save path.
        /// </summary>
        private static void DeletePosB2CConfigCache(AreaParamsModel areaParams)
        {
            if (((areaParams != null) && (areaParams.PaymentConfigs != null)) && (areaParams.PaymentConfigs.Length != 0))
            {
                PaymentConfigModel paymentConfig = GetPaymentConfig(areaParams, PayType.PosB2C);
                if ((paymentConfig != null) && paymentConfig.IsEnabled)
                {
                    bool lockTaken = false;
                    object syncRoot = null;
                    try
                    {
                        Monitor.Enter(syncRoot = PosB2CUtil.AppList, ref lockTaken);
                        if (PosB2CUtil.AppList.ContainsKey(paymentConfig.PartnerID))
                        {
                            PosB2CUtil.AppList.Remove(paymentConfig.PartnerID);
                        }
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(syncRoot);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same add, replace and remove rules as the PosB2C cache, applied to UmsTradeUtil.AppList,
        /// with no token refresh.
        /// </summary>
        private static void SaveUmsMopC2BConfigCache(AreaParamsModel areaParams, AreaParamsModel oldAreaParams)
        {
            if (((areaParams == null) || (areaParams.PaymentConfigs == null)) || (areaParams.PaymentConfigs.Length == 0))
            {
                DeleteUmsMopC2BConfigCache(oldAreaParams);
            }
            else
            {
                PaymentConfigModel paymentConfig = GetPaymentConfig(areaParams, PayType.UmsMopC2B);
                if ((paymentConfig != null) && paymentConfig.IsEnabled)
                {
                    PaymentConfigModel oldConfig = GetPaymentConfig(oldAreaParams, PayType.UmsMopC2B);
                    if (((oldConfig != null) && oldConfig.IsEnabled) && !paymentConfig.PartnerID.Equals(oldConfig.PartnerID))
                    {
                        DeleteUmsMopC2BConfigCache(oldAreaParams);
                    }
                    AppUserBase item = new AppUserBase(paymentConfig.PartnerID, paymentConfig.PartnerKey);
                    bool lockTaken = false;
                    object syncRoot = null;
                    try
                    {
                        Monitor.Enter(syncRoot = UmsTradeUtil.AppList, ref lockTaken);
                        if (!UmsTradeUtil.AppList.ContainsKey(item.AppKey))
                        {
                            UmsTradeUtil.AppList.Add(item.AppKey, item);
                        }
                        else
                        {
                            UmsTradeUtil.AppList[item.AppKey] = item;
                        }
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(syncRoot);
                        }
                    }
                }
                else
                {
                    DeleteUmsMopC2BConfigCache(oldAreaParams);
                }
            }
        }

        private static void DeleteUmsMopC2BConfigCache(AreaParamsModel areaParams)
        {
            if (((areaParams != null) && (areaParams.PaymentConfigs != null)) && (areaParams.PaymentConfigs.Length != 0))
            {
                PaymentConfigModel paymentConfig = GetPaymentConfig(areaParams, PayType.UmsMopC2B);
                if ((paymentConfig != null) && paymentConfig.IsEnabled)
                {
                    bool lockTaken = false;
                    object syncRoot = null;
                    try
                    {
                        Monitor.Enter(syncRoot = UmsTradeUtil.AppList, ref lockTaken);
                        if (UmsTradeUtil.AppList.ContainsKey(paymentConfig.PartnerID))
                        {
                            UmsTradeUtil.AppList.Remove(paymentConfig.PartnerID);
                        }
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(syncRoot);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the mini-program app list from every area with EnableWxMini. When two areas
        /// share an app ID, the first one is kept; SaveWxMiniConfigCache instead overwrites.
        /// </summary>
        private static void UpdateWxMiniAppList(Dictionary<string, AppUserBase> appList)
        {
            appList.Clear();
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
                if ((_areaList == null) || (_areaList.Count == 0))
                {
                    return;
                }
            }
            for (int i = 0; i < _areaList.Count; i++)
            {
                AreaParamsModel model = _areaList[i];
                if (model.EnableWxMini)
                {
                    AppUserBase item = new AppUserBase(model.WxMiniAppID, model.WxMiniAppSecret);
                    if (!appList.ContainsKey(item.AppKey))
                    {
                        appList.Add(item.AppKey, item);
                    }
                }
            }
        }

        /// <summary>
        /// areaParams must not be null; it is read on the first line. When the mini program is
        /// switched off, the old app ID is removed. When the app ID changed, the old one is removed
        /// before the new one is written.
        /// </summary>
        private static void SaveWxMiniConfigCache(AreaParamsModel areaParams, AreaParamsModel oldAreaParams)
        {
            if (!areaParams.EnableWxMini)
            {
                RemoveWxMiniConfigCache(oldAreaParams);
            }
            else
            {
                AppUserBase item = new AppUserBase(areaParams.WxMiniAppID, areaParams.WxMiniAppSecret);
                if (((oldAreaParams != null) && oldAreaParams.EnableWxMini) && !areaParams.WxMiniAppID.Equals(oldAreaParams.WxMiniAppID))
                {
                    RemoveWxMiniConfigCache(oldAreaParams);
                }
                bool lockTaken = false;
                object syncRoot = null;
                try
                {
                    Monitor.Enter(syncRoot = WXMiniProgramUtil.AppList, ref lockTaken);
                    if (!WXMiniProgramUtil.AppList.ContainsKey(item.AppKey))
                    {
                        WXMiniProgramUtil.AppList.Add(item.AppKey, item);
                    }
                    else
                    {
                        WXMiniProgramUtil.AppList[item.AppKey] = item;
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(syncRoot);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the app ID only if the area had the mini program enabled, holding the dictionary
        /// as the lock.
        /// </summary>
        private static void RemoveWxMiniConfigCache(AreaParamsModel areaParams)
        {
            if ((areaParams != null) && areaParams.EnableWxMini)
            {
                bool lockTaken = false;
                object syncRoot = null;
                try
                {
                    Monitor.Enter(syncRoot = WXMiniProgramUtil.AppList, ref lockTaken);
                    if (WXMiniProgramUtil.AppList.ContainsKey(areaParams.WxMiniAppID))
                    {
                        WXMiniProgramUtil.AppList.Remove(areaParams.WxMiniAppID);
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(syncRoot);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the merchant list. A default WXMerchantInfo is added first when its Partner is
        /// set. Each area's enabled WeChat pay config is then stored under SubPartner in the two
        /// sub-merchant modes, otherwise under Partner. Later areas overwrite earlier ones, and can
        /// overwrite the default, when keys collide.
        /// </summary>
        private static void UpdateWxMerchantgList(Dictionary<string, WXMerchantInfo> appList)
        {
            appList.Clear();
            if ((_areaList == null) || (_areaList.Count == 0))
            {
                UpdateAreaListToCache();
                if ((_areaList == null) || (_areaList.Count == 0))
                {
                    return;
                }
            }
            WXMerchantInfo defaultMerchant = new WXMerchantInfo();
            if (!string.IsNullOrEmpty(defaultMerchant.Partner))
            {
                appList.Add(defaultMerchant.Partner, defaultMerchant);
            }
            for (int i = 0; i < _areaList.Count; i++)
            {
                PaymentConfigModel config = _areaList[i].GetWxPayConfig();
                // The rebuild accepts a config with only Option4 set; SaveWxMerchantgCache below
                // requires PartnerID.
                if (((config != null) && config.IsEnabled) && (!string.IsNullOrEmpty(config.PartnerID) || !string.IsNullOrEmpty(config.Option4)))
                {
                    WXMerchantInfo merchant = new WXMerchantInfo(config);
                    string key = merchant.Partner;
                    if ((merchant.MerchantMode == WXMerchantMode.SubMerchant) || (merchant.MerchantMode == WXMerchantMode.BankSubMerchant))
                    {
                        key = merchant.SubPartner;
                    }
                    if (!appList.ContainsKey(key))
                    {
                        appList.Add(key, merchant);
                    }
                    else
                    {
                        appList[key] = merchant;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts or overwrites one area's merchant, using the same key rule as the rebuild. It
        /// does nothing for a null area or a config that is missing, disabled or has no PartnerID.
        /// </summary>
        private static void SaveWxMerchantgCache(AreaParamsModel areaParams)
        {
            if (areaParams == null)
            {
                return;
            }
            PaymentConfigModel config = areaParams.GetWxPayConfig();
            if (((config == null) || !config.IsEnabled) || string.IsNullOrEmpty(config.PartnerID))
            {
                return;
            }
            WXMerchantInfo merchant = new WXMerchantInfo(config);
            string key = merchant.Partner;
            if ((merchant.MerchantMode == WXMerchantMode.SubMerchant) || (merchant.MerchantMode == WXMerchantMode.BankSubMerchant))
            {
                key = merchant.SubPartner;
            }
            if (!WXPayUtil.MerchantList.ContainsKey(key))
            {
                WXPayUtil.MerchantList.Add(key, merchant);
            }
            else
            {
                WXPayUtil.MerchantList[key] = merchant;
            }
        }

        /// <summary>
        /// Subscribes the three rebuild handlers. Each call adds another set of subscriptions, so
        /// calling it twice makes every rebuild run twice.
        /// </summary>
        public static void RegisterCacheProxy()
        {
            // PosB2C缴费商户配置
            PosB2CUtil.AppListCacheUpdated += (sender, e) =>
            {
                UpdatePosB2CAppList(e.AppList);
            };
            // 车安通微信小程序配置
            WXMiniProgramUtil.AppListCacheUpdated += (sender, e) =>
            {
                UpdateWxMiniAppList(e.AppList);
            };
            // 车安通微信商户配置
            WXPayUtil.MerchantListCacheUpdated += (sender, e) =>
            {
                UpdateWxMerchantgList(e.AppList);
            };
        }

        /// <summary>
        /// Empty and "javascript:" URLs are returned unchanged. Otherwise the URL is resolved
        /// through the current Page, so the handler must be a Page or the cast throws. The "from"
        /// value is the numeric ClientSystem, and any extra parameters follow it. In an Alipay
        /// client with Alipay sessions on, the unresolved URL plus the query is fixed by HttpHelper
        /// and wrapped by AlipayMenu.CreateUrl.
        /// </summary>
        public static string ResolveUrl(this string url, string parameters = null, bool isAdmin = false, bool appendParkID = false)
        {
            if (string.IsNullOrEmpty(url) || (url.ToLower().IndexOf("javascript:") == 0))
            {
                return url;
            }
            Page currentHandler = (Page)HttpContext.Current.Handler;
            string relativeUrl = currentHandler.ResolveUrl(url);
            // '?' starts a new query string, while '&' extends one already present in the resolved
            // URL.
            string query = relativeUrl.IndexOf("?") < 0 ? "?" : "&";
            ClientSystem cs = isAdmin ? ClientSystem.Admin : ClientSystem;
            query = query + "from=" + cs.ToString("D") + (string.IsNullOrEmpty(parameters) ? string.Empty : "&" + parameters);

            if (appendParkID)
            {
                // Carries the current "a" query value over unchanged; it is not encoded again.
                if (!String.IsNullOrEmpty(HttpContext.Current.Request.QueryString["a"]))
                {
                    query += string.Format("&a={0}", HttpContext.Current.Request.QueryString["a"]);
                }
            }

            if ((cs == ClientSystem.AliPay) && AppUtil.IsEnabledAlipaySession)
            {
                relativeUrl = url + query;
                relativeUrl = AlipayMenu.CreateUrl(HttpHelper.FixUrl(relativeUrl), null, false);
            }
            else
            {
                relativeUrl = relativeUrl + query;
            }
            return relativeUrl;
        }

        public static void RedirectLogin(bool includeCurrUrl = false)
        {
            RedirectUrl(includeCurrUrl, "~/Login.aspx", false);
        }

        public static void RedirectLoginAdmin(bool includeCurrUrl = false)
        {
            RedirectUrl(includeCurrUrl, "~/Admin/Login.aspx", true);
        }

        public static void RedirectLoginBusiness(bool includeCurrUrl = false)
        {
            RedirectUrl(includeCurrUrl, "~/Businesses/Login.aspx", false, true);
        }

        /// <summary>
        /// User-agent checks win: "AlipayClient" is tested before "MicroMessenger". Otherwise the
        /// "from" query value is parsed as Int16 and cast to the enum without range checking. A
        /// non-numeric value throws and gives default(ClientSystem), as does a missing value, which
        /// becomes 0.
        /// </summary>
        public static ClientSystem ClientSystem
        {
            get
            {
                try
                {
                    if ((HttpContext.Current != null) && (HttpContext.Current.Request.UserAgent != null))
                    {
                        if (HttpContext.Current.Request.UserAgent.Contains("AlipayClient"))
                        {
                            return ClientSystem.AliPay;
                        }
                        if (HttpContext.Current.Request.UserAgent.Contains("MicroMessenger"))
                        {
                            return ClientSystem.WxPay;
                        }
                    }
                    int from = (HttpContext.Current != null) && !string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["from"]) ? Convert.ToInt16(HttpContext.Current.Request.QueryString["from"]) : 0;
                    return (ClientSystem) from;
                }
                catch (Exception)
                {
                    return default(ClientSystem);
                }
            }
        }

        public static bool IsAdmin
        {
            get
            {
                return (ClientSystem == ClientSystem.Admin);
            }
        }

        /// <summary>
        /// Read from application config. A missing or non-numeric value makes int.Parse throw, and
        /// 15 is returned.
        /// </summary>
        public static int AllowedInTimeOnPaySuccess
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("AllowedInTimeOnPaySuccess"));
                }
                catch (Exception)
                {
                    return 15;
                }
            }
        }

        public static void GotoDefaultPage()
        {
            // Chooses the admin or public home page from the current client system.
            GotoDefaultPage(IsAdmin);
        }

        public static void GotoDefaultPage(bool isAdmin)
        {
            HttpContext.Current.Response.Redirect(ResolveUrl(isAdmin ? "~/Admin/Default.aspx" : "~/Default.aspx"));
        }

        public static bool IsStopSmsService
        {
            get
            {
                // The switch properties below read a system setting through GetItemValue and are
                // on only when the value is exactly "1".
                return "1".Equals(GetItemValue("IsStopSmsService"));
            }
        }

        public static bool NoCheckLoginOnPay
        {
            get
            {
                return "1".Equals(GetItemValue("NoCheckLoginOnPay"));
            }
        }

        public static bool EnableOrganization
        {
            get
            {
                return "1".Equals(GetItemValue("EnableOrganization"));
            }
        }

        public static bool StopUploadInData
        {
            get
            {
                return "1".Equals(GetItemValue("StopUploadInData"));
            }
        }

        public static bool StopUploadOutData
        {
            get
            {
                return "1".Equals(GetItemValue("StopUploadOutData"));
            }
        }

        public static bool IsEnabledSmsOnAdminLogin
        {
            get
            {
                return "1".Equals(GetItemValue("IsEnabledSmsOnAdminLogin"));
            }
        }

        public static bool IsEnabledComplexPsw
        {
            get
            {
                return "1".Equals(GetItemValue("IsEnabledComplexPsw"));
            }
        }

        public static bool IsEnabledAlipaySession
        {
            get
            {
                return "1".Equals(GetItemValue("IsEnabledAlipaySession"));
            }
        }

        /// <summary>
        /// Falls back to 20 when the setting is empty or not an integer.
        /// </summary>
        public static int AlipaySessionTimeout
        {
            get
            {
                string itemValue = GetItemValue("AlipaySessionTimeout");
                if (!string.IsNullOrEmpty(itemValue))
                {
                    try
                    {
                        return int.Parse(itemValue);
                    }
                    catch (Exception)
                    {
                    }
                }
                return 20;
            }
        }

        public static bool IsGetWxTokenFromSpecifiedService
        {
            get
            {
                return "1".Equals(GetItemValue("IsGetWxTokenFromSpecifiedService"));
            }
        }

        public static bool OnlyWxPay
        {
            get
            {
                return "1".Equals(GetItemValue("OnlyWxPay"));
            }
        }

        public static string Address4GetWxToken
        {
            get
            {
                return GetItemValue("Address4GetWxToken");
            }
        }

        public static string Address4GetWxJSApiTicket
        {
            get
            {
                return GetItemValue("Address4GetWxJSApiTicket");
            }
        }

        public static string WxTokenServerType
        {
            get
            {
                return GetItemValue("WxTokenServerType");
            }
        }

        public static string WxTempMsgNoticeMethod
        {
            get
            {
                return GetItemValue("WxTempMsgNoticeMethod");
            }
        }

        public static bool WebSocketEnabled
        {
            get
            {
                return "1".Equals(GetItemValue("WebSocketEnabled"));
            }
        }

        public static bool WebSocketUseCert
        {
            get
            {
                return "1".Equals(GetItemValue("WebSocketUseCert"));
            }
        }

        public static string WebSocketAddress
        {
            get
            {
                string str = "ws";
                if (WebSocketUseCert)
                {
                    str = "wss";
                }
                return string.Format("{0}://{1}:{2}", str, GetItemValue("WebSocketDomain"), GetItemValue("WebSocketPort"));
            }
        }

        public static bool EnableTelaidianCharging
        {
            get
            {
                return "1".Equals(GetItemValue("EnableTelaidianCharging"));
            }
        }

        /// <summary>
        /// Rebuilds the array without every entry whose AutoID matches, so duplicates are all
        /// removed. The area is resolved through GetAreaFromCache, and a back-area ID points at its
        /// master.
        /// </summary>
        public static void DeleteAdConfig(AdConfigModel adConfig)
        {
            AreaParamsModel areaParam = GetAreaFromCache(adConfig.AreaID);
            if (((areaParam != null) && (areaParam.AdConfigList != null)) && (areaParam.AdConfigList.Length > 0))
            {
                List<AdConfigModel> list = new List<AdConfigModel>();
                for (int i = 0; i < areaParam.AdConfigList.Length; i++)
                {
                    if (areaParam.AdConfigList[i].AutoID != adConfig.AutoID)
                    {
                        list.Add(areaParam.AdConfigList[i]);
                    }
                }
                areaParam.AdConfigList = list.ToArray();
            }
        }

        /// <summary>
        /// Removes all entries matching both areaId and vendor. When areaId is a back area, its
        /// master is resolved, and only entries whose AreaID equals the given ID are removed.
        /// </summary>
        public static void DeleteAdVendor(int areaId, int vendor)
        {
            AreaParamsModel areaParam = GetAreaFromCache(areaId);
            if (((areaParam != null) && (areaParam.AdVendorList != null)) && (areaParam.AdVendorList.Length > 0))
            {
                List<AdVendorModel> list = new List<AdVendorModel>();
                for (int i = 0; i < areaParam.AdVendorList.Length; i++)
                {
                    if ((areaParam.AdVendorList[i].AreaID == areaId) && (areaParam.AdVendorList[i].Vendor == vendor))
                    {
                        continue;
                    }
                    list.Add(areaParam.AdVendorList[i]);
                }
                areaParam.AdVendorList = list.ToArray();
            }
        }

        /// <summary>
        /// The area's own FreeLeaveMinutes is used when positive. Otherwise the global
        /// AllowedInTimeOnPaySuccess applies; for example, a value of 0 with no config entry gives
        /// 15.
        /// </summary>
        public static int GetFreeLeaveMinutes(int parkId)
        {
            AreaParamsModel areaParams = GetAreaFromCache(parkId);
            if ((areaParams != null) && (areaParams.FreeLeaveMinutes > 0))
            {
                return areaParams.FreeLeaveMinutes;
            }
            return AllowedInTimeOnPaySuccess;
        }

        /// <summary>
        /// Same lazy, locked loading as GetSysInfoSet, but for monitoring settings and with no side
        /// effects on other helpers. A missing ConfigList makes the next call fetch again.
        /// </summary>
        public static CatSysInfoSetModel GetSysMonInfo()
        {
            bool lockTaken = false;
            object lockObject = null;
            try
            {
                Monitor.Enter(lockObject = _lockSysMonInfo, ref lockTaken);
                if ((_sysMonInfo == null) || (_sysMonInfo.ConfigList == null))
                {
                    try
                    {
                        CAToneSysInfoSetWebService webService = ObjectFactory.GetWebService<CAToneSysInfoSetWebService>();
                        ResResult result = webService.GetMonInfoSet();
                        if (result.Data != null)
                        {
                            _sysMonInfo = result.Data as CatSysInfoSetModel;
                        }
                    }
                    catch (Exception exception)
                    {
                        Logger.GetRoot().Error("获取系统监控配置时出现错误", exception);
                    }
                }
                return _sysMonInfo;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }
        }

        /// <summary>
        /// Loads the monitoring settings through the local service and converts them to the
        /// web-service model. It overwrites the cache without the lock and returns the previous
        /// value on failure.
        /// </summary>
        public static CatSysInfoSetModel GetSysMonInfoFromDB()
        {
            try
            {
                SysInfoSetService service = ObjectFactory.GetService<SysInfoSetService>();
                tordenia.os.Util.ResResult result = service.GetMonInfoSet();
                if (result.Data2 != null)
                {
                    tordenia.os.CATone.SysInfoSet.CatSysInfoSetModel model = result.Data2 as tordenia.os.CATone.SysInfoSet.CatSysInfoSetModel;
                    if (model.ConfigList != null)
                    {
                        _sysMonInfo = new CatSysInfoSetModel();
                        _sysMonInfo.ConfigList = new List<SysInfoSetModel>();
                        foreach (tordenia.os.Pub.SysInfoSet.SysInfoSetModel setting in model.ConfigList)
                        {
                            _sysMonInfo.ConfigList.Add(new SysInfoSetModel(setting.SysType, setting.ItemName, setting.ItemValue));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("获取系统监控配置时出现错误", exception);
            }
            return _sysMonInfo;
        }

        /// <summary>
        /// Same lookup rules as GetItemValue: an exact name match, with "" when the item is
        /// missing.
        /// </summary>
        public static string GetSysMonItemValue(string itemName)
        {
            string str = "";
            CatSysInfoSetModel sysMonInfo = GetSysMonInfo();
            if ((sysMonInfo == null) || (sysMonInfo.ConfigList == null))
            {
                return str;
            }
            foreach (SysInfoSetModel setting in sysMonInfo.ConfigList)
            {
                if (setting.ItemName == itemName)
                {
                    str = setting.ItemValue;
                    break;
                }
            }
            return str;
        }

        /// <summary>
        /// After the web service accepts the new set, it becomes the cache and is converted back to
        /// the local model so UpdateMonInfoSetCacheOnly keeps the local service's copy in step. An
        /// exception after ErrCode 0, such as a null ConfigList, is logged while the method still
        /// returns true.
        /// </summary>
        public static bool UpdateSysMonInfo(CatSysInfoSetModel sysMonInfo)
        {
            bool updated = false;
            try
            {
                CAToneSysInfoSetWebService webService = ObjectFactory.GetWebService<CAToneSysInfoSetWebService>();
                ResResult result = webService.UpdateMonInfoSet(sysMonInfo);
                if (result.ErrCode == 0)
                {
                    updated = true;
                    _sysMonInfo = sysMonInfo;
                    tordenia.os.CATone.SysInfoSet.CatSysInfoSetModel logItem = new tordenia.os.CATone.SysInfoSet.CatSysInfoSetModel();
                    logItem.ConfigList = new List<tordenia.os.Pub.SysInfoSet.SysInfoSetModel>();
                    foreach (SysInfoSetModel setting in _sysMonInfo.ConfigList)
                    {
                        logItem.ConfigList.Add(new tordenia.os.Pub.SysInfoSet.SysInfoSetModel(setting.SysType, setting.ItemName, setting.ItemValue));
                    }
                    SysInfoSetService service = ObjectFactory.GetService<SysInfoSetService>();
                    service.UpdateMonInfoSetCacheOnly(logItem);
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("更新系统监控配置时出现错误", exception);
            }
            return updated;
        }
    }
}
