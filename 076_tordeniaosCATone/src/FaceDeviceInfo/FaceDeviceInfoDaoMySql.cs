#region using

using tordenia.os.Util;

#endregion

namespace tordenia.os.CATone.FaceDeviceInfo
{
    /// <summary>
    /// 人脸识别设备数据层接口定义与实现的类。
    /// MySql数据库
    /// </summary>
    public class FaceDeviceInfoDaoMySql : FaceDeviceInfoDaoSqlServer
    {
       
    }
}
