using System;
using System.Configuration;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 摄像设备
    /// </summary>
    [Serializable]
    public class CameraInfo
    {
        /// <summary>
        /// 设备通道
        /// </summary>
        private int channel;

        /// <summary>
        /// 错误消息,或操作消息
        /// </summary>
        private string message;

        /// <summary>
        /// 摄像机设备句柄
        /// </summary>
        private IntPtr devHandle;

        /// <summary>
        /// 播放状态，是否实时预览
        /// </summary>
        private bool playingStatus;

        /// <summary>
        /// 预览句柄，用于识别播放控制
        /// </summary>
        private IntPtr playerHandle;

        /// <summary>
        /// 摄像机编号
        /// </summary>
        private string cameraNo;

        /// <summary>
        /// 摄像机名称
        /// </summary>
        private string cameraName;

        /// <summary>
        /// 摄像机通道编号
        /// </summary>
        private string cameraChannelNo;

        /// <summary>
        /// 摄像机通道名称
        /// </summary>
        private string cameraChannelName;

        /// <summary>
        /// IP地址
        /// </summary>
        private string iPAddress;

        /// <summary>
        /// 通讯端口
        /// </summary>
        private int portNo;

        /// <summary>
        /// 设备登录用户名
        /// </summary>
        private string loginUserNo;

        /// <summary>
        /// 登录密码
        /// </summary>
        private string loginPassword;

        //设备序列号
        private string serialNo;

        /// <summary>
        /// 设备连接状态
        /// </summary>
        private bool connectStatus;

        /// <summary>
        /// Every new instance reads the camera login name and password from the CameraUser and
        /// CameraPwd app settings, so constructing one needs the configuration file. Each instance
        /// starts disconnected and not previewing, with both handles at IntPtr.Zero and an empty
        /// message.
        /// </summary>
        public CameraInfo()
        {
            DevHandle = IntPtr.Zero;
            PlayerHandle = IntPtr.Zero;
            PlayingStatus = false;
            ConnectStatus = false;
            Message = string.Empty;
            // If the CameraUser key is absent, AppSettings returns null and the ToString call
            // throws NullReferenceException, so the constructor fails rather than leaving the name
            // blank. The same holds for CameraPwd on the next line.
            LoginUserNo = ConfigurationManager.AppSettings["CameraUser"].ToString();
            LoginPassword = ConfigurationManager.AppSettings["CameraPwd"].ToString();

            // The port defaults to 80 whenever the row or caller does not set PortNo afterwards.
            PortNo = 80;
        }

        public int Channel
        {
            get { return channel; }
            set { channel = value; }
        }
        public string Message
        {
            get { return message; }
            set { message = value; }
        }
        /// <summary>
        /// 摄像机设备句柄
        /// </summary>
        public IntPtr DevHandle
        {
            get { return devHandle; }
            set { devHandle = value; }
        }

        /// <summary>
        /// 播放状态，正在预览？
        /// </summary>
        public bool PlayingStatus
        {
            get { return playingStatus; }
            set { playingStatus = value; }
        }

        /// <summary>
        /// 预览句柄，用于图像帧控制
        /// </summary>
        public IntPtr PlayerHandle
        {
            get { return playerHandle; }
            set { playerHandle = value; }
        }
        /// <summary>
        /// 摄像机编号.
        /// 摄像机设备专用参数
        /// </summary>
        public string CameraNo
        {
            get { return cameraNo; }
            set { cameraNo = value; }
        }

        /// <summary>
        /// 摄像机名称
        /// 摄像机设备专用参数
        /// </summary>
        public string CameraName
        {
            get { return cameraName; }
            set { cameraName = value; }
        }
        /// <summary>
        /// 摄像机通道编号.
        /// 摄像机设备专用，用于存储通道
        /// </summary>
        public string CameraChannelNo
        {
            get { return cameraChannelNo; }
            set { cameraChannelNo = value; }
        }

        /// <summary>
        /// 摄像机通道名称
        /// </summary>
        public string CameraChannelName
        {
            get { return cameraChannelName; }
            set { cameraChannelName = value; }
        }

        /// <summary>
        /// IP地址
        /// 摄像机设备专用，复用此参数，作为清晰度模式： 默认1，为720p， 0为 360p
        /// </summary>
        public string IPAddress
        {
            get { return iPAddress; }
            set { iPAddress = value; }
        }

        /// <summary>
        /// 通讯端口
        /// </summary>
        public int PortNo
        {
            get { return portNo; }
            set { portNo = value; }
        }
        /// <summary>
        /// 登录用户账户
        /// 摄像机设备专用，复用此参数，作为登录用户标示符
        /// </summary>
        public string LoginUserNo
        {
            get { return loginUserNo; }
            set { loginUserNo = value; }
        }

        /// <summary>
        /// 登录密码
        /// 摄像机设备专用，复用此参数，作为登录口令
        /// </summary>
        public string LoginPassword
        {
            get { return loginPassword; }
            set { loginPassword = value; }
        }
        /// <summary>
        /// 序列号
        /// </summary>
        public string SerialNo
        {
            get { return serialNo; }
            set { serialNo = value; }
        }

        /// <summary>
        /// 设备连接状态
        /// </summary>
        public bool ConnectStatus
        {
            get { return connectStatus; }
            set { connectStatus = value; }
        }

    }
}
