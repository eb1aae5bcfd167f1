/*
 * Holds connection and session state for one device: identity strings, network address and port,
 * login credentials, a serial number, three handle values and the most recent temperature record.
 * Every member is a plain get/set with no checks. The only set-up is that the three handles start
 * at -1 rather than the default 0. Pub_VideoCtrl derives from this class.
 */
using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 设备类
    /// </summary>
    [Serializable]
    public class DeviceInfo
    {

        /// <summary>
        /// The field initializers for LoginHandle and AlarmHandle run before this body, so after
        /// construction all three handles hold -1. Any code that compares a handle against -1 to
        /// detect the not-logged-in state relies on this.
        /// </summary>
        public DeviceInfo()
        {
            SerialHandle = -1;//初始化未登录
        }
        private string _controllerno;

        public String ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }

        private string _fullname;
        public string FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }

        private string _pcontrollerno;

        public string PControllerNo
        {
            get { return _pcontrollerno; }
            set { _pcontrollerno = value; }
        }
        private string _pcontrollername;

        public string PControllerName
        {
            get { return _pcontrollername; }
            set { _pcontrollername = value; }
        }

        private string _Vendor;

        public string Vendor
        {
            get { return _Vendor; }
            set { _Vendor = value; }
        }

        private string address;

        public string Address
        {
            get { return address; }
            set { address = value; }
        }


        private int portNo;
        public int PortNo
        {
            get { return portNo; }
            set { portNo = value; }
        }

        private string loginUserNo;

        public string LoginUserNo
        {
            get { return loginUserNo; }
            set { loginUserNo = value; }
        }

        private string loginPassword;

        public string LoginPassword
        {
            get { return loginPassword; }
            set { loginPassword = value; }
        }


        /// <summary>
        /// 设备序列号
        /// </summary>
        private string serialNo;

        public string SerialNo
        {
            get { return serialNo; }
            set { serialNo = value; }
        }

        /// <summary>
        /// Stored as an int, while LoginHandle and AlarmHandle are IntPtr. It is the only one of
        /// the three handles set in the constructor rather than by a field initializer.
        /// </summary>
        private int serialHandle;

        public int SerialHandle
        {
            get { return serialHandle; }
            set { serialHandle = value; }
        }

        /// <summary>
        /// 登陆句柄
        /// </summary>
        public IntPtr LoginHandle = new IntPtr(-1);

        /// <summary>
        /// 报警句柄
        /// </summary>
        public IntPtr AlarmHandle = new IntPtr(-1);

        /// <summary>
        /// 通讯通道是否分开
        /// </summary>
        public bool BTransComChannel = false;

        /// <summary>
        /// Nothing in this class assigns it, so it stays null until a caller sets
        /// LastTemperatureRecord.
        /// </summary>
        private TemperatureRecord lastTemperatureRecord;

        /// <summary>
        /// 最后上传的温度记录
        /// </summary>
        public TemperatureRecord LastTemperatureRecord
        {
            get
            {
                return lastTemperatureRecord;
            }

            set
            {
                lastTemperatureRecord = value;
            }
        }
    }
}
