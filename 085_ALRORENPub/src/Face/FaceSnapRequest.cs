namespace ALROREN.Pub.Face
{
    /// <summary>
    /// 
    /// 人脸抓拍请求参数
    /// </summary>
    public class FaceSnapRequest : RequestBase
    {
        /// <summary>
        /// 设备编号
        /// </summary>
        public string DeviceID { get; set; }

        /// <summary>
        /// 设备IP
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// IP端口
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 整体图片
        /// </summary>
        public int Overall { get; set; }
    }
}
