using System.Runtime.Serialization;
using tordenia.os.Pub.Device;
namespace tordenia.os.Park.Controller
{
    /// <summary>
    /// Description of a gate controller: where it sits, which direction it serves and which areas
    /// it connects. The integer codes are stored as plain ints with no range checks here.
    /// </summary>
    [DataContract]
    public class ControllerBase : DeviceBase
    {
        /// <summary>
        /// 控制器的描述
        /// </summary>
        [DataMember]
        public string FullName { get; set; }

        /// <summary>
        /// 控制器号
        /// </summary>
        [DataMember]
        public string ControllerNo { get; set; }


        /// <summary>
        /// 工作站号
        /// </summary>
        [DataMember]
        public string WorkStationNo { get; set; }

        /// <summary>
        /// 控制器通道
        /// </summary>
        [DataMember]
        public string Channel { get; set; }

        /// <summary>
        /// 控制器地址
        /// </summary>
        [DataMember]
        public string Address { get; set; }

        /// <summary>
        /// 控制器的分组ID
        /// </summary>
        [DataMember]
        public int CtrlGroupID { get; set; }

        /// <summary>
        /// 控制器的进出类型
        /// </summary>
        [DataMember]
        public int InOutFlag { get; set; }

        /// <summary>
        /// 控制器的进出类型
        /// </summary>
        [DataMember]
        public string ContainsInOutFlag { get; set; }

        /// <summary>
        /// 控制器的位置类型（采用或者发卡位置）
        /// </summary>
        [DataMember]
        public int Location { get; set; }

        /// <summary>
        /// 流向左侧停车场
        /// </summary>
        [DataMember]
        public int ToAreaID { get; set; }

        /// <summary>
        /// 来自于右侧停车场
        /// </summary>
        [DataMember]
        public int FromAreaID { get; set; }

        /// <summary>
        /// 所属停车场
        /// </summary>
        [DataMember]
        public int BelongAreaID { get; set; }

        /// <summary>
        /// 控制端类型
        /// </summary>
        [DataMember]
        public int CtrlIOType { get; set; }

        /// <summary>
        /// 通讯类型
        /// </summary>
        [DataMember]
        public int CommType { get; set; }

        /// <summary>
        /// '服务器通讯模式才有此数据
        /// </summary>
        [DataMember]
        public string CtrlRoadName { get; set; }
    }
}
