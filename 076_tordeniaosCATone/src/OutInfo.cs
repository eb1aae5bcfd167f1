using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone
{
    /// <summary>
    /// 出场信息
    /// </summary>
    [DataContract]
    public class OutInfo
    {
        /// <summary>
        /// 车场ID
        /// </summary>
        [DataMember]
        public int AreaId { get; set; }

        /// <summary>
        /// 入场记录Id
        /// </summary>
        [DataMember]
        public int CardInId { get; set; }

        /// <summary>
        /// 出场时间
        /// </summary>
        [DataMember]
        public DateTime OutDate { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember]
        public string CardNo { get; set; }

        /// <summary>
        /// 数据来源类型
        /// </summary>
        [DataMember]
        public int SourceType { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        [DataMember]
        public string Username { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        [DataMember]
        public string Mobile { get; set; }

        /// <summary>
        /// 出口名称
        /// </summary>
        [DataMember]
        public string Gatename { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        [DataMember]
        public string UserNo { get; set; }

        /// <summary>
        /// 出口编号
        /// </summary>
        [DataMember]
        public string GateNo { get; set; }

        /// <summary>
        /// 放行方式
        /// </summary>
        [DataMember]
        public string OpenMode { get; set; }

        /// <summary>
        /// 放行方式名称
        /// </summary>
        [DataMember]
        public string OpenModeName { get; set; }
    }
}
