using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// Each KnownType lists a subclass that may be carried where a ZenrerioRequest is declared; a
    /// new request subclass must be added here or DataContract serialization of it through the base
    /// type fails.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ZenrerioUploadParkIn))]
    [KnownType(typeof(ZenrerioUploadParkOut))]
    [KnownType(typeof(ZenrerioUploadPayRecord))]
    [KnownType(typeof(ZenrerioGetPayResult))]
    [KnownType(typeof(ZenrerioConfirmPayResult))]
    [KnownType(typeof(ZenrerioUploadFeeRequest))]
    [KnownType(typeof(ZenrerioConfirmDeparturePayInfoRequest))]
    [KnownType(typeof(ZenrerioUploadCheckRecord))]
    [KnownType(typeof(ZenrerioUploadPhoto))]
    [KnownType(typeof(ZenrerioUploadMonthlyFee))]
    [KnownType(typeof(ZenrerioDownUID))]
    [KnownType(typeof(ZenrerioUploadAbnormalBill))]
    [KnownType(typeof(ZenrerioUploadParkingInfo))]
    [KnownType(typeof(ZenrerioUploadParkingState))]
    [KnownType(typeof(ZenrerioUploadHeartbeat))]
    [KnownType(typeof(Eltelix.EltelixUploadParkIn))]
    [KnownType(typeof(Eltelix.EltelixConfirmOverDueResult))]
    [KnownType(typeof(Eltelix.EltelixConfirmDiscountBindInfo))]
    [KnownType(typeof(Eltelix.EltelixCancelOverDueBill))]
    public class ZenrerioRequest
    {
        /// <summary>
        /// Status strings shared by all subclasses for the result field of the exchanged messages.
        /// </summary>
        public const string STATUS_SUCCESS = "success";
        public const string STATUS_FAILED = "fail";
    }
}
