// Stand-in for the APNs notification library (not served): Apple's push service can't be reached from
// here, so every queued notification is reported through NotificationFailed; nothing is delivered.
using System;
using System.Collections.Generic;
using System.Text;

namespace JdSoft.Apple.Apns.Notifications
{
    public class NotificationAlert
    {
        public string Body { get; set; }
    }

    public class NotificationPayload
    {
        private readonly Dictionary<string, object[]> _custom = new Dictionary<string, object[]>();

        public NotificationAlert Alert { get; set; } = new NotificationAlert();
        public string Sound { get; set; }
        public int? Badge { get; set; }

        public void AddCustom(string key, params object[] values)
        {
            _custom[key] = values;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("{\"aps\":{\"alert\":\"").Append(Alert.Body).Append("\"");
            if (Sound != null) sb.Append(",\"sound\":\"").Append(Sound).Append("\"");
            if (Badge.HasValue) sb.Append(",\"badge\":").Append(Badge.Value);
            sb.Append("}");
            foreach (var item in _custom) sb.Append(",\"").Append(item.Key).Append("\":\"").Append(string.Join(",", item.Value)).Append("\"");
            return sb.Append("}").ToString();
        }
    }

    public class Notification
    {
        public Notification(string deviceToken)
        {
            DeviceToken = deviceToken;
        }

        public string DeviceToken { get; private set; }
        public NotificationPayload Payload { get; } = new NotificationPayload();

        public override string ToString()
        {
            return DeviceToken + " " + Payload;
        }
    }

    public class BadDeviceTokenException : Exception
    {
        public BadDeviceTokenException(string deviceToken) : base(deviceToken) { }
    }

    public class NotificationLengthException : Exception
    {
        public NotificationLengthException(Notification notification) : base("notification too long") { Notification = notification; }
        public Notification Notification { get; private set; }
    }

    public class NotificationService : IDisposable
    {
        public delegate void OnError(object sender, Exception ex);
        public delegate void OnNotificationTooLong(object sender, NotificationLengthException ex);
        public delegate void OnBadDeviceToken(object sender, BadDeviceTokenException ex);
        public delegate void OnNotificationFailed(object sender, Notification failed);
        public delegate void OnNotificationSuccess(object sender, Notification notification);
        public delegate void OnConnecting(object sender);
        public delegate void OnConnected(object sender);
        public delegate void OnDisconnected(object sender);

        public event OnError Error;
        public event OnNotificationTooLong NotificationTooLong;
        public event OnBadDeviceToken BadDeviceToken;
        public event OnNotificationFailed NotificationFailed;
        public event OnNotificationSuccess NotificationSuccess;
        public event OnConnecting Connecting;
        public event OnConnected Connected;
        public event OnDisconnected Disconnected;

        /// <summary>
        /// The sandbox flag, certificate file, password and connection count are all ignored here;
        /// the library loads the certificate and opens its connections to Apple's gateway from
        /// these.
        /// </summary>
        public NotificationService(bool sandbox, string p12File, string p12FilePassword, int connections)
        {
        }

        public int SendRetries { get; set; }
        public int ReconnectDelay { get; set; }

        public bool QueueNotification(Notification notification)
        {
            // Reports failure at once, on the caller's thread and before returning, and no other
            // event ever fires; the library queues the notification and reports its outcome later
            // from its connection threads.
            if (NotificationFailed != null) NotificationFailed(this, notification);
            return true;
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }
}
