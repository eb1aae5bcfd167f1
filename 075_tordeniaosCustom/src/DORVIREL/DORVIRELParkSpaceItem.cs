/*
 * Reports one car park's occupancy snapshot as plain properties: vehicles present, reserved spaces
 * and a timestamp. There is no list wrapper and no check between the numbers.
 */
namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELParkSpaceItem
    {
        /// <summary>
        /// 停车场ID
        /// </summary>
        private string _parkId;

        /// <summary>
        /// 在场车辆数
        /// </summary>
        private int _inSpace;

        /// <summary>
        /// 预约车位数
        /// </summary>
        private int _bookingSpace;

        /// <summary>
        /// 时间摽
        /// </summary>
        private long _timestamp;

        public string parkId
        {
            get { return _parkId; }
            set { _parkId = value; }
        }

        /// <summary>
        /// No check ties this to bookingSpace or any capacity; both ints default to 0 and accept
        /// negatives.
        /// </summary>
        public int inSpace
        {
            get { return _inSpace; }
            set { _inSpace = value; }
        }

        public int bookingSpace
        {
            get { return _bookingSpace; }
            set { _bookingSpace = value; }
        }

        public long timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
    }
}
