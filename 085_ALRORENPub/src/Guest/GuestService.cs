/*
 * Acts as a thin service layer over three DAOs, created from PubFactory on first use and all
 * sharing the DbContext given to the constructor. Most methods forward their arguments and return
 * the DAO result unchanged, so null results, empty lists and SQL behaviour all come from the DAOs.
 * Logout is the only method that combines steps: it re-enables the guest and then marks the order
 * as checked out.
 */
using TordeNia.Common.Data;
using System.Collections.Generic;

namespace ALROREN.Pub.Guest
{
    /// <summary>
    /// 访客机服务实现
    /// </summary>
    public class GuestService : IGuestService
    {
        private DbContext _db;

        /// <summary>
        /// Protected, so subclasses reach the same context that every DAO here was built with.
        /// </summary>
        protected DbContext Db
        {
            get { return _db; }
        }

        public GuestService(DbContext db)
        {
            _db = db;
        }

        /// <summary>
        /// Each DAO field stays null until its property is first read, then it is kept for the life
        /// of this service instance.
        /// </summary>
        private GuestOrderDao _guestOrderDao = null;
        private GuestInfoDao _guestInfoDao = null;
        private ExamineCompanyUserDao _examineCompanyUserDao = null;

        private GuestOrderDao GuestOrderDao
        {
            get
            {
                if (_guestOrderDao == null)
                {
                    _guestOrderDao = PubFactory.GetDao<GuestOrderDao>(Db);
                }
                return _guestOrderDao;
            }
        }
        private GuestInfoDao GuestInfoDao
        {
            get
            {
                if (_guestInfoDao == null)
                {
                    _guestInfoDao = PubFactory.GetDao<GuestInfoDao>(Db);
                }
                return _guestInfoDao;
            }
        }
        private ExamineCompanyUserDao ExamineCompanyUserDao
        {
            get
            {
                if (_examineCompanyUserDao == null)
                {
                    _examineCompanyUserDao = PubFactory.GetDao<ExamineCompanyUserDao>(Db);
                }
                return _examineCompanyUserDao;
            }
        }

        #region 访客人员管理


        /// <summary>
        /// 获取信息点人员
        /// </summary>
        public ExamineCompanyUserModel GetExamineCompanyUser(long userID)
        {
            return ExamineCompanyUserDao.GetExamineCompanyUser(userID);
        }
        /// <summary>
        /// 更新人员信息点人员ID
        /// </summary>
        public int UpdateExamineCompanyUser(long userID, string thirdUserID)
        {
            return ExamineCompanyUserDao.UpdateExamineCompanyUser(userID, thirdUserID);
        }

        /// <summary>
        /// 获取访客信息
        /// </summary>
        public GuestInfoModel GetGuestInfo(long userID)
        {
            return GuestInfoDao.GetGuestInfo(userID);
        }

        public List<GuestInfoModel> GetGuestInfoByNum(int num)
        {
            List<GuestInfoModel> list = GuestInfoDao.GetGuestInfoByNum(num);
            return list;
        }
        /// <summary>
        /// 更新访客信息点人员ID
        /// </summary>
        public int UpdateGuestInfo(long userID, string thirdUserID)
        {
            return GuestInfoDao.UpdateGuestInfo(userID, thirdUserID);
        }

        /// <summary>
        /// 启用访客
        /// </summary>
        public int EnableGuestInfo(long autoID)
        {
            return GuestInfoDao.EnableGuestInfo(autoID);
        }

        /// <summary>
        /// 校验访客合法性
        /// </summary>
        public bool ValidateGuestInfo(int identityType, string identityNo, string mobile)
        {
            return GuestInfoDao.ValidateGuestInfo(identityType, identityNo, mobile);
        }

        #endregion

        #region 访问申请单管理
        /// <summary>
        /// 判断订单是否存在
        /// </summary>
        public bool ExistsOrder(string orderNo)
        {
            return GuestOrderDao.ExistsOrder(orderNo);
        }

        /// <summary>
        /// 读取访客机访问申请单
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        public GuestOrderModel GetGuestOrder(long autoID)
        {
            // Returns null when no visible order has this AutoID.
            return GuestOrderDao.GetGuestOrder(autoID);
        }

        /// <summary>
        /// 查询未上传到平台的访客机进出订单
        /// </summary>
        /// <returns></returns>
        public List<GuestOrderModel> GetUnuploadInOut()
        {
            // Returns null rather than an empty list when nothing is waiting to upload.
            return GuestOrderDao.GetUnuploadInOut();
        }

        /// <summary>
        /// 查询超过访客机登记后指定小时内未进访客机的订单
        /// </summary>
        /// <returns></returns>
        public List<GuestOrderModel> GetRetentionTimeOut(int timeout)
        {
            return GuestOrderDao.GetRetentionTimeOut(timeout);
        }

        /// <summary>
        /// 查询过期的访客申请单
        /// </summary>
        /// <returns></returns>
        public List<GuestOrderModel> GetExpireGuestOrder()
        {
            return GuestOrderDao.GetExpireGuestOrder();
        }

        /// <summary>
        /// 更新订单上传状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public int UpdateUploadStatus(long autoID, int uploadStatus)
        {
            return GuestOrderDao.UpdateUploadStatus(autoID, uploadStatus);
        }

        /// <summary>
        /// 退客（随机登记模式）
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="guestId"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public int Logout(long autoId, long guestId, int operId)
        {
            // The guest is enabled first and its result is discarded. If this call throws, the
            // order is not updated; the return value is only the order update's result.
            GuestInfoDao.EnableGuestInfo(guestId);
            return GuestOrderDao.Logout(autoId, operId);
        }

        /// <summary>
        /// 获取退客状态
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public int GetCallBackStatus(string order)
        {
            return GuestOrderDao.GetCallBackStatus(order);
        }
        /// <summary>
        /// 作废访客申请单
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public int CancelVistor(string order)
        {
            // Deletes the order rows by number instead of changing a status.
            return GuestOrderDao.CancelVistor(order);
        }

        public int GetExamineUserId(string order)
        {
            return GuestOrderDao.GetExamineUserId(order);
        }
        /// <summary>
        /// 访客机退客
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public int ExamineLogOut(string orderNo)
        {
            // Unlike Logout, this is keyed by order number, records no operator or time, and
            // always yields 0 from the DAO.
            return GuestOrderDao.ExamineLogOut(orderNo);
        }
        #endregion
    }
}
