using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.Brirafen
{
    /// <summary>
    /// WCF face of BrirafenDao, with the same two reads.
    /// </summary>
    [ServiceContract]
    public interface BrirafenService
    {
        /// <summary>
        /// Exposed with the same signature as the DAO.
        /// </summary>
        [OperationContract]

        List<BrirafenUserinfo> GetBrirafenUserinfos(string day);
        /// <summary>
        /// Exposed. It returns the full list, with no filter.
        /// </summary>
        [OperationContract]

        List<BrirafenOpendate> GetBrirafenOpendate();
    }
}
