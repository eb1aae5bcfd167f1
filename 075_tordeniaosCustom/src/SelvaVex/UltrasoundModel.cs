/*
 * Holds one ultrasonic parking-space reading and turns it into an Alink property-post message. A
 * second class only holds product metadata fields and has no behavior of its own.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.SelvaVex
{
    public class UltrasoundModel
    {
        private string parkingNo;
        private int parkingState;
        private string parkingOutDate;
        private string parkingInDate;
        private string parkingChangeDate;

        /// <summary>
        /// 超声波 iot 2024年7月16日 15:24:47 类增加
        /// </summary>
        public string ParkingNo
        {
            get { return parkingNo; }
            set { parkingNo = value; }
        }
        public int ParkingState
        {
            get { return parkingState; }
            set { parkingState = value; }
        }
        public string ParkingOutDate
        {
            get { return parkingOutDate; }
            set { parkingOutDate = value; }
        }
        public string ParkingInDate
        {
            get { return parkingInDate; }
            set { parkingInDate = value; }
        }
        public string ParkingChangeDate
        {
            get { return parkingChangeDate; }
            set { parkingChangeDate = value; }
        }

        /// <summary>
        /// The JSON is built with string.Format, where doubled braces emit literal braces; reqId
        /// becomes the message id, and all five properties share one millisecond timestamp taken at
        /// call time.
        /// </summary>
        public string ToAlink(string reqId)
        {
            // ParkingState is written unquoted as a number, while the other values are quoted
            // strings. String values are inserted verbatim without escaping, so they must not
            // contain quotes or backslashes, and a null value becomes an empty string.
            string json = string.Format(@"{{""id"":""{0}"",""version"":""1.0.0"",""params"":{{""ParkingNo"":{{""value"":""{1}"",""time"":{6}}},""ParkingState"":{{""value"":{2},""time"":{6}}},""ParkingOutDate"":{{""value"":""{3}"",""time"":{6}}},""ParkingInDate"":{{""value"":""{4}"",""time"":{6}}},""ParkingChangeDate"":{{""value"":""{5}"",""time"":{6}}}}},""method"":""thing.event.property.post""}}"
                , reqId, ParkingNo, ParkingState, ParkingOutDate, ParkingInDate, ParkingChangeDate, DateUtil.CreateTimestampMs());
            return json;
        }
    }

    /// <summary>
    /// Only fields and properties; nothing here reads or writes it.
    /// </summary>
    public class ProductModel
    {
        private long gmtCreate;
        private string productName;
        private int nodeType;
        private int dataFormat;
        private string authType;
        private string productKey;
        private int deviceCount;

        /// <summary>
        /// 超声波 iot 2024年7月16日 15:24:47 类增加
        /// </summary>
        public long GmtCreate
        {
            get { return gmtCreate; }
            set { gmtCreate = value; }
        }
        public string ProductName
        {
            get { return productName; }
            set { productName = value; }
        }
        public int NodeType
        {
            get { return nodeType; }
            set { nodeType = value; }
        }
        public int DataFormat
        {
            get { return dataFormat; }
            set { dataFormat = value; }
        }
        public string AuthType
        {
            get { return authType; }
            set { authType = value; }
        }
        public string ProductKey
        {
            get { return productKey; }
            set { productKey = value; }
        }
        public int DeviceCount
        {
            get { return deviceCount; }
            set { deviceCount = value; }
        }
    }
}
