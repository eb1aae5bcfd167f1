/*
 * Holds one indicator's state and renders it as a "thing.event.property.post" JSON message. Each
 * of the four properties is sent as a value/time pair, and all of them share one millisecond
 * timestamp.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace tordenia.os.Custom.SelvaVex
{
    public class IndicatorModel
    {
        public int IndicatorColor { get; set; }

        public List<string> ParkingNos { get; set; }

        public string NewChangeDate { get; set; }

        public string OldChangeDate { get; set; }
        /// <summary>
        /// Starting with an empty list makes ParkingNos serialize as [] instead of null.
        /// </summary>
        public IndicatorModel()
        {
            ParkingNos = new List<string>();
        }

        public string ToAlink(string reqId)
        {
            // Doubled braces are literal braces in string.Format. ParkingNos is inserted as a JSON
            // array and the two dates as quoted strings, so IndicatorColor 2 with ["A1"] gives
            // "value":2 and "value":["A1"].
            string pack =
                string.Format("{{\"id\":\"{0}\",\"version\":\"1.0.0\",\"params\":{{\"IndicatorColor\":{{\"value\":{1},\"time\":{5}}}," +
                "\"ParkingNos\":{{\"value\":{2},\"time\":{5}}}," +
                "\"NewChangeDate\":{{\"value\":\"{3}\",\"time\":{5}}}," +
                "\"OldChangeDate\":{{\"value\":\"{4}\",\"time\":{5}}}}}," +
                "\"method\":\"thing.event.property.post\"}}",
                reqId, IndicatorColor, JsonConvert.SerializeObject(ParkingNos), NewChangeDate, OldChangeDate, tordenia.os.Util.DateUtil.CreateTimestampMs());
            return pack;
        }
    }
}
