using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// 入场数量统计
    /// </summary>	
    [DataContract]
    public class ParkInEventTotalModel : ResultData
    {
        /// <summary>
        /// 区域Id比如停车场
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }

        /// <summary>
        /// 区域名称比如停车场名称
        /// </summary>
        [DataMember]
        public string AreaName { get; set; }

        /// <summary>
        /// 控制器名称 后面需要可以使用控制器分类或者控制器具体位置
        /// </summary>
        [DataMember]
        public string ControllerName { get; set; }

        /// <summary>
        /// 入场数量
        /// </summary>
        [DataMember]
        public int Total { get; set; }

        /// <summary>
        /// 正常开门数量
        /// </summary>
        [DataMember]
        public int OKTotal { get; set; }

        /// <summary>
        /// 异常没开门数量
        /// </summary>
        [DataMember]
        public int NoOKTotal { get; set; }

        /// <summary>
        /// 异常超时没开门数量
        /// </summary>
        [DataMember]
        public int TimeoutTotal { get; set; }

        /// <summary>
        /// 异常无权限没开门数量 后面考虑细分无证 非本场车辆 纸质手工单 无信息无后台记录
        /// </summary>
        [DataMember]
        public int NoRightTotal { get; set; }

        /// <summary>
        /// 无通行数量 比如车开走了 
        /// </summary>
        [DataMember]
        public int NoOpenGateTotal { get; set; }
    }
}
