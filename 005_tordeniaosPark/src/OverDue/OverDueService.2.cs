using System.ServiceModel;

namespace tordenia.os.Park.OverDue
{
    /// <summary>
    /// WCF contract for overdue records.
    /// </summary>
    [ServiceContract]
    public interface OverDueService
    {
        /// <summary>
        /// Same signature as OverDueDao.Save.
        /// </summary>
        [OperationContract]
        bool Save(OverDueModel model);
    }
}
