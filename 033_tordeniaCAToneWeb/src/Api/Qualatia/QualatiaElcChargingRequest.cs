/*
 * Holds one charging-order push as a data-contract object whose DataMember names set the wire key
 * of each property, so a DataContract serializer reads and writes it through the properties rather
 * than the private fields. Each property passes straight through to its backing field with no
 * checks or conversions, so whatever the payload carries is kept as it arrives.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.CATone.Web.Api.Qualatia
{
    /// <summary>
    /// 充电订单推送
    /// </summary>
    [Serializable]
    [DataContract]
    public class QualatiaElcChargingRequest
    {
        #region 属性信息

        private string _parkId;
        /// <summary>
        /// The Name value, not the C# property name, is the key matched on the wire; renaming the
        /// property keeps the contract, while editing Name changes it.
        /// </summary>
        [DataMember(Name = "parkId")]
        public string ParkId
        {
            get { return _parkId; }
            set { _parkId = value; }
        }

        private string _orderNo;
        [DataMember(Name = "orderNo")]
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; }
        }

        private string _plateNo;
        [DataMember(Name = "plateNo")]
        public string PlateNo
        {
            get { return _plateNo; }
            set { _plateNo = value; }
        }

        /// <summary>
        /// Start and end times stay strings and are never parsed here, so any format the sender
        /// uses is accepted and callers must parse them themselves.
        /// </summary>
        private string _startTime;
        [DataMember(Name = "startTime")]
        public string StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        private string _endTime;
        [DataMember(Name = "endTime")]
        public string EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// Value types such as this long stay zero when the key is absent, which cannot be told
        /// apart from a zero that was actually sent.
        /// </summary>
        private long _charingTime;
        [DataMember(Name = "charingTime")]
        public long CharingTime
        {
            get { return _charingTime; }
            set { _charingTime = value; }
        }

        private string _stationId;
        [DataMember(Name = "stationId")]
        public string StationId
        {
            get { return _stationId; }
            set { _stationId = value; }
        }

        private string _stationNo;
        [DataMember(Name = "stationNo")]
        public string StationNo
        {
            get { return _stationNo; }
            set { _stationNo = value; }
        }

        private string _stationName;
        [DataMember(Name = "stationName")]
        public string StationName
        {
            get { return _stationName; }
            set { _stationName = value; }
        }

        private float _power;
        [DataMember(Name = "power")]
        public float Power
        {
            get { return _power; }
            set { _power = value; }
        }

        private float _elecMoney;
        [DataMember(Name = "elecMoney")]
        public float ElecMoney
        {
            get { return _elecMoney; }
            set { _elecMoney = value; }
        }

        private float _serviceMoney;
        [DataMember(Name = "serviceMoney")]
        public float ServiceMoney
        {
            get { return _serviceMoney; }
            set { _serviceMoney = value; }
        }

        private string _parkOverTime;
        [DataMember(Name = "parkOverTime")]
        public string ParkOverTime
        {
            get { return _parkOverTime; }
            set { _parkOverTime = value; }
        }

        /// <summary>
        /// When carNums is missing the array stays null rather than empty, so readers should check
        /// for null before looping over it.
        /// </summary>
        private string[] _carNums;
        [DataMember(Name = "carNums")]
        public string[] CarNums
        {
            get { return _carNums; }
            set { _carNums = value; }
        }

        private int _orEndTodGunoutTime;
        [DataMember(Name = "orEndTodGunoutTime")]
        public int OrEndTodGunoutTime
        {
            get { return _orEndTodGunoutTime; }
            set { _orEndTodGunoutTime = value; }
        }

        #endregion
    }
}
