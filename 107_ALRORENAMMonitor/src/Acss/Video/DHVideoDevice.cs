/*
 * Wraps a networked camera driven through the DHNetSDK client. The static constructor initialises
 * the SDK once per process and registers static callbacks that every instance shares. Init logs an
 * instance in, and Snap then asks the device for a picture. The image bytes arrive later in
 * OnSnap, which saves them as a JPEG under Settings.Instance.SnapPath in a year/month/day/hour
 * folder. OnSnap then reports the command serial and file path through VideoDeviceBase.Update.
 * Init must run before Snap, because Snap does nothing while no login handle is held; Dispose logs
 * the instance out.
 */
using System;
using System.Text;

using System.Runtime.InteropServices;
using System.IO;
using DHNetSDK;

namespace ALROREN.AM.Monitor.Acss.Video
{
    public class DHVideoDevice:VideoDeviceBase,IDisposable
    {
        /// <summary>
        /// Set only by the static constructor and shared by all instances, so one failed SDK init
        /// makes every device's Init log failure and every Logout return early.
        /// </summary>
        private static bool _init;
        /// <summary>
        /// Handle returned by DHLogin; 0 means not logged in, which Snap and Logout both test.
        /// </summary>
        private int _loginId;

        //大华动态链接库提供的回调函数委托
        private static fDisConnect disconnectCallback = OnDisconnect;
        /// <summary>
        /// These delegates, with disconnectCallback above, sit in static fields so the objects
        /// handed to native code stay referenced for the life of the type instead of being
        /// collected.
        /// </summary>
        private static fSnapRev snapCallback = OnSnap;
        private static fAutoReconnect autoConnectCallback = OnReconnect;


