/*
 * Serves berth queries and updates for a parking area, mostly by relaying calls to a remote center
 * service. Most public methods follow one path: resolve the area's parameters through
 * WSProxyFactory, build the service URL, call a CaCenterUtil operation, then map the returned
 * ResJsonPacket into a ResResult. A single item goes in Data2, collections go in List, and remote
 * failures go in ErrCode/ErrMsg. Other methods read local DAOs only, and three wrap local writes
 * plus a remote call in a DAO transaction that commits only when ErrCode is still 0. Exceptions
 * raised inside each method's try are logged and returned as ErrCode 1 with a message instead of
 * being thrown to the caller.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Park.Area;
using tordenia.os.Park.Berth;
using tordenia.os.Park.BerthStatus;
using tordenia.os.CATone.Car;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json.Linq;
using tordenia.os.WSProxy;

namespace tordenia.os.CATone.Berth
{
    /// <summary>
    /// Holds no state apart from the DAO references below, each created on first use. Every public
    /// method starts from a fresh ResResult, and ErrCode 0 in it means success.
    /// </summary>
    public class BerthBusiness : BerthService
    {
        /// <summary>
        /// Backing field for the lazily created berth map DAO. It stays null until the property
        /// below is first read, and the same instance is reused for every later call on this
        /// object.
        /// </summary>
        private BerthMapDao _berthMapDao = null;
        private BerthMapDao BerthMapDao
        {
            get
            {
                if (_berthMapDao == null)
                {
                    _berthMapDao = ObjectFactory.GetDao<BerthMapDao>();
                }
                return _berthMapDao;
            }
        }

        /// <summary>
        /// Backing field for the car in/out DAO. It is used only to find which area a car is in
        /// when the credential is a license plate.
        /// </summary>
        private CarInOutDao _carInOutDao = null;
        private CarInOutDao CarInOutDao
        {
            get
            {
                if (_carInOutDao == null)
                {
                    _carInOutDao = ObjectFactory.GetDao<CarInOutDao>();
                }
                return _carInOutDao;
            }
        }

        /// <summary>
        /// Backing field for the berth status DAO. ReportBerthStatus and ResetBerthStatus also use
        /// it as the owner of their transactions.
        /// </summary>
        private BerthStatusDao _berthStatusDao = null;
        private BerthStatusDao BerthStatusDao
        {
            get
            {
                if (_berthStatusDao == null)
                {
                    _berthStatusDao = ObjectFactory.GetDao<BerthStatusDao>();
                }
                return _berthStatusDao;
            }
        }

        /// <summary>
        /// Backing field for the park lot DAO. It is used only for the lookup by outdoor detection
        /// device MAC address.
        /// </summary>
        private ParkLotDao _parkLotDao = null;
        private ParkLotDao ParkLotDao
        {
            get
            {
                if (_parkLotDao == null)
                {
                    _parkLotDao = ObjectFactory.GetDao<ParkLotDao>();
                }
                return _parkLotDao;
            }
        }

        /// <summary>
        /// 获取分区的车位统计
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public ResResult GetBerthTotal(int areaId)
        {
            var result = new ResResult();
            try
            {
                // Area parameters supply the secret, protocol and area ID that every CaCenterUtil
                // call needs, and the URL is built from the same parameters.
                var areaParams = WSProxyFactory.GetAreaParams(areaId);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                var resJsonPacket = CaCenterUtil.GetBerthTotal(url, areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);
                if (resJsonPacket.Status)
                {
                    BerthTotalModel total = new BerthTotalModel();
                    // The remote counts arrive as JSON values and are parsed with int.Parse.
                    // Non-numeric text throws, and the catch reports it as ErrCode 1. For example,
                    // total "120" and remain "35" give Total 120 and Available 35.
                    total.Total = int.Parse(resJsonPacket.Data["total"].ToString());
                    total.Available = int.Parse(resJsonPacket.Data["remain"].ToString());
                    result.Data2 = total;
                }
                else
                {
                    // The remote code and message are copied as they are, so the caller sees the
                    // center service's own error code rather than a local one.
                    result.ErrCode = resJsonPacket.Code;
                    result.ErrMsg = resJsonPacket.Message;
                }

            }
            catch (Exception ex)
            {
                // ErrCode 1 is the generic local failure code. The exception message is appended
                // to the user-facing text, and the full exception goes to the root logger.
                result.ErrCode = 1;
                result.ErrMsg = "车位统计获取失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取分区【{0}】的车位统计时出现错误", areaId), ex);
            }
            return result;
        }

        /// <summary>
        /// Lists the find-car flags of an area, mapping each remote item's "no" and "name" to a
        /// FindCarFlag. A successful response with null Data returns an empty success result with
        /// List left unset.
        /// </summary>
        public ResResult GetAllFindCarFlags(int areaID)
        {
            var result = new ResResult();
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaID);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                var resJsonPacket = CaCenterUtil.GetAllFindCarFlags(url, areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);
                if (resJsonPacket.Status)
                {
                    if (resJsonPacket.Data == null)
                    {
                        return result;
                    }
                    List<FindCarFlag> models = new List<FindCarFlag>();
                    foreach (JToken item in resJsonPacket.Data)
                    {
                        FindCarFlag model = new FindCarFlag();
                        model.ID = item["no"].ToString();
                        model.Name = item["name"].ToString();
                        models.Add(model);
                    }
                    // List is assigned only when at least one flag came back, so an empty remote
                    // array also leaves List null.
                    if (models != null && models.Count > 0)
                    {
                        result.List = new List<ResultData>(models);
                    }
                }
                else
                {
                    result.ErrCode = resJsonPacket.Code;
                    result.ErrMsg = resJsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "寻车点获取失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取指定分区【{0}】的所有寻车点时出现错误", areaID), ex);
            }
            return result;
        }

        /// <summary>
        /// Lists every berth of an area as ParkLotModel items. Here List is created before the
        /// loop, so an empty remote array yields an empty, non-null list, unlike
        /// GetAllFindCarFlags.
        /// </summary>
        public ResResult GetAllBerths(int areaID)
        {
            var result = new ResResult();
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaID);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                var resJsonPacket = CaCenterUtil.GetAllBerths(url, areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);
                if (resJsonPacket.Status)
                {
                    if (resJsonPacket.Data == null)
                    {
                        return result;
                    }
                    result.List = new List<ResultData>();
                    foreach (JToken item in resJsonPacket.Data)
                    {
                        ParkLotModel model = new ParkLotModel();
                        model.ParkLotNo = item["no"].ToString();
                        model.ParkLotName = item["name"].ToString();
                        result.List.Add(model);
                    }
                }
                else
                {
                    result.ErrCode = resJsonPacket.Code;
                    result.ErrMsg = resJsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "车位信息获取失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取指定分区【{0}】的所有车位信息时出现错误", areaID), ex);
            }
            return result;
        }

        /// <summary>
        /// Looks up a berth by number: GetBerths is called with the number set and the name filter
        /// null. A null Data returns success with Data2 unset.
        /// </summary>
        public ResResult GetBerthByNo(int areaID, string no)
        {
            var result = new ResResult();
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaID);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                ResJsonPacket resJsonPacket = CaCenterUtil.GetBerths(url, areaParams.AppSecret, no, null, areaParams.Protocol, areaParams.AreaID);
                if (resJsonPacket.Status)
                {
                    if (resJsonPacket.Data == null)
                    {
                        return result;
                    }
                    // Each item overwrites Data2, so if the service returns several berths, the
                    // last one is kept. An empty array leaves Data2 null.
                    foreach (JToken item in resJsonPacket.Data)
                    {
                        ParkLotModel model = new ParkLotModel();
                        model.ParkLotNo = item["no"].ToString();
                        model.ParkLotName = item["name"].ToString();
                        model.MapNo = item["mapno"].ToString();
                        result.Data2 = model;
                    }
                }
                else
                {
                    result.ErrCode = resJsonPacket.Code;
                    result.ErrMsg = resJsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "车位信息获取失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取指定分区【{0}】指定编号【{1}】的车位信息时出现错误", areaID, no), ex);
            }
            return result;
        }

        /// <summary>
        /// Looks up berths by name: GetBerths is called with the number filter null and the name
        /// set. All matches are returned in List, each carrying its map number.
        /// </summary>
        public ResResult GetBerthByName(int areaID, string name)
        {
            var result = new ResResult();
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaID);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                ResJsonPacket resJsonPacket = CaCenterUtil.GetBerths(url, areaParams.AppSecret, null, name, areaParams.Protocol, areaParams.AreaID);
                if (resJsonPacket.Status)
                {
                    if (resJsonPacket.Data == null)
                    {
                        return result;
                    }
                    result.List = new List<ResultData>();
                    foreach (JToken item in resJsonPacket.Data)
                    {
                        ParkLotModel model = new ParkLotModel();
                        model.ParkLotNo = item["no"].ToString();
                        model.ParkLotName = item["name"].ToString();
                        model.MapNo = item["mapno"].ToString();
                        result.List.Add(model);
                    }
                }
                else
                {
                    result.ErrCode = resJsonPacket.Code;
                    result.ErrMsg = resJsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "车位信息获取失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取指定分区【{0}】指定名称【{1}】的车位信息时出现错误", areaID, name), ex);
            }
            return result;
        }

        /// <summary>
        /// Fetches every berth group of the area by passing null for all three filters of
        /// GetBerthGroups. ParkLotGroupInfoModel.From converts each JSON item.
        /// </summary>
        public ResResult GetAllBerthGroups(int areaID)
        {
            var result = new ResResult();
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaID);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                var resJsonPacket = CaCenterUtil.GetBerthGroups(url, areaParams.AppSecret, null, null, null, areaParams.Protocol, areaParams.AreaID);
                if (resJsonPacket.Status)
                {
                    if (resJsonPacket.Data == null)
                    {
                        return result;
                    }
                    result.List = new List<ResultData>();
                    foreach (JToken item in resJsonPacket.Data)
                    {
                        result.List.Add(ParkLotGroupInfoModel.From(item));
                    }
                }
                else
                {
                    result.ErrCode = resJsonPacket.Code;
                    result.ErrMsg = resJsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "车位分组信息获取失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取指定分区【{0}】的所有车位分组时出现错误", areaID), ex);
            }
            return result;
        }

        /// <summary>
        /// Same remote call as GetAllBerthGroups but with the number as the second filter. A single
        /// group is expected in Data2, and with several items the last one wins.
        /// </summary>
        public ResResult GetBerthGroupByNo(int areaID, string no)
        {
            var result = new ResResult();
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaID);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                var resJsonPacket = CaCenterUtil.GetBerthGroups(url, areaParams.AppSecret, null, no, null, areaParams.Protocol, areaParams.AreaID);
                if (resJsonPacket.Status)
                {
                    if (resJsonPacket.Data == null)
                    {
                        return result;
                    }
                    foreach (JToken item in resJsonPacket.Data)
                    {
                        result.Data2 = ParkLotGroupInfoModel.From(item);
                    }
                }
                else
                {
                    result.ErrCode = resJsonPacket.Code;
                    result.ErrMsg = resJsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "车位分组信息获取失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取指定分区【{0}】指定编号【{1}】的车位分组信息时出现错误", areaID, no), ex);
            }
            return result;
        }

        /// <summary>
        /// Asks the center service for a route from a find-car flag to the car with the given
        /// license plate. Decoding of the route JSON is shared with the other routing methods
        /// through ConvertToCarRouting.
        /// </summary>
        public ResResult GetFindCarRouting(int areaID, string findCarFlagID, string licensePlate)
        {
            var result = new ResResult();
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaID);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                var resJsonPacket = CaCenterUtil.GetFindCarRouting(url, areaParams.AppSecret, findCarFlagID, licensePlate, areaParams.Protocol, areaParams.AreaID);
                if (resJsonPacket.Status)
                {
                    // ConvertToCarRouting can throw if Data or its "path" key is missing. That
                    // exception lands in the catch below as ErrCode 1.
                    result.Data2 = ConvertToCarRouting(resJsonPacket);
                }
                else
                {
                    result.ErrCode = resJsonPacket.Code;
                    result.ErrMsg = resJsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "寻车路线获取失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取车牌【{1}】在分区【{0}】的寻车路线时出现错误", areaID, licensePlate), ex);
            }
            return result;
        }

        /// <summary>
        /// Requests a route from a source point to a named berth group. The response has the same
        /// shape as car routing and goes through the same converter.
        /// </summary>
        public ResResult GetFindGroupRouting(int areaID, string srcNo, string groupName)
        {
            var result = new ResResult();
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaID);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                var resJsonPacket = CaCenterUtil.GetFindGroupRouting(url, areaParams.AppSecret, srcNo, groupName, areaParams.Protocol, areaParams.AreaID);
                if (resJsonPacket.Status)
                {
                    result.Data2 = ConvertToCarRouting(resJsonPacket);
                }
                else
                {
                    result.ErrCode = resJsonPacket.Code;
                    result.ErrMsg = resJsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "寻车路线获取失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取车位组【{1}】在分区【{0}】的寻车路线时出现错误", areaID, groupName), ex);
            }
            return result;
        }

        /// <summary>
        /// Requests a route from a find-car flag to a berth identified by its number instead of by
        /// a license plate.
        /// </summary>
        public ResResult GetFindCarRoutingByBerth(int areaID, string findCarFlagID, string berthNo)
        {
            var result = new ResResult();
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaID);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                var resJsonPacket = CaCenterUtil.GetFindCarRoutingByBerth(url, areaParams.AppSecret, findCarFlagID, berthNo, areaParams.Protocol, areaParams.AreaID);
                if (resJsonPacket.Status)
                {
                    result.Data2 = ConvertToCarRouting(resJsonPacket);
                }
                else
                {
                    result.ErrCode = resJsonPacket.Code;
                    result.ErrMsg = resJsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "寻车路线获取失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取车牌【{1}】在分区【{0}】的寻车路线时出现错误", areaID, berthNo), ex);
            }
            return result;
        }

        /// <summary>
        /// Reads the map records stored locally for the area without contacting the center service.
        /// List is set only when at least one record exists.
        /// </summary>
        public ResResult GetBerthMapInfoList(int areaID)
        {
            ResResult result = new ResResult();
            try
            {
                List<BerthMapInfo> models = BerthMapDao.GetBerthMapInfoList(areaID);
                if (models != null && models.Count > 0)
                {
                    result.List = new List<ResultData>(models);
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "车位地图信息列表获取失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取分区【{0}】的车位地图信息列表时出现错误", areaID), ex);
            }
            return result;
        }

        /// <summary>
        /// Downloads berth maps and then navigation maps from the center service, upserting each
        /// into the local store. Both lists are returned together. The transaction starts before
        /// the try so that all upserts are committed or rolled back as one unit.
        /// </summary>
        public ResResult GetBerthMapInfoListFromArea(int areaID)
        {
            ResResult result = new ResResult();
            BerthMapDao.BeginTransaction();
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaID);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                var resJsonPacket = CaCenterUtil.GetAllBerthMapInfos(url, areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);
                // The helper both converts the packet and writes each map to the database inside
                // the open transaction. Its result replaces the empty one created above.
                result = GetBerthMapInfoList(areaID, resJsonPacket);
                if (result.ErrCode == 0)
                {
                    // Navigation maps are fetched only when the berth map step succeeded.
                    // navMapResult's ErrCode is not copied into result, so a failed navigation map
                    // call leaves result successful with only the berth maps, and the transaction
                    // still commits.
                    resJsonPacket = CaCenterUtil.GetAllNavMaps(url, areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);
                    ResResult navMapResult = GetBerthMapInfoList(areaID, resJsonPacket);
                    // Merging: if the berth list is null or empty, the navigation list is taken as
                    // is (possibly null). Otherwise any navigation maps are appended. For example,
                    // 3 berth maps plus 2 navigation maps return a list of 5.
                    if (result.List == null || result.List.Count == 0)
                    {
                        result.List = navMapResult.List;
                    }
                    else if (navMapResult.List != null && navMapResult.List.Count > 0)
                    {
                        result.List.AddRange(navMapResult.List);
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "车位地图信息列表获取失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("从分区【{0}】获取车位地图信息列表时出现错误", areaID), ex);
            }
            // Commit happens only when no error was recorded. Any remote failure or exception
            // rolls back every insert and update made by the helper above.
            if (result.ErrCode == 0)
            {
                BerthMapDao.CommitTransaction();
            }
            else
            {
                BerthMapDao.RollbackTransaction();
            }
            return result;
        }

        /// <summary>
        /// Reads one stored map record by area and map number from the local database. The center
        /// service is not called.
        /// </summary>
        public ResResult GetBerthMapInfo(int areaID, string mapNo)
        {
            ResResult result = new ResResult();
            try
            {
                result.Data2 = BerthMapDao.GetBerthMapInfo(areaID, mapNo);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "获取车位地图信息失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取指定编号【分区={0}，编号={1}】的车位地图信息时出现错误", areaID, mapNo), ex);
            }
            return result;
        }

        /// <summary>
        /// credentialType 0 treats credential as a license plate. The car's current in/out record,
        /// when found, replaces areaId so the remote query goes to the area where the car actually
        /// is. Other credential types use areaId as given.
        /// </summary>
        public ResResult GetCarPositionInfo(int areaId, string credential, int credentialType)
        {
            ResResult result = new ResResult();
            try
            {
                if (credentialType == 0)
                {
                    CarInOutModel currCarInOut = CarInOutDao.GetCurrCarInOutByLicensePlate(credential);
                    if (currCarInOut != null)
                    {
                        areaId = currCarInOut.AreaID;
                    }
                }
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                var resJsonPacket = CaCenterUtil.GetCarPositionInfo(url, areaParams.AppSecret, credential, credentialType, areaParams.Protocol, areaParams.AreaID);
                if (resJsonPacket.Status && resJsonPacket.Data != null)
                {
                    CarPositionInfo info = new CarPositionInfo();
                    // AreaNo reports areaId after any replacement above, not necessarily the value
                    // the caller passed.
                    info.AreaNo = areaId.ToString();
                    info.FloorNo = resJsonPacket.Data["FloorName"].ToString();
                    info.CarDot = resJsonPacket.Data["ParkLotName"].ToString();
                    info.LicensePlate = resJsonPacket.Data["LicensePlate"].ToString();
                    result.Data2 = info;
                }
                else if (resJsonPacket.Status && resJsonPacket.Data == null)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = "未找到车辆";
                }
                else
                {
                    result.ErrCode = resJsonPacket.Code;
                    result.ErrMsg = resJsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "车辆位置信息获取失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取车辆位置信息【分区:{0},凭证:{1}】时出现错误", areaId, credential), ex);
            }
            return result;
        }

        /// <summary>
        /// Reads the stored berth status for a license plate in the area from the local database.
        /// The center service is not called.
        /// </summary>
        public ResResult GetBerthStatusByLP(int areaID, string licensePlate)
        {
            ResResult result = new ResResult();
            try
            {
                result.Data2 = BerthStatusDao.GetBerthStatusByLP(areaID, licensePlate);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("在分区【{0}】获取车【{1}】的车位状态时出现错误", areaID, licensePlate), ex);
            }
            return result;
        }

        /// <summary>
        /// Validation runs before any transaction is opened, so an empty berth number or plate
        /// returns ErrCode 1 without touching the database.
        /// </summary>
        public ResResult ReportBerthStatus(int areaID, string parkLotNo, string licensePlate, DateTime indate)
        {
            if (string.IsNullOrEmpty(parkLotNo))
            {
                return new ResResult(1, "车位编号不能为空");
            }
            if (string.IsNullOrEmpty(licensePlate))
            {
                return new ResResult(1, "车牌号不能为空");
            }
            ResResult result = new ResResult();
            // An empty in-date is replaced with the current local time, and that same value is
            // stored locally and sent to the center service.
            if (DateUtil.IsEmpty(indate))
            {
                indate = DateTime.Now;
            }
            // The local upsert and the remote update share this transaction. A remote failure
            // rolls back the local write, so the local table only keeps reports the center service
            // accepted.
            BerthStatusDao.BeginTransaction();
            try
            {
                // Upsert keyed by area and berth number. A missing row is inserted, and an
                // existing row has its plate, in-date and status value 1 overwritten.
                ParkLotStatusModel model = BerthStatusDao.GetBerthStatus(areaID, parkLotNo);
                if (model == null)
                {
                    model = new ParkLotStatusModel();
                    model.AreaID = areaID;
                    model.ParkLotNo = parkLotNo;
                    model.LicensePlate = licensePlate;
                    model.InDate = indate;
                    model.Status = 1;
                    BerthStatusDao.AddBerthStatus(model);
                }
                else
                {
                    model.LicensePlate = licensePlate;
                    model.InDate = indate;
                    model.Status = 1;
                    BerthStatusDao.UpdateBerthStatus(model);
                }
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaID);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // The remote call comes after the local write. If it throws or reports failure,
                // ErrCode becomes nonzero and the local change is rolled back below.
                var resJsonPacket = CaCenterUtil.UpdateBerthStatus(url, areaParams.AppSecret, parkLotNo, 1, licensePlate, indate, areaParams.Protocol, areaParams.AreaID);
                if (!resJsonPacket.Status)
                {
                    result.ErrCode = resJsonPacket.Code;
                    result.ErrMsg = resJsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("上报分区【{0}】的车位【{1}】状态时出现错误", areaID, parkLotNo), ex);
            }
            if (result.ErrCode == 0)
            {
                BerthStatusDao.CommitTransaction();
            }
            else
            {
                BerthStatusDao.RollbackTransaction();
            }
            return result;
        }

        /// <summary>
        /// Clears the berth status held by a license plate, both locally and on the center service,
        /// inside one transaction. The local reset takes only the plate. areaID is used just to
        /// reach the service and in the log message.
        /// </summary>
        public ResResult ResetBerthStatus(int areaID, string licensePlate)
        {
            ResResult result = new ResResult();
            ResJsonPacket resJsonPacket = null;
            BerthStatusDao.BeginTransaction();
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaID);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                BerthStatusDao.ResetBerthStatusByLP(licensePlate);
                // The remote reset is stamped with the current time rather than a caller-supplied
                // time.
                resJsonPacket = CaCenterUtil.ResetBerthStatus(url, areaParams.AppSecret, licensePlate, DateTime.Now, areaParams.Protocol, areaParams.AreaID);
                // A null packet is treated as success, so only an explicit failure status from the
                // service causes a rollback.
                if (resJsonPacket != null && !resJsonPacket.Status)
                {
                    result.ErrCode = resJsonPacket.Code;
                    result.ErrMsg = resJsonPacket.Message;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("重置分区【{0}】的车【{1}】的车位状态为空车状态时出现错误", areaID, licensePlate), ex);
            }
            if (result.ErrCode == 0)
            {
                BerthStatusDao.CommitTransaction();
            }
            else
            {
                BerthStatusDao.RollbackTransaction();
            }
            return result;
        }

        /// <summary>
        /// Builds a FindCarRouting from a routing response. An empty "path" returns a model with
        /// every field at its default. Exceptions from a missing Data or key are not caught here
        /// and reach the calling method's catch.
        /// </summary>
        private FindCarRouting ConvertToCarRouting(ResJsonPacket resJsonPacket)
        {
            FindCarRouting model = new FindCarRouting();
            if (string.IsNullOrEmpty(resJsonPacket.Data["path"].ToString()))
            {
                return model;
            }
            model.InDate = resJsonPacket.Data["indate"].ToString();
            model.CarImage = resJsonPacket.Data["carimage"].ToString();
            try
            {
                // "path" is first read as a JSON object with a "type" and a "paths" array. The
                // first two segments are always read, and a third only when type is "3". For
                // example, type "2" with two segments fills Path1/Path2 and leaves Path3 empty.
                JObject obj = JObject.Parse(resJsonPacket.Data["path"].ToString());
                model.Type = obj["type"].ToString();
                model.Path1 = obj["paths"][0]["path"].ToString();
                model.MapNo1 = obj["paths"][0]["mapno"].ToString();
                model.PathDesc1 = obj["paths"][0]["pathdesc"].ToString();
                model.PageDesc1 = obj["paths"][0]["pagedesc"].ToString();
                model.Path2 = obj["paths"][1]["path"].ToString();
                model.MapNo2 = obj["paths"][1]["mapno"].ToString();
                model.PathDesc2 = obj["paths"][1]["pathdesc"].ToString();
                model.PageDesc2 = obj["paths"][1]["pagedesc"].ToString();
                if (string.Equals(model.Type, "3"))
                {
                    model.Path3 = obj["paths"][2]["path"].ToString();
                    model.MapNo3 = obj["paths"][2]["mapno"].ToString();
                    model.PathDesc3 = obj["paths"][2]["pathdesc"].ToString();
                    model.PageDesc3 = obj["paths"][2]["pagedesc"].ToString();
                }
            }
            catch (Exception)
            {
                // Reached when "path" is not a JSON object or the paths array is shorter than
                // needed. The raw path is then used as the only segment, with its map number and
                // descriptions taken from the top-level keys. Fields set before the failure, such
                // as Type, keep their values.
                model.Path1 = resJsonPacket.Data["path"].ToString();
                model.MapNo1 = resJsonPacket.Data["mapno"].ToString();
                model.PathDesc1 = resJsonPacket.Data["pathdesc"].ToString();
                model.PageDesc1 = resJsonPacket.Data["pagedesc"].ToString();
            }
            return model;
        }

        /// <summary>
        /// Upserts each map in the packet into the local store by area and map number, and returns
        /// the stored models. It has no try of its own, so exceptions propagate to
        /// GetBerthMapInfoListFromArea, which rolls back.
        /// </summary>
        private ResResult GetBerthMapInfoList(int areaID, ResJsonPacket resJsonPacket)
        {
            var result = new ResResult();
            if (resJsonPacket.Status)
            {
                if (resJsonPacket.Data == null)
                {
                    return result;
                }
                List<BerthMapInfo> models = new List<BerthMapInfo>();
                foreach (JToken item in resJsonPacket.Data)
                {
                    string mapNo = item["no"].ToString();
                    BerthMapInfo model = BerthMapDao.GetBerthMapInfo(areaID, mapNo);
                    if (model == null)
                    {
                        model = new BerthMapInfo();
                        model.AreaID = areaID;
                        model.MapNo = mapNo;
                        model.MapName = item["name"].ToString();
                        // The image arrives as base64 in "data". Invalid base64 throws
                        // FormatException, which aborts the whole sync. A new record gets a
                        // GUID-based .jpg name as its MapPath.
                        model.ImgData = Convert.FromBase64String(item["data"].ToString());
                        model.MapPath = Guid.NewGuid().ToString() + ".jpg";
                        BerthMapDao.InsertBerthMapInfo(model);
                    }
                    else
                    {
                        // Existing records keep their MapPath. Only the name and image bytes are
                        // refreshed from the service.
                        model.MapName = item["name"].ToString();
                        model.ImgData = Convert.FromBase64String(item["data"].ToString());
                        BerthMapDao.UpdateBerthMapInfo(model);
                    }
                    models.Add(model);
                }
                if (models != null && models.Count > 0)
                {
                    result.List = new List<ResultData>(models);
                }
            }
            else
            {
                // A failure that comes with remote code 0 is mapped to 1, because the caller
                // treats ErrCode 0 as success. For example, Status false with Code 0 gives ErrCode
                // 1, while Code 5 stays 5.
                result.ErrCode = resJsonPacket.Code == 0 ? 1 : resJsonPacket.Code;
                result.ErrMsg = resJsonPacket.Message;
            }
            return result;
        }

        /// <summary>
        /// Finds the locally stored berth linked to an outdoor detection device by its MAC address.
        /// The center service is not called.
        /// </summary>
        public ResResult GetParkLotByOutdoorDetectionDevMac(string mac)
        {
            ResResult result = new ResResult();
            try
            {
                result.Data2 = ParkLotDao.GetParkLotByOutdoorDetectionDevMac(mac);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("根据室外车位检测器Mac地址获取车安通中保存的车位信息时出现错误[{0}]：", mac), ex);
            }
            return result;
        }
    }
}
