/*
 * Carries one SMS record for data-contract serialization: area, IP address, session, mobile
 * number, type, draft text and time. It also holds an optional checking window and a flag to skip
 * the check. Only members marked DataMember are serialized, and SmsTimeStart and SmsTimeEnd are
 * nullable so an unset bound stays null.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Sms
{
    /// <summary>
    /// 短信观察模型
    /// </summary>
    [DataContract]
    public class SmsObserveModel : ResultData
    {
        /// <summary>
        /// ID
        /// </summary>
        [DataMember]
        public long AutoID { get; set; }

        /// <summary>
        /// 地区编号
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }

        /// <summary>
        /// IP地址
        /// </summary>
        [DataMember]
        public string IPAddress { get; set; }

        /// <summary>
        /// 会话SessionID(使服务端能区分请求短信的来源，由手机端随机生成）
        /// </summary>
        [DataMember]
        public string SessionID { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        [DataMember]
        public string Mobile { get; set; }

        /// <summary>
        /// 短信类型0:生成加密和解密短信，1：添加品牌短信
        /// </summary>
        [DataMember]
        public int SmsType { get; set; }

        /// <summary>
        /// 短信草稿
        /// </summary>
        [DataMember]
        public string SmsContent { get; set; }

        /// <summary>
        /// 短信时间
        /// </summary>
        [DataMember]
        public DateTime SmsTime { get; set; }

        /// <summary>
        /// 检查开始时间
        /// </summary>
        [DataMember]
        public DateTime? SmsTimeStart { get; set; }

        /// <summary>
        /// 检查结束时间
        /// </summary>
        [DataMember]
        public DateTime? SmsTimeEnd { get; set; }

        /// <summary>
        /// 忽略检查
        /// </summary>
        [DataMember]
        public bool IgnoreCheck { get; set; }

        /// <summary>
        /// Empty constructor so callers can create an instance and set its properties afterwards.
        /// </summary>
        public SmsObserveModel()
        {
        }
    }

    /// <summary>
    /// 历史短信模型
    /// </summary>
    [DataContract]
    public class SmsObserveHistory : SmsObserveModel
    {
        /// <summary>
        /// SmsObserveHistory adds no members and inherits every serialized one. It repeats
        /// DataContract because that attribute is not inherited by derived types.
        /// </summary>
        public SmsObserveHistory()
        {
        }
    }
}
