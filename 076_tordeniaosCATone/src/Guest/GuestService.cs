/*
 * WCF contract for guest orders. It creates one for a user identified by credential type and
 * credential, reads and pages orders, and confirms with a message id. It also validates a face
 * photo for an area.
 */
using tordenia.os.Common;
using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.CATone.Guest
{
    [ServiceContract]
    [ServiceKnownType(typeof(GuestOrderModel))]
    public interface GuestService
    {
        [OperationContract]
        ResResult AddGuestOrder(int credentialType, string credential, GuestOrderModel guestOrder);
        [OperationContract]
        ResResult GetGuestOrder(long autoID);
        [OperationContract]
        ResResult GetGuestOrderByModel(GuestOrderModel model, int rowCount, int pageNo);
        [OperationContract]
        ResResult GetGuestOrderList(int guestedUserID, DBQueryFormat queryFormat=null);
        /// <summary>
        /// Takes a message id with the order's auto id and new status.
        /// </summary>
        [OperationContract]
        ResResult ConfirmGuestOrder(int msgId, long autoID, int orderStatus);
        /// <summary>
        /// Takes both a base64 photo and a photo URL parameter.
        /// </summary>
        [OperationContract]
        ResResult ValidateFace(int areaId, string facePhotoBase64, string facePhotoUrl);
    }
}
