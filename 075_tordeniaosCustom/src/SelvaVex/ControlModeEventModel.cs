/*
 * Holds a control-mode integer and renders it as a JSON event-post message string.
 */
namespace tordenia.os.Custom.SelvaVex
{
    public class ControlModeEventModel
    {
        private int m_ControlMode;

        public int ControlMode
        {
            get { return m_ControlMode; }
            set { m_ControlMode = value; }
        }

        public string ToEventAlink(string reqId, string eventName)
        {
            // Doubled braces emit literal braces; argument 3 is the millisecond timestamp, so
            // eventName "mode" yields method "thing.event.mode.post".
            var str = string.Format("{{\"id\":\"{0}\",\"version\":\"1.0\",\"params\":{{\"value\":{{\"ControlMode\":{1}}},\"time\":{3}}},\"method\":\"thing.event.{2}.post\"}}",reqId, ControlMode,
                eventName,tordenia.os.Util.DateUtil.CreateTimestampMs());
            return str;
        }
    }
}
