using tordenia.os.Util;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// Properties serialize under their own names, so each name is a wire field. lotTypeValue and
    /// lotTypeText must agree: 0 goes with InLot, 1 with OutLot.
    /// 停车场中心向外双方推送车辆进离场数据-请求参数模型
    /// </summary>
    public class BravotraCarLotReq
    {
        /// <summary>
        /// 固定值
        /// </summary>
        public string lotUuid { get; set; }
        /// <summary>
        /// 固定值
        /// </summary>
        public string orgUuid { get; set; }
        /// <summary>
        /// 固定值
        /// </summary>
        public string yardUuid { get; set; }
        /// <summary>
        /// 出或者入 0 进入 1 流出
        /// </summary>
        public int lotTypeValue { get; set; }
        /// <summary>
        /// 出或者入  InLot 进入 OutLot 流出
        /// </summary>
        public string lotTypeText { get; set; }
        /// <summary>
        /// 车牌
        /// </summary>
        public string lotNo { get; set; }
        /// <summary>
        /// 固定值
        /// </summary>
        public string personUuid { get; set; }
        /// <summary>
        /// 厂商唯一识别码
        /// </summary>
        public string factoryCode { get; set; }
        /// <summary>
        /// 数据来源
        /// </summary>
        public string dataSource { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public int operatiorType { get; set; }
    }
}
