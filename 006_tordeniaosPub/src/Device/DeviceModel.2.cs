using System.Runtime.Serialization;
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.Device
{
    public partial class DeviceModel : DeviceBase
    {
    }
}
