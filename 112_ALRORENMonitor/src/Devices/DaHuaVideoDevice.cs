/*
 * Wraps a network video device through the DHNetSDK client. The static constructor initialises the
 * SDK and registers its callbacks once per process. Each instance logs in with its own IP, port
 * and credentials, and Snap asks the device for a picture tagged with a one-byte command serial.
 * Pictures arrive later in the static OnSnap callback, which copies the native buffer, rebuilds
 * the full serial and raises the static ImageSnaped event. Because _position is static, images
 * from every instance are matched against the serial of the most recent Snap on any instance.
 */
using DHNetSDK;
using System;
using System.Text;

namespace ALROREN.Monitor.Devices
{
    public class DaHuaVideoDevice : VideoDeviceBase, IDisposable
    {
        private static bool _init;
        /// <summary>
        /// Login handle from DHLogin; 0 is treated as "not logged in" by Snap and
        /// EnsureInitAndLogin.
        /// </summary>
        private int _loginId;
        private bool disposed = false;
        private bool _disposing = false;
        /// <summary>
        /// Callback delegates are held in static fields so they are not garbage-collected while
        /// native code can still call them.
        /// </summary>
        static private DHNetSDK.fDisConnect disconnectCallback;
        static private DHNetSDK.fSnapRev snapCallback;
        static private DHNetSDK.fAutoReconnect autoConnectCallback;

        public string IP { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        public int Port { get; set; }
        public override string Id { set; get; }

        public static event ImageSnapedEventHandler ImageSnaped;

        static DaHuaVideoDevice()
        {
            disconnectCallback = new fDisConnect(OnDisconnect);
            snapCallback = new fSnapRev(OnSnap);
            autoConnectCallback = new fAutoReconnect(OnReconnect);
            // Callbacks are registered only if initialisation succeeded.
            _init = DHClient.DHInit(disconnectCallback, IntPtr.Zero);
            if (_init)
            {
                DHClient.DHSetSnapRevCallBack(snapCallback, 0);
                DHClient.DHSetAutoReconnect(autoConnectCallback, IntPtr.Zero);
            }
        }

        public override void Init()
        {
            if (_init)
            {
                Login();
            }
        }

        private void Login()
        {
            var devInfo = new NET_DEVICEINFO();
            int err = 0;
            _loginId = DHClient.DHLogin(IP, (ushort)Port,
                UserId, Password, out devInfo, out err);
        }

        private void Logout()
        {
            if (!_init)
            {
                return;
            }
            if (_loginId > 0)
            {
                DHClient.DHLogout(_loginId);
                _loginId = 0;
            }
        }

        /// <summary>
        /// Retries SDK initialisation when it failed earlier, then logs in even if the retry also
        /// failed. When the SDK is up, it logs in again only while the handle is 0 and Dispose has
        /// not started.
        /// </summary>
        private void EnsureInitAndLogin()
        {
            if (!_init)
            {
                _init = DHClient.DHInit(disconnectCallback, IntPtr.Zero);
                if (_init)
                {
                    DHClient.DHSetSnapRevCallBack(snapCallback, 0);
                    DHClient.DHSetAutoReconnect(autoConnectCallback, IntPtr.Zero);
                }
                Login();
            }
            else if (!_disposing && 0 == this._loginId)
            {
                Login();
            }
        }

        private static long _position = 0;
        public override void Snap(uint serial)
        {
            EnsureInitAndLogin();
            if (0 == this._loginId)
            {
                return;
            }
            // A failed login leaves _loginId at 0, so the request is skipped.
            SNAP_PARAMS snapParams = new SNAP_PARAMS();
            snapParams.Channel = 0;
            snapParams.mode = 0;
            // Only the low byte survives the round trip, because OnSnap casts CmdSerial to byte.
            snapParams.CmdSerial = serial % 256;
            _position = serial;
            try
            {
                // Errors from the snap request are discarded, so a failed request simply produces
                // no ImageSnaped event.
                DHClient.DHSnapPicture(_loginId, snapParams);
            }
            catch (Exception)
            {
            }
        }

        private static long CorrectSerial(byte cmdSerial)
        {
            int epsilon = 20;
            // Rebuilds the full serial from the low byte near the last requested serial, trying
            // the previous, current and next blocks of 256. For example, with _position 1000, a
            // byte of 232 gives 1000, while a byte of 0 gives 1024, which is more than 20 away, so
            // the result is -1 and the image is dropped.
            long p = _position / 256;
            // This checks the previous block of 256. With _position 260 and a byte of 250, p is 1
            // and 0*256+250 = 250, which is 10 away, so 250 is returned.
            if (Math.Abs(((p - 1) * 256 + cmdSerial) - _position) < epsilon) return (p - 1) * 256 + cmdSerial;
            if (Math.Abs((p * 256 + cmdSerial) - _position) < epsilon) return p * 256 + cmdSerial;
            else
            {
                p++;
                if (Math.Abs((p * 256 + cmdSerial) - _position) < epsilon) return p * 256 + cmdSerial;
                else return -1;
            }
        }

        private static void OnSnap(int lLoginID, IntPtr pBuf, UInt32 RevLen,
           UInt32 EncodeType, UInt32 CmdSerial, UInt32 dwUser)
        {
            byte[] data = new byte[RevLen];
            System.Runtime.InteropServices.Marshal.Copy(pBuf, data, 0, (int)RevLen);
            if (null != ImageSnaped)
            {
                long realSerial = CorrectSerial((byte)CmdSerial);
                if (realSerial == -1) return;
                // The event is raised with a null sender, since the callback is static and has no
                // instance.
                ImageSnaped(null, new ImageSnapedEventArgs(realSerial, data));
            }
        }

        private static void OnDisconnect(Int32 lLoginID, StringBuilder pchDVRIP, Int32 nDVRPort, IntPtr dwUser)
        {
        }

        private static void OnReconnect(Int32 lLoginID, StringBuilder pchDVRIP, Int32 nDVRPort, IntPtr dwUser)
        {
        }

        public void Dispose()
        {
            // Setting the flag first stops EnsureInitAndLogin from logging in again once disposal
            // has begun.
            this._disposing = true;
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The disposed flag makes repeated Dispose calls log out only once.
            if (!this.disposed)
            {
                Logout();
                this.disposed = true;
            }
        }
    }
}
