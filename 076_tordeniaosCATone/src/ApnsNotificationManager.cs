/*
 * Runs a background loop that fetches new Apple push messages, sends each one, marks it sent, and
 * then waits a configurable interval before the next pass. GetManager hands out one lazily created
 * instance. Start launches the loop unless it is already running, and Stop aborts the thread and
 * clears the running flag. Errors in a pass are logged, and the loop continues after the usual
 * wait.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using System.Threading;
using tordenia.os.CATone.Msg;
using tordenia.os.Common;

namespace tordenia.os.CATone
{
    public class ApnsNotificationManager
    {
        private Thread _thread = null;

        private bool _isRunning = false;

        /// <summary>
        /// Reads apns.interval as seconds and returns milliseconds, so "3" gives 3000. Any value
        /// that fails to parse falls back to 5000. It is evaluated before every sleep.
        /// </summary>
        protected int PushInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("apns.interval")) * 1000;
                }
                catch (Exception ex)
                {
                    return 5000;
                }
            }
        }

        public static ApnsNotificationManager GetManager()
        {
            if (_wxAccessTokenManager == null)
            {
                _wxAccessTokenManager = new ApnsNotificationManager();
            }

            return _wxAccessTokenManager;
        }


        public void Start()
        {
            // A second Start while the loop is running does nothing.
            if (_isRunning)
                return;

            _isRunning = true;

            _thread = new Thread(Manage);
            _thread.IsBackground = true;
            _thread.Start();

            Logger.GetRoot().Info("苹果推送通知服务管理器已启动。");
        }

        public void Stop()
        {
            // Abort errors are swallowed. _isRunning is cleared afterwards so a later Start can
            // launch a new thread.
            if (_thread != null && _thread.ThreadState != System.Threading.ThreadState.Aborted)
                try
                {
                    _thread.Abort();
                }
                catch (Exception ex)
                { }

            Logger.GetRoot().Info("苹果推送通知服务管理器停止了。");

            _isRunning = false;
        }



        /// <summary>
        /// Private, so instances come only from GetManager.
        /// </summary>
        private ApnsNotificationManager()
        { }

        private void Manage()
        {
            while (_isRunning)
            {
                try
                {
                    MsgService msgService = ObjectFactory.GetService<MsgService>();//获取苹果消息
                    ResResult resResult = msgService.GetNewAppleMsgList();
                    // A null or empty list skips sending, and the loop just waits.
                    if (resResult.List != null && resResult.List.Count > 0)//苹果消息
                    {
                        ApnsNotificationService apnsService = new ApnsNotificationService();

                        try
                        {
                            // If a send or a status update throws, the rest of this batch is not
                            // attempted in this pass.
                            foreach (AppleMsgModel appleMsg in resResult.List)
                            {
                                apnsService.SendMessage(appleMsg.DeviceSN, appleMsg.Body, appleMsg.Url);   //推送消息
                                msgService.UpdateAppleMsgStatus(appleMsg.MsgID, CatMsgStatus.APPLE_MSG_STATE_SENT);//更改消息状态为已发送
                            }
                        }
                        finally
                        {
                            // Close runs even when a send throws, before the exception reaches
                            // the catch.
                            apnsService.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("推送消息时出现错误", ex);
                }
                // Also reached after errors, so a failed pass is followed by the normal wait.
                Thread.Sleep(PushInterval);
            }
        }



        private static ApnsNotificationManager _wxAccessTokenManager = null;
    }
}
