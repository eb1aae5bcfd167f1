using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Park.Ledger
{
    /// <summary>
    /// 台账操作相关接口
    /// </summary>
    [ServiceContract]
    public interface LedgerService
    {
        /// <summary>
        /// 获取总台账信息
        /// </summary>
        [OperationContract]
        List<LedgerLasterModel> GetLedgerLasterList();

        /// <summary>
        /// 获取台账信息
        /// </summary>
        [OperationContract]
        LedgerModel GetLedger(long cardInID);
    }
}