        #region 属性
        public string IP { get; set; }
        public string Name { get; set; }
        public string No { get; set; }
        public int Channel { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        public int Port { get; set; }
        #endregion


        static DHVideoDevice()
        {
            //静态初始化，首先执行，以后不再初始化

            //调用SDK的Init方法
            _init = DHClient.DHInit(disconnectCallback, IntPtr.Zero);
            //如果静态初始化成功，再设置抓图回调函数
            if (_init)
            {
                // The snap callback is registered only after a successful init; its user value is
                // 0 because OnSnap matches results by CmdSerial, not by user data.
                DHClient.DHSetSnapRevCallBack(snapCallback, 0);
                DHClient.DHSetAutoReconnect(autoConnectCallback, IntPtr.Zero);
            }
        }


        public override string Id
        {
            get { return No; }
        }

        public override void Init()
        {
            if (_init)
            {
                Log(string.Format("{0}\t初始化成功",IP));
                //如果初始化成功，登陆设备
                this.Login();
            }
            else
            {
                Log(string.Format("{0}\t初始化失败", IP));
            }
        }

        #region login out

        private void Login()
        {
            //1、先登录
            NET_DEVICEINFO info = new NET_DEVICEINFO();
            int nError = 0;
            // Port is narrowed to ushort, so only values 0 to 65535 reach the SDK unchanged.
            _loginId = DHClient.DHLogin(IP, (ushort)Port, UserId, Password, out info, out nError);
            // A zero handle means login failed; _loginId stays 0, so later Snap calls return at
            // once without contacting the device.
            if (_loginId == 0)
            {
                Log(string.Format("{0}\t登陆失败", IP));
            }
        }

        private void Logout()
        {
            if (!_init) return;
            // Logs out only while a handle is held, then resets it so a second Logout does
            // nothing.
            if (_loginId > 0)
            {//退出登录
                DHClient.DHLogout(_loginId);
                _loginId = 0;
            }
        }
        #endregion
        /// <summary>
        /// The serial is sent as CmdSerial; OnSnap passes the CmdSerial it receives to
        /// VideoDeviceBase.Update, which lets the caller match the saved file to this request.
        /// </summary>
        public override void Snap(uint serial)
        {
            if (0 == _loginId) return;
            SNAP_PARAMS snapParams = new SNAP_PARAMS();
            // The picture is taken from the configured Channel property.
            snapParams.Channel = (uint)Channel;
            snapParams.mode = 0;
            snapParams.CmdSerial = serial;
            

            // A true result carries no image; the picture bytes come separately through OnSnap.
            bool isSnapSuccessful = DHClient.DHSnapPicture(_loginId, snapParams);
            if (!isSnapSuccessful)
            {
                Log(string.Format("{0}\t抓图失败", IP));
            }
        }

        #region snap process
        
        /// <summary>
        /// Static and shared by all devices: it uses only the buffer and the serial, not a device
        /// instance, to save and report the picture.
        /// </summary>
        private static void OnSnap(int lLoginID, IntPtr pBuf, uint RevLen, uint EncodeType, uint CmdSerial, uint dwUser)
        {

            byte[] sendBuf = new byte[RevLen];
            // Copies RevLen bytes out of the native buffer into managed memory before writing; a
            // RevLen of 0 yields an empty file.
            Marshal.Copy(pBuf, sendBuf, 0, (int)RevLen);

            

            DateTime now = DateTime.Now;
            // Time parts are separated by dots because colons are not valid in Windows file names;
            // a callback at 14:05:09.123 gives a name ending in " 14.05.09.123.jpg". Two pictures
            // in the same millisecond share a name, and File.Create overwrites the earlier one.
            string filename = string.Format("{0}.jpg",now.ToString("yyyy-MM-dd HH.mm.ss.fff"));
            string fullPath = CreateDirectory(now, Settings.Instance.SnapPath);
            fullPath = Path.Combine(fullPath, filename);
            using (FileStream filestream = File.Create(fullPath))
            {
                filestream.Write(sendBuf, 0, (int)RevLen);
                filestream.Close();
            }
            // Hands the serial and saved path to the base class, closing the round trip started by
            // Snap.
            VideoDeviceBase.Update(CmdSerial, fullPath);

        }
        #endregion
        /// <summary>
        /// 创建文件目录
        /// </summary>
        /// <param name="date"></param>
        /// <param name="root"></param>
        /// <returns></returns>
        private static string CreateDirectory(DateTime date,string root)
        {
            // Parts are not zero-padded, so a picture taken on March 5 at 09:xx lands in
            // root\<year>\3\5\9.
            string year = date.Year.ToString();
            string month = date.Month.ToString();
            string day = date.Day.ToString();
            string hour = date.Hour.ToString();

            string subPath = Path.Combine(root, year);
            // Each level is checked and created in turn, so an existing tree is reused and only
            // missing folders are added.
            if (!Directory.Exists(subPath)) Directory.CreateDirectory(subPath);
            subPath = Path.Combine(root, year, month);
            if (!Directory.Exists(subPath)) Directory.CreateDirectory(subPath);
            subPath = Path.Combine(root, year, month, day);
            if (!Directory.Exists(subPath)) Directory.CreateDirectory(subPath);
            subPath = Path.Combine(root, year, month, day, hour);
            if (!Directory.Exists(subPath)) Directory.CreateDirectory(subPath);
            return subPath;
        }
        //回调函数，用户自定义参数dwUser将返回给用户
        private static void OnDisconnect(int lLoginID, StringBuilder pchDVRIP, int nDVRPort, IntPtr dwUser)
        {
        }

        /// <summary>
        /// 设备重连
        /// </summary>
        /// <param name="lLoginID"></param>
        /// <param name="pchDVRIP"></param>
        /// <param name="nDVRPort"></param>
        /// <param name="dwUser"></param>
        private static void OnReconnect(Int32 lLoginID, StringBuilder pchDVRIP, Int32 nDVRPort, IntPtr dwUser)
        {
        }


        public void Dispose()
        {
            // Runs the shared cleanup and tells the GC that no finalizer work remains.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed = false;
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    //Managed
                }
                // Logout runs on both the disposing and non-disposing paths; the disposed flag
                // makes repeated Dispose calls no-ops.
                this.Logout();
                this.disposed = true;
            }
        }
    }
}
