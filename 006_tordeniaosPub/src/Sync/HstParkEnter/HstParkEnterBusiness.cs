/*
 * Holds two parts of the park-entry upload flow: a request package that carries entry records to
 * the server as JSON, and a business class that reads entry records not yet uploaded and marks
 * uploaded ones. The business class hands each call to a HstParkEnterDao created lazily from
 * YktType. Its three unuploaded-list queries also fill in missing remaining-space counts from the
 * first parking spot returned by HstParkingSpotService. The single-record update methods catch and
 * log exceptions and return 0, so the list overloads can add up per-record results and keep going
 * past a failed record.
 */
using System;
using System.Collections.Generic;

//添加命名空间引用
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstParkEnter
{
    using System;
    using System.Runtime.Serialization;
    using tordenia.os.Communicator.Packages;
    using static tordenia.os.Communicator.ServerConfig;
    using tordenia.os.Util;

    /// <summary>
    /// 场库进场记录上报。
    /// </summary>
    [DataContract]
    public partial class DortaviaParkEnterModel : DortaviaClientReqPackage
    {
        #region 构造方法
        /// <summary>
        /// 消息类型
        /// </summary>
        public const int PACKAGE_TYPE = 131;
        /// <summary>
        /// Sets the business code to "131" with no zero padding and gives the package a fresh
        /// common request header.
        /// </summary>
        public DortaviaParkEnterModel()
        {
            Code = PACKAGE_TYPE.ToString();
            CommRequest = new PackageHeadCommRequest();
        }
        #endregion

        #region 属性

        /// <summary>
        /// Stays null until assigned, because the constructor does not create a list.
        /// </summary>
        private List<HstParkEnterModel> _BusinessLogList;
        /// <summary>
        /// 终端业务操作流水记录列表
        ///  </summary>
        [DataMember(Name = "businessLogList")]
        public virtual List<HstParkEnterModel> BusinessLogList
        {
            get
            {
                return _BusinessLogList;
            }
            set
            {
                _BusinessLogList = value;
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 获取包名称
        /// </summary>
        /// <returns>包名称</returns>
        public override string GetPackageName()
        {
            return "场库进场记录上报请求";
        }

        /// <summary>
        /// 将消息体转成JSON串
        /// </summary>
        /// <returns>json串</returns>
        protected override string PackJson()
        {
            // Serializes this package object through ObjectFactory.JsonSerialize, typed as
            // DortaviaParkEnterModel.
            return ObjectFactory.JsonSerialize<DortaviaParkEnterModel>(this);
        }
        #endregion
    }
}
namespace tordenia.os.Pub.Sync.HstParkEnter
{
    /// <summary>
    /// 场库进场记录业务类
    /// </summary>
    public partial class HstParkEnterBusiness : HstParkEnterService
    {


        /// <summary>
        /// Cached DAO built once from the YktType value at first access. YktType must therefore be
        /// set before the first DAO call, and later changes to it do not reach the cached instance.
        /// </summary>
        private HstParkEnterDao _hstParkEnterDao = null;
        private HstParkEnterDao HstParkEnterDao
        {
            get
            {
                if (_hstParkEnterDao == null)
                {
                    _hstParkEnterDao = ObjectFactory.GetDao<HstParkEnterDao>(YktType);
                }
                return _hstParkEnterDao;
            }
        }
        /// <summary>
        /// Defaults to "1". As a public field it can be changed after construction, but a change
        /// only takes effect if it happens before the DAO is first used.
        /// </summary>
        public string YktType = "1";
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public HstParkEnterBusiness()
            : base()
        {
        }

        /// <summary>
        /// 带号构造函数
        /// </summary>
        public HstParkEnterBusiness(string  yktType)
            : base()
        {
            // Only stores the type. The DAO is still not created until a method first needs it.
            YktType = yktType;
        }

        /// <summary>
        /// 增加场库进场记录
        /// </summary>
        public int AddParkEnter(HstParkEnterModel model) 
        {
            return HstParkEnterDao.AddParkEnter(model);
        }

        /// <summary>
        /// 删除场库进场记录
        /// </summary>
        public int Delete(DateTime startTime, DateTime endTime) 
        {
            // The range bounds go to the DAO as given, and this layer does not check that
            // startTime comes before endTime.
            return HstParkEnterDao.Delete(startTime,endTime);
        }

        /// <summary>
        /// 更新自动编号为指定记录[AutoId]的上传标识[UploadStatus]。
        /// </summary>
        /// <param name="autoId">记录自动编号</param>
        /// <param name="uploadStatus">上传标识</param>
        /// <returns>成功更新的数量</returns>
        public virtual int UpdateUploadStatus(long autoId, int uploadStatus)
        {
            return HstParkEnterDao.UpdateUploadStatus(autoId, uploadStatus);
        }

        /// <summary>
        /// 更新服务器上传成功的单个场库进入记录
        /// </summary>
        /// <param name="model">场库进场记录信息</param>
        /// <returns>成功修改的记录数</returns>
        public virtual int UpdateHstParkEnterSuccess(HstParkEnterModel model)
        {
            // Starts at 0, so a failed save adds nothing to the caller's count.
            int result = 0;
            try
            {
                result += HstParkEnterDao.SaveHstParkEnterSuccess(model);
            }
            catch (Exception ex)
            {
                // The exception is logged with the record's AutoId and then swallowed, so the
                // caller gets 0 instead of an exception.
                Logger.GetRoot().Error(string.Format("更新上传成功的场库进场记录[{0}]时出现错误。", model.AutoId), ex);
            }
            return result;
        }

        /// <summary>
        /// 更新服务器上传成功的场库进场记录列表
        /// </summary>
        /// <param name="list">场库进场记录列表</param>
        /// <returns>成功修改的记录数</returns>
        public virtual int UpdateHstParkEnterSuccess(List<HstParkEnterModel> list)
        {
            int result = 0;
            // A null or empty list returns 0 without calling the DAO.
            if (list != null && list.Count > 0)
            {
                foreach (HstParkEnterModel item in list)
                {
                    // Each record goes through the single-record overload, whose catch stops one
                    // failing record from halting the rest. For example, with three records where
                    // the second throws and the others each save 1 row, the total is 1 + 0 + 1 =
                    // 2.
                    result += UpdateHstParkEnterSuccess(item);
                }
            }
            return result;
        }

        /// <summary>
        /// 更新场库进场记录上的停车点信息
        /// </summary>
        /// <param name="autoId">记录自动编号</param>
        /// <param name="parkingSpot">停车点信息</param>
        /// <returns>受影响行数</returns>
        public virtual int UpdateHstParkingSpot(long autoId, Sync.HstParkingSpot.HstParkingSpotModel parkingSpot)
        {
            int result = 0;
            try
            {
                // If the DAO throws, the exception is logged with the autoId below and the method
                // returns 0.
                result += HstParkEnterDao.UpdateHstParkingSpot(autoId, parkingSpot);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("更新指定场库进场记录[{0}]的停车点信息时出现错误。", autoId), ex);
            }
            return result;
        }

        /// <summary>
        /// 查询未上传的场库进场记录列表。
        /// </summary>
        /// <returns>场库进场记录列表</returns>
        public virtual List<HstParkEnterModel> GetUnuploadList(int dataType = 0)
        {
            // dataType defaults to 0 and is passed to the DAO unchanged.
            List<HstParkEnterModel> hstParkEnterList = HstParkEnterDao.GetUnuploadList(dataType);

            if (hstParkEnterList == null || hstParkEnterList.Count == 0)
            {
                // The DAO's result is returned as is, so a null list from the DAO reaches the
                // caller as null, and the parking spot service is not called.
                return hstParkEnterList;
            }
            Sync.HstParkingSpot.HstParkingSpotService service = ObjectFactory.GetService<Sync.HstParkingSpot.HstParkingSpotService>();
            // Only the first parking spot in this list is used as the source of remaining counts.
            List<Sync.HstParkingSpot.HstParkingSpotModel> parkingList = service.GetList();
            if (parkingList != null && parkingList.Count > 0)
            {
                foreach (var item in hstParkEnterList)
                {
                    // A record whose TotRemainNum is already non-empty keeps all three counts.
                    // Only TotRemainNum is tested, so MonthlyRemainNum and GuesRemainNum are
                    // filled only together with it.
                    if (!String.IsNullOrEmpty(item.TotRemainNum))
                    {
                        continue;
                    }
                    // Records are changed in place. For example, if the first spot has
                    // TotRemainNum "20", every record with a null or empty TotRemainNum now gets
                    // "20" plus that spot's monthly and guest counts.
                    item.TotRemainNum = parkingList[0].TotRemainNum;
                    item.MonthlyRemainNum = parkingList[0].MonthlyRemainNum;
                    item.GuesRemainNum = parkingList[0].GuesRemainNum;
                }
            }
            return hstParkEnterList;
        }


        /// <summary>
        /// Works like GetUnuploadList but limits the DAO query to the start–end window. The same
        /// filling of remaining counts from the first parking spot follows.
        /// </summary>
        public virtual List<HstParkEnterModel> GetUnuploadListByTime(DateTime start, DateTime end, int dataType = 0)
        {
            List<HstParkEnterModel> hstParkEnterList = HstParkEnterDao.GetUnuploadListByTime(start, end, dataType);

            if (hstParkEnterList == null || hstParkEnterList.Count == 0)
            {
                return hstParkEnterList;
            }
            Sync.HstParkingSpot.HstParkingSpotService service = ObjectFactory.GetService<Sync.HstParkingSpot.HstParkingSpotService>();
            List<Sync.HstParkingSpot.HstParkingSpotModel> parkingList = service.GetList();
            if (parkingList != null && parkingList.Count > 0)
            {
                foreach (var item in hstParkEnterList)
                {
                    if (!String.IsNullOrEmpty(item.TotRemainNum))
                    {
                        continue;
                    }
                    item.TotRemainNum = parkingList[0].TotRemainNum;
                    item.MonthlyRemainNum = parkingList[0].MonthlyRemainNum;
                    item.GuesRemainNum = parkingList[0].GuesRemainNum;
                }
            }
            return hstParkEnterList;
        }

        /// <summary>
        /// 更新服务器上传成功的单个场库进入历史记录
        /// </summary>
        /// <param name="model">场库进场记录信息</param>
        /// <returns>成功修改的记录数</returns>
        public virtual int UpdateHisHstParkEnterSuccess(HstParkEnterModel model)
        {
            int result = 0;
            try
            {
                // Uses the same catch-and-log pattern as the current-record update, but saves
                // through the DAO's history-record method.
                result += HstParkEnterDao.SaveHisHstParkEnterSuccess(model);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("更新上传成功的场库进场历史记录[{0}]时出现错误。", model.AutoId), ex);
            }
            return result;
        }

        /// <summary>
        /// 更新服务器上传成功的场库进场记录列表
        /// </summary>
        /// <param name="list">场库进场记录列表</param>
        /// <returns>成功修改的记录数</returns>
        public virtual int UpdateHisHstParkEnterSuccess(List<HstParkEnterModel> list)
        {
            int result = 0;
            if (list != null && list.Count > 0)
            {
                foreach (HstParkEnterModel item in list)
                {
                    // Sums the per-record results of the history overload. A null or empty list
                    // gives 0.
                    result += UpdateHisHstParkEnterSuccess(item);
                }
            }
            return result;
        }


        /// <summary>
        /// 查询未上传的场库进场历史记录列表。
        /// </summary>
        /// <returns>场库进场记录列表</returns>
        public virtual List<HstParkEnterModel> GetUnuploadHisList()
        {
            // Takes no dataType. The result goes through the same fill from the first parking spot
            // as the other unuploaded lists.
            List<HstParkEnterModel> hstParkEnterList = HstParkEnterDao.GetUnuploadHisList();

            if (hstParkEnterList == null || hstParkEnterList.Count == 0)
            {
                return hstParkEnterList;
            }
            Sync.HstParkingSpot.HstParkingSpotService service = ObjectFactory.GetService<Sync.HstParkingSpot.HstParkingSpotService>();
            List<Sync.HstParkingSpot.HstParkingSpotModel> parkingList = service.GetList();
            if (parkingList != null && parkingList.Count > 0)
            {
                foreach (var item in hstParkEnterList)
                {
                    if (!String.IsNullOrEmpty(item.TotRemainNum))
                    {
                        continue;
                    }
                    item.TotRemainNum = parkingList[0].TotRemainNum;
                    item.MonthlyRemainNum = parkingList[0].MonthlyRemainNum;
                    item.GuesRemainNum = parkingList[0].GuesRemainNum;
                }
            }
            return hstParkEnterList;
        }



        /// <summary>
        /// 获取第三方平台收到的未上传已出场订单编号
        /// </summary>
        public virtual string[] GetZenrerioUIDs(DateTime date) 
        {
            // Passes the date straight to the DAO and returns its array unchanged.
            return HstParkEnterDao.GetZenrerioUIDs(date);
        }

        /// <summary>
        /// 根据第三方UID获取进场记录
        /// </summary>
        public virtual HstParkEnterModel GetZenrerioParkEnter(string zenrerioUid) 
        {
            return HstParkEnterDao.GetZenrerioParkEnter(zenrerioUid);
        }

        /// <summary>
        /// 更新第三方UID为标准UID
        /// </summary>
        public virtual int UpdateHzUidToUUid(string hzUid, string uuId)
        {
            // Returns the DAO's count. There is no catch here, so DAO exceptions reach the caller.
            return HstParkEnterDao.UpdateHzUidToUUid(hzUid, uuId);
        }
        /// <summary>
        /// 根据第三方Id获取进出场记录
        /// </summary>
        public virtual HstParkEnterModel GetEnterModel(string hzuId)
        {
            return HstParkEnterDao.GetEnterModel(hzuId);
        }
        /// <summary>
        /// 获取在场车辆总数
        /// </summary>
        public virtual int GetInCout()
        {
            // Delegates straight to the DAO, and the count is not cached.
            return HstParkEnterDao.GetInCout();
        }

        /// <summary>
        /// 更新图片与收费记录的对应关系
        /// </summary>
        public virtual int UpdatePictureId(string hzUid, string pictureId)
        {
            return HstParkEnterDao.UpdatePictureId(hzUid, pictureId);
        }

        /// <summary>
        /// 修改上传状态
        /// </summary>
        public virtual int UpdateUploadStatus(string plateNo, int uploadStatus)
        {
            // Overload keyed by plate number instead of AutoId. The DAO determines how many rows
            // match that plate.
            return HstParkEnterDao.UpdateUploadStatus(plateNo, uploadStatus);
        }
    }
}
