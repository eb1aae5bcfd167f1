/*
 * Sends Apple push notifications through a NotificationService built once in the constructor from
 * configuration: the debug flag, a .p12 certificate file resolved against the application base
 * directory, and its password. SendMessage only queues a notification. The outcome arrives later
 * through the service's events, whose static handlers write to the shared log. Close closes and
 * then disposes the service.
 */
using JdSoft.Apple.Apns.Notifications;
using System;
using System.IO;

namespace tordenia.os.Util
{
    /// <summary>
    /// 用于苹果推送的服务窗口类
    /// </summary>
    public class ApnsNotificationService
    {
        /// <summary>
        /// Created in the constructor and used by SendMessage and Close.
        /// </summary>
        private NotificationService _service = null;
        /// <summary>
        /// 构造，创建推送服务客户端
        /// </summary>
        public ApnsNotificationService()
        {
            bool isDebug = Config.IsDebug;
            // The certificate path may be relative. It is joined to the base directory below, so
            // it does not depend on the working directory; an absolute configured path is returned
            // unchanged by Path.Combine.
            string p12File = Config.Get("apns.p12.file");
            string p12FilePwd = Config.Get("apns.p12.password");

            string absolute_p12 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, p12File);
            _service = new NotificationService(isDebug, absolute_p12, p12FilePwd, 1);
            _service.SendRetries = 5; //5 retries before generating notificationfailed event
            _service.ReconnectDelay = 5000; //5 seconds

            _service.Error += new NotificationService.OnError(service_Error);
            _service.NotificationTooLong += new NotificationService.OnNotificationTooLong(service_NotificationTooLong);

            _service.BadDeviceToken += new NotificationService.OnBadDeviceToken(service_BadDeviceToken);
            _service.NotificationFailed += new NotificationService.OnNotificationFailed(service_NotificationFailed);
            _service.NotificationSuccess += new NotificationService.OnNotificationSuccess(service_NotificationSuccess);
            _service.Connecting += new NotificationService.OnConnecting(service_Connecting);
            _service.Connected += new NotificationService.OnConnected(service_Connected);
            _service.Disconnected += new NotificationService.OnDisconnected(service_Disconnected);
        }

        /// <summary>
        /// 向指定用户发送指定消息，并含有一个自定义属性为url
        /// </summary>
        /// <param name="deviceToken">用户苹果设备令牌</param>
        /// <param name="body">消息</param>
        /// <param name="url"></param>
        public bool SendMessage(string deviceToken, string body, string url)
        {
            try
            {
                Notification msg = new Notification(deviceToken);
                msg.Payload.Alert.Body = body;
                msg.Payload.Sound = "default";
                // Every notification sent here plays the default sound and sets the badge to 1.
                msg.Payload.Badge = 1;
                //添加自定义属性，请与开发商协商规则
                msg.Payload.AddCustom("url", url);

                // True means the notification was accepted into the send queue, not that it was
                // delivered; delivery success or failure is logged later by the event handlers.
                if (_service.QueueNotification(msg))
                {
                    Logger.GetRoot().Info("Notification Queued!");
                    return true;
                }
                else
                {
                    Logger.GetRoot().Info("Notification Failed to be Queued!");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception while building or queuing the notification is logged at Info level
                // and turned into false.
                Logger.GetRoot().Info(ex);
                return false;
            }
        }

        /// <summary>
        /// 关闭推送服务
        /// </summary>
        public void Close()
        {
            Logger.GetRoot().Debug("Cleaning Up...");
            _service.Close();
            _service.Dispose();
            Logger.GetRoot().Debug("关闭苹果推送通知服务");
        }

        #region 推送服务相关事件处理
        /// <summary>
        /// The handlers below are static and only write to the log; none of them retries or changes
        /// the service.
        /// </summary>
        static void service_BadDeviceToken(object sender, BadDeviceTokenException ex)
        {
            Logger.GetRoot().Error(string.Format("Bad Device Token: {0}", ex.Message));

        }

        static void service_Disconnected(object sender)
        {
            Logger.GetRoot().Info("Disconnected...");
        }

        static void service_Connected(object sender)
        {
            Logger.GetRoot().Info("Connected...");
        }

        static void service_Connecting(object sender)
        {
            Logger.GetRoot().Info("Connecting...");
        }

        static void service_NotificationTooLong(object sender, NotificationLengthException ex)
        {

            Logger.GetRoot().Error(string.Format("Notification Too Long: {0}", ex.Notification.ToString()));
        }

        static void service_NotificationSuccess(object sender, Notification notification)
        {
            Logger.GetRoot().Debug(string.Format("Notification Success: {0}", notification.ToString()));
        }

        static void service_NotificationFailed(object sender, Notification notification)
        {
            Logger.GetRoot().Error(string.Format("Notification Failed: {0}", notification.ToString()));
        }

        static void service_Error(object sender, Exception ex)
        {
            Logger.GetRoot().Error(string.Format("Error: {0}", ex.Message));

        }
        #endregion
    }
}
