/*
 * Abstract base for face-device requests that holds the target device's ID, IP, port and password.
 * The parameterless constructor leaves these null or 0 for later assignment, and the other
 * constructor sets all four at once.
 */
namespace tordenia.os.Pub.SDK.FaceDevice
{
    public abstract class RequestBase
    {
        public RequestBase()
        {

        }
        public RequestBase(string deviceId, string ip, int port, string password)
        {
            DeviceID = deviceId;
            IP = ip;
            Port = port;
            Password = password;
        }
        /// <summary>
        /// 设备标识
        /// </summary>
        public string DeviceID { get; set; }
        /// <summary>
        /// 设备IP
        /// </summary>
        public string IP { get; set; }
        /// <summary>
        /// 设备端口
        /// </summary>
        public int Port { get; set; }
        /// <summary>
        /// 设备密码
        /// </summary>
        public string Password { get; set; }
    }
}
