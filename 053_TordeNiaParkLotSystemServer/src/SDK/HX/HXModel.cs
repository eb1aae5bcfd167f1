/*
 * Declares enums and fixed-layout structs for passing camera, plate-recognition, parking-space,
 * light-control and Bluetooth data to and from unmanaged code through interop marshaling. None of
 * the structs has a layout attribute, so C# gives them sequential layout and their fields cross in
 * the order declared. Each ByValArray sets an inline element count that the managed array must
 * match. Each ByValTStr sets an inline character buffer whose last slot holds the terminator.
 * Nested structs are marshaled inline, so LightCtlParamEx carries seven LightCtlParam_single
 * values, each of which holds three LightCtlParam_new.
 */
using System;
using System.Runtime.InteropServices;

namespace TordeNia.ParkLotSystem.Server.SDK.HX
{
    /// <summary>
    /// Values count up from 0 in declared order, so CAMERA_TYPE_P83_4D6D_V100 is 7 and
    /// CAMERA_TYPE_ALL is 8; inserting a member mid-list would renumber every member after it.
    /// </summary>
    public enum ENUM_CAMERA_TYPE {
        CAMERA_TYPE_G12_2D3D = 0,			// 2D3D
        CAMERA_TYPE_P81_2D3D_V100,			// P8.1的2D3D-V1.0
        CAMERA_TYPE_P81_2D3D_V101,			// P8.1的2D3D-V1.0.1
        CAMERA_TYPE_P83_2D3D_V100,			// P8.2和P8.3的2D3D-V1.0
        CAMERA_TYPE_P81_4D6D_V100,			// 4D6D
        CAMERA_TYPE_P83_2D3D_V200,			// P8.2和P8.3的2D3D-V2.0
        CAMERA_TYPE_P83_2D3D_V201,			// P8.2和P8.3的2D3D-V2.0.1
        CAMERA_TYPE_P83_4D6D_V100,			// IPG4D6D
        CAMERA_TYPE_ALL,     // 通用
    }

    /// <summary>
    /// Values are sparse (0 and 6); any other number read into a field of this type still casts
    /// without error but matches no named member.
    /// </summary>
    public enum ENUM_CAMERA_ZONE {
        CAMERA_ZONE_DL = 0,					// 大陆
        CAMERA_ZONE_SG = 6,					// 新加坡
    }

    public enum ENUM_CAMERA_CLIENT {
        CAMERA_CLIENT_R = 0,				// 运维版
    }

    /// <summary>
    /// Eight 16-bit fields in this order, 16 bytes in total.
    /// </summary>
    public struct ICE_SYSTEMTIME_S {
        public UInt16 u16Year;												//年
        public UInt16 u16Month;											//月
        public UInt16 u16DayOfWeek;											//星期
        public UInt16 u16Day;												//日
        public UInt16 u16Hour;												//时
        public UInt16 u16Minute;											//分
        public UInt16 u16Second;											//秒
        public UInt16 u16Milliseconds;										//毫秒
    }

    /// <summary>
    /// Under sequential layout the one-byte count is followed by padding, so that the 4-byte enum
    /// fields after it start aligned.
    /// </summary>
    public struct ICE_SW_Info
    {
        public Byte u8ParkingPlaceNum;                                       //车位数
        public ENUM_CAMERA_TYPE camera_type;								//相机分类
        public ENUM_CAMERA_ZONE camera_zone;								//相机分区
        public ENUM_CAMERA_CLIENT camera_client;							//相机用途
        public ICE_SYSTEMTIME_S time;										//软件构建时间
    };

    public enum ICE_BOOL 
    {
	    ICE_FALSE = 0,
	    ICE_TRUE	= 1
    }

