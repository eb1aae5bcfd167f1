using System;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstParkRecord
{
    /// <summary>
    /// 完整停车记录业务类。
    /// </summary>
    public partial class HstParkRecordBusiness : HstParkRecordService
    {
    }
}
