using System;
using System.ServiceModel;

using tordenia.os.Park.Log;
using tordenia.os.Park.WorkStation;
using tordenia.os.Util;

namespace tordenia.os.CATone.Log
{
    public partial interface LogService
    {

#region 日志
#endregion
#region 工作站
#endregion
#region 操作日志
#endregion
#region 升级日志
        #endregion
    }
}
