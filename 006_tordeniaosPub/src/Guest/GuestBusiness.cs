/*
 * Wraps three data access objects (guest orders, guest info and examined-company users) behind a
 * result-object interface. Most methods call one DAO method inside a try block and put the
 * returned value into the Data2 or List of a ResResult. On an exception they set ErrCode to 1,
 * copy the exception message into ErrMsg, and log the key arguments to the root logger, so callers
 * check ErrCode instead of catching. The DAOs are fetched lazily through private properties.
 * GetGuestInfoByNum, GetNewGuestInfoByNum and SaveGuestData skip this wrapping and return DAO
 * results directly.
 */
using tordenia.os.Pub.Guest;
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.Guest
{
    public class GuestBusiness : GuestService
    {
        /// <summary>
        /// Backing field for the GuestOrderDao property. It stays null until that property is first
        /// read, so other code should go through the property rather than the field.
        /// </summary>
        private GuestOrderDao _guestOrderDao;
        private GuestInfoDao _guestInfoDao;
        private ExamineCompanyUserDao _examineCompanyUserDao;

        /// <summary>
        /// Creates the order DAO through ObjectFactory on first access and returns the same
        /// instance on later calls on this object. GuestInfoDao and ExamineCompanyUserDao follow
        /// the same pattern.
        /// </summary>
        private GuestOrderDao GuestOrderDao
        {
            get
            {
                if (_guestOrderDao == null)
                {
                    _guestOrderDao = ObjectFactory.GetDao<GuestOrderDao>();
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
                    _guestInfoDao = ObjectFactory.GetDao<GuestInfoDao>();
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
                    _examineCompanyUserDao = ObjectFactory.GetDao<ExamineCompanyUserDao>();
                }

                return _examineCompanyUserDao;
            }
        }

        #region 受访公司的人员信息操作
        /// <summary>
        /// Puts whatever the DAO returns for userID into Data2. ErrCode changes only when the DAO
        /// throws, so a user that is not found is not by itself reported as an error here.
        /// </summary>
        public ResResult GetExamineCompanyUser(long userID)
        {
            ResResult ret = new ResResult();
            try
            {
                ret.Data2 = ExamineCompanyUserDao.GetExamineCompanyUser(userID);
            }
            catch (Exception ex)
            {
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;
                Logger.GetRoot().Error(
                    string.Format("获取受访公司人员信息【{0}】时出现错误", userID), ex
                );
            }
            return ret;
        }

        public ResResult UpdateExamineCompanyUser(long userID, string thirdUserID)
        {
            ResResult ret = new ResResult();
            try
            {
                int row = ExamineCompanyUserDao.UpdateExamineCompanyUser(userID, thirdUserID);
                // Zero affected rows means no record matched userID. In that case the default
                // result is replaced by one built from code 1 and a not-found message. Any nonzero
                // count is treated as success.
                if (row == 0)
                {
                    ret = new ResResult(1, string.Format("更新受访公司人员【{0}】的第三方人员ID【{1}】已不存在", userID, thirdUserID));
                }
            }
            catch (Exception ex)
            {
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;
                Logger.GetRoot().Error(
                    string.Format("更新受访公司人员【{0}】的第三方人员ID【{1}】时出现错误", userID, thirdUserID), ex
                );
            }
            return ret;
        }
        #endregion

        #region 访客信息的操作
        public ResResult GetGuestInfo(long userID)
        {
            ResResult ret = new ResResult();
            try
            {
                ret.Data2 = GuestInfoDao.GetGuestInfo(userID);
            }
            catch (Exception ex)
            {
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;
                Logger.GetRoot().Error(
                    string.Format("获取访客信息【{0}】时出现错误", userID), ex
                );
            }
            return ret;
        }

        /// <summary>
        /// Looks up a guest by person code and identity number passed together. Both values are
        /// written into the logged message so that a failed lookup can be traced.
        /// </summary>
        public ResResult GetGuestInfo(string personCode, string identityNo)
        {
            ResResult ret = new ResResult();
            try
            {
                ret.Data2 = GuestInfoDao.GetGuestInfo(personCode, identityNo);
            }
            catch (Exception ex)
            {
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;
                Logger.GetRoot().Error(
                    string.Format("根据第三方人员编号或证件号获取访客信息【personCode={0},证件号={1}】时出现错误", personCode, identityNo), ex
                );
            }
            return ret;
        }

        /// <summary>
        /// There is no try block here, so any DAO exception reaches the caller. The list is
        /// returned exactly as the DAO gave it.
        /// </summary>
        public List<GuestInfoModel> GetGuestInfoByNum(int num)
        {
            List<GuestInfoModel> ret = GuestInfoDao.GetGuestInfoByNum(num);
            return ret;
        }

        public List<GuestInfoModel> GetNewGuestInfoByNum(int num)
        {
            List<GuestInfoModel> ret = GuestInfoDao.GetNewGuestInfoByNum(num);
            return ret;
        }

        /// <summary>
        /// Applies the same zero-row rule as UpdateExamineCompanyUser, this time to the guest
        /// record.
        /// </summary>
        public ResResult UpdateGuestInfo(long userID, string thirdUserID)
        {
            ResResult ret = new ResResult();
            try
            {
                int row = GuestInfoDao.UpdateGuestInfo(userID, thirdUserID);
                if (row == 0)
                {
                    ret = new ResResult(1, string.Format("更新访客【{0}】的第三方访客ID【{1}】已不存在", userID, thirdUserID));
                }
            }
            catch (Exception ex)
            {
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;
                Logger.GetRoot().Error(
                    string.Format("更新访客【{0}】的第三方访客ID【{1}】时出现错误", userID, thirdUserID), ex
                );
            }
            return ret;
        }

        /// <summary>
        /// No affected-row count is checked here, so only an exception sets ErrCode.
        /// </summary>
        public ResResult UpdateGuestInfoUploadStatus(long autoID, int uploadStatus)
        {
            ResResult ret = new ResResult();
            try
            {
                GuestInfoDao.UpdateGuestInfoUploadStatus(autoID, uploadStatus);
            }
            catch (Exception ex)
            {
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;
                Logger.GetRoot().Error(
                    string.Format("更新访客的上传状态时出现错误"), ex
                );
            }
            return ret;
        }

        /// <summary>
        /// Follows the same shape as UpdateGuestInfoUploadStatus: success unless the DAO throws.
        /// </summary>
        public ResResult UpdateGuestInfoPersonCode(long autoID, string personCode)
        {
            ResResult ret = new ResResult();
            try
            {
                GuestInfoDao.UpdateGuestInfoPersonCode(autoID, personCode);
            }
            catch (Exception ex)
            {
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;
                Logger.GetRoot().Error(
                    string.Format("更新访客的上传状态时出现错误"), ex
                );
            }
            return ret;
        }
        #endregion

        #region 访客订单信息的操作
        public ResResult GetGuestOrder(long autoID)
        {
            ResResult ret = new ResResult();
            try
            {
                ret.Data2 = GuestOrderDao.GetGuestOrder(autoID);
            }
            catch (Exception ex)
            {
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;
                Logger.GetRoot().Error(
                    string.Format("获取访客订单信息【{0}】时出现错误", autoID), ex
                );
            }
            return ret;
        }

        /// <summary>
        /// Looks up orders by the guest's ID rather than by the order's own autoID, as
        /// GetGuestOrder does.
        /// </summary>
        public ResResult GetGuestOrderByGuestID(long guestID)
        {
            ResResult ret = new ResResult();
            try
            {
                ret.Data2 = GuestOrderDao.GetGuestOrderByGuestID(guestID);
            }
            catch (Exception ex)
            {
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;
                Logger.GetRoot().Error(
                    string.Format("获取访客订单信息时出现错误:【{0}】", guestID), ex
                );
            }
            return ret;
        }

        public ResResult GetUnuploadInOut()
        {
            ResResult ret = new ResResult();
            try
            {
                List<GuestOrderModel> unuploadList = GuestOrderDao.GetUnuploadInOut();
                // List is assigned only when at least one record comes back. For a null or empty
                // DAO result, List keeps whatever ResResult sets by default, so callers must
                // handle that case as well as a filled list.
                if (unuploadList != null && unuploadList.Count > 0)
                {
                    // Copies the orders into a new List<ResultData>. This compiles only because
                    // each GuestOrderModel is a ResultData, which lets callers read the records
                    // through the common result type.
                    ret.List = new List<ResultData>(unuploadList);
                }
            }
            catch (Exception ex)
            {
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;
                Logger.GetRoot().Error(
                    string.Format("获取未上传的访客进出记录时出现错误"), ex);
            }
            return ret;
        }

        /// <summary>
        /// Order-side counterpart of UpdateGuestInfoUploadStatus; it follows the same rule that
        /// only an exception marks failure.
        /// </summary>
        public ResResult UpdateUploadStatus(long autoID, int uploadStatus)
        {
            ResResult ret = new ResResult();
            try
            {
                GuestOrderDao.UpdateUploadStatus(autoID, uploadStatus);
            }
            catch (Exception ex)
            {
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;
                Logger.GetRoot().Error(
                    string.Format("更新访客进出记录的上传状态时出现错误"), ex
                );
            }
            return ret;
        }

        /// <summary>
        /// Passes the guest info and its order to GuestInfoDao in a single call and returns that
        /// call's flag unchanged. No error wrapping or logging happens here, so exceptions
        /// propagate to the caller.
        /// </summary>
        public bool SaveGuestData(GuestInfoModel info, GuestOrderModel order)
        {
            return GuestInfoDao.SaveGuestData(info, order);
        }
        #endregion
    }
}
