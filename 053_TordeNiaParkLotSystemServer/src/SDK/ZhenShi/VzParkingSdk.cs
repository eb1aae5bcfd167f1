/*
 * Declares the managed bindings for a native parking-space camera library: integer code tables,
 * struct layouts that copy native structs field by field, enums, callback delegate types and
 * `extern` entry points that all load from one DLL. A caller first runs `VzPGS_Sdk_SetUp`, then
 * opens a camera with `VzPGS_Sdk_Open` and passes the returned int handle to most other calls, and
 * ends with `VzPGS_Sdk_Close` and `VzPGS_Sdk_CleanUp`. The error table includes a not-set-up state
 * for calls made out of that order. Calls whose names contain `Root` reach a device by its IP
 * string instead of a handle. Structs passed by `ref` are read or filled in place by native code,
 * so their field order, widths and fixed buffer sizes must match the native definitions byte for
 * byte.
 */
using System;
using System.Runtime.InteropServices;

namespace TordeNia.ParkLotSystem.Server.SDK.ZhenShi
{
    /// <summary>
    /// Holds only constants, nested types and static `extern` methods, so it keeps no state of its
    /// own. The DLL is resolved by name on the first call to any entry point: a missing DLL raises
    /// `DllNotFoundException`, and a missing export raises `EntryPointNotFoundException` at the
    /// call that needs it.
    /// </summary>
    public class VzParkingSdk
    {
        #region 类
        /// <summary>
        /// Groups a device's detail record, an int handle and a version string in one managed
        /// object. Because it is a class, every variable that refers to an instance shares the same
        /// record, unlike the structs below, which copy on assignment.
        /// </summary>
        public class Device_Info
        { 
            //设备信息
            public VZ_DEVICE_DETAIL_RELATION deviceRelation;
            //设备句柄
            public int devicehandle;

            //设备版本号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = VERSION_BUFF_MAX_SIZE)]
            public string deviceversion;
        }
        #endregion
        //外部结构体
        #region 外部结构体
        /// <summary>
        /// 位置坐标对应的点的坐标
        /// </summary>
        public struct VZ_PONT
        {
            /// <summary>
            /// Two consecutive 32-bit ints, so the point takes 8 bytes in native layout. Both
            /// fields have default private access, so code outside the struct cannot read or write
            /// them directly.
            /// </summary>
            int x;// x坐标;
            int y;// y坐标;
        }
        /// <summary>
        /// 位置矩形，由两个坐标的点组成
        /// </summary>
        public struct VZ_RECT
        {
            /// <summary>
            /// An axis-aligned box given by two opposite edges, so width is right minus left and
            /// height is bottom minus top. For example, left 100 and right 340 give a width of 240.
            /// It is the type of the `location` field in `VZ_SINGLE_PARKING_INFO`.
            /// </summary>
            public int left;     //位置矩形的左坐标值
            public int top;      //位置矩形的上坐标值
            public int right;    //位置矩形的右坐标值
            public int bottom;   //位置矩形的下坐标值
        }
        /// <summary>
        /// 设备时间结构体
        /// </summary>
        public struct VZ_TimeVal
        {
            /// <summary>
            /// Carries the same instant twice: as broken-down calendar fields and as `sec`/`usec`
            /// below. All eight fields are unsigned 32-bit, so the struct is 32 bytes.
            /// </summary>
            public uint dyear;     //年
            public uint dmon;      //月
            public uint dday;      //日
            public uint dhour;     //小时
            public uint dmin;      //分钟
            public uint dsec;      //秒
            /// <summary>
            /// Seconds since the Unix epoch, so `DateTimeOffset.FromUnixTimeSeconds(sec)` converts
            /// it, and a value of 86400 is exactly one day after the epoch. Being a `uint`, it
            /// cannot hold instants before the epoch.
            /// </summary>
            public uint sec;       //UTC时间,1970年1月1日到现在的秒数
            /// <summary>
            /// To get one microsecond count, widen to `long` before multiplying, since `sec *
            /// 1000000` overflows a `uint` once `sec` passes 4294. For example, sec 2 and usec
            /// 500000 give 2500000 microseconds.
            /// </summary>
            public uint usec;      //微妙
        }
        /// <summary>
        /// 日期时间
        /// </summary>
        public struct VZ_TM
        {
            /// <summary>
            /// Six signed 16-bit fields make 12 bytes. This is the type of the two time limits in
            /// `VZ_LPR_WLIST_VEHICLE`, so values there are limited to the `Int16` range.
            /// </summary>
            public Int16 nYear;
            public Int16 nMonth;
            public Int16 nMDay;
            public Int16 nHour;
            public Int16 nMin;
            public Int16 nSec;
        }
        /// <summary>
        /// 车辆颜色类型 
        /// </summary>
        public const int LC_UNKNOWN = 0;      //未知颜色 
        /// <summary>
        /// This numbering is separate from the `LCOLOUR_` set below. Here blue is 1, while
        /// `LCOLOUR_BLUE` is 6, so a raw colour number must be read against the table that its own
        /// field uses.
        /// </summary>
        public const int LC_BLUE = 1;       //蓝色
        public const int LC_YELLOW = 2;             //黄色
        public const int LC_WHITE = 3;            //白色
        public const int LC_BLACK = 4;             //黑色
        public const int LC_GREEN = 5;             //绿色

