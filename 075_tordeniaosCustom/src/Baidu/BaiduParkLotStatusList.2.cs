using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Baidu
{
    public partial class BaiduParkLotStatusList
    {
    }

    public partial class BaiduParkLotStatus
    {
    }
}
