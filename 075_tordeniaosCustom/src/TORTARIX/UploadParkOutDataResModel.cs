using System.Xml.Serialization;

namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// Reply to an exit upload. It carries no serialization attributes, so each field is written
    /// and read under its property name exactly as spelled.
    /// </summary>
    public class UploadParkOutDataResModel
    {
        /// <summary>
        /// 采集设备ID 
        /// </summary>
        public string CSID { get; set; }

         /// <summary>
         /// 交易类型 02-道闸控制指令
         /// </summary>
        public string JYLX { get; set; }
        /// <summary>
        ///车辆处理平台流水 
        /// </summary>
        public string CCCSPTLS { get; set; }
        /// <summary>
        ///车辆处理结果
        ///0-失败
        ///1-成功
        /// </summary>
        public string CCCLJG { get; set; }
        /// <summary>
        /// 车辆处理结果描述
        /// </summary>
        public string CCCLJGMS { get; set; }
    }
}
