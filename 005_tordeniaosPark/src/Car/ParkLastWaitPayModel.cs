using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// 计费最后机关
    /// </summary>
    [DataContract]
    public class ParkLastWaitPayModel
    {
        /// <summary>
        /// 取值入场内码
        /// </summary>
        private Int64 _cardInId;

        /// <summary>
        /// 取值入场车牌
        /// </summary>
        private String _licensePlate;

        /// <summary>
        /// 取值计算时间
        /// </summary>
        private Nullable<DateTime> _calcTime;

        /// <summary>
        /// 取值计算内码
        /// </summary>
        private Int64 _calcId;

        /// <summary>
        /// 取值计算设备
        /// </summary>
        private Int32 _deviceId;

        /// <summary>
        /// 取值控制器编号
        /// </summary>
        private String _controllerNo;
        /// <summary>
        /// 取值入场内码
        /// </summary>
        [DataMember]
        public Int64 CardInId
        {
            // This entry ID ties the last fee calculation to one vehicle entry. A default of 0
            // means it was never assigned.
            get { return _cardInId; }
            set { _cardInId = value; }
        }

        /// <summary>
        /// 取值入场车牌
        /// </summary>
        [DataMember]
        public String LicensePlate
        {
            get { return _licensePlate; }
            set { _licensePlate = value; }
        }

        /// <summary>
        /// 取值计算时间
        /// </summary>
        [DataMember]
        public Nullable<DateTime> CalcTime
        {
            get { return _calcTime; }
            set { _calcTime = value; }
        }

        /// <summary>
        /// 取值计算内码
        /// </summary>
        [DataMember]
        public Int64 CalcId
        {
            get { return _calcId; }
            set { _calcId = value; }
        }

        /// <summary>
        /// 取值计算设备
        /// </summary>
        [DataMember]
        public Int32 DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        /// <summary>
        /// 取值控制器编号
        /// </summary>
        [DataMember]
        public String ControllerNo
        {
            get { return _controllerNo; }
            set { _controllerNo = value; }
        }
    }
}
