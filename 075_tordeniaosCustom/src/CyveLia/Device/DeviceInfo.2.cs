using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.Device
{
    /// <summary>
    /// 设备信息类
    /// </summary>
    public partial class DeviceInfo : ResultData
    {
    }
}
