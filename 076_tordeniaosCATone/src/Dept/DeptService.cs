/*
 * WCF contract returning the department list for a park id, with DeptModel as a known type.
 */
using tordenia.os.Pub.Dept;
using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.CATone.Dept {
    [ServiceContract]
    [ServiceKnownType(typeof(DeptModel))]
    public interface DeptService {
        [OperationContract]
        ResResult GetDeptListFromArea(int parkId);
    }
}
