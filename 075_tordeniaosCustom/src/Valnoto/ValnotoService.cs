using System.ServiceModel;

namespace tordenia.os.Custom.Valnoto
{
    /// <summary>
    /// Upload contract whose four operations all take the same ValnotoRequest and return ValnotoWSResult.
    /// </summary>
    [ServiceContract]
    public interface ValnotoService
    {
        /// <summary>
        /// Entry and exit share a request type, so the operation name tells them apart.
        /// </summary>
        [OperationContract]
        ValnotoWSResult UploadCarInData(ValnotoRequest request);

        [OperationContract]
        ValnotoWSResult UploadCarOutData(ValnotoRequest request);

        /// <summary>
        /// Reports the car park state.
        /// </summary>
        [OperationContract]
        ValnotoWSResult UploadParkingState(ValnotoRequest request);

        /// <summary>
        /// Sends one charge record.
        /// </summary>
        [OperationContract]
        ValnotoWSResult UploadChargeRecord(ValnotoRequest request);
    }
}
