/*
 * Models the UMS parking vehicle-entry request: UmsParkingInRequest places a
 * UmsParkingInRequestData under the data key, alongside the inherited post-request fields. Several
 * data properties use different names on the wire: RefNo becomes syncId, InTime becomes startTime
 * and ParkCode becomes parkId. The data class's argument constructor turns the entry DateTime into
 * a string through UmsParkingTradeUtil.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json;
using log4net;

using tordenia.Util;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 入场
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingInRequest : UmsParkingPostRequest
    {
        private UmsParkingInRequestData data;
        
        [DataMember(Name = "data")]
        public UmsParkingInRequestData Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// Calls the base constructor explicitly. Data stays null until assigned and is written as
        /// null if left unset.
        /// </summary>
        public UmsParkingInRequest() : base() { }
    }

    [Serializable]
    [DataContract]
    public class UmsParkingInRequestData
    {
        private string refNo;

        private string plateNumber;

        private string inTime;

        private string parkCode;

        private string parkName;

        /// <summary>
        /// 同步编号（获取停车场状态时传入，入场时自动生成）
        /// </summary>
        [DataMember(Name = "syncId")]
        public string RefNo
        {
            get { return refNo; }
            set { refNo = value; }
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNumber")]
        public string PlateNumber
        {
            get { return plateNumber; }
            set { plateNumber = value; }
        }

        /// <summary>
        /// 入场时间（UTC时间）
        /// </summary>
        [DataMember(Name = "startTime")]
        public string InTime
        {
            get { return inTime; }
            set { inTime = value; }
        }

        /// <summary>
        /// 车场编码
        /// </summary>
        [DataMember(Name = "parkId")]
        public string ParkCode
        {
            get { return parkCode; }
            set { parkCode = value; }
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(Name = "parkName")]
        public string ParkName
        {
            get { return parkName; }
            set { parkName = value; }
        }

        public UmsParkingInRequestData() { }

        /// <summary>
        /// The plate arrives as carNo and is stored in PlateNumber. The parameters come in the
        /// order parkCode, parkName, refNo, carNo, inTime, which differs from the property order,
        /// so positional calls must follow this signature.
        /// </summary>
        public UmsParkingInRequestData(string parkCode, string parkName, string refNo, string carNo, DateTime inTime)
        {
            this.RefNo = refNo;
            this.PlateNumber = carNo;
            this.ParkCode = parkCode;
            this.ParkName = parkName;
            // The DateTime conversion, including any time-zone handling, is done by
            // UmsParkingTradeUtil.ToUtcString, and its result is stored as returned.
            this.InTime = UmsParkingTradeUtil.ToUtcString(inTime);
        }
    }
}
