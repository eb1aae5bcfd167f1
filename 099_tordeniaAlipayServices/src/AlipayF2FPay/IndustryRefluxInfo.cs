/*
 * Holds the details of one parking-fee scene as plain mutable objects. IndustryRefluxInfo carries
 * a scene code, a channel and a SceneData. SceneData holds the licence plate, start and end time,
 * parking duration and lot id, all as strings that the caller fills in.
 */
namespace tordenia.AlipayServices.AlipayF2FPay
{
    public class IndustryRefluxInfo
    {
        /// <summary>
        /// scene_code and channel start with the parking values, so callers only need to set
        /// scene_data. scene_data stays null until it is assigned.
        /// </summary>
        public IndustryRefluxInfo()
        {
            scene_code = "parking_fee_order";
            channel = "common_park_provider";
        }
        private string _scene_code;
        public string scene_code
        {
            get { return _scene_code; }
            set { _scene_code = value; }
        }
        private string _channel;
        public string channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        private SceneData _scene_data;
        public SceneData scene_data
        {
            get { return _scene_data; }
            set { _scene_data = value; }
        }
    }

    /// <summary>
    /// Every field here is an unparsed string with no format or range checks. Times, duration and
    /// lot id must already be in the form the receiver expects.
    /// </summary>
    public class SceneData
    {
        private string _license_plate;
        public string license_plate
        {
            get { return _license_plate; }
            set { _license_plate = value; }
        }

        private string _start_time;
        public string start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }

        private string _end_time;
        public string end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }

        private string _parking_time;
        public string parking_time
        {
            get { return _parking_time; }
            set { _parking_time = value; }
        }

        private string _parking_lot_id;
        public string parking_lot_id
        {
            get { return _parking_lot_id; }
            set { _parking_lot_id = value; }
        }

    }
}
