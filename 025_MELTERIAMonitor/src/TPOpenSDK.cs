/*
 * Declares the managed side of a native camera SDK exported by TPOpenSDK_C.dll through platform
 * invoke: integer result and status codes, sequentially laid-out structs that mirror native
 * records, delegate types that native code calls back through, and static extern entry points.
 * Most device calls take the IntPtr handle made by SDKCreateDevice as their first argument, and
 * the request calls also take a callback delegate and an IntPtr context. Player calls take the
 * handle made by SDKCreatePlayer from an SDKPlayerCallbackContext of delegates. Preview, playback
 * and voice talk also take a device handle, which ties a player to a device. Each handle kind is
 * released by its matching Delete function, and no state is held on the managed side.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Not static, but every member is a constant, a nested type or a static extern, so no instance is
/// ever needed.
/// </summary>
internal class TPOpenSDK
{
    /// <summary>
    /// 返回码定义
    /// </summary>

    public const Int32 IPC_EC_OK = 0;  // 成功, no error
    /// <summary>
    /// Success is zero and the failures are distinct negative values running from -1 down to -14,
    /// so a result in this set can be checked with a test for below zero.
    /// </summary>
    public const Int32 IPC_EC_GENERAL = -1;  // 通用错误
    public const Int32 IPC_EC_TIMEOUT = -2;  // 超时
    public const Int32 IPC_EC_NET_ERROR = -3;  // 网络错误
    public const Int32 IPC_EC_NOT_IMPLEMENTED = -4;  // 没实现
    public const Int32 IPC_EC_NOT_SUPPORTED = -5;  // 不支持
    public const Int32 IPC_EC_DEV_NOT_FOUND = -6;  // 找不到设备
    public const Int32 IPC_EC_PERMISSION = -7;  // 没权限
    public const Int32 IPC_EC_REJECTED = -8;  // 拒绝
    public const Int32 IPC_EC_CANCELED = -9;  // 请求被取消
    public const Int32 IPC_EC_RVAL = -10;
    public const Int32 IPC_EC_AGAIN = -11;  // 稍后重试
    public const Int32 IPC_EC_EXIT = -12;  // 程序退出
    public const Int32 IPC_EC_CERTIFICATE_INVALID = -13;  // 非法证书
    public const Int32 IPC_EC_INSUFFICIENT_SPACE = -14;  // 空间不足

    /// <summary>
    /// 播放器常量定义
    /// </summary>
    public struct SDKPlayerCallbackContext
    {
        /// <summary>
        /// Each field is marshaled as a native function pointer when the struct is passed by value
        /// to SDKCreatePlayer, and a field left unassigned is null and crosses as a null pointer.
        /// The delegates must stay referenced from managed code for as long as the player may call
        /// them, because the garbage collector does not track the native copy of a function
        /// pointer.
        /// </summary>
        public SDKPlayerPlayStartCallback PlayStartCallback;
        public SDKPlayerPlayStopCallback PlayStopCallback;
        public SDKPlayerPlayPausedCallback PlayPausedCallback;
        public SDKPlayerPlayTimeCallback PlayTimeCallback;
        public SDKPlayerSnapshotCallback SnapshotCallback;
        public SDKPlayerRecordStartCallback RecordStartCallback;
        public SDKPlayerRecordStopCallback RecordStopCallback;
        public SDKPlayerRecordDurationCallback RecordDurationCallback;
        public SDKPlayerChangeQualityCallback ChangeQualityCallback;

        /// <summary>
        /// These three pass raw stream bytes and format values rather than state changes, and their
        /// delegate types below control how the byte arrays are sized.
        /// </summary>
        public SDKPlayerReceiveDataCallback ReceiveDataCallback;
        public SDKPlayerReceiveESFrameCallback ReceiveESFrameCallback;
        public SDKPlayerReceiveESFormatCallback ReceiveESFormatCallback;
    }

    /// <summary>
    /// Matches the two non-negative quality values below, VGA at 0 and HD at 1; NONE at -1 is not
    /// part of that count.
    /// </summary>
    public const Int32 TPPLAYER_PLAY_SUPPORT_QUALITY_NUM = 2;     // 支持的码流数

    /// <summary>
    /// NONE has the same value as the default iQuality of -1 in SDKPlayerChangeQuality.
    /// </summary>
    public const Int32 TPPLAYER_PLAY_QUALITY_NONE = -1;  // 视频清晰度
    public const Int32 TPPLAYER_PLAY_QUALITY_VGA = 0;  // 视频清晰度
    public const Int32 TPPLAYER_PLAY_QUALITY_HD = 1;  // 视频高清

    /// <summary>
    /// Stop reasons run from 0 to 30 with no gaps, and TPPLAYER_PLAY_ERROR at 30 is the highest.
    /// </summary>
    public const Int32 TPPLAYER_PLAY_OK = 0;  // 播放停止原因
    public const Int32 TPPLAYER_PLAY_FINISHED = 1;  // 播放结束
    public const Int32 TPPLAYER_PLAY_TIME_OUT = 2;  // 超时
    public const Int32 TPPLAYER_PLAY_AUTH_FAILED = 3;  // 鉴权失败
    public const Int32 TPPLAYER_PLAY_UNSUPPORT_FORMAT = 4;  // 不支持格式
    public const Int32 TPPLAYER_PLAY_TOO_MANY_REQUESTS = 5;  // 资源不足、用HTTP协议时会出现
    public const Int32 TPPLAYER_PLAY_SERVICE_UNAVAILABLE = 6;  // 用HTTP协议时会出现
    public const Int32 TPPLAYER_PLAY_TOO_MANY_CLIENT = 7;  // 超过最大客户端数
    public const Int32 TPPLAYER_PLAY_INSUFFICIENT_BANDWIDTH = 8;  // 设备带宽不足
    public const Int32 TPPLAYER_PLAY_STORAGE_ERRORS = 9;  // 用HTTP协议时会出现
    public const Int32 TPPLAYER_PLAY_RANGE_EXCEEDED = 10;  // 用HTTP协议时会出现
    public const Int32 TPPLAYER_PLAY_SEARCHVIDEO_STORAGEERROR = 11;  // 存储问题:找不到视频文件(防止上层不断重试)
    public const Int32 TPPLAYER_PLAY_DEVICE_OFFLINE = 12;  // 设备不在线
    public const Int32 TPPLAYER_PLAY_DEVICE_UNBIND = 13;  // 设备解绑，服务器返回：device have exceeded binding time limit this month
    public const Int32 TPPLAYER_PLAY_NO_INTERNET_CONNECTION = 14;  // noInternetConnection
    public const Int32 TPPLAYER_PLAY_OVER_TIME_LIMIT = 15;  // 用户超时了
    public const Int32 TPPLAYER_PLAY_SYSLOCKED = 16;  // 资源被系统锁
    public const Int32 TPPLAYER_PLAY_INVALID_CHANNEL = 17;  // 通道号异常
    public const Int32 TPPLAYER_PLAY_UNSUPPORT_VIDEO_CODEC_TYPE = 18;  // 视频编码格式不匹配
    public const Int32 TPPLAYER_PLAY_PARAMETER_ERROR = 19;  // 参数错误
    public const Int32 TPPLAYER_PLAY_FREQUENT_REQUEST = 20;  // 频繁的使用剩余流量
    public const Int32 TPPLAYER_PLAY_SERVER_INTERNAL_ERROR = 21;  // 服务器内部错误
    public const Int32 TPPLAYER_PLAY_SERVER_PERMISSION_DENIED = 22;  // 服务器权限错误
    public const Int32 TPPLAYER_PLAY_REQUEST_TIMEOUT = 23;  // 请求超时
    public const Int32 TPPLAYER_PLAY_DEVICE_PERMISSION_DENIED = 24;  // 设备无权限
    public const Int32 TPPLAYER_PLAY_TOKEN_EXPIRED = 25;  // token过期
    public const Int32 TPPLAYER_PLAY_DEVICE_ID_NOT_EXIST = 26;  // deviceId不存在
    public const Int32 TPPLAYER_PLAY_SHARE_EXPIRED = 27;  // 分享过期
    public const Int32 TPPLAYER_PLAY_DEIVCE_EXCEPTION = 28;  // 设备异常
    public const Int32 TPPLAYER_PLAY_SESSION_UNAVAILABLE = 29;  // 会话资源不足
    public const Int32 TPPLAYER_PLAY_ERROR = 30;

    /// <summary>
    /// Display modes 0 to 8 are values for the iDisplayMode argument of SDKPlayerSetDisplayMode.
    /// </summary>
    public const Int32 TPPLAYER_DISPLAY_MODE_ORIGIN = 0;  // 原画面
    public const Int32 TPPLAYER_DISPLAY_MODE_FISHEYE_360D = 1;  // 360度全景
    public const Int32 TPPLAYER_DISPLAY_MODE_FISHEYE_180D = 2;  // 180度半圆
    public const Int32 TPPLAYER_DISPLAY_MODE_FISHEYE_CYLINDER = 3; // 圆柱展开
    public const Int32 TPPLAYER_DISPLAY_MODE_FISHEYE_LONGITUDE = 4; // 经度展开
    public const Int32 TPPLAYER_DISPLAY_MODE_FISHEYE_CALIB = 5; // 未校准
    public const Int32 TPPLAYER_DISPLAY_MODE_FISHEYE_WIN_PLANE_TOP_QUAD = 6; // views 4
    public const Int32 TPPLAYER_DISPLAY_MODE_FISHEYE_WIN_PLANE_TOP = 7; // view 1 ceiling-mount
    public const Int32 TPPLAYER_DISPLAY_MODE_FISHEYE_WIN_PLANE_WALL = 8; // view 1 wall-mount

    /// <summary>
    /// Event type values 0 to 5 for iEventType in SDKPlayerHandleMouseEvent; scrolling also has its
    /// own SDKPlayerHandleWheelEvent, which takes a step count.
    /// </summary>
    public const Int32 TPPLAYER_DISPLAY_MOUSEEVENT_PRESS = 0;  // 鼠标按下，供设备端调用
    public const Int32 TPPLAYER_DISPLAY_MOUSEEVENT_MOVE = 1;  // 鼠标移动，供设备端调用
    public const Int32 TPPLAYER_DISPLAY_MOUSEEVENT_RELEASE = 2;  // 鼠标释放，供设备端调用
    public const Int32 TPPLAYER_DISPLAY_MOUSEEVENT_CLICK = 3;  // 鼠标单击
    public const Int32 TPPLAYER_DISPLAY_MOUSEEVENT_DOUBLE_CLICK = 4;  // 鼠标双击
    public const Int32 TPPLAYER_DISPLAY_MOUSEEVENT_WHEEL = 5;  // 鼠标滚轮，供设备端调用

    /// <summary>
    /// Button values are the separate bits 1, 2 and 4, not a running sequence like the event types
    /// above.
    /// </summary>
    public const Int32 TPPLAYER_DISPLAY_MOUSE_LEFTBUTTON = 1;   // 鼠标左键
    public const Int32 TPPLAYER_DISPLAY_MOUSE_RIGHTBUTTON = 2;   // 鼠标右键
    public const Int32 TPPLAYER_DISPLAY_MOUSE_MIDDLEBUTTON = 4;   // 鼠标中键

    /// <summary>
    /// Record stop reasons run from 0 to 6 with no gaps.
    /// </summary>
    public const Int32 TPPLAYER_RECORD_OK = 0;  // 录象摧毁原因 正常停止
    public const Int32 TPPLAYER_RECORD_TOO_SHORT = 1;  // 录象时间太短
    public const Int32 TPPLAYER_RECORD_FULL_DISK = 2;  // 录象的磁盘空间满了
    public const Int32 TPPLAYER_RECORD_END_WITH_FULL_DISK = 3;  // 自动停止,磁盘空间已满
    public const Int32 TPPLAYER_RECORD_UNSUPPORT_FORMAT = 4;  // 不支持的格式
    public const Int32 TPPLAYER_RECORD_IO_ERROR = 5;  // IO 错误
    public const Int32 TPPLAYER_RECORD_ERROR = 6;

    /// <summary>
    /// These share the values 1 and 2 with IPC_DEF_MEDIA_EVENT_TIME and IPC_DEF_MEDIA_EVENT_MOTION
    /// below.
    /// </summary>
    public const Int32 TPPLAYER_PLAYBACK_EVENT_TIMING = 1;   // 定时录像
    public const Int32 TPPLAYER_PLAYBACK_EVENT_MOTION = 2;   // 移动侦测录像

    /// <summary>
    /// Snapshot results follow the same sign rule as the IPC_EC codes, with zero for success and a
    /// negative value for failure.
    /// </summary>
    public const Int32 TPPLAYER_SNAPSHOT_OK = 0;            // 抓图OK
    public const Int32 TPPLAYER_SNAPSHOT_FAIL = -1;           // 抓图失败

    /// <summary>
    /// Talk mode values for the iTalkMode argument of SDKPlayerStartVoiceTalk.
    /// </summary>
    public const Int32 TPPLAYER_TALK_HALF_DUPLEX = 0;   // 半双工通话
    public const Int32 TPPLAYER_TALK_FULL_DUPLEX = 1;   // 全双工通话

    /// <summary>
    /// 远程访问常量定义
    /// </summary>
    public const Int32 IPC_DEF_MEDIA_EVENT_TIME = 1; // 时间录像
    public const Int32 IPC_DEF_MEDIA_EVENT_MOTION = 2;// 移动侦测

    /// <summary>
    /// Download states 0 to 7 go in order from the initial state through queued, running and
    /// stopping to the final stopped, completed, failed and removed states.
    /// </summary>
    public const Int32 IPC_DOWNLOAD_STATUS_INITED = 0;   // 初始状态
    public const Int32 IPC_DOWNLOAD_STATUS_QUEUED = 1;   // 进入等待队列
    public const Int32 IPC_DOWNLOAD_STATUS_RUNNING = 2;   // 下载中
    public const Int32 IPC_DOWNLOAD_STATUS_STOPPING = 3;   // 正在停止
    public const Int32 IPC_DOWNLOAD_STATUS_STOPPED = 4;   // 已停止
    public const Int32 IPC_DOWNLOAD_STATUS_COMPLETED = 5;   // 下载完成
    public const Int32 IPC_DOWNLOAD_STATUS_FAILED = 6;   // 下载失败
    public const Int32 IPC_DOWNLOAD_STATUS_REMOVED = 7;   // 已移除

    /// <summary>
    /// 设备常量定义
    /// </summary>
    public const Int32 IPC_DEV_TYPE_NONE = -1;
    /// <summary>
    /// -1 marks no type, and 0 and 1 tell the two device kinds apart.
    /// </summary>
    public const Int32 IPC_DEV_TYPE_IPC = 0;
    public const Int32 IPC_DEV_TYPE_NVR = 1;

    /// <summary>
    /// List types run from -1 to 4; the default iListType of 1 in the SDKDevIsSupport functions
    /// selects IPC_DEV_LIST_TYPE_LOCAL.
    /// </summary>
    public const Int32 IPC_DEV_LIST_TYPE_INVALID = -1;
    public const Int32 IPC_DEV_LIST_TYPE_REMOTE = 0;
    public const Int32 IPC_DEV_LIST_TYPE_LOCAL = 1;
    public const Int32 IPC_DEV_LIST_TYPE_DIRECT = 2;
    public const Int32 IPC_DEV_LIST_TYPE_ONBOARD = 3;
    public const Int32 IPC_DEV_LIST_TYPE_ALL = 4;

    /// <summary>
    /// 回调定义
    /// </summary>
    public struct SDKIPCReqResponse
    {
        /// <summary>
        /// Passed by value to all four request callback types, so the three Int32 fields are copied
        /// for each call, and the sequential field order must match the native record exactly.
        /// </summary>
        public Int32 iReqID;
        public Int32 iError;
        public Int32 iRval;
    };

    /// <summary>
    /// Every field is an Int32, an IntPtr or a float, so the struct is blittable and
    /// SDKDevGetPresetList can write into an array of it in place.
    /// </summary>
    public struct SDKIPCPresetInfo
    {
        public Int32 iID;
        /// <summary>
        /// Kept as a raw native pointer, so the marshaler neither copies nor frees the text, and
        /// the caller converts it with a Marshal string function.
        /// </summary>
        public IntPtr strName;
        /// <summary>
        /// A 4-byte integer flag rather than a C# bool, which keeps the field the same size as the
        /// native one so that the float offsets after it line up.
        /// </summary>
        public Int32 bReadOnly;
        public float fPositionPan;
        public float fPositionTilt;
        public float fPositionZoom;
    };

    /// <summary>
    /// Blittable like SDKIPCPresetInfo, which lets SDKDevGetChannelList write straight into an
    /// array that the caller allocates.
    /// </summary>
    public struct SDKIPCChannelInfo
    {
        public Int32 iID;
        public Int32 bIsActived;
        public Int32 bIsOnline;
        public IntPtr strAlias;
    };

    /// <summary>
    /// The LPStr fields make this struct non-blittable, so each element is copied field by field
    /// and those pointers become managed strings, while strAlias and strModel stay raw pointers.
    /// </summary>
    public struct SDKIPCDevInfo
    {
        /// <summary>
        /// long is always 64 bits in C#, so the native field must also be 64-bit or every later
        /// field offset shifts.
        /// </summary>
        public long llID;
        public Int32 iType;
        public Int32 iState;
        public Int32 iHttpPort;
        public Int32 iVideoPort;
        [MarshalAs(UnmanagedType.LPStr)]
        public String strQRCode;
        public IntPtr strAlias;
        [MarshalAs(UnmanagedType.LPStr)]
        public String strAddress;
        [MarshalAs(UnmanagedType.LPStr)]
        public String strMac;
        public IntPtr strModel;
    };

    /// <summary>
    /// Start and end times are 64-bit, the same width as llSearchDate and the playback llStartTime
    /// and llEndTime.
    /// </summary>
    public struct SDKIPCSearchVideoInfo
    {
        public Int32 iChannel;
        public Int32 iType;
        public long lStartTime;
        public long lEndTime;
    };

    public struct SDKIPCSearchMediaInfo
    {
        public Int32 iChannel;
        /// <summary>
        /// Marshaled as a narrow char pointer; when this struct is passed by value to
        /// SDKReqDownloadMedia, the marshaler allocates a temporary native copy of the string for
        /// that call.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public String strFileID;
        public long lStartTime;
        public long lEndTime;
        public Int32 iEventType;
        public Int32 iMediaType;
        public Int32 iSize;
    };

    /// <summary>
    /// pData stays a raw pointer with iDataNum beside it, so the managed handler decides how to
    /// read it, and it has to do so with Marshal functions.
    /// </summary>
    public delegate void SDKReqCallback(IntPtr pContext, SDKIPCReqResponse pResp, Int32 iDataNum, IntPtr pData);
    /// <summary>
    /// SizeParamIndex = 2 names the zero-based third parameter, iInfoNum, as the array length: if
    /// native code reports iInfoNum = 5, the marshaler builds a 5-element managed array copied from
    /// the native buffer before the delegate runs.
    /// </summary>
    public delegate void SDKReqPlaybackVideoListCallback(IntPtr pContext, SDKIPCReqResponse pResp, Int32 iInfoNum, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)]SDKIPCSearchVideoInfo[] videoInfos);
    /// <summary>
    /// Sized the same way, and because SDKIPCDevInfo holds LPStr fields, each element's strings are
    /// converted into managed strings that remain valid after the callback returns.
    /// </summary>
    public delegate void SDKReqScanDevListCallback(IntPtr pContext, SDKIPCReqResponse pResp, Int32 iInfoNum, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)]SDKIPCDevInfo[] devInfos);
    public delegate void SDKReqDownloadMediaListCallback(IntPtr pContext, SDKIPCReqResponse pResp, Int32 iInfoNum, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)]SDKIPCSearchMediaInfo[] mediaInfos);

    /// <summary>
    /// Every player callback gets the player handle first, so one delegate can serve several
    /// players by comparing that argument with the handles returned from SDKCreatePlayer.
    /// </summary>
    public delegate void SDKPlayerPlayStartCallback(IntPtr pPlayer);
    public delegate void SDKPlayerPlayTimeCallback(IntPtr pPlayer, long lPlayTime);
    public delegate void SDKPlayerPlayStopCallback(IntPtr pPlayer, Int32 iErrorCode);
    public delegate void SDKPlayerPlayPausedCallback(IntPtr pPlayer);
    /// <summary>
    /// pcFilePath is converted from a narrow char pointer into a managed string before the delegate
    /// runs.
    /// </summary>
    public delegate void SDKPlayerSnapshotCallback(IntPtr pPlayer, Int32 iErrorCode, [MarshalAs(UnmanagedType.LPStr)]String pcFilePath);
    public delegate void SDKPlayerRecordStartCallback(IntPtr pPlayer);
    public delegate void SDKPlayerRecordStopCallback(IntPtr pPlayer, Int32 iErrorCode, [MarshalAs(UnmanagedType.LPStr)]String pcFilePath);
    public delegate void SDKPlayerRecordDurationCallback(IntPtr pPlayer, long llRecordTime);
    public delegate void SDKPlayerChangeQualityCallback(IntPtr pPlayer, Int32 iQuality);

    /// <summary>
    /// Here index 2 is iDataLength: with iDataLength = 1024, pucData is a fresh managed copy of
    /// those 1024 bytes, made on every call.
    /// </summary>
    public delegate void SDKPlayerReceiveDataCallback(IntPtr pPlayer, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)]Byte[] pucData, Int32 iDataLength);
    /// <summary>
    /// Index 2 is iLength, so the frame bytes are copied before the delegate runs; bKeyFrame is an
    /// Int32 flag, and lPTS and DTS are 64-bit values with iTimescale passed beside them.
    /// </summary>
    public delegate void SDKPlayerReceiveESFrameCallback(IntPtr pPlayer, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)]Byte[] pucData, Int32 iLength, Int32 iCodec, Int32 bKeyFrame, long lPTS, long DTS, Int32 iTimescale);
    public delegate void SDKPlayerReceiveESFormatCallback(IntPtr pPlayer, Int32 iVideoCodec, Int32 iAudioCodec, Int32 iAudioSampleRate, Int32 iAudioChannels, Int32 iAudioNumBits);

    /// <summary>
    /// 远程访问函数
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKAppReqStart(SDKReqCallback pCallback = null, IntPtr pContext = new IntPtr(), Int32 bSync = 1);

    /// <summary>
    /// Has the same defaults as SDKAppReqStart above: no callback, a zero context (new IntPtr()
    /// equals IntPtr.Zero) and bSync = 1.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKAppReqStop(SDKReqCallback pCallback = null, IntPtr pContext = new IntPtr(), Int32 bSync = 1);


    /// <summary>
    /// 设备函数
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern IntPtr SDKCreateDevice();

    /// <summary>
    /// Releases a handle from SDKCreateDevice, the value that most device functions below take as
    /// their first argument.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern void SDKDeleteDevice(IntPtr pDevHandle);

    /// <summary>
    /// pcAddress has no MarshalAs, so the default DllImport character set (ANSI) controls its
    /// conversion, and iHttpPort crosses as a plain Int32.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKInitDevice(IntPtr pDevHandle, String pcAddress, Int32 iHttpPort);

    /// <summary>
    /// pcUser and pcPwd are converted the same way as pcAddress.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqLogin(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, String pcUser, String pcPwd);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqConnectDev(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqGetVideoPort(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext);

    /// <summary>
    /// The alias crosses as raw bytes, pinned with no conversion and with nothing added, so unlike
    /// the String parameters nearby the caller chooses the encoding.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqModifyAlias(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Byte[] pcAlias);

    /// <summary>
    /// iChannelID defaults to -1 on this call and on the motor, calibrate, lens mask and preset
    /// calls that follow.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqMotorStatus(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Int32 iChannelID = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqMotorSetConfig(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Int32 iXSpeed, Int32 iYSpeed, Int32 iSustainint, Int32 iChannelID = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqMotorMoveBy(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Int32 iXCoord, Int32 iYCoord, Int32 iChannelID = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqMotorMoveTo(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Int32 iXCoord, Int32 iYCoord, Int32 iChannelID = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqMotorMoveStep(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Int32 iDirection, Int32 iChannelID = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqMotorMoveStop(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Int32 iChannelID = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqMotorMoveZoom(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Int32 iDirection, Int32 iChannelID = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqMotorMoveZoomTo(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, float fMultiple, Int32 iChannelID = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqManualCalibrate(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Int32 iChannelID = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqGetLensMask(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Int32 iChannelID = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqSetLensMask(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Int32 iEnable, Int32 iChannelID = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqPresetList(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Int32 iChannelID = -1);

    /// <summary>
    /// strName is a raw pointer here, while SDKReqPresetAdd takes a String, so the caller allocates
    /// and frees this one, for example with Marshal.StringToHGlobalAnsi. bSavePtz is a C# bool with
    /// no MarshalAs, which crosses as a 4-byte BOOL.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqPresetModify(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Int32 iID, IntPtr strName, bool bSavePtz, Int32 iChannelID = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqPresetAdd(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, String pcName, Int32 iChannelID = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqPresetClear(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Int32 iChannelID = -1);

    /// <summary>
    /// arrID crosses as a pointer to its first element with no length, so iIDNum carries the count;
    /// removing presets 2 and 5 passes new[] {2, 5} and 2.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqPresetRemove(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Int32[] arrID, Int32 iIDNum, Int32 iChannelID = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqPresetGoto(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Int32 iID, Int32 iChannelID = -1);

    /// <summary>
    /// Takes no device handle, unlike the calls above, and returns its results through the
    /// array-marshaling SDKReqScanDevListCallback.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqScannedList(SDKReqScanDevListCallback pCallback, IntPtr pContext, Int32 iTimeout);

    /// <summary>
    /// Also takes no device handle, and all four address strings are converted with the default
    /// ANSI setting.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqSetNetConfig(SDKReqCallback pCallback, IntPtr pContext, String pcMac, String pcAddress, String pcGate, String pcMask);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqGetClientID(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqSearchVideo(IntPtr pDevHandle, SDKReqPlaybackVideoListCallback pCallback, IntPtr pContext, Int32 iClientID, long llSearchDate, Int32 iChannel = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqSearchVideoAll(IntPtr pDevHandle, SDKReqPlaybackVideoListCallback pCallback, IntPtr pContext, Int32 iClientID, long llSearchDate);

    /// <summary>
    /// Each array crosses as a bare pointer with its own count, so the count has to equal the array
    /// length; for example, arrEventType = {1, 2} (time and motion) goes with iEventTypeNum = 2.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqSearchMedia(IntPtr pDevHandle, SDKReqDownloadMediaListCallback pCallback, IntPtr pContext, Int32 iClientID, 
        long lStartTime, long lEndTime, Int32[] arrEventType, Int32 iEventTypeNum, 
        Int32[] arrMediaType, Int32 iMediaTypeNum, 
        Int32[] arrChannel, Int32 iChannelNum);

    /// <summary>
    /// mediaInfo is passed by value, so a native copy of the whole struct, including its strFileID
    /// string, is built for the call; pDestPath is explicitly a narrow char pointer.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqDownloadMedia(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext, Int32 iClientID, SDKIPCSearchMediaInfo mediaInfo, [MarshalAs(UnmanagedType.LPStr)]String pDestPath);

    /// <summary>
    /// Takes no callback or context, so the Int32 return value is the only result.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqDownloadCancel(IntPtr pDevHandle, Int32 iDownloadReqID);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKReqUpdateTime(IntPtr pDevHandle, SDKReqCallback pCallback, IntPtr pContext);

    /// <summary>
    /// Returns the element count that the caller uses to size the array passed to
    /// SDKDevGetChannelList.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKDevGetChannelCount(IntPtr pDevHandle);

    /// <summary>
    /// The array carries no length to native code, so it must already hold at least as many
    /// elements as native code writes; [In, Out] makes the filled elements visible to the caller
    /// after the call.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern void SDKDevGetChannelList(IntPtr pDevHandle, [In, Out]SDKIPCChannelInfo[] arrChannelInfo);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKDevGetVideoPort(IntPtr pDevHandle);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKDevGetType(IntPtr pDevHandle);

    /// <summary>
    /// Returning IntPtr means the marshaler neither converts nor frees the text, and the caller
    /// reads it with a Marshal string function; SDKDevGetModel and the two version getters below
    /// work the same way.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern IntPtr SDKDevGetAlias(IntPtr pDevHandle);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern IntPtr SDKDevGetModel(IntPtr pDevHandle);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern IntPtr SDKDevGetSoftwareVersion(IntPtr pDevHandle);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern IntPtr SDKDevGetHardwareVersion(IntPtr pDevHandle);

    /// <summary>
    /// Defaults are iListType = 1 (IPC_DEV_LIST_TYPE_LOCAL) and iChannel = -1, shared with the
    /// other SDKDevIsSupport functions; the result is an Int32, not a bool.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKDevIsSupportMotor(IntPtr pDevHandle, Int32 iListType = 1, Int32 iChannel = -1);
    
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKDevIsSupportPTZ(IntPtr pDevHandle, Int32 iListType = 1, Int32 iChannel = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKDevIsSupportCalibrate(IntPtr pDevHandle, Int32 iListType = 1, Int32 iChannel = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKDevIsSupportLensMask(IntPtr pDevHandle, Int32 iListType = 1, Int32 iChannel = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKDevIsSupportManualAlarm(IntPtr pDevHandle, Int32 iListType = 1, Int32 iChannel = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKDevGetPresetCount(IntPtr pDevHandle, Int32 iChannel = -1);

    /// <summary>
    /// Follows the same rule as SDKDevGetChannelList: size arrPresetInfo from SDKDevGetPresetCount
    /// for the same iChannel before the call.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern void SDKDevGetPresetList(IntPtr pDevHandle, [In, Out]SDKIPCPresetInfo[] arrPresetInfo, Int32 iChannel = -1);

    /// <summary>
    /// 播放器函数
    ///     需要创建一个播放器来播放不同的流:视频直播流、录像回放流
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern IntPtr SDKCreatePlayer(SDKPlayerCallbackContext ctx);

    /// <summary>
    /// Releases a handle from SDKCreatePlayer; the delegates in the SDKPlayerCallbackContext used
    /// to create it have to stay referenced at least until this returns.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern void SDKDeletePlayer(IntPtr pPlayerHandle);

    /// <summary>
    /// Links the player to a device handle and takes a window handle as an IntPtr; iQuality takes
    /// TPPLAYER_PLAY_QUALITY_VGA or TPPLAYER_PLAY_QUALITY_HD.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerStartPreview(IntPtr pPlayerHandle, IntPtr pDevHandle, Int32 iChannel, Int32 iQuality, IntPtr hWnd);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerStopPreview(IntPtr pPlayerHandle);

    /// <summary>
    /// MarshalAs(I8) forces both times to 8-byte integers, the same width that C# long already has.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerStartPlayback(IntPtr pPlayerHandle, IntPtr pDevHandle, Int32 iClientID, Int32 iChannel, Int32 iEventType, 
        [MarshalAs(UnmanagedType.I8)]long llStartTime, [MarshalAs(UnmanagedType.I8)]long llEndTime, IntPtr hWnd);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerStopPlayback(IntPtr pPlayerHandle);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerPause(IntPtr pPlayerHandle);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerResume(IntPtr pPlayerHandle);

    /// <summary>
    /// lSeekTime is also forced to an 8-byte integer, matching the playback start and end times.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerSeek(IntPtr pPlayerHandle, [MarshalAs(UnmanagedType.I8)]long lSeekTime);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerStartVoiceTalk(IntPtr pPlayerHandle, IntPtr pDevHandle, Int32 iTalkMode);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerStopVoiceTalk(IntPtr pPlayerHandle);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerStartSpeak(IntPtr pPlayerHandle);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerStopSpeak(IntPtr pPlayerHandle);

    /// <summary>
    /// Unlike SDKPlayerStartRecord, pcFilePath has no MarshalAs and relies on the default DllImport
    /// conversion.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerSnapshot(IntPtr pPlayerHandle, String pcFilePath);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerStartRecord(IntPtr pPlayerHandle, [MarshalAs(UnmanagedType.LPStr)] String pcFilePath);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerStopRecord(IntPtr pPlayerHandle);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerChangeQuality(IntPtr pPlayerHandle, Int32 iQuality = -1);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerTurnOnSound(IntPtr pPlayerHandle);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerTurnOffSound(IntPtr pPlayerHandle);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerSetDisplayMode(IntPtr pPlayerHandle, Int32 iDisplayMode);

    /// <summary>
    /// iEventType takes the TPPLAYER_DISPLAY_MOUSEEVENT values and iMouseButton the bit values 1, 2
    /// or 4.
    /// </summary>
    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerHandleMouseEvent(IntPtr pPlayerHandle, Int32 iEventType, Int32 iX, Int32 iY, Int32 iMouseButton);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerHandleWheelEvent(IntPtr pPlayerHandle, Int32 iX, Int32 iY, Int32 iStep);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerSetCruise(IntPtr pPlayerHandle, Int32 iEnable);

    [DllImport("TPOpenSDK_C.dll")]
    public static extern Int32 SDKPlayerResize(IntPtr pPlayerHandle);
}
