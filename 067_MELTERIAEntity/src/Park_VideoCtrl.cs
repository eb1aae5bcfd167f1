using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// Camera connection settings held as public fields. Nothing here maps them from database rows.
    /// </summary>
    [Serializable]
    public class Park_VideoCtrl
    {
        /// <summary>
        /// 人脸识别IP
        /// </summary>
        public string FaceRecognitionIP;
        /// <summary>
        /// 人脸识别端口
        /// </summary>
        public int FaceRecognitionPort;
        /// <summary>
        /// 人脸授权密码
        /// </summary>
        public string FaceRecognitionPwd;
        /// <summary>
        /// 设备编号
        /// </summary>
        public int DeviceID;
    }
}
