/*
 * Builds the body of a monthly-rent vehicle request whose string members serialize under the wire
 * names in their DataMember attributes. The constructor fills the signature, park name and area
 * code from shared configuration; owner, vehicle, state and time fields are left null for the
 * caller to set.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Custom.AlriRex
{
    /// <summary>
    /// No member disables default-value emission, so unset fields are serialized as null rather
    /// than left out.
    /// </summary>
    [DataContract]
    public class ParkMonthCarRequest
    {
        #region 属性
        /// <summary>
        /// 用户id（先用用户名代替，用户名必须唯一，关键字段）
        /// </summary>
        [DataMember(Name = "UID")]
        public string Uid { get; set; }

        /// <summary>
        /// 月租类型（1：月租车标识符）
        /// </summary>
        [DataMember(Name = "parkType")]
        public string ParkType { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        /// <summary>
        /// 电话号码
        /// </summary>
        [DataMember(Name = "tel")]
        public string Tel { get; set; }

        /// <summary>
        /// 车辆类型（/0小型车/1中型车/2大型车/3摩托车…）
        /// </summary>
        [DataMember(Name = "carType")]
        public string CarType { get; set; }

        /// <summary>
        /// 车牌号码（必须带省前缀，关键字段）
        /// </summary>
        [DataMember(Name = "carNo")]
        public string CarNo { get; set; }

        /// <summary>
        /// 该记录状态：0：无效；1：有效（必填）
        /// </summary>
        [DataMember(Name = "state")]
        public string State { get; set; }

        /// <summary>
        /// 区域编码（必填）
        /// </summary>
        [DataMember(Name = "areaCode")]
        public string AreaCode { get; set; }

        /// <summary>
        /// 停车场名称（必填）
        /// </summary>
        [DataMember(Name = "parkName")]
        public string ParkName { get; set; }

        /// <summary>
        /// 车位级别
        /// </summary>
        [DataMember(Name = "type")]
        public string Type { get; set; }

        /// <summary>
        /// 开始时间（0：日；1：月；2：年）
        /// </summary>
        [DataMember(Name = "startTime")]
        public string StartTime { get; set; }

        /// <summary>
        /// 终止时间
        /// </summary>
        [DataMember(Name = "endtime")]
        public string Endtime { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember(Name = "createTime")]
        public string CreateTime { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        [DataMember(Name = "updateTime")]
        public string UpdateTime { get; set; }

        /// <summary>
        /// 验签
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign { get; set; }
        #endregion

        public ParkMonthCarRequest()
        {
            // GetSign takes no arguments, so the signature cannot depend on any field set on this
            // request afterwards.
            this.Sign = AlriRexUtil.GetSign();
            // The park name is URL-encoded over its GB2312 bytes rather than UTF-8, so decoding it
            // as UTF-8 would garble Chinese characters; the area code below is copied unencoded.
            this.ParkName = HttpHelper.UrlEncode(AlriRexConfig.ParkName, Encoding.GetEncoding("GB2312"));
            this.AreaCode = AlriRexConfig.AreaCode;
            // ParkType starts as an empty string instead of null, so it is sent as "" unless the
            // caller assigns it.
            this.ParkType = "";
        }
    }
}
