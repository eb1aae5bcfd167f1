/*
 * Queues gate exit records and saves them one at a time on a background thread, as the entry
 * processor does, but with per-instance state. Each instance owns its queue, lock and start flag,
 * and starts its own loop on its first AddData. The loop retries a record with doubling backoff
 * until SaveAcssOutData returns ErrCode 0. The lookup and the insert share one try, so a failure
 * in either gives ErrCode 1. When a mobile is present, a template message follows a successful
 * insert, and its failures are only logged.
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
    public class AcssOutDataUploadProcessor
    {
        /// <summary>
        /// Retry waits run 2000, 4000, 8000, 16000 and 32000 ms, then stay at 60000.
        /// </summary>
        private const int FAILED_INTERVAL_INCREASE = 2;
        private const int MAX_FAILED_INTERVAL = 60000;

        private tordenia.os.CATone.User.UserDao _userDao;

        private AcssInOutDao _acssInOutDao;

        /// <summary>
        /// These are instance fields, unlike the entry processor's static ones, so two instances
        /// run two independent queues and threads.
        /// </summary>
        private object _lockAcssOutDataSaveQueue = new object();

        private Queue<OutInfo> _acssOutDataSaveQueue = new Queue<OutInfo>();

        private bool _isFinishedSaveAcssOutData = true;

        /// <summary>
        /// Used in log lines as the backlog. The record being saved has already been dequeued and
        /// is not counted.
        /// </summary>
        public int Count
        {
            get { return _acssOutDataSaveQueue.Count; }
        }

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
        /// Only enqueues. The flag is cleared once and never restored, so later calls just add to
        /// the queue that the running loop drains.
        /// </summary>
        public void AddData(OutInfo inInfo)
        {
            lock (_lockAcssOutDataSaveQueue)
            {
                _acssOutDataSaveQueue.Enqueue(inInfo);

                if (_isFinishedSaveAcssOutData)
                {
                    _isFinishedSaveAcssOutData = false;
                    // Background, so the endless loop does not keep the process alive.
                    new Thread(new ThreadStart(SaveAcssOutDataLoop)) { IsBackground = true }.Start();
                }
            }
        }

        private void SaveAcssOutDataLoop()
        {
            // Reset to 2000 after each saved record; repeated failures of one record keep doubling
            // it.
            int failedInterval = 2000;
            while (true)
            {
                // Count and Dequeue here run under the same lock that AddData holds while enqueueing.
                bool isEmpty;
                OutInfo outInfo = null;
                lock (_lockAcssOutDataSaveQueue)
                {
                    isEmpty = _acssOutDataSaveQueue.Count == 0;
                    if (!isEmpty)
                    {
                        outInfo = _acssOutDataSaveQueue.Dequeue();
                    }
                }

                if (isEmpty)
                {
                    // An empty queue is polled every 10 ms.
                    Thread.Sleep(10);
                    continue;
                }

                // A queued null is discarded with a warning rather than retried.
                if (outInfo == null)
                {
                    Logger.GetRoot().Warn(string.Format("从队列中取出的门禁出场记录为空[剩余数={0}]", _acssOutDataSaveQueue != null ? _acssOutDataSaveQueue.Count : 0));
                    continue;
                }

                // A failing record blocks the queue, and later records wait until it saves.
                while (true)
                {
                    try
                    {
                        ResResult resResult = SaveAcssOutData(outInfo);

                        if (resResult != null && resResult.ErrCode == 0)
                        {
                            failedInterval = 2000;
                            break;
                        }

                        Logger.GetRoot().Error(string.Format("无法保存门禁出场记录【AreaID={0},CardNo={1},Date={2}】，下次重试时间为{3}。",
                                    outInfo.AreaId, outInfo.CardNo, DateUtil.Format(outInfo.OutDate), DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))));
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("保存门禁出场记录【AreaID={0},CardNo={1},Date={2}】时出现错误，下次重试时间为{3}。",
                                    outInfo.AreaId, outInfo.CardNo, DateUtil.Format(outInfo.OutDate), DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))), ex);
                    }

                    Thread.Sleep(failedInterval);

                    // Doubled only after sleeping, so the logged next-retry time is the interval
                    // just waited.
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
        /// Returns ErrCode 0 once the insert succeeds, whatever happens in the message step, and
        /// ErrCode 1 if the lookup or the insert throws.
        /// </summary>
        private tordenia.os.Util.ResResult SaveAcssOutData(OutInfo outInfo)
        {
            ResResult resResult = new ResResult();

            int inId = 0;
            int userId = 0;

            Logger.GetRoot().Info(string.Format("正在保存门禁出场记录【AreaID={0},CardNo={1},Date={2},总数={3},剩余数={4}】",
                outInfo.AreaId, outInfo.CardNo, DateUtil.Format(outInfo.OutDate),
                AcssOutDataUploadManager.RecordTotal, Count));

            try
            {
                // userId stays 0 when the mobile is blank or matches no user. If several users
                // match, the first is taken.
                if (!string.IsNullOrWhiteSpace(outInfo.Mobile))
                {
                    List<tordenia.os.CATone.User.UserModel> modelList = UserDao.GetUserList(new tordenia.os.CATone.User.UserConditionModel
                    {
                        Mobile = outInfo.Mobile
                    });

                    tordenia.os.CATone.User.UserModel userModel = modelList.FirstOrDefault();

                    if (userModel != null)
                    {
                        userId = userModel.UserID;
                    }
                }

                AcssInOutModel model = new AcssInOutModel();
                model.AreaID = outInfo.AreaId;
                model.CardInId = outInfo.CardInId;
                model.CardNo = outInfo.CardNo;
                model.IODate = outInfo.OutDate;
                // IOFlag 0 marks an exit and 1 an entry.
                model.IOFlag = 0;
                model.UserID = userId;
                model.UserName = outInfo.Username;
                model.Mobile = outInfo.Mobile;
                model.GateName = outInfo.Gatename;

                // The returned value is forwarded to the template message as its last argument.
                inId = AcssInOutDao.Add(model);
            }
            catch (Exception ex)
            {
                resResult.ErrCode = 1;
                resResult.ErrMsg = "无法保存门禁出场记录";

                Logger.GetRoot().Error(string.Format("保存门禁出场记录【AreaID={0},CardNo={1},Date={2}】时出现错误", outInfo.AreaId, outInfo.CardNo, DateUtil.Format(outInfo.OutDate)), ex);
            }
            

            // Without a mobile no message is sent, and the insert outcome is returned as it
            // stands.
            if (string.IsNullOrWhiteSpace(outInfo.Mobile))
            {
                return resResult;
            }
            // Messaging runs only after a successful insert and cannot turn the result into a
            // failure, so a messaging error does not make the loop insert the record again.
            if (resResult.ErrCode == 0)
            {
                //发送公众号或生活号消息
                try
                {
                    AreaParamsModel areaParamsModel = WSProxyFactory.GetAreaParams(0);
                    tordenia.os.WSProxy.CatClientWebService.CatClientWebServiceSoapClient client = new WSProxy.CatClientWebService.CatClientWebServiceSoapClient();
                    tordenia.os.WSProxy.CatClientWebService.ResResult tordeniaResResult = client.SendAcssOutTemplateMsg(
                        areaParamsModel.AppKey, 
                        areaParamsModel.AppSecret, 
                        outInfo.AreaId, userId,
                        outInfo.Username,
                        outInfo.CardInId,
                        outInfo.OutDate,
                        outInfo.Mobile,
                        outInfo.Gatename, inId
                        );

                    if (tordeniaResResult != null && tordeniaResResult.ErrCode != 0)
                    {
                        Logger.GetRoot().Warn(string.Format("门禁【{0}】用户手机号【{1}】发送公众号或生活号消息时出现错误：{2}。", outInfo.AreaId, outInfo.Mobile, tordeniaResResult.ErrMsg));
                    }
                    else
                    {
                        // On success the web service's ErrMsg is copied into the result.
                        resResult.ErrMsg = tordeniaResResult.ErrMsg;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn(string.Format("门禁【{0}】用户【{1}】发送公众号或生活号消息时出现错误。", outInfo.AreaId, outInfo.Username), ex);
                }
            }
            return resResult;
        }
    }
}
