using System;
using System.Collections.Generic;

namespace ALROREN.Pub.Face
{
    /// <summary>
    /// 视频控制器模型
    /// </summary>
    [Serializable]
    public class VideoCtrlModel
    {
        /// <summary>
        /// Parameterless constructor leaves ModuleType null and FaceEnrolls unset; callers that
        /// need either must assign it afterwards.
        /// </summary>
        public VideoCtrlModel()
        { 
        }

        /// <summary>
        /// Only ModuleType is set here; every other member keeps its default, so PortNo is 0, the
        /// bool flags are false and the non-nullable DateTime members hold DateTime.MinValue.
        /// </summary>
        public VideoCtrlModel(string moduleType)
        {
            // ModuleType is stored as given, with no check for null or empty.
            this.ModuleType = moduleType;
        }

        /// <summary>
        /// 姓名
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// 设备编号
        /// </summary>
        public string ControllerNo { get; set; }

        /// <summary>
        /// 厂牌
        /// </summary>
        public string Vendor { get; set; }

        /// <summary>
        /// 设备编码
        /// </summary>
        public string DeviceID { get; set; }

        /// <summary>
        /// IP地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 子网掩码
        /// </summary>
        public string Netmask { get; set; }

        /// <summary>
        /// 网关
        /// </summary>
        public string Gateway { get; set; }

        /// <summary>
        /// 端口号
        /// </summary>
        public int PortNo { get; set; }

        /// <summary>
        /// 位置
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 是否上传卡，槽
        /// </summary>
        public bool IsEnroll { get; set; }

        /// <summary>
        /// 是否已关联SYS_User表
        /// </summary>
        public bool IsBind { get; set; }

        /// <summary>
        /// 序列号
        /// </summary>
        public string SerialNo { get; set; }

        /// <summary>
        /// 设备Mac地址
        /// </summary>
        public string Mac { get; set; }

        /// <summary>
        /// 其他类型的识别码
        /// </summary>
        public string OtherKey { get; set; }

        /// <summary>
        /// 自动人员同步
        /// </summary>
        public bool AutoUserSync { get; set; }

        /// <summary>
        /// 自动人员同步时间
        /// </summary>
        public DateTime AutoUserSyncTime { get; set; }

        /// <summary>
        /// 人员同步ID
        /// </summary>
        public int UserSyncID { get; set; }

        /// <summary>
        /// 人员同步时间
        /// </summary>
        public DateTime UserSyncDateTime { get; set; }

        /// <summary>
        /// 控制器出入口标记
        /// </summary>
        public short IOFlag { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 创建人ID
        /// </summary>
        public int? COperID { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CDateTime { get; set; }

        /// <summary>
        /// 最近修改人ID
        /// </summary>
        public int? LMOperID { get; set; }

        /// <summary>
        /// 最近修改时间
        /// </summary>
        public DateTime? LMDateTime { get; set; }

        /// <summary>
        /// 最近收人脸时间
        /// </summary>
        public DateTime? LRFaceDateTime { get; set; }

        /// <summary>
        /// 最近收进出记录时间
        /// </summary>
        public DateTime? LRIORecordDateTime { get; set; }

        /// <summary>
        /// 最近发人脸出时间
        /// </summary>
        public DateTime? LDFaceDateTime { get; set; }

        /// <summary>
        /// 模块类型
        /// </summary>
        public string ModuleType { get; set; }

        /// <summary>
        /// 人脸注册信息（操作临时运用）
        /// </summary>
        public List<FaceEnrollModel> FaceEnrolls { get; set; }
    }

}
