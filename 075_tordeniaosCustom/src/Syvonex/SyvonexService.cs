/*
 * WCF service contract for the Syvonex uploads: vehicle entry, entry changes, exit, parking state,
 * photos, payments, check records, UID download and heartbeat. Each operation takes one request
 * model and returns its own response type, except UploadPhoto.
 */
using tordenia.os.Util;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace tordenia.os.Custom.Syvonex
{
    [ServiceContract]
    public interface SyvonexService
    {
        [OperationContract]
        SyvonexResponse UploadCarInData(SyvonexCarInData request);

        [OperationContract]
        SyvonexResponse UploadModifyCarInData(SyvonexModifyCarInData request);

        [OperationContract]
        SyvonexResponse UploadCarOutData(SyvonexCarOutData request);

        [OperationContract]
        SyvonexResponse UploadParkingState(SyvonexParkingState request);

        /// <summary>
        /// Unlike the other operations, this one takes a separate file string next to the photo
        /// record.
        /// </summary>
        [OperationContract]
        SyvonexResponse UploadPhoto(SyvonexPhoto request,string file);

        [OperationContract]
        SyvonexResponse UploadPayRecord(SyvonexPayRecord request);

        [OperationContract]
        SyvonexCheckRecordtResponse UploadCheckRecord(SyvonexCheckRecordRequest request);

        /// <summary>
        /// Returns the id in SyvonexUID.
        /// </summary>
        [OperationContract]
        SyvonexUID DownUID(SyvonexDownUID request);

        [OperationContract]
        SyvonexHeartbeatResponse UploadHeartbea(SyvonexHeartbeatRequest request);
    }



    
}
