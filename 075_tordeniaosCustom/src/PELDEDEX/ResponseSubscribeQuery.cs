/*
 * Defines data-contract message types: a subscribe-query response that carries a
 * DataSubscribeDetail, a heartbeat response with a client status, and records for accounts,
 * single-plate permissions and plate-range permissions. Each DataMember Name fixes the serialized
 * key whatever the property is called. IsRequired marks members a data-contract deserializer
 * insists on finding. EmitDefaultValue true means nulls and zeros are still written out. Two of
 * the record types fill in every member in their constructors, with timestamps in SELSAREXConfig's
 * date format taken when the object is created.
 */
using System;
using System.Runtime.Serialization;
using log4net;
using Newtonsoft.Json;
using tordenia.os.Util;
namespace tordenia.os.Custom.PELDEDEX
{
    /// <summary>
    /// Adds only the required subDetail member to what ResponseBase already carries.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ResponseSubscribeQuery : ResponseBase
    {
        /// <summary>
        /// Stays null until it is set. Because EmitDefaultValue is true, an unset detail is
        /// serialized as an explicit null rather than left out.
        /// </summary>
        private DataSubscribeDetail subDetail;

        [DataMember(Name = "subDetail", IsRequired = true, EmitDefaultValue = true)]
        public DataSubscribeDetail SubDetail
        {
            get { return subDetail; }
            set { subDetail = value; }
        }
    }

    [Serializable]
    [DataContract]
    public class ResponseHeartBeat : ResponseBase
    {
        /// <summary>
        /// Not required on input, so a heartbeat response without clientStatus still deserializes,
        /// leaving this field null.
        /// </summary>
        private string clientStatus;

