/*
 * Uploads park docking info, park-in and park-out data and device batches. Docking returns the
 * same ObsadexDocking type it sends. The file upload takes a path string and returns
 * ObsadexFileResponse.
 */
using System.ServiceModel;

namespace tordenia.os.Custom.Obsadex
{
    /// <summary>
    /// Upload contract for the Obsadex platform.
    /// </summary>
    [ServiceContract]
    public interface ObsadexService
    {
        [OperationContract] ObsadexDocking UploadParkinfoDocking(ObsadexDocking request);

        [OperationContract]
        ObsadexResponse UploadParkIndata(ObsadexParkIndataRequest request);

        [OperationContract]
        ObsadexResponse UploadParkOutdata(ObsadexParkOutdataRequest request);
        
        [OperationContract]
        ObsadexResponse UploadBatchParkDevice(ObsadexBatchParkDeviceRequest request);

        [OperationContract]
        ObsadexFileResponse UploadFile(string path);
    }
}
