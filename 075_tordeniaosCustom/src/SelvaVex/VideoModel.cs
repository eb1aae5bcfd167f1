/*
 * Holds parking-area states and writes them as a thing.event.property.post message whose
 * ParkingArea value is the JSON array of areas, stamped with a millisecond timestamp.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace tordenia.os.Custom.SelvaVex
{
    public class VideoModel
    {
        private List<ParkingAreaModel> _parkingAreas;

        public List<ParkingAreaModel> ParkingAreas { get => _parkingAreas; set => _parkingAreas = value; }

        public VideoModel()
        {
            ParkingAreas = new List<ParkingAreaModel>();
        }

        public string ToAlink(string reqId)
        {
            // Doubled braces are literal braces in string.Format; only the area list goes through
            // JsonConvert.
            string result = string.Format(@"{{""id"":""{0}"",""version"":""1.0.0"",""params"":{{""ParkingArea"":{{""value"":{1},""time"":{2}}}}},""method"":""thing.event.property.post""}}",
                reqId,
                JsonConvert.SerializeObject(this.ParkingAreas),
                DateUtil.CreateTimestampMs());

            return result;
        }
    }
}