        [DataMember(Name = "clientStatus", IsRequired = false, EmitDefaultValue = true)]
        public string ClientStatus
        {
            get { return clientStatus; }
            set { clientStatus = value; }
        }
    }
    [Serializable]
    [DataContract]
    public class DataAccountInfo
    {
        /// <summary>
        /// These defaults apply only when the object is built by calling the constructor.
        /// DataContractSerializer does not run constructors, so objects it deserializes keep only
        /// what the input supplies. A new account therefore serializes as id "0", empty strings,
        /// state 0, and the current time as its update time.
        /// </summary>
        public DataAccountInfo()
        {
            accountId = "0";
            accountName = "";
            accountPerms = "";
            remark = "";
            state = 0;
            updateTime = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
        }
        /// <summary>
        /// 账户ID
        /// </summary>
        [DataMember(Name = "accountId", IsRequired = true, EmitDefaultValue = true)]
        public string accountId { get; set; }
        /// <summary>
        /// 账户名
        /// </summary>
        [DataMember(Name = "accountName", IsRequired = true, EmitDefaultValue = true)]
        public string accountName { get; set; }
        /// <summary>
        /// 账户权限
        /// </summary>
        [DataMember(Name = "accountPerms", IsRequired = true, EmitDefaultValue = true)]
        public string accountPerms { get; set; }
        /// <summary>
        /// 数据最近更新时间
        /// </summary>
        [DataMember(Name = "updateTime", IsRequired = true, EmitDefaultValue = true)]
        public string updateTime { get; set; }
        /// <summary>
        /// 账户状态(0:删除 1:正常 2:冻结)
        /// </summary>
        [DataMember(Name = "state", IsRequired = true, EmitDefaultValue = true)]
        public int state { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "remark", IsRequired = false, EmitDefaultValue = true)]
        public string remark { get; set; }
    }

    [Serializable]
    [DataContract]
    public class DataTenantVehiclePlate
    {
        public DataTenantVehiclePlate()
        {
           // The start time, end time and operator time are each set to the current moment by
           // separate calls. The permission window is therefore essentially zero length until the
           // caller sets real bounds.
           endTime= SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
           operatorAccount="";
           operatorId = "0";
           operatorTime = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
           // Colour 0 is blue in the property's own list.
           plateColor = 0;
           plateNumber = "";
           plateType = 0;
           // recordId and userRecordId default to the string "0", so a fresh record always
           // serializes a value for these required keys.
           recordId = "0";
           remark  = "";
           startTime = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
           // State defaults to 1, unlike DataAccountInfo, whose state starts at 0.
           state = 1;
           userRecordId = "0";
        }
        /// <summary>
        /// 车牌权限ID，由订阅推送编号
        /// </summary>
        [DataMember(Name = "recordId", IsRequired = true, EmitDefaultValue = true)]
        public string recordId { get; set; }
        /// <summary>
        /// 租户ID（数据层用于批量区分，业务层无使用）
        /// </summary>
        [DataMember(Name = "userRecordId", IsRequired = true, EmitDefaultValue = true)]
        public string userRecordId {get;set;}
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNumber", IsRequired = true, EmitDefaultValue = true)]
        public string plateNumber {get;set;}
        /// <summary>
        /// 车牌颜色
        /// 0：蓝 1：黑 3：白 4:黄 5：绿
        /// </summary>
         [DataMember(Name = "plateColor", IsRequired = false, EmitDefaultValue = true)]
        public int plateColor {get;set;}
        /// <summary>
        /// 车牌类型
        /// 1-临时车（固定天数）2-临时车（不记时）3-固定车（包期）4-固定车（充值）
        /// 5-固定车（免费） 9-固定车（VIP）11-黑名单车（黑名单）12-访客车（预约）13-地址车（地址）
        /// </summary>
         [DataMember(Name = "plateType", IsRequired = true, EmitDefaultValue = true)]
        public int plateType{get; set;}
        /// <summary>
        /// 权限开始时间
        /// </summary>
         [DataMember(Name = "startTime", IsRequired = true, EmitDefaultValue = true)]
        public string startTime {get;set;}
        /// <summary>
        /// 权限结束时间
        /// </summary>
         [DataMember(Name = "endTime", IsRequired = true, EmitDefaultValue = true)]
        public string endTime {get;set;}
        /// <summary>
        /// 操作时间
        /// </summary>
         [DataMember(Name = "operatorTime", IsRequired = true, EmitDefaultValue = true)]
        public string operatorTime { get; set; }
        /// <summary>
        /// 操作ID
        /// </summary>
         [DataMember(Name = "operatorId", IsRequired = true, EmitDefaultValue = true)]
        public string operatorId { get; set; }
        /// <summary>
        /// 操作账户
        /// </summary>
         [DataMember(Name = "operatorAccount", IsRequired = true, EmitDefaultValue = true)]
        public string operatorAccount { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
         [DataMember(Name = "state", IsRequired = true, EmitDefaultValue = true)]
        public int state { get; set; }
        /// <summary>
        /// 备注
        /// 用于区分黑白名单原因。0：白名单，1：黑名单
        /// </summary>
         [DataMember(Name = "remark", IsRequired = false, EmitDefaultValue = true)]
        public string remark { get; set; }
    }
    /// <summary>
    /// Describes a permission that covers a range of plates through lotNumber instead of one plate
    /// number. Its members mirror DataTenantVehiclePlate's except for lotNumber and lotType.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DataTenantVehicleLot
    {
        /// <summary>
        /// Unlike the plate and account types, this constructor sets nothing. Strings stay null and
        /// state stays 0 until assigned, and because EmitDefaultValue is true those nulls and zeros
        /// are still written when serialized.
        /// </summary>
        public DataTenantVehicleLot()
        { }
        /// <summary>
        /// 批量权限ID，由订阅推送编号
        /// </summary>
        [DataMember(Name = "recordId", IsRequired = true, EmitDefaultValue = true)]
        public string recordId { get; set; }
        /// <summary>
        /// 租户ID（数据层用于批量区分，业务层无使用）
        /// </summary>
        [DataMember(Name = "userRecordId", IsRequired = true, EmitDefaultValue = true)]
        public string userRecordId { get; set; }
        /// <summary>
        /// 车牌范围
        /// </summary>
        [DataMember(Name = "lotNumber", IsRequired = true, EmitDefaultValue = true)]
        public string lotNumber { get; set; }
        /// <summary>
        /// 车牌颜色=检验码
        /// </summary>
        [DataMember(Name = "lotType", IsRequired = false, EmitDefaultValue = true)]
        public string lotType { get; set; }
        /// <summary>
        /// 权限开始时间
        /// </summary>
        [DataMember(Name = "startTime", IsRequired = true, EmitDefaultValue = true)]
        public string startTime { get; set; }
        /// <summary>
        /// 权限结束时间
        /// </summary>
        [DataMember(Name = "endTime", IsRequired = true, EmitDefaultValue = true)]
        public string endTime { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        [DataMember(Name = "operatorTime", IsRequired = true, EmitDefaultValue = true)]
        public string operatorTime { get; set; }
        /// <summary>
        /// 操作ID
        /// </summary>
        [DataMember(Name = "operatorId", IsRequired = true, EmitDefaultValue = true)]
        public string operatorId { get; set; }
        /// <summary>
        /// 操作账户
        /// </summary>
        [DataMember(Name = "operatorAccount", IsRequired = true, EmitDefaultValue = true)]
        public string operatorAccount { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        [DataMember(Name = "state", IsRequired = true, EmitDefaultValue = true)]
        public int state { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "remark", IsRequired = false, EmitDefaultValue = true)]
        public string remark { get; set; }
    }
}
