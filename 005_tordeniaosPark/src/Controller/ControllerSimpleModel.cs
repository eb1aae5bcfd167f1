using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Controller
{
    /// <summary>
    /// 控制器简略信息
    /// </summary>
    [DataContract]
    public class ControllerSimpleModel : ResultData
    {
        /// <summary>
        /// 控制器描述
        /// </summary>
        [DataMember]
        public string FullName { get; set; }

        /// <summary>
        /// 控制器编码
        /// </summary>
        [DataMember]
        public string ControllerNo { get; set; }

        /// <summary>
        /// 设备id
        /// </summary>
        [DataMember]
        public int DeviceID { get; set; }
    }
}
