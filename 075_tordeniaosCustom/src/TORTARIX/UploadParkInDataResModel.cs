using tordenia.os.Util;
using System.Xml.Serialization;


namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// 出入场信息响应
    /// </summary>
    public class UploadParkInDataResModel
    {
        /// <summary>
        /// 消息队列标识
        /// </summary>
        public string CSID { get; set; }

        /// <summary>
        /// 原返回变更标识
        /// </summary>
        public string FHYCBZ { get; set; }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string JYLX { get; set; }

        /// <summary>
        /// 入场车识头像
        /// </summary>
        public string RCCSPTLS { get; set; }

        /// <summary>
        /// 车牌号码
        /// </summary>
        public string CPHM { get; set; }

        /// <summary>
        /// 人场处理结果
        /// </summary>
        public string RCCLJG { get; set; }

        /// <summary>
        /// 人场处理结果描述
        /// </summary>
        public string RCCLJGMS { get; set; }

        /// <summary>
        /// 单客停车
        /// </summary>
        public string DKZC { get; set; }
    }
}
