/*
 * Vehicle-entry request contract. The request nests its payload under "data", beside whatever
 * members UmsParkingPostRequest supplies. Several payload properties are serialized under names
 * that differ from the property names: RefNo goes out as syncId, InTime as startTime and ParkCode
 * as parkId. The convenience constructor fills the payload and formats the entry time.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /**
     * 卡箱入场
     */
    [Serializable]
    [DataContract]
    public class UmsParkingInRequest : UmsParkingPostRequest
    {
        /// <summary>
        /// Null until it is assigned, and the request carries no entry details without it.
        /// </summary>
        [DataMember(Name = "data")]
        public UmsParkingInRequestData Data {
            get;
            set;
        }
    }

    [Serializable]
    [DataContract]
    public class UmsParkingInRequestData
    {
        /// <summary>
        /// 停车端入场流水号
        /// </summary>
        [DataMember(Name = "syncId")]
        public string RefNo {
            get;
            set;
        }

        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember(Name = "plateNumber")]
        public string PlateNumber {
            get;
            set;
        }

        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember(Name = "startTime")]
        public string InTime {
            get;
            set;
        }

        /// <summary>
        /// 停车场的唯一标识
        /// </summary>
        [DataMember(Name = "parkId")]
        public string ParkCode { 
            get; 
            set;
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(Name = "parkName")]
        public string ParkName {
            get;
            set;
        }

        /// <summary>
        /// Leaves every field null so a serializer can fill them.
        /// </summary>
        public UmsParkingInRequestData() 
        {
        
        }

        /**
         * 
         * @param parkCode 停车场的唯一标识
         * @param parkName 停车场名称
         * @param refNo 入场流水号
         * @param carNo 车牌号
         * @param inTime 入场时间
         */
        public UmsParkingInRequestData(string parkCode, string parkName, string refNo, string carNo, DateTime inTime)
        {
            // The parameter order (parkCode, parkName, refNo, carNo) differs from the order of the
            // properties. carNo ends up in PlateNumber, which is serialized as plateNumber.
            RefNo = refNo;
            PlateNumber = carNo;
            ParkCode = parkCode;
            ParkName = parkName;
            // The DateTime becomes a string through UmsParkingTradeUtil.ToUtcString, so the format
            // on the wire is whatever that helper produces.
            InTime = UmsParkingTradeUtil.ToUtcString(inTime);
        }

    }

}
