using System;
using System.Runtime.Serialization;
using tordenia.os.Park.Bill;
using tordenia.os.Util;
using tordenia.os.Custom.Syvonex;
using Newtonsoft.Json;
using RestSharp;
using Newtonsoft.Json.Linq;
using System.Web;

namespace tordenia.os.Custom.Syvonex
{
    /// <summary>
    /// Carries an entry or exit record to be modified. GateNo and OperatorCode are left out of the
    /// output when null, while every other member is always written, with null or 0 if unset.
    /// </summary>
    [DataContract]
    public class SyvonexModifyCarInData
    {

        /// <summary>
        /// 提交订单UID
        /// </summary>
        [DataMember(Name = "uid")]
        public String Uid { get; set; }

        /// <summary>
        /// 进出场ID
        /// </summary>
        [DataMember(Name = "arriveID")]
        public String ArriveID { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNo")]
        public String PlateNo { get; set; }

        /// <summary>
        /// 操作类型 1-入场 2-出场
        /// </summary>
        [DataMember(Name = "operateType")]
        public int OperateType { get; set; }

        /// <summary>
        /// 车辆类型 1-小型 2-紧凑 3-中型 4-大型
        /// </summary>
        [DataMember(Name = "carType")]
        public int CarType { get; set; }

        /// <summary>
        /// 车场编码
        /// </summary>
        [DataMember(Name = "parkingCode")]
        public String ParkingCode { get; set; }

        /// <summary>
        /// 闸口编号
        /// </summary>
        [DataMember(Name = "gateNo", IsRequired = false, EmitDefaultValue = false)]
        public String GateNo { get; set; }

        /// <summary>
        /// 入口编号
        /// </summary>
        [DataMember(Name = "entryNum")]
        public String EntryNum { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        [DataMember(Name = "operatorCode", IsRequired = false, EmitDefaultValue = false)]
        public String OperatorCode { get; set; }

        /// <summary>
        /// 总泊位数
        /// </summary>
        [DataMember(Name = "totalBerthNum")]
        public int TotalBerthNum { get; set; }
        /// <summary>
        /// 已开泊位数
        /// </summary>
        [DataMember(Name = "openBerthNum")]
        public int OpenBerthNum { get; set; }

        /// <summary>
        /// 空闲泊位数
        /// </summary>
        [DataMember(Name = "freeBerthNum")]
        public int FreeBerthNum { get; set; }

        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember(Name = "arriveTime")]
        public String ArriveTime { get; set; }

        /// <summary>
        /// 停车场类型 1-路内 2-路外
        /// </summary>
        [DataMember(Name = "parkingType")]
        public int ParkingType { get; set; }

        /// <summary>
        /// 0-未知 1-蓝色 2-黄色 3-绿色 4-白色 5-黑色
        /// </summary>
        [DataMember(Name = "plateColor")]
        public int PlateColor { get; set; }

        /// <summary>
        /// 上传时间
        /// </summary>
        [DataMember(Name = "uploadTime")]
        public String UploadTime { get; set; }

        /// <summary>
        /// Unlike SyvonexPayRecordData, nothing is filled in here. The caller must set ParkingCode,
        /// UploadTime and all other fields, or they go out as null or 0.
        /// </summary>
        public SyvonexModifyCarInData()
        { }
    }
}
