using System.Collections.Generic;

namespace tordenia.os.Park.Payment
{
    /// <summary>
    /// 运营商应付接口。
    /// </summary>
    public partial interface ApplyPaymentDao
    {
    }
}
