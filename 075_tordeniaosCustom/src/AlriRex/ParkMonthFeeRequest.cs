using System;
using System.Text;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.AlriRex
{
    /// <summary>
    /// 查询月停车费请求报文
    /// </summary>
    [DataContract]
    public class ParkMonthFeeRequest
    {
        /// <summary>
        /// 报文请求流水标识
        /// </summary>
        [DataMember(Name = "UID")]
        public string Uid { get; set; }
        /// <summary>
        /// 车场名称
        /// </summary>
        [DataMember(Name = "parkName")]
        public string ParkName { get; set; }
        /// <summary>
        /// 车场类型
        /// </summary>
        [DataMember(Name = "parkType")]
        public string ParkType { get; set; }
        /// <summary>
        /// 区域唯一代码
        /// </summary>
        [DataMember(Name = "areaCode")]
        public string AreaCode { get; set; }
        /// <summary>
        /// 车辆类型
        /// </summary>
        [DataMember(Name = "type")]
        public string Type { get; set; }
        /// <summary>
        /// 车辆信息
        /// </summary>
        [DataMember(Name = "comment")]
        public string Comment { get; set; }
        /// <summary>
        /// 月租费
        /// </summary>
        [DataMember(Name = "charge")]
        public string Charge { get; set; }
        /// <summary>
        /// 停车周期/月
        /// </summary>
        [DataMember(Name = "cycle")]
        public string Cycle { get; set; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        [DataMember(Name = "updateTime")]
        public string UpdateTime { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember(Name = "createTime")]
        public string CreateTime { get; set; }
        /// <summary>
        /// 签名验证
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign { get; set; }
        /// <summary>
        /// The constructor fills the fields that are the same for every request: the park name, the
        /// park type and the signature. The caller sets the rest after construction.
        /// </summary>
        public ParkMonthFeeRequest()
        {
            // The name is URL-encoded as GB2312 bytes, not UTF-8, so the receiving side has to
            // decode it with GB2312 to get the name back.
            this.ParkName = HttpHelper.UrlEncode(AlriRexConfig.ParkName, Encoding.GetEncoding("GB2312"));
            this.ParkType = "1";
            // The signature is taken once, at construction, from AlriRexUtil.GetSign(). Fields
            // changed afterwards do not feed into it.
            this.Sign = AlriRexUtil.GetSign();
        }
    }
}
