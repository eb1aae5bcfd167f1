using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace tordenia.CATone.WSModel
{
    [Serializable]
    [DataContract(Name = "SmsObserveModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Sms")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public class SmsObserveModel : ResultData
    {
        /// <summary>
        /// 区域id
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }

        /// <summary>
        /// 自定义ID
        /// </summary>
        [DataMember]
        public long AutoID { get; set; }

        /// <summary>
        /// IP地址
        /// </summary>
        [DataMember]
        public string IPAddress { get; set; }

        /// <summary>
        /// 忽略检查
        /// </summary>
        [DataMember]
        public bool IgnoreCheck { get; set; }

        /// <summary>
        /// 短信手机号
        /// </summary>
        [DataMember]
        public string Mobile { get; set; }

        /// <summary>
        /// 会话sesssion
        /// </summary>
        [DataMember]
        public string SessionID { get; set; }

        /// <summary>
        /// 短信内容
        /// </summary>
        [DataMember]
        public string SmsContent { get; set; }

        /// <summary>
        /// 短信发送时间
        /// </summary>
        [DataMember]
        public DateTime SmsTime { get; set; }

        /// <summary>
        /// 短信时间范围，结束时间
        /// </summary>
        [DataMember]
        public DateTime? SmsTimeEnd { get; set; }

        /// <summary>
        /// 短信时间范围，开始时间
        /// </summary>
        [DataMember]
        public DateTime? SmsTimeStart { get; set; }

        /// <summary>
        /// 短信类型
        /// </summary>
        [DataMember]
        public int SmsType { get; set; }
    }
}