        /// <summary>
        //车辆类型
        /// </summary>
        public const int LT_UNKNOWN = 0;//未知车辆类型
        /// <summary>
        /// These values match the plate `type` field of `VZ_SINGLE_PARKING_INFO`, whose comment
        /// lists 0 to 4 the same way. For example, a reported type of 3 is `LT_YELLOW`, and 4 is
        /// `LT_YELLOW2`.
        /// </summary>
        public const int LT_BLUE = 1;//蓝牌小汽车
        public const int LT_BLACK = 2;//黑牌小汽车
        public const int LT_YELLOW = 3;//单排黄牌  
        public const int LT_YELLOW2 = 4;//双排黄牌（小头车）  
        public const int LT_POLICE = 5;//警车车牌
        public const int LT_ARMPOL = 6;//武警车牌
        public const int LT_INDIVI = 7;// 个性号牌 
        public const int LT_ARMY = 8;//单排军车号牌
        public const int LT_ARMY2 = 9;//双排军车号牌
        public const int LT_EMBASSY = 10;//使馆号牌 
        public const int LT_HONGKONG = 11;//港牌
        public const int LT_TRACTOR = 12;//农用车
        public const int LT_COACH = 13;//教练车
        public const int LT_MACAO = 14;//澳牌
        public const int LT_ARMPOL2 = 15;//双层武警
        public const int LT_ARMPOL_ZONGDUI = 16;//武警总队牌照  
        public const int LT_ARMPOL2_ZONGDUI = 17;//双层武警总队牌照  
        /// <summary>
        /// The last two codes use an `LI_` prefix but continue the `LT_` sequence at 18 and 19, so
        /// a lookup that filters on the `LT_` prefix misses them.
        /// </summary>
        public const int LI_AVIATION = 18;//民航号牌 
        public const int LI_ENERGY = 19;//新能源车牌 
        /// <summary>
        /// 车牌图象上的行驶方向
        /// </summary>
        public const int DIRECTION_LEFT = 1;               //左行
        /// <summary>
        /// These are the values of the `direction` field in `VZ_SINGLE_PARKING_INFO`. No constant
        /// is defined for 0.
        /// </summary>
        public const int DIRECTION_RIGHT = 2;             //右行
        public const int DIRECTION_UP = 3;                //上行
        public const int DIRECTION_DOWN = 4;              //下行
        /// <summary>
        /// 灯光亮度质量
        /// </summary>
        public const int LGRAY_DARK = 0;           //光照不足
        /// <summary>
        /// These are the two values of the `bright` field in `VZ_SINGLE_PARKING_INFO`: 0 means too
        /// dark, 1 means even lighting.
        /// </summary>
        public const int LGRAY_LIGHT = 1;         //光照均匀
        /// <summary>
        /// 汽车颜色
        /// </summary>
        public const int LCOLOUR_WHITE = 0;        //白
        /// <summary>
        /// These match the `carColor` field of `VZ_SINGLE_PARKING_INFO`, whose comment lists the
        /// same 0 to 8 order. For example, a carColor of 6 is `LCOLOUR_BLUE`.
        /// </summary>
        public const int LCOLOUR_SILVER = 1;      //灰
        public const int LCOLOUR_YELLOW = 2;      //黄
        public const int LCOLOUR_PINK = 3;        //粉
        public const int LCOLOUR_RED = 4;         //红 
        public const int LCOLOUR_GREEN = 5;       //绿
        public const int LCOLOUR_BLUE = 6;       //蓝 
        public const int LCOLOUR_BROWN = 7;       //棕 
        public const int LCOLOUR_BLACK = 8;       //黑
        /// <summary>
        /// 服务器图片保存失败原因
        /// </summary>
        public const int SUCCESS = 0;         //保存成功
        /// <summary>
        /// Only two outcomes are defined for saving an image. Every failure cause shares -1, so the
        /// cause cannot be told apart from this value.
        /// </summary>
        public const int FAILURE = -1;        //只是其他原因失败
        /// <summary>
        /// These must be compile-time constants because `MarshalAs` `SizeConst` takes attribute
        /// arguments. Each one sets how many bytes a field takes inline in a struct. Changing one
        /// moves every later field offset and changes the struct size, which then no longer matches
        /// native memory. A `ByValTStr` buffer keeps one slot for the terminator, so a size of 32
        /// holds at most 31 characters, and longer strings are cut off.
        /// </summary>
        public const int FILTER_BUFFER_MAX_SIZE = 32;
        public const int VERSION_BUFF_MAX_SIZE = 32;
        public const int PUSH_ADDR_BUFFER_MAX_SIZE = 200;
        public const int SERVER_BUFFER_MAX_SIZE = 32;
        public const int OSD_TEXT_BUFF_SIZE = 128;
        public const int PAKRING_NAME_MAX_SIZE = 128;
        public const int PARKING_LICENSE_MAX_SIZE = 32;
        /// <summary>
        /// Sets the length of the `signalParkingInfo` array and matches the six per-space image
        /// path fields of `ImagePathGroup`.
        /// </summary>
        public const int PARKING_SPACE_SIZE = 6;
        public const int IMAGE_PATH_MAX_SIZE = 256;
        public const int IBC_UUID_MAX_SIZE = 128;
        public const int DEVICE_IP_MAX_SIZE = 32;
        public const int DEVICE_NAME_MAX_SIZE = 32;
        public const int DEVICE_SN_MAX_SIZE = 32;
        public const int DEVICE_BEACON_MAX_SIZE = 32;
        public const int DEVICE_MAC_MAX_SIZE = 32;
        /// <summary>
        /// Sets the length of the `DstNodeList` arrays in both relation structs, so exactly four
        /// node slots are marshalled no matter how many are in use.
        /// </summary>
        public const int DstNodeMaxSize = 4;
        #endregion


