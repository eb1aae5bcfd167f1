/*
 * Wraps four message-related data-access objects in a business layer that reports outcomes through
 * a fresh ResResult instead of throwing once the DAO work has started. Each public method runs one
 * or a few DAO calls inside try/catch. It puts a single record in Data2, rows in List, and counts
 * and paging data in Total and RowIndex. On an exception it sets ErrCode, usually 1, fills ErrMsg
 * and logs the error with the key involved. The DAOs are created lazily and cached per instance,
 * so a transaction begun through a property is committed or rolled back on the same object. Batch
 * status changes and template field rewrites run inside such transactions. One method forwards a
 * QR-code scan notice to a remote center service instead of touching the DAOs.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// 消息推送（本地）的业务类
    /// </summary>
    public class MsgBusiness : MsgService
    {
        #region private members
        /// <summary>
        /// Backing field for MsgDao; it stays null until the property is first read.
        /// </summary>
        private MsgDao _msgDao;
        /// <summary>
        /// 消息记录
        /// </summary>
        private MsgDao MsgDao
        {
            // Creates the DAO through ObjectFactory on first access and caches it, so transaction
            // calls and the work between them in UpdateMsgsStatus all go to one object.
            get
            {
                if (_msgDao == null)
                {
                    _msgDao = ObjectFactory.GetDao<MsgDao>();
                }
                // Later reads return the cached instance without calling ObjectFactory again.
                return _msgDao;
            }
        }
        /// <summary>
        /// Backing field for AppleMsgDao; filled on first use of the property.
        /// </summary>
        private AppleMsgDao _appleMsgDao;
        /// <summary>
        /// 苹果推送消息记录
        /// </summary>
        private AppleMsgDao AppleMsgDao
        {
            // Same lazy pattern: the Apple push DAO is built once per MsgBusiness instance and
            // reused.
            get
            {
                if (_appleMsgDao == null)
                {
                    _appleMsgDao = ObjectFactory.GetDao<AppleMsgDao>();
                }
                return _appleMsgDao;
            }
        }
        /// <summary>
        /// Backing field for TempMsgConfigDao; filled on first use of the property.
        /// </summary>
        private TempMsgConfigDao _tempMsgConfigDao;
        /// <summary>
        /// 消息模板配置
        /// </summary>
        private TempMsgConfigDao TempMsgConfigDao
        {
            // Cached so that UpdateTempMsgConfig begins, commits and rolls back its config
            // transaction on one DAO object.
            get
            {
                if (_tempMsgConfigDao == null)
                {
                    _tempMsgConfigDao = ObjectFactory.GetDao<TempMsgConfigDao>();
                }
                return _tempMsgConfigDao;
            }
        }

        /// <summary>
        /// Backing field for TempMsgFieldDao; filled on first use of the property.
        /// </summary>
        private TempMsgFieldDao _tempMsgFieldDao;
        /// <summary>
        /// 消息模板字段配置
        /// </summary>
        private TempMsgFieldDao TempMsgFieldDao
        {
            // Cached for the same reason: both template update methods pair BeginTransaction with
            // Commit or Rollback through this property.
            get
            {
                if (_tempMsgFieldDao == null)
                {
                    _tempMsgFieldDao = ObjectFactory.GetDao<TempMsgFieldDao>();
                }
                return _tempMsgFieldDao;
            }
        }
        #endregion

        #region public members
        /// <summary>
        /// 获取消息
        /// </summary>
        /// <param name="msgId">消息ID</param> 
        public ResResult GetMsg(long msgId)
        {
            // Errors come back inside the result rather than as exceptions, so callers must check
            // ErrCode before reading Data2.
            ResResult result = new ResResult();
            try
            {
                // Data2 receives whatever the DAO returns, so an id with no row can still produce
                // a result with no ErrCode set; only an exception marks failure.
                result.Data2 = MsgDao.GetMsg(msgId);
            }
            catch (Exception ex)
            {
                // ErrCode 1 is the general failure code used throughout this class; ErrMsg carries
                // a prefix plus the exception text.
                result.ErrCode = 1;
                result.ErrMsg = "获取消息记录失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取获取消息记录【{0}】时出现错误", msgId), ex);
            }
            return result;
        }

        /// <summary>
        /// 根据业务键获取离线消息
        /// </summary>
        /// <param name="sourceKey">业务键</param> 
        public ResResult GetMsgBySourceKey(string sourceKey)
        {
            ResResult result = new ResResult();
            try
            {
                // Uses the DAO overload keyed by a string business key instead of the numeric
                // message id, with the same error handling as GetMsg.
                result.Data2 = MsgDao.GetMsg(sourceKey);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "获取消息记录失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取获取消息记录【{0}】时出现错误", sourceKey), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取用户最新消息
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="afterMsgId">获取此消息ID之后的消息，为0时则获取新消息，否则进入刷新</param>
        public ResResult GetNewMsgList(int userId, long afterMsgId = 0)
        {
            ResResult result = new ResResult();
            try
            {
                // afterMsgId is passed through unchanged; the DAO alone decides which messages
                // count as new for the user.
                List<MsgModel> list = MsgDao.GetNewMsgList(userId, afterMsgId);
                // A null or empty list leaves result.List unassigned, so callers should treat an
                // unset List as no messages rather than as an error.
                if (list != null && list.Count > 0)
                {
                    // Copies into a new List<ResultData>; this compiles because MsgModel converts
                    // by reference to ResultData, letting the constructor take the list through
                    // IEnumerable covariance.
                    result.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "获取用户最新消息记录列表失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}】最新消息记录列表时出现错误", userId), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取用户所有消息列表(不包括提醒消息）
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="maxMsgId">上一次列表最大消息ID</param> 
        /// <param name="queryFormat">查询条件</param> 
        public ResResult GetMsgList(int userId, long maxMsgId = 0, DBQueryFormat queryFormat = null)
        {
            ResResult result = new ResResult();
            try
            {
                // maxMsgId and queryFormat go straight to the DAO, which applies paging and
                // filtering.
                DBQueryResult<MsgModel> dbResult = MsgDao.GetMsgList(userId, maxMsgId, queryFormat);
                // A null dbResult leaves List, RowIndex and Total all unset on the returned
                // result.
                if (dbResult != null)
                {
                    if (dbResult.List != null && dbResult.List.Count > 0)
                    {
                        result.List = new List<ResultData>(dbResult.List);
                    }
                    // RowIndex and Total are copied even when the page is empty, so a caller still
                    // sees the overall count and position. For example, a query past the last row
                    // can return no rows with Total 40.
                    result.RowIndex = dbResult.RowIndex;
                    result.Total = dbResult.Total;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "获取用户所有消息记录失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}】所有消息记录时出现错误", userId), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取用户所有提醒消息列表
        /// </summary>
        /// <param name="userId">用户ID</param> 
        /// <param name="queryFormat">查询条件</param> 
        public ResResult GetPromptMsgList(int userId, DBQueryFormat queryFormat = null)
        {
            ResResult result = new ResResult();
            try
            {
                // Same paging pattern as GetMsgList, but reading prompt-type messages through a
                // separate DAO query.
                DBQueryResult<MsgModel> dbResult = MsgDao.GetPromptMsgList(userId, queryFormat);
                if (dbResult != null)
                {
                    if (dbResult.List != null && dbResult.List.Count > 0)
                    {
                        result.List = new List<ResultData>(dbResult.List);
                    }
                    result.RowIndex = dbResult.RowIndex;
                    result.Total = dbResult.Total;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                // Unlike GetMsgList, ErrMsg here is the raw exception message without a
                // descriptive prefix.
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}】所有提醒消息记录时出现错误", userId), ex);
            }
            return result;
        }

        /// <summary>
        /// 查询用户所有提醒消息列表
        /// </summary>
        /// <param name="userId">用户ID</param> 
        /// <param name="searchModel">查询模型</param> 
        /// <param name="queryFormat">查询条件</param> 
        public ResResult SearchMsgList(int userId, MsgModel searchModel, DBQueryFormat queryFormat = null)
        {
            ResResult result = new ResResult();
            try
            {
                // searchModel is handed to the DAO as the filter; paging results are copied the
                // same way as in the other list methods.
                DBQueryResult<MsgModel> dbResult = MsgDao.SearchMsgList(userId, searchModel, queryFormat);
                if (dbResult != null)
                {
                    if (dbResult.List != null && dbResult.List.Count > 0)
                    {
                        result.List = new List<ResultData>(dbResult.List);
                    }
                    result.RowIndex = dbResult.RowIndex;
                    result.Total = dbResult.Total;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("查询用户【{0}】所有提醒消息记录时出现错误", userId), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取用户发送的所有邀请消息列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="queryFormat">查询条件</param>
        public ResResult GetSendedRequestMsgList(int userId, DBQueryFormat queryFormat = null)
        {
            ResResult result = new ResResult();
            try
            {
                // Sent requests and received requests use separate DAO queries but identical
                // result handling.
                DBQueryResult<MsgModel> dbResult = MsgDao.GetSendedRequestMsgList(userId, queryFormat);
                if (dbResult != null)
                {
                    if (dbResult.List != null && dbResult.List.Count > 0)
                    {
                        result.List = new List<ResultData>(dbResult.List);
                    }
                    result.RowIndex = dbResult.RowIndex;
                    result.Total = dbResult.Total;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "获取用户发送的所有邀请消息记录失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}】发送的所有邀请消息记录时出现错误", userId), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取用户接收的所有邀请消息列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="queryFormat">查询条件</param>
        public ResResult GetReceivedRequestMsgList(int userId, DBQueryFormat queryFormat = null)
        {
            ResResult result = new ResResult();
            try
            {
                // Same handling as GetSendedRequestMsgList, but querying requests received by the
                // user.
                DBQueryResult<MsgModel> dbResult = MsgDao.GetReceivedRequestMsgList(userId, queryFormat);
                if (dbResult != null)
                {
                    if (dbResult.List != null && dbResult.List.Count > 0)
                    {
                        result.List = new List<ResultData>(dbResult.List);
                    }
                    result.RowIndex = dbResult.RowIndex;
                    result.Total = dbResult.Total;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "获取用户接收的所有邀请消息记录失败: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}】接收的所有邀请消息记录时出现错误", userId), ex);
            }
            return result;
        }

        /// <summary>
        /// 添加消息
        /// </summary>
        /// <param name="model">消息模型</param>
        public ResResult AddMsg(MsgModel model)
        {
            ResResult result = new ResResult();
            try
            {
                // A non-positive return from AddMsg is reported as ErrCode 1 with a generic
                // message, without an exception and without a log entry.
                int ret = MsgDao.AddMsg(model);
                if (ret <= 0)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = "未知错误，无法添加消息记录";
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法添加消息记录: " + ex.Message;
                Logger.GetRoot().Error(string.Format("添加消息记录时出现错误"), ex);
            }
            return result;
        }

        /// <summary>
        /// 更新消息状态
        /// </summary>
        /// <param name="msgId">消息ID</param>
        /// <param name="status">消息状态</param>
        public ResResult UpdateMsgStatus(long msgId, CatMsgStatus status)
        {
            ResResult result = new ResResult();
            try
            {
                int ret = 0;
                // Archiving takes a different path: MoveHistory is called with the same status
                // instead of an in-place status update.
                if (status == CatMsgStatus.Archived)
                {
                    ret = MsgDao.MoveHistory(msgId, status);
                }
                else
                {
                    ret = MsgDao.UpdateMsgStatus(msgId, status);
                }
                // Both paths return a count. An id that matches nothing, giving 0, yields ErrCode
                // 1 with the unknown-error text and is not logged.
                if (ret <= 0)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = "未知错误，无法更新消息记录的状态";
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法更新消息记录的状态: " + ex.Message;
                Logger.GetRoot().Error(string.Format("更新消息记录【{0}】的状态时出现错误", msgId), ex);
            }
            return result;
        }

        /// <summary>
        /// 更新批量消息状态
        /// </summary>
        /// <param name="msgIds">消息ID，用逗号（,）分隔</param>
        /// <param name="status">消息状态</param>
        public ResResult UpdateMsgsStatus(string msgIds, CatMsgStatus status)
        {
            ResResult result = new ResResult();
            // A null or empty id list returns success before any transaction is opened.
            if (string.IsNullOrEmpty(msgIds))
            {
                return result;
            }

            // BeginTransaction sits outside the try, so if it throws, the exception reaches the
            // caller instead of becoming an ErrCode, and no rollback is attempted.
            MsgDao.BeginTransaction();
            
            try
            {
                // Split keeps empty pieces: "5,,7" yields "5", "", "7", and long.Parse throws on
                // the empty piece, rolling back ids 5 and 7 as well. long.Parse accepts
                // surrounding whitespace, so "5, 7" still parses.
                string[] ids = msgIds.Split(',');
                if (status == CatMsgStatus.Archived)
                {
                    // The counts returned by MoveHistory and UpdateMsgStatus are not inspected, so
                    // an id matching no row does not fail the batch; only an exception does.
                    foreach (var id in ids)
                    {
                        MsgDao.MoveHistory(long.Parse(id), status);                        
                    }
                }
                else
                {
                    foreach (var id in ids)
                    {
                        MsgDao.UpdateMsgStatus(long.Parse(id), status);                        
                    }
                }
                // The commit is reached only after every id has been processed without an
                // exception.
                MsgDao.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Rolling back undoes the ids already handled in this call, so the batch is
                // applied as a whole or not at all within the DAO transaction.
                MsgDao.RollbackTransaction();
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("更新批量消息记录【{0}】的状态时出现错误", msgIds), ex);
            }
            return result;
        }

        /// <summary>
        /// 删除消息
        /// </summary>
        /// <param name="msgId">消息ID</param>
        public ResResult DeleteMsg(long msgId)
        {
            ResResult result = new ResResult();
            try
            {
                // Nothing is checked after the call, so deleting an absent id reports success
                // unless the DAO throws.
                MsgDao.DeleteMsg(msgId);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法删除消息记录: " + ex.Message;
                Logger.GetRoot().Error(string.Format("删除消息记录【{0}】时出现错误", msgId), ex);
            }
            return result;
        }

        /// <summary>
        /// 通知 自助设备（二维码扫描）
        /// </summary>
        /// <param name="areaId">车场ID</param>
        /// <param name="qrcodeType">二维码类型</param>
        /// <param name="noticeDeviceId">通知的设备ID</param>
        public ResResult NoticeQrcodeScan(int areaId, int qrcodeType, string noticeDeviceId)
        {
            // Checked before any lookup; a null or empty device id returns ErrCode 1 without
            // contacting the center and without logging.
            if (string.IsNullOrEmpty(noticeDeviceId))
            {
                return new ResResult(1, "通知设备ID为空");
            }
            ResResult result = new ResResult();
            try
            {
                // The area parameters supply the center URL as well as the secret, protocol and
                // area id sent along. A null model throws at the latest when AppSecret is read,
                // and the catch turns that into ErrCode 1.
                AreaParamsModel model = WSProxyFactory.GetAreaParams(areaId);
                string centerServerUrl = WSProxyFactory.GetCenterServiceUrl(model);
                // The remote call's reply is inspected only through Status, Code and Message.
                ResJsonPacket res = CaCenterUtil.NoticeQrcodeScan(centerServerUrl, model.AppSecret,
                    qrcodeType, noticeDeviceId, model.Protocol, model.AreaID);
                if (!res.Status)
                {
                    // Keeps a failed reply from looking like success: Code 0 becomes ErrCode 1,
                    // while any non-zero code such as 7 is kept as is.
                    result.ErrCode = res.Code == 0 ? 1 : res.Code;
                    result.ErrMsg = res.Message;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("往车场【{0}】自助设备【{1}】发送二维码扫码通知时出现错误", areaId, noticeDeviceId), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取用户最新消息数量
        /// </summary>
        /// <param name="userId">用户ID</param>
        public ResResult GetNewMsgCount(int userId)
        {
            ResResult result = new ResResult();
            try
            {
                // This overload passes no type filter; the methods below call the same DAO method
                // with one or more CatMsgType values.
                result.Total = MsgDao.GetNewMsgCount(userId);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}】最新消息数量时出现错误", userId), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取用户最新停车预约消息数量
        /// </summary>
        /// <param name="userId">用户ID</param>
        public ResResult GetNewParkBookCount(int userId)
        {
            ResResult result = new ResResult();
            try
            {
                // Counts only ParkBook messages for the user.
                result.Total = MsgDao.GetNewMsgCount(userId, CatMsgType.ParkBook);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法获取用户最新停车预约的数量: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}】最新停车预约的数量时出现错误", userId), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取用户最新停车预约评论消息数量
        /// </summary>
        /// <param name="userId">用户ID</param>
        public ResResult GetNewCommentCount(int userId)
        {
            ResResult result = new ResResult();
            try
            {
                // Counts ParkBookComment messages; the error text and log message reuse the
                // park-book wording.
                result.Total = MsgDao.GetNewMsgCount(userId, CatMsgType.ParkBookComment);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法获取用户最新停车预约的数量: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}】最新停车预约的数量时出现错误", userId), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取用户最新父子账号邀请数量
        /// </summary>
        /// <param name="userId">用户ID</param>
        public ResResult GetNewRequestCount(int userId)
        {
            ResResult result = new ResResult();
            try
            {
                // The two request types are counted together into a single Total.
                result.Total = MsgDao.GetNewMsgCount(userId, CatMsgType.SubRequest, CatMsgType.FatherRequest);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法获取用户最新停车预约的数量: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}】最新停车预约的数量时出现错误", userId), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取用户最新消息提醒数量
        /// </summary>
        /// <param name="userId">用户ID</param>
        public ResResult GetNewPromptMsgCount(int userId)
        {
            ResResult result = new ResResult();
            try
            {
                // The four prompt types are summed into one Total, matching the kinds listed by
                // GetPromptMsgList.
                result.Total = MsgDao.GetNewMsgCount(userId,
                    CatMsgType.VehicleWarning,
                    CatMsgType.VehicleEntryPrompt,
                    CatMsgType.VehicleOutPrompt,
                    CatMsgType.ChargePrompt);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法获取用户最新消息提醒的数量: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}】最新消息提醒的数量时出现错误", userId), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取用户最新通知通告数量
        /// </summary>
        /// <param name="userId">用户ID</param>
        public ResResult GetNewNoticeCount(int userId)
        {
            ResResult result = new ResResult();
            try
            {
                // Counts only OpsNotice messages for the user.
                result.Total = MsgDao.GetNewMsgCount(userId, CatMsgType.OpsNotice);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法获取用户最新通知通告的数量: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}】最新通知通告的数量时出现错误", userId), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取用户最新优惠信息数量
        /// </summary>
        /// <param name="userId">用户ID</param>
        public ResResult GetNewDiscountMsgCount(int userId)
        {
            ResResult result = new ResResult();
            try
            {
                // Counts only DiscountMessage messages for the user.
                result.Total = MsgDao.GetNewMsgCount(userId, CatMsgType.DiscountMessage);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法获取用户最新优惠信息的数量: " + ex.Message;
                Logger.GetRoot().Error(string.Format("获取用户【{0}】最新最新优惠信息的数量时出现错误", userId), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取苹果最新推送消息记录
        /// </summary>
        public ResResult GetNewAppleMsgList()
        {
            ResResult result = new ResResult();
            try
            {
                // Takes no user or id, so the DAO alone decides which Apple push records are
                // returned as new.
                List<AppleMsgModel> list = AppleMsgDao.GetNewAppleMsgList();
                if (list != null && list.Count > 0)
                {
                    result.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取苹果最新推送消息记录列表时出现错误"), ex);
            }
            return result;
        }

        /// <summary>
        /// 更新苹果推送消息记录
        /// </summary>
        /// <param name="msgId">消息ID</param>
        /// <param name="status">消息状态</param>
        public ResResult UpdateAppleMsgStatus(long msgId, CatMsgStatus status)
        {
            ResResult result = new ResResult();
            try
            {
                // A non-positive return gets ErrCode 3 with a not-found message, separate from
                // code 1 used for exceptions, so callers can tell a missing record from a failure.
                int ret = AppleMsgDao.UpdateAppleMsgStatus(msgId, status);
                if (ret <= 0)
                {
                    result.ErrCode = 3;
                    result.ErrMsg = "记录不存在";
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("更新苹果推送消息记录【{0}】的状态时出现错误", msgId), ex);
            }
            return result;
        }

        /// <summary>
        /// 根据ID获取消息模板配置
        /// </summary>
        /// <param name="tempId">模板消息配置ID</param>
        public ResResult GetTempMsgConfigByID(int tempId)
        {
            ResResult result = new ResResult();
            try
            {
                // The catch sets a fixed ErrMsg without the exception text; the details go only to
                // the log.
                result.Data2 = TempMsgConfigDao.GetTempMsgConfig(tempId);                
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "获取指定模板消息配置失败";
                Logger.GetRoot().Error(string.Format("获取指定模板消息配置【{0}】时出现错误", tempId), ex);
            }
            return result;
        }

        /// <summary>
        /// 根据消息类型和平台类型获取消息模板配置
        /// </summary>
        /// <param name="msgType">消息类型</param>
        /// <param name="platformType">平台类型</param>
        public ResResult GetTempMsgConfig(int msgType, int platformType)
        {
            ResResult result = new ResResult();
            try
            {
                // Looks up a config by the pair of message type and platform type instead of by
                // its id.
                result.Data2 = TempMsgConfigDao.GetTempMsgConfig(msgType, platformType);                
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "根据消息类型和平台类型获取模板消息配置失败";
                Logger.GetRoot().Error(string.Format("根据消息类型和平台类型获取模板消息配置【{0},{1}】时出现错误", msgType, platformType), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取消息模板配置列表
        /// </summary>
        public ResResult GetTempMsgConfigList()
        {
            ResResult result = new ResResult();
            try
            {
                // A null or empty list leaves result.List unassigned, as in the other list
                // methods.
                List<TempMsgConfigModel> list = TempMsgConfigDao.GetTempMsgConfigList();
                if (list != null && list.Count > 0)
                {
                    result.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "获取所有模板消息配置失败";
                Logger.GetRoot().Error(string.Format("获取所有模板消息配置时出现错误"), ex);
            }
            return result;
        }

        /// <summary>
        /// 更新平台模板ID
        /// </summary>
        /// <param name="tempId">模板消息ID</param>
        /// <param name="platformTempId">平台模板ID</param>
        public ResResult UpdatePlatformTempID(int tempId, string platformTempId)
        {
            ResResult result = new ResResult();
            try
            {
                // A non-positive return is read as the config not existing and gives ErrCode 1,
                // unlike the Apple update, which uses 3 for the same case.
                int ret = TempMsgConfigDao.UpdatePlatformTempID(tempId, platformTempId);
                if (ret <= 0)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = "模板消息配置不存在";
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "更新平台模板ID失败";
                Logger.GetRoot().Error(string.Format("更新平台模板ID【{0},{1}】时出现错误", tempId, platformTempId), ex);
            }
            return result;
        }

        /// <summary>
        /// 更新字段配置
        /// </summary>
        /// <param name="tempMsgConfig">消息模板配置(包含字段列表)</param>
        public ResResult UpdateTempMsgField(TempMsgConfigModel tempMsgConfig)
        {
            ResResult result = new ResResult();
            // The transaction is opened before the try, so a failure to begin propagates to the
            // caller without a rollback.
            TempMsgFieldDao.BeginTransaction();
            try
            {
                // Existing fields for the template are deleted first and the supplied list is
                // added back, so this replaces rather than merges. A null Fields list leaves the
                // template with no fields once committed. A null tempMsgConfig throws here inside
                // the try and is rolled back.
                TempMsgFieldDao.DeleteTempMsgField(tempMsgConfig.TempID);
                if (tempMsgConfig.Fields != null)
                {
                    foreach (var field in tempMsgConfig.Fields)
                    {
                        // Each field is stored as passed in; nothing here sets its template id
                        // from tempMsgConfig.TempID.
                        TempMsgFieldDao.AddTempMsgField(field);
                    }
                }

                TempMsgFieldDao.CommitTransaction();
            }
            catch (Exception ex)
            {
                TempMsgFieldDao.RollbackTransaction();
                result.ErrCode = 1;
                // The message is fixed, so the exception text appears only in the log.
                result.ErrMsg = "更新模板消息配置的字段失败";
                Logger.GetRoot().Error(string.Format("更新模板消息配置的字段时出现错误"), ex);
            }
            return result;
        }

        /// <summary>
        /// 更新消息模板配置
        /// </summary>
        /// <param name="tempMsgConfig">消息模板配置(包含字段列表)</param>
        public ResResult UpdateTempMsgConfig(TempMsgConfigModel tempMsgConfig)
        {
            ResResult result = new ResResult();
            // Two separate DAO transactions are opened, config first and then fields, both before
            // the try.
            TempMsgConfigDao.BeginTransaction();
            TempMsgFieldDao.BeginTransaction();
            try
            {
                // Updating the platform template id also checks that the config exists. A
                // non-positive count throws, which goes through the catch so both transactions
                // roll back before any field is deleted.
                int ret = TempMsgConfigDao.UpdatePlatformTempID(tempMsgConfig.TempID, tempMsgConfig.PlatformTempID);
                if (ret <= 0)
                {
                    throw new Exception("模板消息配置不存在");
                }

                // Same delete-then-add replacement of the field list as in UpdateTempMsgField,
                // inside the field DAO's transaction.
                TempMsgFieldDao.DeleteTempMsgField(tempMsgConfig.TempID);
                if (tempMsgConfig.Fields != null)
                {
                    foreach (var field in tempMsgConfig.Fields)
                    {
                        TempMsgFieldDao.AddTempMsgField(field);
                    }
                }

                // Each DAO commits its own transaction in turn, config before fields.
                TempMsgConfigDao.CommitTransaction();
                TempMsgFieldDao.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Both transactions are rolled back whichever step failed. ErrMsg names the fields
                // even when the cause was a missing config, and the thrown text appears only in
                // the log.
                TempMsgConfigDao.RollbackTransaction();
                TempMsgFieldDao.RollbackTransaction();
                result.ErrCode = 1;
                result.ErrMsg = "更新模板消息配置的字段失败";
                Logger.GetRoot().Error(string.Format("更新模板消息配置的字段时出现错误"), ex);
            }
            return result;
        }
        #endregion
    }
}
