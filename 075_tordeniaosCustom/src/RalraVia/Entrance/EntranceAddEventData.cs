/*
 * Data contract for an access-control event, with each public field mapped to the JSON name given
 * in its DataMember. deviceId, triggerTime and eventCode are required and always emitted. Every
 * other member is omitted when it holds its type's default.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.ServiceModel;

namespace tordenia.os.Custom.RalraVia.Entrance
{
    /// <summary>
    /// The nullable channel, certifiedType and similarity are dropped only when null, so a value of
    /// 0 is still sent. certifiedTypeCode is a plain int, so a code of 0 is dropped just like an
    /// unset value. triggerTime is a string, so its format is whatever the caller supplies.
    /// eventCode is required, and a value of 0 is still written.
    /// </summary>
    [Serializable, DataContract]
    public class EntranceAddEventData
    {

        /// <summary>
        /// 门禁标志
        /// </summary>	
        [DataMember(Name = "deviceId", IsRequired = true, EmitDefaultValue = true)]
        public String deviceId;

        /// <summary>
        /// 通道号
        /// </summary>	
        [DataMember(Name = "channel", IsRequired = false, EmitDefaultValue = false)]
        public int? channel;

        /// <summary>
        /// 认证方式
        /// </summary>	
        [DataMember(Name = "certifiedType", IsRequired = false, EmitDefaultValue = false)]
        public int? certifiedType;

        /// <summary>
        /// 证件号码
        /// </summary>	
        [DataMember(Name = "certifiedNo", IsRequired = false, EmitDefaultValue = false)]
        public String certifiedNo;

        /// <summary>
        /// 姓名
        /// </summary>	
        [DataMember(Name = "name", IsRequired = false, EmitDefaultValue = false)]
        public String name;

        /// <summary>
        /// 电话号码
        /// </summary>	
        [DataMember(Name = "phone", IsRequired = false, EmitDefaultValue = false)]
        public String phone;

        /// <summary>
        /// 事件时间
        /// </summary>	
        [DataMember(Name = "triggerTime", IsRequired = true, EmitDefaultValue = true)]
        public String triggerTime;

        /// <summary>
        /// 事件编码
        /// </summary>	
        [DataMember(Name = "eventCode", IsRequired = true, EmitDefaultValue = true)]
        public int eventCode;

        /// <summary>
        /// 证件类型编码
        /// </summary>	
        [DataMember(Name = "certifiedTypeCode", IsRequired = false, EmitDefaultValue = false)]
        public int certifiedTypeCode;

        /// <summary>
        /// 卡号
        /// </summary>	
        [DataMember(Name = "cardId", IsRequired = false, EmitDefaultValue = false)]
        public String cardId;

        /// <summary>
        /// 来访类型
        /// </summary>	
        [DataMember(Name = "visit", IsRequired = false, EmitDefaultValue = false)]
        public String visit;

        /// <summary>
        /// 房屋编号
        /// </summary>	
        [DataMember(Name = "houseCode", IsRequired = false, EmitDefaultValue = false)]
        public String houseCode;

        /// <summary>
        /// 相似度
        /// </summary>	
        [DataMember(Name = "similarity", IsRequired = false, EmitDefaultValue = false)]
        public int? similarity;

        /// <summary>
        /// 备注
        /// </summary>	
        [DataMember(Name = "note", IsRequired = false, EmitDefaultValue = false)]
        public String note;

        /// <summary>
        /// 事件图片
        /// </summary>	
        [DataMember(Name = "eventPic", IsRequired = false, EmitDefaultValue = false)]
        public String eventPic;
    }
}
