/*
 * Holds a parking-space state with its space number and plate, and renders them as a JSON
 * event-post message.
 */
namespace tordenia.os.Custom.SelvaVex
{
    public class ParkingStateEventModel
    {
        private int m_ParkingState;
        private string m_ParkingNo;
        private string m_PlateNo;

        public int ParkingState
        {
            get { return m_ParkingState; }
            set { m_ParkingState = value; }
        }

        public string ParkingNo
        {
            get { return m_ParkingNo; }
            set { m_ParkingNo = value; }
        }

        public string PlateNo
        {
            get { return m_PlateNo; }
            set { m_PlateNo = value; }
        }

        public string ToEventAlink(string reqId, string eventName, bool hasPlateNo = true)
        {
            var eqStr = "{{\"id\":\"{0}\",\"version\":\"1.0\",\"params\":{{\"value\":{{\"ParkingNo\":\"{1}\",\"PlateNo\":\"{2}\",\"ParkingState\":{3}}},\"time\":{5}}},\"method\":\"thing.event.{4}.post\"}}";
            // The message with PlateNo is always formatted first; when hasPlateNo is false it is
            // replaced, so the timestamp is read twice.
            var str = string.Format(eqStr, reqId, ParkingNo, PlateNo, ParkingState, eventName,
                tordenia.os.Util.DateUtil.CreateTimestampMs());
            if (!hasPlateNo)
            {
                // Same layout without PlateNo, so the indexes shift: ParkingState becomes 2,
                // eventName 3 and the timestamp 4, e.g. ParkingNo "A1" with state 1 gives value
                // {"ParkingNo":"A1","ParkingState":1}.
                eqStr = "{{\"id\":\"{0}\",\"version\":\"1.0\",\"params\":{{\"value\":{{\"ParkingNo\":\"{1}\",\"ParkingState\":{2}}},\"time\":{4}}},\"method\":\"thing.event.{3}.post\"}}";
                str = string.Format(eqStr, reqId, ParkingNo, ParkingState, eventName,
                    tordenia.os.Util.DateUtil.CreateTimestampMs());
            }

            return str;
        }
    }
}
