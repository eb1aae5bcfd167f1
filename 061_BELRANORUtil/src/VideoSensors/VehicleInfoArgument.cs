using System;
using BELRANOR.Packages.CardSystem.Rendania;

namespace BELRANOR.Util.VideoSensors
{
    /// <summary>
    /// 识别服务推送的临时数据
    /// <see cref="ICE_VCM_VehicleInfo"/>
    /// <see cref="ICE_VCM_VehicleInfo_CallBack"/>
    /// </summary>
    [Serializable]
    public class VehicleInfoArgument
    {
        /// <summary>
        /// IP
        /// </summary>
        public string pcIP { get; set; }

        /// <summary>
        /// 识别出的车牌号
        /// </summary>
        public string pcNumber { get; set; }

        /// <summary>
        /// 识别出来的车牌颜色字符串
        /// </summary>
        public string pcColor { get; set; }

        /// <summary>
        /// 识别出来的受限车型
        /// <see cref="ICE_VC_ENUM_VEHICLE_TYPE"/>
        /// </summary>
        public Int16 nVehicleType { get; set; }

        /// <summary>
        /// 识别出来的车辆颜色
        /// <see cref="ICE_VC_ENUM_VEHICLE_COLOR"/>
        /// </summary>
        public UInt32 u32VehicleColor { get; set; }

        /// <summary>
        /// 识别出来的车牌类型
        /// <see cref="ICE_VC_ENUM_PLATE_TYPE"/>
        /// </summary>
        public UInt32 u32PlateType { get; set; }

        /// <summary>
        /// 识别出来的车辆运动方向
        /// <see cref="ICE_VC_ENUM_VEHICLE_DIR"/>
        /// </summary>
        public UInt32 u32VehicleDir { get; set; }

        /// <summary>
        /// 识别出来的报警车辆类型
        /// <see cref="ICE_VC_ENUM_ALARM_TYPE"/>
        /// </summary>
        public UInt32 u32AlarmType { get; set; }

        /// <summary>
        /// 车辆序号
        /// </summary>
        public UInt32 u32SerialNum { get; set; }

        /// <summary>
        /// 识别事件发生时刻的系统时间
        /// </summary>
        public UInt32 uCapTime { get; set; }

        /// <summary>
        /// 车辆通行信息接口
        /// </summary>
        public ICE_VBR_RESULT_S vbrResult { get; set; }

        /// <summary>
        /// 图片信息
        /// </summary>
        public ICE_VDC_PICTRUE_INFO_S vdcInfo { get; set; }

        /// <summary>
        /// 车牌识别结果
        /// </summary>
        public ICE_VLPR_OUTPUT_S vlprInfo { get; set; }
    }
}
