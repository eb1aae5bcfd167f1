using System;
using System.Web;
using System.Runtime.InteropServices;//必须引入类名空间

namespace MELTERIA.BLL.SDK.HX
{
    /// <summary>
    /// Declared in this order so ICE_FALSE is 0 and ICE_TRUE is 1, matching the native int values.
    /// </summary>
    public enum ICE_BOOL
    {
        ICE_FALSE,
        ICE_TRUE,
    }

    /// <summary>
    ///  蓝牙配置参数
    /// </summary>
    public struct ICE_BLUETOOTH_PARAM
    {
        //蓝牙设备名称
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string deviceName; /*device name*/

        //广播发送时间间隔
        public UInt32 u32BroadcastPeriod;

        //发送功率
        public UInt32 u32TransPower;

        //组织信息
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string u8UUID; /*UUID*/

        //组织标识
        public UInt16 u16Major;

        //组团标识
        public UInt16 u16Minor;

        //备用能力标识
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public int[] as32Reserved; /*0 EquipTypes; 1 isNeedPass; 2 QueryLink; 3 UltrasonicSensors */
    }

    /// <summary>
    /// 区位结构(x, y)
    /// </summary>
    public struct ICE_RECT_S
    {
        public Int16 s16Left;  //(x1  x轴坐标)
        public Int16 s16Top;  //(y1  y轴坐标)
        public Int16 s16Right; //(x2)
        public Int16 s16Bottom; //(y2)
    }
    //驶入道抓拍图片的结构体，包含小图
    public struct ICE_IPG_CARFACE_PIC_BUFFER_S
    {
        public byte have_small_pic;/*if scout the small picture*/
        public int s32CarfacePicDataLen; /*pic buffer length*/

        /// <summary>
        /// A fixed 143360-byte buffer per picture; only the first s32CarfacePicDataLen bytes hold
        /// image data.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 143360)]
        public byte[] as8CarfacePicData;/* pic data*/
    }
    //驶入道三张抓拍图片+小图
    public struct ICE_IPG_CARFACE_PIC_BUFFER_INFO
    {
        /// <summary>
        /// Three picture buffers back to back, so this struct is over 430 KB when marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public ICE_IPG_CARFACE_PIC_BUFFER_S[] ipgCarfacePicBuffer;
    }

    //返回的车牌信息【注意：不同的操作类型返回的字符串指针不同】
    public struct ICE_PARKING_SPACE_OUTPUT_S
    {
        //车位状态
        public int enParkingPlaceStatus;

        //停车信息(车牌信息)
        public ICE_PARKING_SPACE_VLPR_OUTPUT_S stPlateInfo;

        //车辆车型
        public Int32 s32CarType;

        //事件类型
        public Int32 s32EventType;

        //实时反馈（实时解锁之需要反馈）
        public Int32 s32RealTime;
        /// <summary>
        /// The reserved block keeps the managed layout the same size as the native struct; its
        /// length must not change.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 29)]
        public Int32[] s32Reserved;
    }

    //车位编号
    public struct ICE_SINGLE_PARKINGSPACE_CFG
    {
        /// <summary>
        /// Parking space number as raw bytes, not a string, so the caller must decode it and trim
        /// any trailing zeros.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] szSpaceNum;//车位编号

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szReserve;//保留项
    }

    //灯控参数
    public struct LightCtlParam
    {
        public byte u8LightEn;//灯光指示使能 使能控制灯光指示灯
        public byte u8Color;//灯光颜色  1：红灯  2：绿灯
        public byte u8AlteFlickerEn;//是否使能灯闪烁
        public byte u8ColorFlicker;//闪烁灯颜色




        /// <summary>
        /// Marshalled as a 6-character in-place string that only pads out the native size, despite
        /// the 32-bit name.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
        public string u32Reserved;//保留32位
    }

    //灯控参数
    public struct LightCtlParam_new
    {
        public UInt16 u16LightEn;
        public UInt16 u16LightflickerEn;

        //灯光颜色  1：红灯  2：绿灯
        public int u32Color;//常亮灯光状态

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string u32Reserved;//保留32位
    }

    //灯控参数VIP
    public struct LightCtlParamForceSingle
    {
        public UInt32 u32LightEn;////灯光指示使能 使能控制灯光指示灯


        //灯光状态指示 0:灯光常灭   1:green 2:red  17:green闪 18:red闪
        public int u32Color;//灯光颜色  1：红灯 2：绿灯 3：黄灯

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string u32Reserved;//保留32位
    }

    //灯控板灯光号
    public struct LightCtlParam_single
    {
        public UInt32 u32LightNum;/*灯光号：1.普通灯光   2.剩余车位个位数   3.剩余车位十位数*/
        /// <summary>
        /// Three light states for each light number; the array must hold exactly three elements or
        /// marshalling fails.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public LightCtlParam_new[] ParkingStateCtlLight; //灯光状态



        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string u32Reserved; //保留32位
    }

    //灯控全参数
    public struct LightCtlParamEx
    {
        public UInt16 u16LightCtlALLModel;//灯控模式  0标准灯控（磁感传功能）/1扩展灯控

        public UInt16 u16LightCtlType;//灯控器类型  0普通灯控/1灯控板（七段数码管）

        /// <summary>
        /// Exactly seven light entries must be supplied; a shorter array cannot be marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public LightCtlParam_single[] lightCtlParam_s;//灯控参数结构体【灯控板7段数码管+（0灯光号+3种状态）】+【2其他灯光+（0灯光号+3种状态）】  可单组（9青 10深）使用

        //对应灯控板的IP，0：两个灯控板都控制，1：发送到控制板，2：发送到受控板
        public UInt32 IPAddrToCtl;

        public UInt32 u32lightLum;

        //对应灯控板的IP
        public UInt32 IPAddrToBeCtl;


        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
        public string u32Reserved; //保留32位
    }
}
