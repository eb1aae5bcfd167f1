/*
 * Defines the WCF contract for access in/out records. AcssInOutModel is a known type so that
 * GetList and Get can carry it inside ResResult, while Add returns a plain int.
 */
using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;
using tordenia.os.Park.Order;

namespace tordenia.os.CATone.AcssInOut
{
    [ServiceContract]
    [ServiceKnownType(typeof(AcssInOutModel))]
    public interface AcssInOutService
    {
        [OperationContract]
        ResResult GetList(AcssInOutCondition condition, int rowCount, int pageNo);
        [OperationContract]
        int Add(AcssInOutModel model);
        [OperationContract]
        ResResult Get(int autoId);
    }
}
