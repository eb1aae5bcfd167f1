/*
 * Queues gate entry records and saves them one at a time on a background thread. AddData enqueues
 * under a static lock and, on its first call only, starts SaveAcssInDataLoop. The start flag is
 * never set back, so one loop serves every instance for the life of the process. The loop retries
 * each record until SaveAcssInData reports ErrCode 0, which happens once the user lookup and the
 * database insert both succeed. A template message is then sent after a successful insert, but a
 * failed message never triggers a retry.
 */
using tordenia.os.Park.Area;
using tordenia.os.Util;
using log4net;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace tordenia.os.CATone.AcssInOut
{
    public class AcssInDataUploadProcessor
    {
        /// <summary>
        /// Backoff doubles after each failed attempt and is capped at 60000 ms, giving waits of
        /// 2000, 4000, 8000, 16000, 32000, and then 60000 for every later retry.
        /// </summary>
        private const int FAILED_INTERVAL_INCREASE = 2;
        private const int MAX_FAILED_INTERVAL = 60000;

        private tordenia.os.CATone.User.UserDao _userDao;

        private AcssInOutDao _acssInOutDao;

        /// <summary>
        /// The queue, lock and start flag are static, so all instances of this class share one
        /// queue and one save thread.
        /// </summary>
        private static object _lockAcssInDataSaveQueue = new object();

        private static Queue<InInfo> _acssInDataSaveQueue = new Queue<InInfo>();

        private static bool _isFinishedSaveAcssInData = true;

        /// <summary>
        /// Log lines report this as the number of records still waiting. It excludes the record
        /// being saved, because that record is dequeued before saving starts.
        /// </summary>
        public int Count
        {
            get { return _acssInDataSaveQueue.Count; }
        }

        /// <summary>
        /// Created on first use. In this file only the save thread reaches this getter and the
        /// AcssInOutDao one.
        /// </summary>
        private tordenia.os.CATone.User.UserDao UserDao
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

        private AcssInOutDao AcssInOutDao
        {
            get
            {
                if (_acssInOutDao == null)
                {
                    _acssInOutDao = ObjectFactory.GetDao<AcssInOutDao>();
                }
                return _acssInOutDao;
            }
        }

        /// <summary>
        /// Returns at once; the background loop persists the record later, in the order it was
        /// queued.
        /// </summary>
        public void AddData(InInfo inInfo)
        {
            lock (_lockAcssInDataSaveQueue)
            {
                _acssInDataSaveQueue.Enqueue(inInfo);

                if (_isFinishedSaveAcssInData)
                {
                    _isFinishedSaveAcssInData = false;
                    // IsBackground lets the process exit while this endless loop is still running.
                    new Thread(new ThreadStart(SaveAcssInDataLoop)){ IsBackground = true}.Start();
                }
            }
        }

        private void SaveAcssInDataLoop()
        {
            // Kept across records but reset to 2000 after each success, so every record starts its
            // retries at 2 seconds.
            int failedInterval = 2000;
            while (true)
            {
                // Count and Dequeue here run under the same lock that AddData holds while enqueueing.
                InInfo inInfo = null;
                bool hasData;
                lock (_lockAcssInDataSaveQueue)
                {
                    hasData = _acssInDataSaveQueue.Count > 0;
                    if (hasData)
                    {
                        inInfo = _acssInDataSaveQueue.Dequeue();
                    }
                }

                if (!hasData)
                {
                    // An empty queue is polled every 10 ms rather than waited on.
                    Thread.Sleep(10);
                    continue;
                }

                // A null record passed to AddData is dropped here after a warning.
                if (inInfo == null)
                {
                    Logger.GetRoot().Warn(string.Format("从队列中取出的门禁入场记录为空[剩余数={0}]", _acssInDataSaveQueue != null ? _acssInDataSaveQueue.Count : 0));
                    continue;
                }

                // The same record is retried until it saves, so any records queued after it wait
                // behind it for as long as that takes.
                while (true)
                {
                    try
                    {
                        ResResult resResult = SaveAcssInData(inInfo);

                        // A null result, any nonzero ErrCode or an exception caught below all
                        // count as a failed attempt.
                        if (resResult != null && resResult.ErrCode == 0)
                        {
                            failedInterval = 2000;
                            break;
                        }

                        Logger.GetRoot().Error(string.Format("无法保存门禁入场记录【AreaID={0},CardNo={1},Date={2}】，下次重试时间为{3}。",
                                    inInfo.AreaId, inInfo.CardNo, DateUtil.Format(inInfo.InDate), DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))));
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("保存门禁入场记录【AreaID={0},CardNo={1},Date={2}】时出现错误，下次重试时间为{3}。",
                                    inInfo.AreaId, inInfo.CardNo, DateUtil.Format(inInfo.InDate), DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))), ex);
                    }

                    Thread.Sleep(failedInterval);

                    // Doubled only after sleeping, so the next-retry time in the log matches the
                    // interval actually waited.
                    failedInterval = failedInterval * FAILED_INTERVAL_INCREASE;

                    if (failedInterval > MAX_FAILED_INTERVAL)
                    {
                        failedInterval = MAX_FAILED_INTERVAL;
                    }
                }

                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Returns ErrCode 1 when the user lookup or the insert fails and 0 otherwise; the message
        /// step never changes ErrCode.
        /// </summary>
        private tordenia.os.Util.ResResult SaveAcssInData(InInfo inInfo)
        {
            ResResult resResult = new ResResult();

            int inId = 0;
            int userId = 0;

            Logger.GetRoot().Info(string.Format("正在保存门禁入场记录【AreaID={0},CardNo={1},Date={2},总数={3},剩余数={4}】",
                inInfo.AreaId, inInfo.CardNo, DateUtil.Format(inInfo.InDate),
                 AcssInDataUploadManager.RecordTotal, Count));
            try
            {
                // With a blank mobile the lookup is skipped and userId stays 0. If several users
                // share the mobile, the first one returned is used.
                if (!string.IsNullOrWhiteSpace(inInfo.Mobile))
                {
                    List<tordenia.os.CATone.User.UserModel> modelList = UserDao.GetUserList(new tordenia.os.CATone.User.UserConditionModel
                    {
                        Mobile = inInfo.Mobile
                    });

                    tordenia.os.CATone.User.UserModel userModel = modelList.FirstOrDefault();

                    if (userModel != null)
                    {
                        userId = userModel.UserID;
                    }
                }
            }
            catch (Exception ex)
            {
                // A lookup failure returns before inserting, so the loop retries the whole record,
                // lookup included.
                resResult.ErrCode = 1;
                resResult.ErrMsg = "获取手机号所属用户时出现错误";

                Logger.GetRoot().Error(string.Format("获取手机号【{0}】所属用户时出现错误", inInfo.Mobile), ex);
                return resResult;
            }

            try
            {
                AcssInOutModel model = new AcssInOutModel();
                model.AreaID = inInfo.AreaId;
                model.CardInId = inInfo.CardInId;
                model.CardNo = inInfo.CardNo;
                model.IODate = inInfo.InDate;
                // IOFlag 1 marks an entry; the exit processor writes 0.
                model.IOFlag = 1;
                model.UserID = userId;
                model.UserName = inInfo.UserName;
                model.Mobile = inInfo.Mobile;
                model.GateName = inInfo.GateName;


                // The value returned by Add is passed as the last argument of the template
                // message.
                inId = AcssInOutDao.Add(model);
            }
            catch (Exception ex)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "无法保存门禁入场记录";

                Logger.GetRoot().Error(string.Format("保存门禁入场记录【AreaID={0},CardNo={1},Date={2}】时出现错误", inInfo.AreaId, inInfo.CardNo, DateUtil.Format(inInfo.InDate)), ex);
            }


            // Records without a mobile end here, whether or not the insert succeeded.
            if (string.IsNullOrWhiteSpace(inInfo.Mobile))
            {
                return resResult;
            }

            // The message goes out only after a successful insert. Its failure is logged as a
            // warning and leaves ErrCode at 0, so a messaging error does not make the loop insert
            // the record again.
            if (resResult.ErrCode == 0)
            {
                //发送公众号或生活号消息
                try
                {
                    
                    AreaParamsModel areaParamsModel = WSProxyFactory.GetAreaParams(0);
                    tordenia.os.WSProxy.CatClientWebService.CatClientWebServiceSoapClient client = new WSProxy.CatClientWebService.CatClientWebServiceSoapClient();
                    tordenia.os.WSProxy.CatClientWebService.ResResult tordeniaResResult = client.SendAcssInTemplateMsg(areaParamsModel.AppKey, areaParamsModel.AppSecret,
                    inInfo.AreaId, userId,
                    inInfo.UserName,
                    inInfo.CardInId,
                    inInfo.InDate,
                    inInfo.Mobile,
                    inInfo.GateName, inId
                    );

                    if (tordeniaResResult != null && tordeniaResResult.ErrCode != 0)
                    {
                        Logger.GetRoot().Warn(string.Format("门禁【{0}】用户手机号【{1}】发送公众号或生活号消息时出现错误：{2}。", inInfo.AreaId, inInfo.Mobile, tordeniaResResult.ErrMsg));
                    }
                    else
                    {
                        // On success ErrMsg takes the web service's message; the loop does not
                        // read it.
                        resResult.ErrMsg = tordeniaResResult.ErrMsg;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn(string.Format("门禁【{0}】用户【{1}】发送公众号或生活号消息时出现错误。", inInfo.AreaId, inInfo.UserId), ex);
                }
            }
            return resResult;
        }
    }
}
