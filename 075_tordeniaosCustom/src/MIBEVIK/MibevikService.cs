using System.ServiceModel;

namespace tordenia.os.Custom.MIBEVIK
{
    /// <summary>
    /// Entry, exit and space uploads, each with its own request type.
    /// </summary>
    [ServiceContract]
    public interface MibevikService
    {
        /// <summary>
        /// Entry and exit take different request types, unlike the Valnoto contract.
        /// </summary>
        [OperationContract]
        MibevikWSResult UploadCarInData(MibevikParkInRequest request);

        [OperationContract]
        MibevikWSResult UploadCarOutData(MibevikParkOutRequest request);

        /// <summary>
        /// Sends the parking-space figures.
        /// </summary>
        [OperationContract]
        MibevikWSResult UploadParkingSpace(MibevikParkSpaceRequest request);
    }
}
