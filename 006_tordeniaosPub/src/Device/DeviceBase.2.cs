using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Pub.Device
{
    public partial class DeviceBase : ResultData
    {
    }
}
