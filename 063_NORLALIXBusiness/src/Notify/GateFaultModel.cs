/*
 * Carries one gate fault notice as a data contract whose six members serialize under the names
 * given in their DataMember attributes. Each member is marked IsRequired, so deserializing input
 * that lacks any of them fails, and EmitDefaultValue keeps null strings and zero integers in the
 * output.
 */
using System.Runtime.Serialization;

namespace NORLALIX.Business.Notify {
    /// <summary>
    /// time is a plain string, so the format in its summary is not checked here and callers must
    /// build the text themselves.
    /// </summary>
    [DataContract]
    public class GateFaultModel {

        /// <summary>
        /// 设备的唯一识别标识
        /// </summary>
        [DataMember( Name = "deviceID", IsRequired = true, EmitDefaultValue = true )]
        public string deviceID { get; set; }

        /// <summary>
        /// 控制器编号
        /// </summary>
        [DataMember( Name = "controllerNo", IsRequired = true, EmitDefaultValue = true )]
        public string controllerNo { get; set; }

        /// <summary>
        /// 控制器名称
        /// </summary>
        [DataMember( Name = "fullName", IsRequired = true, EmitDefaultValue = true )]
        public string fullName { get; set; }

        /// <summary>
        /// 出入口类型1:入口；2：出口
        /// </summary>
        [DataMember( Name = "ioFlag", IsRequired = true, EmitDefaultValue = true )]
        public int ioFlag { get; set; }

        /// <summary>
        /// 系统时间 格式：（yyyy－MM－dd HH：mm：ss）
        /// </summary>
        [DataMember( Name = "time", IsRequired = true, EmitDefaultValue = true )]
        public string time { get; set; }

        /// <summary>
        /// 相机是否可用 1：可用 2:不可用
        /// </summary>
        [DataMember( Name = "gateFault", IsRequired = true, EmitDefaultValue = true )]
        public int gateFault { get; set; }
    } 
}
