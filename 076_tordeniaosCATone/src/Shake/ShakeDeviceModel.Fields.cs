/*
 * Private backing fields of the shake device model: BDID, device type, device number, device name
 * and area ID.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.Shake
{
    /// <summary>
    /// 摇摇车对目数据结构
    /// </summary>
    public partial class ShakeDeviceModel : ResultData
    {
        private string _BDID;

        private ShakeDeviceType _DeviceType;

        private int _DeviceNo;

        private string _DeviceName;

        private int _AreaID;
    }
}
