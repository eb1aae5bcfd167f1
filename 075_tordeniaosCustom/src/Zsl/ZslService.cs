/*
 * Single-operation WCF contract that uploads an in/out record as separate head and data parts.
 */
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Custom.Zsl
{
    [ServiceContract]
    public interface ZslService
    {
        [OperationContract]
        ResResult UploadParkInOut(ZslHead head,ZslData data);
    }
}
