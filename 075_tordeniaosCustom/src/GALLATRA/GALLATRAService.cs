/*
 * One-operation contract that uploads a record request and returns GALLATRAResult.
 */
using System.ServiceModel;

namespace tordenia.os.Custom.GALLATRA
{
    [ServiceContract]
    public interface GALLATRAService
    {
        [OperationContract]
        GALLATRAResult UploadRecord(GALLATRARequestParm model);
    }
}
