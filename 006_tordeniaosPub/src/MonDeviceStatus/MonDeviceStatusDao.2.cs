using System;
using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.MonDeviceStatus
{
    /// <summary>
    /// 设备数据对象接口
    /// </summary>
    public partial interface MonDeviceStatusDao
    {
    }
}
