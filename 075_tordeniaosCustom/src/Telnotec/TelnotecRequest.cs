/*
 * Fills this Telnotec pass record from either a parking entry model or a parking leave model. Both
 * overloads set the park code from the system.parkID setting and set Source to 1. They differ in
 * InOrOut, which is 0 for entry and 1 for exit, and in where the entry time comes from.
 */
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Util;
using tordenia.os.Pub.Sync.HstParkLeave;
using Newtonsoft.Json;

namespace tordenia.os.Custom.Telnotec
{
    public class TelnotecRequest
    {
        private string _carNum;
        [JsonProperty(PropertyName = "carNum")]
        public string CarNum
        {
            get { return _carNum; }
            set { _carNum = value; }
        }
        private string _inTime;
        [JsonProperty(PropertyName = "inTime")]
        public string InTime
        {
            get { return _inTime; }
            set { _inTime = value; }
        }
        private string _passTime;
        [JsonProperty(PropertyName = "passTime")]
        public string PassTime
        {
            get { return _passTime; }
            set { _passTime = value; }
        }
        private string _parkingCode;
        [JsonProperty(PropertyName = "parkingCode")]
        public string ParkingCode
        {
            get { return _parkingCode; }
            set { _parkingCode = value; }
        }
        private int _inOrOut;
        [JsonProperty(PropertyName = "inOrOut")]
        public int InOrOut
        {
            get { return _inOrOut; }
            set { _inOrOut = value; }
        }
        private int _source;
        [JsonProperty(PropertyName = "source")]
        public int Source
        {
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// The model must not be null. Entry time and pass time are both ActTime, parsed from long
        /// text and reformatted by DateUtil, so for an entry they are always equal.
        /// </summary>
        public void From(HstParkEnterModel model)
        {
            this.CarNum = model.CarNumber;
            this.InTime = DateUtil.Format(DateUtil.FromLongText(model.ActTime));
            this.PassTime = DateUtil.Format(DateUtil.FromLongText(model.ActTime));
            this.ParkingCode = Config.Get("system.parkID");
            this.InOrOut = 0;
            this.Source = 1;
        }

        public void From(HstParkLeaveModel model)
        {
            this.CarNum = model.CarNumber;
            // The arrival time is copied as stored. Only PassTime is parsed and reformatted by
            // DateUtil.
            this.InTime = model.HZarriveTime;
            this.PassTime = DateUtil.Format(DateUtil.FromLongText(model.ActTime));
            this.ParkingCode = Config.Get("system.parkID");
            this.InOrOut = 1;
            this.Source = 1;
        }

    }
}
