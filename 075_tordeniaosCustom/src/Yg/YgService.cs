/*
 * Single-operation WCF contract; ServiceKnownType registers YgParkInOutResponse with the
 * serializer beyond the declared ResResult return.
 */
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Custom.Yg
{
    [ServiceContract]
    [ServiceKnownType(typeof(YgParkInOutResponse))]
    public interface YgService
    {
        [OperationContract]
        ResResult UploadParkInOut(YgParkInOutRequest request);
    }
}
