/*
 * Describes the parking exit message as the entry message plus an exit time. UmsParkingOutRequest
 * adds nothing to UmsParkingInRequest. UmsParkingOutRequestData passes park, reference, car and
 * entry time to the entry data constructor, then stores the exit time, converted with
 * UmsParkingTradeUtil.ToUtcString, under the endTime key.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 出场请求
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingOutRequest : UmsParkingInRequest
    {
        public UmsParkingOutRequest()
        {
        }
    }

    /// <summary>
    /// 出场请求数据中的具体数据
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingOutRequestData : UmsParkingInRequestData
    {
        /// <summary>
        /// 出场时间
        /// </summary>
        private string outTime;

        public UmsParkingOutRequestData()
        {
        }

        public UmsParkingOutRequestData(string parkCode,string parkName,string refNo, string carNo,DateTime inTime,DateTime outTime) 
            :base(parkCode,parkName,refNo,carNo,inTime)
        {
            this.OutTime = UmsParkingTradeUtil.ToUtcString(outTime);
        }

        /// <summary>
        /// 出场时间
        /// </summary>
        [DataMember(Name = "endTime")]
        public string OutTime
        {
            get { return this.outTime; }
            set { this.outTime = value; }
        }
    }
}
