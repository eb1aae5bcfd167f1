/*
 * Bralatro reporting contract: every operation takes an app key, an app secret and a request typed
 * as the base BralatroResquest, and returns ResResult. The two overloads that add a token are not
 * operations, so WCF callers reach only the token-less forms.
 */
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Custom.Bralatro
{
    /// <summary>
    /// The ServiceKnownType list lets WCF serialize each concrete request passed as BralatroResquest.
    /// A new request subtype must be added here or serialization fails.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(BralatroCheckRecordRequest))]
    [ServiceKnownType(typeof(BralatroDeparturePayInfoRequest))]
    [ServiceKnownType(typeof(BralatroHeartbeatRequest))]
    [ServiceKnownType(typeof(BralatroLoginRequest))]
    [ServiceKnownType(typeof(BralatroParkEnterRequest))]
    [ServiceKnownType(typeof(BralatroParkingStateRequest))]
    [ServiceKnownType(typeof(BralatroPaymentRequest))]
    [ServiceKnownType(typeof(BralatroPhotoRequest))]
    [ServiceKnownType(typeof(BralatroRecordOrderRequest))]
    [ServiceKnownType(typeof(BralatroRefundRecordRequest))]
    public interface BralatroService
    {
        [OperationContract]
        ResResult Login(string appKey, string appSecret, BralatroResquest model);

        [OperationContract]
        ResResult UploadParkIn(string appKey, string appSecret, BralatroResquest model);

        [OperationContract]
        ResResult UploadParkingState(string appKey, string appSecret, BralatroResquest model);

        [OperationContract]
        ResResult UploadPhoto(string appKey, string appSecret, BralatroResquest model);

        [OperationContract]
        ResResult GetDeparturePayInfo(string appKey, string appSecret, BralatroResquest model);

        /// <summary>
        /// This overload has no [OperationContract]; WCF rejects two operations with one name, so
        /// exposing it would need a distinct Name, as FaceInfoService does with
        /// UpdateFaceInfoWithEnroll.
        /// </summary>
        ResResult GetDeparturePayInfo(string appKey, string appSecret, string token, BralatroResquest model);

        [OperationContract]
        ResResult ApplyPayment(string appKey, string appSecret, BralatroResquest model);

        /// <summary>
        /// Same case as the GetDeparturePayInfo overload: the token variant stays in-process,
        /// leaving the WCF operation name ApplyPayment to the three-argument form.
        /// </summary>
        ResResult ApplyPayment(string appKey, string appSecret, string token, BralatroResquest model);

        [OperationContract]
        ResResult UploadCheckRecord(string appKey, string appSecret, BralatroResquest model);

        [OperationContract]
        ResResult DownRecordOrderList(string appKey, string appSecret, BralatroResquest model);

        [OperationContract]
        ResResult UploadRefundRecord(string appKey, string appSecret, BralatroResquest model);

        [OperationContract]
        ResResult UploadHeartbeat(string appKey, string appSecret, BralatroResquest model);
    }
}