    /// <summary>
    /// Apart from the invalid state, each value is a separate bit, so a combined status such as
    /// 0x05 (car present and several spaces occupied) must be tested with a bitwise AND rather than
    /// with equality.
    /// </summary>
    public enum ICE_IPG_PARKING_SPACE_STATUS_E 
    {
	    ICE_IPG_EVENT_TYPE_NOON  = 0,		// 无效状态
	    ICE_IPG_EVENT_TYPE_HAVE_CAR = 0x01,	// 有车事件上传
	    ICE_IPG_EVENT_TYPE_EMPTY_PLACE = 0x02,	// 空车位上传
	    ICE_IPG_EVENT_TYPE_OCCUPY_MULTIPLACE = 0x04,	//占用多个车位
	    ICE_IPG_EVENT_TYPE_DISABLED = 0x08,            //禁用车位
    }

    //车牌颜色
    public enum ICE_PLATECOLOR_E
    {
		ICE_PLATE_COLOR_UNKNOWN = 0,
		ICE_PLATE_COLOR_BLUE,
		ICE_PLATE_COLOR_YELLOW,
		ICE_PLATE_COLOR_WHITE,
		ICE_PLATE_COLOR_BLACK,
		ICE_PLATE_COLOR_GREEN,
		ICE_PLATE_COLOR_GREENBLACK,
		ICE_PLATE_COLOR_GREENYELLOW,
    }

    //矩形区
    public struct ICE_RECT_S
    {
    	public  Int16 s16Left;      //左
    	public  Int16 s16Top;       //上
    	public  Int16 s16Right;     //右
    	public  Int16 s16Bottom;    //下
    }



    /// <summary>
    /// as8PlateNum must be a 16-element array when this struct is passed to unmanaged code; a
    /// shorter array makes marshaling throw.
    /// </summary>
    public struct ICE_PARKING_SPACE_VLPR_OUTPUT_S {
        [MarshalAs(UnmanagedType.ByValArray,SizeConst = 16)]
        public byte[] as8PlateNum;      // 车牌号, UTF8编码
        public ICE_RECT_S 	stPlateRect;				    // 车牌矩形区
        public float 	flConfidence;				    // 车牌置信度
        public int s32PlateIntensity;		// 车牌亮度
        /// <summary>
        /// Held as int rather than ICE_PLATECOLOR_E; both are 4 bytes, so a cast to the enum reads
        /// the color.
        /// </summary>
        public int 	ePlateColor;				    // 车牌颜色
        public int	ePlateType; 				    // 车牌类型
        public byte sPlateFmt;
        /// <summary>
        /// SizeConst 47 counts the terminator, so at most 46 characters come through.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 47)]		// 47
        public string astReserve;			// 保留
    }

    public struct ICE_PARKING_SPACE_OUTPUT_S {
        public int enParkingPlaceStatus;	// 车位状态 ICE_PARKING_SPACE_STATUS_E
        public ICE_PARKING_SPACE_VLPR_OUTPUT_S 	stPlateInfo;				//车牌信息
        public int s32CarType;		//车辆类型
        public int s32EventType;    //事件类型1、车辆停入 2、车辆驶出 3、车位状态改变
        public int s32RealTime;     //识别时间戳
        /// <summary>
        /// 29 ints, or 116 bytes, kept inline after the timestamp.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray,SizeConst= 29)]
        public int[] s32Reserved;	//保留
    }

    public struct LightCtlParam
    {
        //老版本配色方案，兼容
        public byte u8LightEn;
        public byte u8Color;                                //1:Red 2:Yellow 3:Blue
        public byte u8AlteFlickerEn;
        public byte u8ColorFlicker;
        /// <summary>
        /// A six-character inline buffer, so at most five characters of content.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
        public string u32Reserved;
    }

    public struct LightCtlParam_new
    {
        public ushort u16LightEn;
        public ushort u16LightflickerEn;                        //参考lightctl 子模型tm
        public int u32Color;                                    //颜色值
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string u32Reserved;
    }

    public struct LightCtlParam_single
    {
        public uint u32LightNum;
        /// <summary>
        /// ParkingStateCtlLight must hold exactly three elements when it is marshaled out.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public LightCtlParam_new[] ParkingStateCtlLight;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string u32Reserved;
    }

