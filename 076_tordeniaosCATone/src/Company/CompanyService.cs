/*
 * WCF contract returning the company list for a park id, with ExamineCompanyModel as a known type.
 */
using tordenia.os.Pub.Company;
using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.CATone.Company {
    [ServiceContract]
    [ServiceKnownType(typeof(ExamineCompanyModel))]
    public interface CompanyService {
        [OperationContract]
        ResResult GetCompanyListFromArea(int parkId);
    }
}
