using System.Collections.Generic;

namespace tordenia.os.Park.Payment
{
    /// <summary>
    /// 后付费接口。
    /// </summary>
    public partial interface AfterPayDao
    {
    }
}
