/*
 * WCF contract exposing one Save operation, with the same signature as OverDueDao.Save.
 */
using System.ServiceModel;

namespace tordenia.os.Park.OverDue
{
    /// <summary>
    /// 批量协议超期相关接口
    /// </summary>
    [ServiceContract]
    public interface OverDueService
    {
        [OperationContract]
        bool Save(OverDueModel model);
    }
}
