/*
 * Single-operation WCF contract that sends a park ID with available and total counts.
 */
using System.ServiceModel;

namespace tordenia.os.Custom.EvtaLix
{
    [ServiceContract]
    public interface EvtaLixService
    {
        [OperationContract]
        WSResult UploadRealtimeSurplusCar(string parkId, int available,int total);
    }
}
