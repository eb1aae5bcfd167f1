/*
 * Business layer for merchant discount notices: it wraps TollInfoDao calls in ResResult objects
 * and turns an exception into ErrCode 1, the exception message and a log entry instead of
 * rethrowing. Adding or modifying a notice writes the notice row first and then calls
 * sendMsgToReceive, which rebuilds the recipient rows and push messages for that notice's AutoID.
 * Deleting removes the notice, its recipients and its messages in turn. GetTollInfo turns stored
 * recipients back into the comma-joined ReceiveIds form that sendMsgToReceive reads, and the four
 * DAOs are created lazily through ObjectFactory and reused by one instance.
 */
using tordenia.os.CATone.TollInfo;
using tordenia.os.CATone.User;
using tordenia.os.Common;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace tordenia.os.CATone.TollInfo
{
    /// <summary>
    /// 优惠通知业务
    /// </summary>
    public class TollInfoBusiness : TollInfoService
    {
        #region 私有成员
          /// <summary>
          /// Each DAO below is fetched from ObjectFactory on first access and cached in its field
          /// for the rest of this object's life.
          /// </summary>
          private TollInfoDao _TollInfoDao;
          private TollInfoDao TollInfoDao
          {
              get
              {
                  if (_TollInfoDao == null)
                  {
                      _TollInfoDao = ObjectFactory.GetDao<TollInfoDao>();
                  }
                  return _TollInfoDao;
              }
          }
          
          private tordenia.os.CATone.User.UserDao _userDao;
          private tordenia.os.CATone.User.UserDao userDao
          {
              get
              {
                  if (_userDao == null)
                  {
                      _userDao = ObjectFactory.GetDao<tordenia.os.CATone.User.UserDao>();
                  }
                  return _userDao;
              }
          }

          private TollInfoRecipientsDao _TollInfoRecDao;
          private TollInfoRecipientsDao TollInfoRecDao
          {
              get
              {
                  if (_TollInfoRecDao == null)
                  {
                      _TollInfoRecDao = ObjectFactory.GetDao<TollInfoRecipientsDao>();
                  }
                  return _TollInfoRecDao;
              }
          }

          private tordenia.os.CATone.Msg.MsgDao _MsgDao;
          private tordenia.os.CATone.Msg.MsgDao MsgDao
          {
              get
              {
                  if (_MsgDao == null)
                  {
                      _MsgDao = ObjectFactory.GetDao<tordenia.os.CATone.Msg.MsgDao>();
                  }
                  return _MsgDao;
              }
          }
       
        #endregion

        /// <summary>
        /// 获取商家优惠信息列表
        /// </summary>
        /// <param name="userId">商家ID</param>
        /// <returns></returns>
        public tordenia.os.Util.ResResult GetTollInfoList(int userId)
        {
            ResResult res = new ResResult();
            try
            {
                List<TollInfoModel> list = TollInfoDao.GetTollInfoList(userId);
                // A null or empty result leaves res.List at its default, so an empty list and an
                // error are told apart only by ErrCode.
                if (list != null && list.Count > 0)
                {
                    // The models are copied into a new list typed as the ResultData base class
                    // that ResResult.List expects.
                    res.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;

                Logger.GetRoot().Error(String.Format("获取发布优惠信息列表{0}时出现错误。", userId), ex);
            }
            return res;
        }

        /// <summary>
        /// 增加商家优惠信息
        /// </summary>
        /// <param name="tollInfo"> 优惠信息 </param>
        /// <returns></returns>
        public tordenia.os.Util.ResResult AddTollInfo(TollInfoModel tollInfo)
        {
            ResResult res = new ResResult();
            try
            {
                long newID = TollInfoDao.AddTollInfo(tollInfo);
                // AutoID must be set before sendMsgToReceive, because recipient rows and messages
                // are keyed by it.
                tollInfo.AutoID = newID;
                res.Success = (newID > 0 ? true : false);
                // The bool this returns is ignored, so Success reflects only the insert; recipient
                // errors are only logged.
                sendMsgToReceive(tollInfo);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;

                Logger.GetRoot().Error(String.Format("增加发布优惠信息时出现错误。"), ex);
            }
            return res;
        }

        /// <summary>
        /// 删除商家发布优惠信息
        /// </summary>
        /// <param name="nMsgId"> 优惠信息ID </param>
        /// <returns></returns>
        public ResResult DelTollInfo(int nMsgId)
        {
            ResResult res = new ResResult();
            try
            {
                // Success holds the result of this first delete even if a later step throws and
                // sets ErrCode.
                res.Success = TollInfoDao.DelTollInfo(nMsgId);
                //删除接收者列表
                TollInfoRecDao.DelTollInfoRecipients(nMsgId);
                // Messages are found by the TollMsg type plus the notice ID as a string, the same
                // key sendMsgToReceive writes.
                MsgDao.DeleteMsg(CatMsgType.TollMsg, Convert.ToString(nMsgId));
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;

                Logger.GetRoot().Error(String.Format("删除商家发布优惠信息【{0}】时出现错误", nMsgId), ex);
            }
            return res;
        }
      
        /// <summary>
        /// 修改优惠信息
        /// </summary>
        /// <param name="tollInfo"> 优惠信息 </param>
        /// <returns></returns>
        public ResResult ModifyTollInfo(TollInfoModel tollInfo)
        {
            ResResult res = new ResResult();
            try
            {
               // tollInfo.AutoID must already hold the stored notice's ID, since sendMsgToReceive
               // rebuilds recipients for that ID.
               res.Success= TollInfoDao.ModifyTollInfo(tollInfo);
               sendMsgToReceive(tollInfo);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;

                Logger.GetRoot().Error(String.Format("修改发布优惠信息时出现错误。"), ex);
            }
            return res;
        }

        /// <summary>
        /// 将信息发送到接收者
        /// </summary>
        /// <param name="tollInfo"></param>
        /// <returns></returns>
        private bool sendMsgToReceive(TollInfoModel tollInfo)
        {
            // Replaces, not appends: old recipients and messages are deleted first, so repeated
            // calls for one notice never duplicate rows.
            try
            {
                //开启事务
                TollInfoRecDao.BeginTransaction();
                MsgDao.BeginTransaction();
              
                //删除原有的接收人表数据
                TollInfoRecDao.DelTollInfoRecipients(tollInfo.AutoID);
                MsgDao.DeleteMsg(CatMsgType.TollMsg, Convert.ToString(tollInfo.AutoID));  //删除原有的消息推送数据

                //新增接收人表数据和消息数据
                if (tollInfo.ReceiveIds != "0")
                {
                    string[] receiveIds = tollInfo.ReceiveIds.Split(',');
                    foreach (var id in receiveIds)
                    {
                        // A non-numeric or empty entry such as the middle one in "12,,57" throws
                        // FormatException here, and the catch rolls back both DAOs.
                        int userId = Convert.ToInt32(id);
                        TollInfoRecipients rec = new TollInfoRecipients();
                        rec.TollID = tollInfo.AutoID;
                        rec.UserID = userId;
                        TollInfoRecDao.AddTollInfoRecipients(rec); //增加接收人
                        tordenia.os.CATone.Msg.MsgModel msg = tordenia.os.CATone.Msg.MsgModel.GetFrom(tollInfo, userId);
                        MsgDao.AddMsg(msg);                        //添加推送消息
                    }
                }
                else
                {//接收所有用户
                    // An empty user list commits with no recipients at all.
                    List<UserModel> arUser = userDao.GetAppUserList();   
                    foreach (UserModel user in arUser)
                    {
                        int userId = user.UserID;
                        TollInfoRecipients rec = new TollInfoRecipients();
                        rec.TollID = tollInfo.AutoID;
                        rec.UserID = userId;
                        TollInfoRecDao.AddTollInfoRecipients(rec); //增加接收人
                        tordenia.os.CATone.Msg.MsgModel msg = tordenia.os.CATone.Msg.MsgModel.GetFrom(tollInfo, userId);
                        MsgDao.AddMsg(msg);                        //添加推送消息
                    }
                }
                //提交事务
                TollInfoRecDao.CommitTransaction();
                MsgDao.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Both DAOs are rolled back and the exception is swallowed; callers only see
                // false.
                TollInfoRecDao.RollbackTransaction();
                MsgDao.RollbackTransaction();

                Logger.GetRoot().Error(String.Format("提交优惠信息给接收者发生错误。"), ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 创建商家发布优惠信息表
        /// </summary>
        /// <returns></returns>
        public ResResult CreateTollInfo()
        {
            ResResult res = new ResResult();
            try
            {
                // Success is whatever the DAO reports for creating the notice table.
                res.Success = TollInfoDao.CreateTollInfo();
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;

                Logger.GetRoot().Error(String.Format("创建商家发布优惠信息数据库表时出现错误"), ex);
            }
            return res;
        
        }

        /// <summary>
        /// 获取优惠信息
        /// </summary>
        /// <param name="autoId">编号</param>
        /// <param name="userId">用户编号</param>
        /// <returns></returns>
        public tordenia.os.Util.ResResult GetTollInfo(int autoId, int userId)
        {
            ResResult res = new ResResult();

            try
            {
                // A null model throws at the next line and is reported through ErrCode 1.
                TollInfoModel model = TollInfoDao.GetTollInfo(autoId, userId);
      
                //获取接收人列表
                if (model.AllReceive)
                {
                    model.ReceiveIds = "0";
                    model.ReceiveNames = "";
                }
                else
                {
                    List<TollInfoRecipients> recList = TollInfoRecDao.GetTollInfoRecList(autoId);
                    StringBuilder receiveNames = new StringBuilder();
                    StringBuilder receiveIds = new StringBuilder();
                    foreach (var rec in recList)
                    {
                        // A comma goes before every item but the first, so users 12 and 57 give
                        // "12,57" and a single user gives no comma.
                        if (receiveIds.ToString() == "")
                        {
                            receiveIds.Append(rec.UserID);
                        }
                        else
                        {
                            receiveIds.Append("," + rec.UserID);
                        }
                        if (receiveNames.ToString() == "")
                        {
                            receiveNames.Append(rec.UserName);
                        }
                        else
                        {
                            receiveNames.Append("," + rec.UserName);
                        }
                    }

                    model.ReceiveIds = receiveIds.ToString();
                    model.ReceiveNames = receiveNames.ToString();
                }
                // The model is returned in Data2, not in List.
                res.Data2 = model;
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;

                Logger.GetRoot().Error(String.Format("获取优惠信息失败【autoId={0},userId={1}】", autoId, userId), ex);
            }
            return res;
        }
    }
}