        //==========错     误     码==========//
        #region 枚举
        public enum ErrorList
        {
            EL_UN_DEFINE_ERROR       = -1,           //未定义错误
            /// <summary>
            /// The `extern` calls return a plain int, so results are compared against
            /// `(int)ErrorList.EL_SUCCESS` or cast to this enum. A returned number outside -1 to 25
            /// has no name here, and `Enum.IsDefined` reports false for it.
            /// </summary>
            EL_SUCCESS                = 0,           //调用成功
            EL_UNSETUP                = 1,           //SDK还没有初始化
            EL_HAVESETUP              = 2,           //SDK已经初始化
            EL_OPEN_DEVICE_FAIL       = 3,           //打开设备失败
            EL_UN_OPEN_DEVICE         = 4,           //设备没有成功打开
            EL_DEVICE_OFFLINE         = 5,           //设备掉线
            EL_HAVE_OPEN_DEVICE       = 6,           //打开了重复设备
            EL_DEVICE_NO_RESPONSE     = 7,           //设备没响应
            EL_CANNOT_CONNECT_DEVICE  = 8,           //不能连接到设备
            EL_CANNOT_FIND_DEVICE     = 9,           //没有查找到该设备
            EL_PORT_ERROR             = 10,          //连接设备端口不对
            EL_IP_ADDR_CONFLICT       = 11,          //设备IP和设备ID冲突
            EL_IP_ADDR_ERROR          = 12,          //设置IP地址错误
            EL_RECV_ERROR_NET_DATA    = 13,          //接收到错误的网络数据
            EL_IMAGE_BUFFER_TOO_SHORT = 14,          //存放图片的内存太小
            EL_PARAMTER_ERROR         = 15,          //输入的参数错误
            EL_NULL_DATA              = 16,          //没有这种数据
            EL_BUFFER_TOO_SHORT       = 17,          //设置的参数缓冲区太短
            EL_NET_ERROR              = 18,          //网络错误
            EL_MEMORY_LACK            = 19,          //内存不足
            EL_HWND_HAVE_PLAY         = 20,          //视频存在的窗口进行重复播放
            EL_CANNOT_FIND_PLAY       = 21,          //没有查找到视频播放
            EL_PLAY_NOT_FOUND         = 22,          //没有找到相应的播放信息
            EL_PLAY_UNAUTHORIZED      = 23,          //播放信息未授权
            EL_INTERAPT               = 24,          //软中断
            EL_DURATION               = 25,          //持续时间过短
        }
        #endregion
        #region 结构体
        /// <summary>
        /// 现场图片列表
        /// </summary>
        public struct ImagePathGroup
        {
            /// <summary>
            /// Seven inline 256-byte path buffers: one large image and six spaces. Under the
            /// default ANSI marshalling the struct is 1792 bytes, and each path keeps at most 255
            /// characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMAGE_PATH_MAX_SIZE)]
            public string bigimagepath;      //大图路径

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMAGE_PATH_MAX_SIZE)]
            public string parkingImagepathOne;//第一个车位图像路径

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMAGE_PATH_MAX_SIZE)]
            public string parkingImagepathTwo;//第二个车位图像路径

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMAGE_PATH_MAX_SIZE)]
            public string parkingImagepathThree;//第三个车位图像路径

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMAGE_PATH_MAX_SIZE)]
            public string parkingImagepathFour;//第四个车位图像路径

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMAGE_PATH_MAX_SIZE)]
            public string parkingImagepathFive;//第五个车位图像路径

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMAGE_PATH_MAX_SIZE)]
            public string parkingImagepathSix;//第六个车位图像路径
        }
        /// <summary>
        /// The basic device record nested as `DeviceParam` in `VZ_DEVICE_RELATION`. Five 32-byte
        /// strings, a 128-byte uuid and two ints give 296 bytes under ANSI marshalling. The detail
        /// variant below adds type, port, gateway, netmask and IPv6 fields.
        /// </summary>
        public struct VZ_DEVICE_PARAMTER
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_IP_MAX_SIZE)]
            public string ip;     //IP地址

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_NAME_MAX_SIZE)]
            public string name;   //设备名字

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_SN_MAX_SIZE)]
            public string sn;     //设备SN

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_BEACON_MAX_SIZE)]
            public string ibeacon;//设备beacon

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_MAC_MAX_SIZE)]
            public string mac;    //设备mac地址

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IBC_UUID_MAX_SIZE)]
            public string uuid;      //UUID

            /// <summary>
            /// These are 32-bit here, but the same-named fields in `VZ_IBC_PARAMETER` are `ushort`.
            /// A value copied from this struct into that one must fit in 0 to 65535.
            /// </summary>
            public int major;               //major

            public int minor;               //minor
        }
        /// <summary>
        /// 目的节点
        /// </summary>
        //ip   终端IP
        //pos  节点的位置坐标
        //表示设备相关的目的节点信息
        public struct VZ_DEVICE_DST_NODE
        {            
            /// <summary>
            /// Unlike the `string` IP fields elsewhere, this is a `char[]` with `ByValArray`. An
            /// array whose length is not exactly `DEVICE_IP_MAX_SIZE` makes marshalling to native
            /// throw `ArgumentException`. To read it as text, use `new string(ip).TrimEnd('\0')`.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DEVICE_IP_MAX_SIZE)]
            public char[] ip;        //终端IP
            /// <summary>
            /// Only 16 bits wide, so a position above 65535 cannot be stored.
            /// </summary>
            public UInt16     pos;       //节点的位置坐标
        }
        /// <summary>
        /// 表示设备相关的目的节点的详细信息
        /// </summary>
        public struct VZ_DEVICE_DETAIL_PARAMTER
        {
            /// <summary>
            /// Shares its first two fields with `VZ_DEVICE_PARAMTER`, but then inserts `type` and
            /// `port` before the remaining strings. The two layouts are therefore not
            /// interchangeable after `name`.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_IP_MAX_SIZE)]
            public string ip;     //IP地址

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_NAME_MAX_SIZE)]
            public string name;   //设备名字

            /// <summary>
            /// Both are 32-bit ints in native layout, sitting between the name and gateway buffers.
            /// </summary>
            public int type;     //设备类型

            public int port;	      //端口号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_IP_MAX_SIZE)]
            public string gateway;	  //网关

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_IP_MAX_SIZE)]
            public string netmask;    //子网掩码

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_SN_MAX_SIZE)]
            public string sn;     //设备SN

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_BEACON_MAX_SIZE)]
            public string ibeacon;//设备beacon

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_MAC_MAX_SIZE)]
            public string mac;    //设备mac地址

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IBC_UUID_MAX_SIZE)]
            public string uuid;      //UUID

             public int major;               //major

             public int minor;               //minor

            /// <summary>
            /// IPv6 text gets 48-byte buffers, so at most 47 characters survive marshalling.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
            public string ip_v6;              //IPv6 address

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
            public string gateway_v6;         //default gateway of IPv6

            /// <summary>
            /// An int prefix length that follows the two IPv6 buffers.
            /// </summary>
            public int ip_v6_pre_fix_len;         //ipv6 length
            /// <summary>
            /// A 412-byte tail that carries no data but keeps the managed size equal to the native
            /// one. By the field sizes here the struct is 880 bytes under ANSI marshalling. Because
            /// `DstNodeList` follows it in `VZ_DEVICE_DETAIL_RELATION`, shrinking or removing this
            /// field would shift that array onto the wrong bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 412)]
            public string reserve;

        }
        /// <summary>
        ///表示设备相关的目的节点信息
        /// </summary>
        public struct VZ_DEVICE_RELATION
        {
            /// <summary>
            /// The basic record comes first and is followed inline by exactly four destination
            /// nodes. When this is converted from a native pointer, all four slots are filled
            /// whether or not the device uses them, so unused slots may hold zeros.
            /// </summary>
            public VZ_DEVICE_PARAMTER DeviceParam;        //设备基础信息结构体
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DstNodeMaxSize)]
            public VZ_DEVICE_DST_NODE[] DstNodeList;      //目的节点的集合
        }
        /// <summary>
        /// 表示设备相关的目的节点的详细信息
        /// </summary>
        public struct VZ_DEVICE_DETAIL_RELATION
        {
            /// <summary>
            /// The same shape as `VZ_DEVICE_RELATION` but with the larger detail record in front,
            /// so the node array starts at a different offset. A pointer must be read with the
            /// struct that matches the record it holds.
            /// </summary>
            public VZ_DEVICE_DETAIL_PARAMTER DeviceParam; //设备详细信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DstNodeMaxSize)]
            public VZ_DEVICE_DST_NODE[] DstNodeList;      //目的节点的集合
        }

        /// <summary>
        /// 设备配置过滤器
        /// </summary>
        public struct VZ_DEVICE_FILTER_CFG
        {
            /// <summary>
            /// Four 32-byte strings followed by two unsigned ints. `VzPGS_Sdk_FilterOpenLight`
            /// takes it by `ref`, as does the filtered device search, so one filter value can serve
            /// both calls.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = FILTER_BUFFER_MAX_SIZE)]
            public string name;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = FILTER_BUFFER_MAX_SIZE)]
            public string ver;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = FILTER_BUFFER_MAX_SIZE)]
            public string sip;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = FILTER_BUFFER_MAX_SIZE)]
            public string eip;

            public uint fnum;

            public uint ipfilt;
        }
        /// <summary>
        /// 设备时间
        /// </summary>
        public struct VZ_DEVICE_TIME
        {
            /// <summary>
            /// Plain unsigned calendar fields with no epoch second or sub-second part, unlike
            /// `VZ_TimeVal`.
            /// </summary>
            public UInt32 year;
            public UInt32 mon;
            public UInt32 day;
            public UInt32 hour;
            public UInt32 min;
            public UInt32 sec;
        }
        /// <summary>
        /// 设备版本信息
        /// </summary>
        public struct VZ_DEVICE_VERSION
        {
            /// <summary>
            /// Six 32-byte buffers, 192 bytes in all. A version text longer than 31 characters is
            /// cut off when read back.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VERSION_BUFF_MAX_SIZE)]
            public string softWareVersion; //应用软件程序的版本

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VERSION_BUFF_MAX_SIZE)]
            public string ukarVerision; //应用软件程序的版本            

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VERSION_BUFF_MAX_SIZE)]
            public string algVersion; //算法版本

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VERSION_BUFF_MAX_SIZE)]
            public string serialNo; //序列号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VERSION_BUFF_MAX_SIZE)]
            public string mac; //mac号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VERSION_BUFF_MAX_SIZE)]
            public string hardwareVersion; //硬件版本
        }
        //车位和摄像机直接的关系 
        public enum VZ_DEV_POSITION
        {
            /// <summary>
            /// Numbered 0 to 3 in declaration order. The `n`, `l`, `r` and `f` count pairs of
            /// `VZ_PARKING_STATUS` follow the same none/left/right/front split.
            /// </summary>
            NONE_POS = 0,    //摄像机没有位置
            LEFT_POS,        //左位
            RIGTH_POS,       //右位
            FRONT_POS        //位序在车位上方
        };
        /// <summary>
        /// 设备状态
        /// </summary>
        public enum VZ_DEVICE_STATUS
        {
            /// <summary>
            /// Numbered 0 to 3 in declaration order. `VzPGS_Sdk_SetDeviceStatus` takes a plain int,
            /// so a value from here must be cast with `(int)`.
            /// </summary>
            DS_FREE = 0,     //空闲
            DS_BUSY,         //占用
            DS_RESERVE,      //预留
            DS_ALARM         //报警
        }
        /// <summary>
        /// http服务器参数配置结构体
        /// </summary>
        public struct VZ_HTTP_SERVER_PARAMETER
        {
            /// <summary>
            /// The server address gets 32 bytes, while the push address gets 200.
            /// `VzPGS_Sdk_RootSetPushAddr` takes this same struct by device IP instead of by
            /// handle.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SERVER_BUFFER_MAX_SIZE)]
            public string serverAddr;
            public UInt32 port;
            public UInt32 timeout;
            public UInt32 pushEnable;
            public UInt32 bigImageEnable;
            public UInt32 smallImageEnable;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PUSH_ADDR_BUFFER_MAX_SIZE)]
            public string pushAddr;
        }
        /// <summary>
        /// IBC 信息结构体
        /// </summary>
        public struct VZ_IBC_PARAMETER
        {
            /// <summary>
            /// A 128-byte uuid followed by two 16-bit values, 132 bytes in all.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IBC_UUID_MAX_SIZE)]
            public string uuid;
            /// <summary>
            /// Unsigned 16-bit, so a value above 65535 cannot be set.
            /// </summary>
            public ushort major;
            public ushort minor;
        }
        /// <summary>
        /// IP地址配置结构体
        /// </summary>
        public struct VZ_IP_CONFIG_PARAMTER
        {
            /// <summary>
            /// Four 32-byte strings in the order mac, ip, gateway, netmask. This order must stay as
            /// the native side lays them out.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_MAC_MAX_SIZE)]
            public string mac;
           
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_IP_MAX_SIZE)]
            public string ip;
           
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_IP_MAX_SIZE)]
            public string gateway;
           
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_IP_MAX_SIZE)]
            public string netmask;
        }
        /// <summary>
        /// 白名单接口中车辆信息
        /// </summary>
        public struct VZ_LPR_WLIST_VEHICLE
        {
            /// <summary>
            /// A raw unsigned id, followed by two 32-byte strings that keep at most 31 characters
            /// each.
            /// </summary>
            public UInt32 park_id;                                  //DMS管理系统的泊位编号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string strParkName;                // Parking Name
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string strPlateID;//白名单车牌

            public UInt32 uSaveID;
            /// <summary>
            /// These flags are 4-byte unsigned ints, not `bool`, so they are set with 0 or nonzero
            /// integers.
            /// </summary>
            public UInt32 bEnable;    /*  车位启用*/
            public UInt32 bEnableTMEnable;
            public UInt32 bEnableTMOverdule; /*  车位启用时限生效 */
            /// <summary>
            /// Each `VZ_TM` is embedded by value as 12 bytes, not as a pointer.
            /// </summary>
            public VZ_TM struTMEnable;
            public VZ_TM struTMOverdule; /*  时间范围界定 */

            public UInt32 bUsingTimeSeg; /*  使用时间段 */
            /// <summary>
            /// Both are 32-byte inline strings, so each keeps at most 31 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string strStartSeg;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string strEndSeg;

            public UInt32 bAlarm;    /* 超时报警 */
            public UInt32 iColor;    /* 车辆颜色 */
            public UInt32 iPlateType;    /* 号牌种类 */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string strCode;       /*  道路交通安全管理部门签注 或者外交部关于给予外交官车辆免费停车便利的通知中编码 */
            /// <summary>
            /// A 64-byte buffer. Under ANSI marshalling, characters that need more than one byte in
            /// the system code page use several slots each, so fewer than 63 may fit.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string strComment;  /* 用户备注字段 */
        }
        /// <summary>
        /// osd设置工具
        /// </summary>
        public struct VZ_OSD_CFG
        {

            /// <summary>
            /// Nests both common elements and the text element by value. That is 16 + 16 + 140 =
            /// 172 bytes under ANSI marshalling, all copied in one `ref` call to set or get.
            /// </summary>
            public Vz_OSD_COMMON_ELEMENT date;//OSD日期
            public Vz_OSD_COMMON_ELEMENT time;//OSD时间
            public VZ_OSD_TEXT_ELEMENT text;
        }
        /// <summary>
        ///日期和时间的结构体
        /// </summary>
        public struct Vz_OSD_COMMON_ELEMENT
        {
            /// <summary>
            /// Four unsigned 32-bit values, 16 bytes in all.
            /// </summary>
            public UInt32 enable;
            public UInt32 format;
            public UInt32 positionX;
            public UInt32 positionY;
        }
        /// <summary>
        /// 文字
        /// </summary>
        public struct VZ_OSD_TEXT_ELEMENT
        {
            /// <summary>
            /// Three 4-byte values followed by the 128-byte text buffer, 140 bytes in all.
            /// </summary>
            public UInt32 enable;
            public UInt32 positionX;
            public UInt32 positionY;
            /// <summary>
            /// Holds at most 127 single-byte characters. Text needing multi-byte ANSI encoding fits
            /// fewer characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = OSD_TEXT_BUFF_SIZE)]
            public string textbuf;
        }
        /// <summary>
        /// 车位配置
        /// </summary>
        public struct VZ_PARKING_AREA_CFG
        {
            /// <summary>
            /// `VzPGS_Sdk_SetParkingAreaCfg` and `VzPGS_Sdk_GetParkingAreaCfg` take raw pointers
            /// plus a count. A list of these therefore has to sit back to back in unmanaged memory,
            /// `Marshal.SizeOf` bytes apart.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PAKRING_NAME_MAX_SIZE)]
            public string name;          //车位名

            public UInt32 enable;        //车位是否有效
            /// <summary>
            /// Four corners instead of the two edges of `VZ_RECT`, so a space can be an arbitrary
            /// quadrilateral.
            /// </summary>
            public VZ_RECT_POINT rect;          //车位区域
        }
        /// <summary>
        /// 车位
        /// </summary>
        public struct VZ_RECT_POINT
        {
            /// <summary>
            /// The corners go left-top, left-bottom, right-top, right-bottom, which is not a walk
            /// around the outline. Drawing code that expects clockwise points must reorder them,
            /// but the field order itself must stay as declared.
            /// </summary>
            public int leftTopX;             // 左上点x坐标；
            public int leftTopY;             // 左上点y坐标；
            public int leftBottomX;          // 左下点x坐标；
            public int leftBottomY;          // 左下点y坐标；
            public int rightTopX;            // 右上点x坐标；
            public int rightTopY;            // 右上点y坐标；
            public int rightBottomX;         // 右下点x坐标；
            public int rightBottomY;         // 右下点y坐标；
        }
        /// <summary>
        /// 灯光颜色
        /// </summary>
        public struct VZ_PARKING_COLOR_CFG
        {
            /// <summary>
            /// Three unsigned 16-bit fields, 6 bytes in all.
            /// </summary>
            public UInt16 enble;
            public UInt16 freeLedColor;
            public UInt16 occupyLedColor;
        }
        /// <summary>
        /// 网络配置
        /// </summary>
        public struct VZ_PARKING_DEVICE_NET_CFG
        {
            /// <summary>
            /// Four 32-byte strings in the order ip, netmask, gateway, dnsserver. The order here
            /// differs from `VZ_IP_CONFIG_PARAMTER`, so values must be copied by field name, not by
            /// position.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_IP_MAX_SIZE)]
            public string ip;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_IP_MAX_SIZE)]
            public string netmask;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_IP_MAX_SIZE)]
            public string gateway;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_IP_MAX_SIZE)]
            public string dnsserver;
        }
        /// <summary>
        /// 外接设备配置
        /// </summary>
        public struct VZ_PARKING_EXT_DEVICE_CFG
        {
            /// <summary>
            /// A 16-bit flag followed by an inline 32-byte IP string.
            /// </summary>
            public UInt16 enble;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DEVICE_IP_MAX_SIZE)]
            public string ip;
        }
        /// <summary>
        /// 车位信息
        /// </summary>
        public struct VZ_PARKING_INFO
        {
            /// <summary>
            /// A 16-bit count followed by six single-space records and one large-image pointer. The
            /// marshaller adds padding after the count to align the following records, as long as
            /// no `Pack` setting is added. `VzPGS_Sdk_GetPlateResult` fills the struct by `ref`,
            /// and the plate-result callback delivers a pointer that has to be converted with
            /// `Marshal.PtrToStructure`.
            /// </summary>
            public UInt16 sysParkingNum;
            /// <summary>
            /// Must have exactly `PARKING_SPACE_SIZE` elements when marshalled to native, or
            /// marshalling throws `ArgumentException`.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = PARKING_SPACE_SIZE)]
            public VZ_SINGLE_PARKING_INFO[] signalParkingInfo;
            /// <summary>
            /// A native address, not managed bytes. To get the image, call `Marshal.Copy(bigImage,
            /// bytes, 0, (int)bigImageLen)`, and skip the copy when the pointer is `IntPtr.Zero` or
            /// the length is 0.
            /// </summary>
            public IntPtr bigImage;
            public uint bigImageLen;
        }
        /// <summary>
        /// 车位信息
        /// </summary>
        public struct VZ_PARKING_STATUS
        {
            /// <summary>
            /// Ten unsigned counts: an overall total and free pair, then one total and free pair
            /// per camera position.
            /// </summary>
            public uint total;            //总位数
            public uint free;             //空位数
            public uint nTotal;           //无位置
            public uint nFree;            //无位置的空位
            public uint lTotal;           //左
            public uint lFree;            //左的空位
            public uint rTotal;           //右
            public uint rFree;            //右的空位
            public uint fTotal;           //前
            public uint fFree;            //前的空位
        }
        /// <summary>
        /// 车位停车状态
        /// </summary>
        public enum VZ_PARK_STATUS
        {
            /// <summary>
            /// The values encode two bits: head adds 1 and plate adds 2. For example, a car with
            /// both head and plate gives 1 + 2 = 3, which is `STATUS_HEAD_PLATE`.
            /// </summary>
            STATUS_NOHEAD_NOPLATE = 0,    //无车头无车牌
            STATUS_HEAD_NOPLATE,          //有车头无车牌
            STATUS_NOHEAD_PLATE,          //无车头有车牌
            STATUS_HEAD_PLATE             //有车头有车牌
        }
        /// <summary>
        /// 通讯参数配置
        /// </summary>
        public struct VZ_SERIAL_EXT_PARAMETER
        {
            /// <summary>
            /// Seven unsigned 16-bit fields, 14 bytes in all.
            /// </summary>
            public UInt16 protocl;               //控制协议
            public UInt16 fEnable;              //主控器功能角色控制启用
            public UInt16 fAddrNum;             //功能角色主控器默认的地址
            public UInt16 rEnable;              //带显示屏功能角色控制启用
            public UInt16 rAddrNum;             //功能角色引导屏器默认的地址
            public UInt16 lEnable;              //信号指示灯功能角色控制启用
            public UInt16 lAddrNum;             //功能角色信号指示灯默认的地址
        }
        /// <summary>
        /// 串口配置
        /// </summary>
        public struct VZ_SERIAL_PARAMETER
        {
            /// <summary>
            /// Each of the four settings is a 4-byte unsigned int, even though the listed ranges
            /// are small.
            /// </summary>
            public uint uBaudRate;  //波特率 当前支持1200 2400 4800 9600 32400
            public uint uParity;    //奇偶校验 当前支持0，无校验， 1 奇校验， 2 偶校验
            public uint uDataBits;  //数据位 当前支持7,  8
            public uint uStopBit;   //停止位 当前支持1,  2
        }
        /// <summary>
        /// 多车位参数
        /// </summary>
        public struct VZ_SINGLE_PARKING_INFO
        {
            /// <summary>
            /// Each flag is a 32-bit unsigned int, read as 0 or 1.
            /// </summary>
            public UInt32 isenable;             //是否启用 1-启用  0-不启用
            public UInt32 ischange;             //是否是识别结果发生了变化 1-识别结果变化
            public UInt32 isparkingin;          //支持自动入位 1-入位 0-未入位  
            /// <summary>
            /// The values 1 and 2 are the same as `VZ_TRIGGER_TYPE.TT_Auto` and `TT_Hand`, so a
            /// cast to that enum gives a named member for them.
            /// </summary>
            public UInt32 triggertype;          //1: auto 2: hand
            public UInt32 occupysplitline;      //是否占位  0-未占位  1-占位车上车下
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string parkingframename;
            /// <summary>
            /// 0 means the space is empty and 1 means it is taken.
            /// </summary>
            public UInt32 parkingstatus;        //车位状态 0-空  1-被占
            public UInt32 bright;               //亮度 0-0-否灯光不足 1均匀
            public UInt32 carBright;            //车身亮度
            public UInt32 carColor;             //车辆颜色 0 - 白   1 - 灰  2 -黄 3-粉 4-红 5绿 6蓝 7棕 8黑
            public UInt32 colorType;            //颜色类型  1-单层    2-双层
            public UInt32 colorValue;           //颜色置信度值（1-100）
            /// <summary>
            /// Both confidence fields range from 1 to 100, so 0 is outside the stated range.
            /// </summary>
            public UInt32 confidence;           //车牌可置信度值（1-100）
            public UInt32 direction;            //方向信息 1-左2-右3-上4-下
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PARKING_LICENSE_MAX_SIZE)]
            public string license;              //车牌值
            /// <summary>
            /// Read this against the `LT_` constants, for example 2 is `LT_BLACK`.
            /// </summary>
            public UInt32 type;                 //车牌类型0-未知 1-蓝牌 2- 黑牌   3- 单层黄牌 4 -双层黄牌（小头车）
            /// <summary>
            /// Both of these are embedded by value, 16 and 32 bytes.
            /// </summary>
            public VZ_RECT location;                 //结果位置信息
            public VZ_TimeVal timestamp;            //时间
            /// <summary>
            /// Like `bigImage`, this is a native pointer, copied out with `Marshal.Copy` using
            /// `imageLen`.
            /// </summary>
            public IntPtr image;                   // 图片数据缓冲
            public UInt32 imageLen;                 // 图片数据长度
        }
        /// <summary>
        /// 时间格式
        /// </summary>
        public enum VZ_TIME_FORMAT  //时间日期格式
        {
            /// <summary>
            /// Numbered 0 and 1 in declaration order.
            /// </summary>
            TF_12Hours = 0,
            TF_24Hours
        }
        /// <summary>
        /// 日期格式
        /// </summary>
        public enum VZ_DATA_FORMAT
        {
            /// <summary>
            /// Numbered 0 to 2 in declaration order.
            /// </summary>
            DF_YYYY_MM_DD = 0,
            DF_MM_DD_YYYY,
            DF_DD_MM_YYYY
        }
        /// <summary>
        /// 触发类型
        /// </summary>
        public enum VZ_TRIGGER_TYPE    //触发方式
        {
            /// <summary>
            /// Numbering starts at 1, so `default(VZ_TRIGGER_TYPE)` is 0 and names no member.
            /// </summary>
            TT_Auto = 1,
            TT_Hand,
            TT_SOFTWARE,
            TT_VLOOP
        }
        /// <summary>
        /// 视频参数
        /// </summary>
        public struct VZ_VIDEO_PARAMETER
        {
            /// <summary>
            /// Six unsigned 32-bit values, 24 bytes in all.
            /// </summary>
            public UInt32 brightness;    //亮度
            public UInt32 contrast;      //对比度
            public UInt32 saturation;    //饱和度
            public UInt32 hue;           //色调
            public UInt32 maxExposure;   //最大曝光
            public UInt32 maxGain;       //最大增益
        }
        #endregion

        #region 连接设备API
        /// <summary>
        /// 建立起整个SDK的运行框架
        /// </summary>
        /// <returns>
        ///     成功返回ERR_SUCCESS；失败则返回错误码，查看错误表。
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetUp();


        /// <summary>
        /// 拆除整个SDK使用的框架
        /// </summary>        
        [DllImport("vzParkGuildSdk.dll")]
        public static extern void VzPGS_Sdk_CleanUp();

        /// <summary>
        /// 打开车位相机设备
        /// </summary>
        /// <param name="pStrIP">IP地址</param>
        /// <param name="wPort">端口</param>
        /// <param name="pStrUserName">用户名</param>
        /// <param name="pStrPassword">密码</param>
        /// <returns>
        ///     -1表示失败,否则就是车位相机设备的句柄
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_Open(string pStrIP, UInt32 wPort, string pStrUserName, string pStrPassword);


        /// <summary>
        /// 关闭已经与SDK建立联系的车位相机设备
        /// </summary>
        /// <param name="handle">
        /// 由VzPGS_Sdk_Open返回的句柄
        /// </param>
        /// <returns>
        ///     -1表示失败,否则返回0
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_Close(int handle);

        /// <summary>
        /// 设置车位相机设备的串口参数信息。
        /// </summary>
        /// <param name="handle">
        /// 由VzPGS_Sdk_Open返回的句柄
        /// </param>
        /// <param name="sp">
        /// 串口参数信息
        /// </param>
        /// <returns>
        ///     调用成功返回ERR_SUCCESS；失败则返回错误码，查看错误表
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetSerialParam(int handle, ref VZ_SERIAL_PARAMETER sp);

        /// <summary>
        /// 获取车位相机设备的串口参数。
        /// </summary>
        /// <param name="handle">
        /// 由VzPGS_Sdk_Open返回的句柄
        /// </param>
        /// <param name="sp">
        /// 串口参数信息
        /// </param>
        /// <returns>
        ///     调用成功返回ERR_SUCCESS；失败则返回错误码，查看错误表
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetSerialParam(int handle, ref VZ_SERIAL_PARAMETER sp);

        /// <summary>
        /// SDK通过指定的串口传递数据
        /// </summary>
        /// <param name="handle">
        /// 指定的句柄
        /// </param>
        /// <param name="buffer">
        /// 发送数据的缓冲区
        /// </param>
        /// <param name="bufferLen">
        /// 缓冲区长度
        /// </param>
        /// <returns>
        ///     调用成功返回数据包长度，失败则返回错误码，查看错误表
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SendSerialData(int handle, IntPtr buffer, UInt32 bufferLen);

        #endregion

        #region 设备时间与设备版本API

        /// <summary>
        /// 设置设备时间
        /// </summary>
        /// <param name="handle">
        /// 由VzPGS_Sdk_Open返回的句柄
        /// </param>
        /// <param name="deviceTime">
        /// 要设置的设备时间
        /// </param>
        /// <returns>
        ///     调用成功返回ERR_SUCCESS；失败则返回错误码，查看错误表
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetDeviceTime(int handle, ref VZ_DEVICE_TIME deviceTime);

        /// <summary>
        /// 获取设备时间
        /// </summary>
        /// <param name="handle">
        /// 由VzPGS_Sdk_Open返回的句柄
        /// </param>
        /// <param name="deviceTime">
        ///  用于保存获取到设备时间
        /// </param>
        /// <returns>
        ///     调用成功返回ERR_SUCCESS；失败则返回错误码，查看错误表
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetDeviceTime(int handle, ref VZ_DEVICE_TIME deviceTime);

        /// <summary>
        /// 设置视频叠加信息
        /// </summary>
        /// <param name="handle">
        /// 由VzPGS_Sdk_Open返回的句柄
        /// </param>
        /// <param name="dt">
        ///  视频参数结构
        /// </param>
        /// <returns>
        ///     调用成功返回ERR_SUCCESS；失败则返回错误码，查看错误表
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetOsdCfg(int handle, ref VZ_OSD_CFG dt);

        /// <summary>
        /// 获取视频叠加信息
        /// </summary>
        /// <param name="handle">
        /// 由VzPGS_Sdk_Open返回的句柄
        /// </param>
        /// <param name="dt">
        ///  视频参数结构,用于保存获取到的视频参数信息
        /// </param>
        /// <returns>
        ///     调用成功返回ERR_SUCCESS；失败则返回错误码，查看错误表
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetOsdCfg(int handle, ref VZ_OSD_CFG dt);

        /// <summary>
        /// 设置视频参数
        /// </summary>
        /// <param name="handle">
        /// 由VzPGS_Sdk_Open返回的句柄
        /// </param>
        /// <param name="dt">
        ///  视频参数结构
        /// </param>
        /// <returns>
        ///     调用成功返回ERR_SUCCESS；失败则返回错误码，查看错误表
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetVideoParam(int handle, ref VZ_VIDEO_PARAMETER dt);

        /// <summary>
        /// 获取视频参数
        /// </summary>
        /// <param name="handle">
        /// 由VzPGS_Sdk_Open返回的句柄
        /// </param>
        /// <param name="dt">
        ///  视频参数结构,用于保存获取到的视频参数信息
        /// </param>
        /// <returns>
        ///     调用成功返回ERR_SUCCESS；失败则返回错误码，查看错误表
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetVideoParam(int handle, ref VZ_VIDEO_PARAMETER dt);

        /// <summary>
        /// 设置相机http
        /// </summary>
        /// <param name="handle">
        /// 由VzPGS_Sdk_Open返回的句柄
        /// </param>
        /// <param name="dt">
        ///  设置VZ_HTTP_SERVER_PARAMETER参数结构
        /// </param>
        /// <returns>
        ///     调用成功返回ERR_SUCCESS；失败则返回错误码，查看错误表
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetHttpParam(int handle, ref VZ_HTTP_SERVER_PARAMETER dt);

        /// <summary>
        /// 获取相机http
        /// </summary>
        /// <param name="handle">
        /// 由VzPGS_Sdk_Open返回的句柄
        /// </param>
        /// <param name="dt">
        ///  用于保存接收到http信息
        /// </param>
        /// <returns>
        ///     调用成功返回ERR_SUCCESS；失败则返回错误码，查看错误表
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetHttpParam(int handle, ref VZ_HTTP_SERVER_PARAMETER dt);

        /// <summary>
        /// 获取设备版本信息
        /// </summary>
        /// <param name="handle">
        /// 由VzPGS_Sdk_Open返回的句柄
        /// </param>
        /// <param name="dt">
        ///  用于保存获取到的版本信息
        /// </param>
        /// <returns>
        ///     调用成功返回ERR_SUCCESS；失败则返回错误码，查看错误表
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetDeviceVersion(int handle, ref VZ_DEVICE_VERSION dt);
        #endregion

        #region 采图类API

        /// <summary>
        /// 启动实时播放视频
        /// </summary>
        /// <param name="handle">
        /// 由VzPGS_Sdk_Open返回的句柄
        /// </param>
        /// <param name="hWnd">
        ///  视频显示窗口的句柄
        /// </param>
        /// <returns>
        ///     调用成功返回播放句柄；失败则返回错误码，查看错误表
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_StartRealPlay(int handle, IntPtr hWnd);

        /// <summary>
        /// 停止实时播放视频
        /// </summary>
        /// <param name="playhandle">
        /// 由VzPGS_Sdk_StartRealPlay返回的句柄
        /// </param>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern void VzPGS_Sdk_StopRealPlay(int playhandle);

        /// <summary>
        /// 强制产生一帧图像数据
        /// </summary>
        /// <param name="handle">
        /// 由VzPGS_Sdk_Open返回的句柄
        /// </param>
        /// <returns>
        ///     调用成功返回ERR_SUCCESS；失败则返回错误码，查看错误表
        /// </returns>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_ForceTrigger(int handle);

        /// <summary>
        /// 获取抓拍图片
        /// </summary>
        /// <param name="handle">
        /// 由VzPGS_Sdk_Open返回的句柄
        /// </param>
        /// <param name="buffer">
        /// 存放图片的缓冲区
        /// </param>
        /// <param name="buffLen">
        /// 缓冲区长度
        /// </param>
        /// <param name="writeLen">
        /// 实际写入的长度
        /// </param>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetSnapImage(int handle, IntPtr buffer, UInt32 buffLen, ref UInt32 writeLen);

        #endregion

        #region 相机搜索API
        /// <summary>
        /// 相机搜索设备回调函数
        /// </summary>
        public delegate void VZPGS_SEARCH_DEVICE_CALLBACK(IntPtr device, IntPtr userdata);

        //搜索终端设备，只给出终端设备的部分信息，如设备名和ip地址
        [DllImport("vzParkGuildSdk.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void VzPGS_Sdk_SearchDevice(VZPGS_SEARCH_DEVICE_CALLBACK callback, IntPtr userdata, UInt32 mSecWait);

        /// <summary>
        /// 按搜索指定条件搜索设备，并触发这些设备
        /// </summary>
        /// <param name="callback">    
        /// 搜索到第一个设备的回调函数
        /// </param>
        /// <param name="userdata">    
        /// 搜索到设备的信息 ，参数由userdata传入
        /// </param>
        /// <param name="mSecWait">    
        /// 表示该函数的触发时间
        /// </param>
        /// <param name="cfg">    
        /// 过滤器配置信息
        /// </param>
        /// <returns>
        ///     调用成功返回ERR_SUCCESS；失败则返回错误码，查看错误表
        /// </returns>
        [DllImport("vzParkGuildSdk.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int VzPGS_Sdk_SearchFilterDevice(VZPGS_SEARCH_DEVICE_CALLBACK callback, IntPtr userdata, UInt32 mSecWait, ref VZ_DEVICE_FILTER_CFG cfg);

        /// <summary>
        /// 搜索相机设备回调函数
        /// </summary>
        public delegate void VZPGS_SEARCH_DEVICE_DETAIL_CALLBACK(IntPtr device, IntPtr userdata);
        /// <summary>
        /// Uses StdCall like the other search entry points. The delegate instance passed in must
        /// stay referenced from managed code for as long as the native search may call it, or the
        /// garbage collector can collect it and the callback will fail. Reading the device record
        /// inside the callback, for example with `Marshal.PtrToStructure`, avoids relying on how
        /// long the native memory stays valid.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void VzPGS_Sdk_SearchDetailDevice(VZPGS_SEARCH_DEVICE_DETAIL_CALLBACK callback, IntPtr userdata, UInt32 mSecWait);

        /// <summary>
        /// 停止相机搜索设备
        /// </summary>
        [DllImport("vzParkGuildSdk.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void VzPGS_Sdk_StopSearchDevice();
        #endregion

        /// <summary>
        /// SDK调用获取车位状态
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetPlateResult(int handle, ref VZ_PARKING_INFO parkingInfo, uint mSecWait);

        /// <summary>
        /// 相机搜索车位信息回调函数
        /// </summary>
        public delegate void VZPGS_SEARCH_PALTE_CALLBACK(int handle, IntPtr parkinginfo, IntPtr userdata);

        //获取当前识别出的车牌结果，并使用回调函数将识别出来的结果将识别出来的结果回调出来
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SearchPlateResult(int handle, VZPGS_SEARCH_PALTE_CALLBACK callback, UInt32 mSecWait, IntPtr userdata);

        /// <summary>
        /// 车位接口
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_RootGetParkingStatus(string deviceip, ref VZ_PARKING_STATUS sp);

        /// <summary>
        /// Addresses the device by its IP string instead of a handle, but takes the same struct as
        /// the handle-based HTTP calls.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_RootSetPushAddr(string deviceip, ref VZ_HTTP_SERVER_PARAMETER dt);

        /// <summary>
        /// The node list is a raw pointer, so the caller allocates and fills unmanaged memory, for
        /// example with `Marshal.AllocHGlobal` and `StructureToPtr`, and frees it after the call
        /// returns.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_RootSetDeviceDstNode(string deviceip, IntPtr DstNodeList, UInt32 DstNodeListLen);

        //获取指定设备的目标节点列表
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_RootGetDeviceDstNode(string deviceip, IntPtr DstNodeList, UInt32 DstNodeListLen);

        /// <summary>
        /// Passes the 132-byte `VZ_IBC_PARAMETER` by `ref` for the device behind the handle.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetIbcParamter(int handle, ref VZ_IBC_PARAMETER ip);

        /// <summary>
        /// Fills the same struct by `ref`, so the caller passes a variable, not a temporary.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetIbcParamter(int handle, ref VZ_IBC_PARAMETER ip);

        /// <summary>
        /// 设置设备IP
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_RootSetDeviceIp(IntPtr ipConfigList, UInt32 ipConfigListLen);
        //灯光颜色
        public enum LightColorType
        {
            /// <summary>
            /// Numbered 0 to 3. `VzPGS_Sdk_RootOpenLight` takes this enum, which marshals as an
            /// int, while `VzPGS_Sdk_FilterOpenLight` takes an int, so a value from here must be
            /// cast with `(int)` there.
            /// </summary>
            LCT_Red = 0,
            LCT_Green = 1,
            LCT_Blue = 2,
            LCT_White = 3
        }
        /// <summary>
        /// Takes no handle or IP, only a colour and a 16-bit duration, so the duration is capped at
        /// 65535 units.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_RootOpenLight(LightColorType lct, ushort remainTime);

        /// <summary>
        /// The name goes through a raw pointer and length, not a `string`. The caller places the
        /// bytes in unmanaged memory and passes their buffer size.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetDeviceName(int handle, IntPtr nameBuff, UInt32 nameBuffLen);

        /// <summary>
        /// The caller supplies the buffer and its length. After the call, `Marshal.PtrToStringAnsi`
        /// reads the name up to its terminator.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetDeviceName(int handle, IntPtr nameBuff, UInt32 nameBuffLen);

        /// <summary>
        /// The caller passes a pointer to consecutive `VZ_PARKING_AREA_CFG` records and how many
        /// there are, as a 16-bit count.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetParkingAreaCfg(int handle, IntPtr cfg, UInt16 cfgNum);

        /// <summary>
        /// The count goes by `ref`, so the native side can write back how many records it placed in
        /// the caller's buffer.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetParkingAreaCfg(int handle, IntPtr cfg, ref UInt16 cfgNum);

        /// <summary>
        /// Reads the library's own last-error value. No import here sets `SetLastError = true`, so
        /// `Marshal.GetLastWin32Error` is not connected to these calls.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetLastError();

        /// <summary>
        /// Writes the same slot that `VzPGS_Sdk_GetLastError` reads.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetLastError(int lastErrorIndex);

        /// <summary>
        /// Both strings marshal as ANSI by default, so a path with characters outside the system
        /// code page can arrive changed.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_RootUpdate(string deviceip, string file_path_name);

        /// <summary>
        /// Takes only the handle. The returned int is read the same way as the other calls' error
        /// codes.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_Reboot(int handle);

        /// <summary>
        /// Both color-config calls pass the 6-byte struct by `ref`.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetParkingColorCfg(int handle, ref VZ_PARKING_COLOR_CFG cfg);

        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetParkingColorCfg(int handle, ref VZ_PARKING_COLOR_CFG cfg);
        /// <summary>
        /// Takes the color as a plain int, not as `LightColorType`.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetDeviceLightColor(int handle, int color);

        /// <summary>
        /// The file name is a raw pointer, so the caller must marshal it, for example with
        /// `Marshal.StringToHGlobalAnsi` to match the ANSI strings used elsewhere, and free it
        /// afterwards.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_TestPlayVoice(int handle, IntPtr file_name, int voice_volume, int voice_male, int voice_speed);

        /// <summary>
        /// Both ext-device calls share the same `ref` struct.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetParkingExtDeviceCfg(int handle, ref VZ_PARKING_EXT_DEVICE_CFG cfg);

        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetParkingExtDeviceCfg(int handle, ref VZ_PARKING_EXT_DEVICE_CFG cfg);

        /// <summary>
        /// Both net-config calls pass four inline 32-byte strings by `ref`.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetDeviceNetCfg(int handle, ref VZ_PARKING_DEVICE_NET_CFG cfg);

        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetDeviceNetCfg(int handle, ref VZ_PARKING_DEVICE_NET_CFG cfg);

        /// <summary>
        /// Both serial-ext calls pass seven 16-bit fields by `ref`.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetSerialExtCfg(int handle, ref VZ_SERIAL_EXT_PARAMETER cfg);

        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetSerialExtCfg(int handle, ref VZ_SERIAL_EXT_PARAMETER cfg);

        /// <summary>
        /// Writes the space count into the `ref int` that the caller passes.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetParkingNum(int handle, ref int parkingnum);

        /// <summary>
        /// Set takes the mode by value, and Get returns it through a `ref int`.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetControlMode(int handle, int mode);

        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetControlMode(int handle, ref int mode);

        /// <summary>
        /// Unlike `VzPGS_Sdk_RootOpenLight`, the colour here is a plain int, and the target devices
        /// come from the filter passed by `ref`.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_FilterOpenLight(int lct, ushort remainTime, ref VZ_DEVICE_FILTER_CFG cfg);

        /// <summary>
        /// Addresses the device by IP and takes the status as an int, matching the
        /// `VZ_DEVICE_STATUS` numbering after a cast.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_SetDeviceStatus(string deviceip, int status);

        /// <summary>
        /// Writes the connection status into the caller's `ref int`.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_Sdk_GetTcpServerConnectStatus(int handle, ref int status);

        /// <summary>
        /// Passes a whole `VZ_LPR_WLIST_VEHICLE` by `ref`, so every fixed buffer and the embedded
        /// time structs are copied on each call.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_WhiteListInsertVehicle(int handle, ref VZ_LPR_WLIST_VEHICLE pVehicle);

        /// <summary>
        /// Takes an int identifier, not a plate string.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_WhiteListDeleteVehicleByPlateID(int handle, int ID);

        /// <summary>
        /// Passes the full record by `ref`, the same as insert.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_WhiteListUpdateVehicleByPlateID(int handle, ref VZ_LPR_WLIST_VEHICLE pVehicle);

        /// <summary>
        /// Takes only the handle.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_WhiteListClearVehicles(int handle);

        /// <summary>
        /// The plate goes in as an ANSI string, while results come back through a raw pointer. The
        /// buffer behind `pVehicle` is provided by the caller and has to be sized in step with
        /// `rowcount`, at `Marshal.SizeOf(typeof(VZ_LPR_WLIST_VEHICLE))` bytes per row.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_WhiteListQuery(int handle, string plate, int park_id, UInt32 rowcount, IntPtr pVehicle);

        /// <summary>
        /// Set takes the method as an int, and Get returns it through a `ref int`.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_SetWLCheckMethod(int handle, int nType);

        /// <summary>
        /// Returns two values through two `ref int` parameters.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_GetWLCheckMethod(int handle, ref int nType, ref int offline_status);

        /// <summary>
        /// A C# `bool` parameter marshals by default as a 4-byte Win32 BOOL, where false is 0 and
        /// true is nonzero.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_SetWLFuzzy(int handle, int nFuzzyType, int nFuzzyLen, bool bFuzzyCC);

        /// <summary>
        /// Takes only the handle and returns the int result code.
        /// </summary>
        [DllImport("vzParkGuildSdk.dll")]
        public static extern int VzPGS_CancelOfflineCheck(int handle);
    }
}