    /// <summary>
    /// Seven singles of three lights each give 21 LightCtlParam_new entries inline, so every nested
    /// array must be allocated at full size before marshaling.
    /// </summary>
    public struct LightCtlParamEx
    {
        //新方案
        public ushort u16LightCtlALLModel;
        public ushort u16LightCtlType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public LightCtlParam_single[] lightCtlParam_s;
        public uint IPAddrToCtl;                    //设备IP地址，以整数形式表示
        public uint u32lightLum;                    //亮度0-100， 0-关，100-最全
        public uint IPAddrToBeCtl;                  //设备IP地址，以整数形式表示， 针对指定相机进行转发控制,广播消息填0
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
        public string u32Reserved;    
    }

    public struct LightCtlParamForceSingle
    {
        //新方案
        public uint u32LightEn;                               //状态灯控制，1:Red 2:Yellow 3:Blue新增闪烁，
        public int u32Color;                                    //5:闪烁3s 6：闪烁5s 7：闪烁10s;  状态灯亮度【0-7】,亮度等级越高，状态灯越亮
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string u32Reserved;
    }

    /// <summary>
    /// The two plate-number arrays are 128 bytes each, so this struct carries 256 bytes of plate
    /// text before the rectangle.
    /// </summary>
    public struct T_PlateInfo
    {
        public int iHavePlate;                    //相机是否触发出牌，0不出牌，1出牌结果是完整该版，2为车牌增量
        public int iPlateFmt;                    //保留 1时候为绿牌，回复灰度图    
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] acPlateNum;           //车牌号
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] acLastPlateNum;   //保留
        public ICE_RECT_S tRect;                //车牌位置
        public float fConfidence;               //车牌置信度
        public ICE_PLATECOLOR_E eColor;         //车牌颜色
        public ICE_PLATETYPE_E eType;           //车牌类型
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public int[] iReserved;
    }

    /// <summary>
    /// The data array is always marshaled at its full 143360 bytes, whatever s32CarfacePicDataLen
    /// holds; the three buffers in ICE_IPG_CARFACE_PIC_BUFFER_INFO come to 430080 bytes of image
    /// data per copy.
    /// </summary>
    public struct ICE_IPG_CARFACE_PIC_BUFFER_S
    {
        public Byte have_small_pic;
        public int s32CarfacePicDataLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 143360)] //1024 *140
        public Byte[] as8CarfacePicData;
    }

    public struct ICE_IPG_CARFACE_PIC_BUFFER_INFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public ICE_IPG_CARFACE_PIC_BUFFER_S[] ipgCarfacePicBuffer;
    }

    /// <summary>
    /// A 16-byte space number followed by a 64-character buffer that holds up to 63 characters.
    /// </summary>
    public struct ICE_SINGLE_PARKINGSPACE_CFG
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public Byte[] szSpaceNum;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szReserve;             //64
    };

    //增加蓝牙参数结构体
    public struct ICE_BLUETOOTH_PARAM
    {
        /// <summary>
        /// deviceName keeps up to 31 characters, and the marshaler truncates longer names.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string deviceName;				//设备的蓝牙名称
        /// <summary>
        /// The period is counted in 100 ms units, so a value of 5 gives 500 ms.
        /// </summary>
        public uint u32BroadcastPeriod;			//广播周期（100ms的倍数）;0-停止广播
        public uint u32TransPower;				//发射功率等级(0-5)	上层界面显示
                                                //0-(-40dBm);	1-(-20dBm);  2-(-16dBm);  3-(-12dBm);  4-(-8dBm); 5-(-4dBm);
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string u8UUID;				//标识目标蓝牙,现暂定为192.168.0.20这样的字符串格式。
        public ushort u16Major;					//特定车位开始标志位
        public ushort u16Minor;					//对应此车位下相机的IP后缀，不足三位往前填充"0"
        /// <summary>
        /// Twenty ints inline, so the array must have 20 elements.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Int32[] as32Reserved;			//保留
    };
}
