using System;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Pub.MonDeviceStatus
{
    /// <summary>
    ///  设备服务接口
    /// </summary>
    public partial interface MonDeviceStatusService
    {
    }
}
