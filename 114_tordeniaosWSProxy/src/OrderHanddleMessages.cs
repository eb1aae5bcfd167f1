// Message contracts of the OrderHanddleSoap proxy (Reference.cs, client in GeneratedProxies.cs) that the generated files
// lack, written as svcutil generates them from the client's wrapper methods (document/literal, http://tempuri.org/).
namespace tordenia.os.WSProxy {
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [MessageContract(IsWrapped = false)]
    public partial class InChargeRequest { [MessageBodyMember(Name = "InCharge", Namespace = "http://tempuri.org/", Order = 0)] public InChargeRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class InChargeResponseBody {
        /// <summary>
        /// The reply is one string element named InChargeResult. With EmitDefaultValue false, a
        /// null is left out when writing, and an absent element leaves the field null when reading.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string InChargeResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetTollInfoRequest { [MessageBodyMember(Name = "GetTollInfo", Namespace = "http://tempuri.org/", Order = 0)] public GetTollInfoRequestBody Body; }
    [MessageContract(IsWrapped = false)]
    public partial class GetTollInfoResponse { [MessageBodyMember(Name = "GetTollInfoResponse", Namespace = "http://tempuri.org/", Order = 0)] public GetTollInfoResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetTollInfoResponseBody {
        /// <summary>
        /// Like the other string results in this namespace, the reply is passed through as raw
        /// text. This contract neither parses nor checks its content.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string GetTollInfoResult;
    }

    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class InChargeByOrderNoResponseBody {
        /// <summary>
        /// The field name is the XML element name. Renaming InChargeByOrderNoResult would stop the
        /// reply from binding and leave the field null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string InChargeByOrderNoResult;
    }

    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetDiscountRequestBody {
        /// <summary>
        /// Value-typed members keep the default EmitDefaultValue of true, so autoID, address and
        /// operID are always written, even when they hold 0.
        /// </summary>
        [DataMember(Order = 0)] public int autoID;
        /// <summary>
        /// Order fixes the element sequence on the wire. Changing these numbers reorders the XML,
        /// and elements that arrive out of sequence are not bound to their fields.
        /// </summary>
        [DataMember(Order = 1)] public int address;
        /// <summary>
        /// orderNo is the only reference member of this body. It is dropped from the request when
        /// null, so a request without it carries just the three ints.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 2)] public string orderNo;
        /// <summary>
        /// operID closes the sequence at Order 3. GetDiscount4BarCodeRequestBody repeats these four
        /// members with the same names and orders and appends barCode.
        /// </summary>
        [DataMember(Order = 3)] public int operID;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetDiscountResponse { [MessageBodyMember(Name = "GetDiscountResponse", Namespace = "http://tempuri.org/", Order = 0)] public GetDiscountResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetDiscountResponseBody {
        /// <summary>
        /// The GetDiscountResponse message above has IsWrapped false, so its body element is itself
        /// the SOAP body child, and this string is that element's only child.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string GetDiscountResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetDiscount4BarCodeRequest { [MessageBodyMember(Name = "GetDiscount4BarCode", Namespace = "http://tempuri.org/", Order = 0)] public GetDiscount4BarCodeRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetDiscount4BarCodeRequestBody {
        /// <summary>
        /// The first four members match GetDiscountRequestBody in name, type and order. Both
        /// requests therefore begin with identical XML.
        /// </summary>
        [DataMember(Order = 0)] public int autoID;
        [DataMember(Order = 1)] public int address;
        /// <summary>
        /// A null orderNo is omitted here exactly as in GetDiscountRequestBody, while the
        /// surrounding ints are always sent.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 2)] public string orderNo;
        [DataMember(Order = 3)] public int operID;
        /// <summary>
        /// barCode comes last at Order 4. A null bar code is left out of the request rather than
        /// sent as an empty or nil element.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 4)] public string barCode;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetDiscount4BarCodeResponse { [MessageBodyMember(Name = "GetDiscount4BarCodeResponse", Namespace = "http://tempuri.org/", Order = 0)] public GetDiscount4BarCodeResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetDiscount4BarCodeResponseBody {
        /// <summary>
        /// Result of the bar-code variant, bound by the element name GetDiscount4BarCodeResult.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string GetDiscount4BarCodeResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class ComitInChargeRequest { [MessageBodyMember(Name = "ComitInCharge", Namespace = "http://tempuri.org/", Order = 0)] public ComitInChargeRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class ComitInChargeRequestBody {
        /// <summary>
        /// This body mixes reference and value members. The strings at Orders 0, 4, 5, 6, 8 and 10
        /// drop out when null, while PayType, both doubles and IsSendMsg are always written.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string OrderNo;
        /// <summary>
        /// PayType is a plain int, so an unset value goes out as 0. The contract does not check
        /// which values the service accepts.
        /// </summary>
        [DataMember(Order = 1)] public int PayType;
        /// <summary>
        /// The element name is taken from the field, so the spelling Aeceivable must stay as it is
        /// for the service to bind it. Doubles are written even when 0.
        /// </summary>
        [DataMember(Order = 2)] public double Aeceivable;
        [DataMember(Order = 3)] public double Amount;
        [DataMember(EmitDefaultValue = false, Order = 4)] public string Sign;
        /// <summary>
        /// InTime is a string, not a DateTime, so whatever text the caller supplies is sent
        /// verbatim with no date formatting applied.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 5)] public string InTime;
        [DataMember(EmitDefaultValue = false, Order = 6)] public string Trade_No;
        /// <summary>
        /// Trade_Time is nullable and keeps EmitDefaultValue true. A null therefore goes out as a
        /// nil element instead of being dropped, unlike the null strings around it.
        /// </summary>
        [DataMember(Order = 7)] public System.Nullable<System.DateTime> Trade_Time;
        [DataMember(EmitDefaultValue = false, Order = 8)] public string Alipay;
        /// <summary>
        /// IsSendMsg is always written, so a request built without setting it sends false
        /// explicitly.
        /// </summary>
        [DataMember(Order = 9)] public bool IsSendMsg;
        /// <summary>
        /// source is the only lower-case member of this body. The element name follows the field
        /// name exactly, case included.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 10)] public string source;
    }
    [MessageContract(IsWrapped = false)]
    public partial class ComitInChargeResponse { [MessageBodyMember(Name = "ComitInChargeResponse", Namespace = "http://tempuri.org/", Order = 0)] public ComitInChargeResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class ComitInChargeResponseBody {
        /// <summary>
        /// A missing ComitInChargeResult element leaves this field null, so readers have to allow
        /// for null as well as empty text.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string ComitInChargeResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class CancelOrderRequest { [MessageBodyMember(Name = "CancelOrder", Namespace = "http://tempuri.org/", Order = 0)] public CancelOrderRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class CancelOrderRequestBody {
        /// <summary>
        /// OrderNo, Sign and InTime also appear in ComitInChargeRequestBody, but here they sit at
        /// Orders 0 to 2 ahead of the flag.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string OrderNo;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string Sign;
        [DataMember(EmitDefaultValue = false, Order = 2)] public string InTime;
        /// <summary>
        /// IsAutoCancel is always sent. A request built without setting it sends false.
        /// </summary>
        [DataMember(Order = 3)] public bool IsAutoCancel;
    }
    [MessageContract(IsWrapped = false)]
    public partial class CancelOrderResponse { [MessageBodyMember(Name = "CancelOrderResponse", Namespace = "http://tempuri.org/", Order = 0)] public CancelOrderResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class CancelOrderResponseBody {
        /// <summary>
        /// Reply text of CancelOrder, bound only when the element is named CancelOrderResult.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string CancelOrderResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetScoreInfoRequest { [MessageBodyMember(Name = "GetScoreInfo", Namespace = "http://tempuri.org/", Order = 0)] public GetScoreInfoRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetScoreInfoRequestBody {
        /// <summary>
        /// Both members drop out when null. A request with neither set carries an empty
        /// GetScoreInfo element.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string VipCard;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string OrderNo;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetScoreInfoResponse { [MessageBodyMember(Name = "GetScoreInfoResponse", Namespace = "http://tempuri.org/", Order = 0)] public GetScoreInfoResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetScoreInfoResponseBody {
        /// <summary>
        /// Raw reply string. A reply without the element leaves it null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string GetScoreInfoResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetScoreInfoByAlipayRequest { [MessageBodyMember(Name = "GetScoreInfoByAlipay", Namespace = "http://tempuri.org/", Order = 0)] public GetScoreInfoByAlipayRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetScoreInfoByAlipayRequestBody {
        /// <summary>
        /// VipCard and OrderNo keep the same orders as in GetScoreInfoRequestBody, and Alipay and
        /// Mobile are appended at Orders 2 and 3.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string VipCard;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string OrderNo;
        [DataMember(EmitDefaultValue = false, Order = 2)] public string Alipay;
        [DataMember(EmitDefaultValue = false, Order = 3)] public string Mobile;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetScoreInfoByAlipayResponse { [MessageBodyMember(Name = "GetScoreInfoByAlipayResponse", Namespace = "http://tempuri.org/", Order = 0)] public GetScoreInfoByAlipayResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetScoreInfoByAlipayResponseBody {
        /// <summary>
        /// Reply text of the Alipay variant, named GetScoreInfoByAlipayResult on the wire.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string GetScoreInfoByAlipayResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class BindPhoneRequest { [MessageBodyMember(Name = "BindPhone", Namespace = "http://tempuri.org/", Order = 0)] public BindPhoneRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class BindPhoneRequestBody {
        /// <summary>
        /// Three optional strings. Any left null is omitted, so the request carries only the
        /// members the caller filled.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string CarNumber;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string PhoneNumber;
        [DataMember(EmitDefaultValue = false, Order = 2)] public string VIPCardID;
    }
    [MessageContract(IsWrapped = false)]
    public partial class BindPhoneResponse { [MessageBodyMember(Name = "BindPhoneResponse", Namespace = "http://tempuri.org/", Order = 0)] public BindPhoneResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class BindPhoneResponseBody {
        /// <summary>
        /// The BindPhone result is a single string element and is null if the reply omits it.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string BindPhoneResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class BindScoreCardIDRequest { [MessageBodyMember(Name = "BindScoreCardID", Namespace = "http://tempuri.org/", Order = 0)] public BindScoreCardIDRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class BindScoreCardIDRequestBody {
        /// <summary>
        /// These field names start lower-case and become lower-case element names, unlike the
        /// capitalized names in BindPhoneRequestBody.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string alipay;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string mobile;
        [DataMember(EmitDefaultValue = false, Order = 2)] public string scoreCardID;
        /// <summary>
        /// accountType is an int and is always sent, so 0 is written when it was never set.
        /// </summary>
        [DataMember(Order = 3)] public int accountType;
    }
    [MessageContract(IsWrapped = false)]
    public partial class BindScoreCardIDResponse { [MessageBodyMember(Name = "BindScoreCardIDResponse", Namespace = "http://tempuri.org/", Order = 0)] public BindScoreCardIDResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class BindScoreCardIDResponseBody {
        /// <summary>
        /// String result of BindScoreCardID, passed on without parsing.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string BindScoreCardIDResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetBindScoreCardIDRequest { [MessageBodyMember(Name = "GetBindScoreCardID", Namespace = "http://tempuri.org/", Order = 0)] public GetBindScoreCardIDRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetBindScoreCardIDRequestBody {
        /// <summary>
        /// Alipay is the only request member. A null value yields an empty GetBindScoreCardID
        /// element.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string Alipay;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetBindScoreCardIDResponse { [MessageBodyMember(Name = "GetBindScoreCardIDResponse", Namespace = "http://tempuri.org/", Order = 0)] public GetBindScoreCardIDResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetBindScoreCardIDResponseBody {
        /// <summary>
        /// Reply string. A missing element leaves it null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string GetBindScoreCardIDResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetUpdateVerRequest { [MessageBodyMember(Name = "GetUpdateVer", Namespace = "http://tempuri.org/", Order = 0)] public GetUpdateVerRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetUpdateVerRequestBody {
        /// <summary>
        /// Ver is always written, so a request built without setting it sends 0.
        /// </summary>
        [DataMember(Order = 0)] public int Ver;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetUpdateVerResponse { [MessageBodyMember(Name = "GetUpdateVerResponse", Namespace = "http://tempuri.org/", Order = 0)] public GetUpdateVerResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetUpdateVerResponseBody {
        /// <summary>
        /// GetUpdateVerResult comes back as text even though the request carries an int.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string GetUpdateVerResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetTollDataRequest { [MessageBodyMember(Name = "GetTollData", Namespace = "http://tempuri.org/", Order = 0)] public GetTollDataRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetTollDataRequestBody {
        /// <summary>
        /// TollAddr1 to TollAddr3 and DiscountID1 to DiscountID3 are six always-written ints sent
        /// in that order. Unset ones go out as 0.
        /// </summary>
        [DataMember(Order = 0)] public int TollAddr1;
        [DataMember(Order = 1)] public int TollAddr2;
        [DataMember(Order = 2)] public int TollAddr3;
        [DataMember(Order = 3)] public int DiscountID1;
        [DataMember(Order = 4)] public int DiscountID2;
        [DataMember(Order = 5)] public int DiscountID3;
        /// <summary>
        /// OrderNo follows the six ints at Order 6 and is omitted when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 6)] public string OrderNo;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetTollDataResponse { [MessageBodyMember(Name = "GetTollDataResponse", Namespace = "http://tempuri.org/", Order = 0)] public GetTollDataResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetTollDataResponseBody {
        /// <summary>
        /// Raw text of the GetTollData reply.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string GetTollDataResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetOffLineRequest { [MessageBodyMember(Name = "GetOffLine", Namespace = "http://tempuri.org/", Order = 0)] public GetOffLineRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetOffLineRequestBody {
        /// <summary>
        /// GetOffLine, GetOrderState and AutoCancelOrderNo each take a single OrderNo string that
        /// is dropped when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string OrderNo;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetOffLineResponse { [MessageBodyMember(Name = "GetOffLineResponse", Namespace = "http://tempuri.org/", Order = 0)] public GetOffLineResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetOffLineResponseBody {
        /// <summary>
        /// Result element GetOffLineResult, null when absent from the reply.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string GetOffLineResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetOrderStateRequest { [MessageBodyMember(Name = "GetOrderState", Namespace = "http://tempuri.org/", Order = 0)] public GetOrderStateRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetOrderStateRequestBody {
        /// <summary>
        /// Same single-member shape as GetOffLineRequestBody, sent under a GetOrderState element
        /// instead.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string OrderNo;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetOrderStateResponse { [MessageBodyMember(Name = "GetOrderStateResponse", Namespace = "http://tempuri.org/", Order = 0)] public GetOrderStateResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetOrderStateResponseBody {
        /// <summary>
        /// Order state reply as raw text.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string GetOrderStateResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class AutoCancelOrderNoRequest { [MessageBodyMember(Name = "AutoCancelOrderNo", Namespace = "http://tempuri.org/", Order = 0)] public AutoCancelOrderNoRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class AutoCancelOrderNoRequestBody {
        /// <summary>
        /// A null OrderNo leaves an empty AutoCancelOrderNo element in the request.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string OrderNo;
    }
    [MessageContract(IsWrapped = false)]
    public partial class AutoCancelOrderNoResponse { [MessageBodyMember(Name = "AutoCancelOrderNoResponse", Namespace = "http://tempuri.org/", Order = 0)] public AutoCancelOrderNoResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class AutoCancelOrderNoResponseBody {
        /// <summary>
        /// Reply string of AutoCancelOrderNo.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string AutoCancelOrderNoResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class ChangeNumNoRequest { [MessageBodyMember(Name = "ChangeNumNo", Namespace = "http://tempuri.org/", Order = 0)] public ChangeNumNoRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class ChangeNumNoRequestBody {
        /// <summary>
        /// NumNo precedes OrderNo at Orders 0 and 1. Swapping the numbers swaps the two elements on
        /// the wire.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string NumNo;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string OrderNo;
    }
    [MessageContract(IsWrapped = false)]
    public partial class ChangeNumNoResponse { [MessageBodyMember(Name = "ChangeNumNoResponse", Namespace = "http://tempuri.org/", Order = 0)] public ChangeNumNoResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class ChangeNumNoResponseBody {
        /// <summary>
        /// ChangeNumNo reply text, null when the element is missing.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string ChangeNumNoResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetOrderListRequest { [MessageBodyMember(Name = "GetOrderList", Namespace = "http://tempuri.org/", Order = 0)] public GetOrderListRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetOrderListRequestBody {
        /// <summary>
        /// PageSize and PageIndex are always written. The contract checks no range, so 0 or
        /// negative values pass through unchanged.
        /// </summary>
        [DataMember(Order = 0)] public int PageSize;
        [DataMember(Order = 1)] public int PageIndex;
        /// <summary>
        /// Alipay follows the paging values at Order 2 and is left out when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 2)] public string Alipay;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetOrderListResponse { [MessageBodyMember(Name = "GetOrderListResponse", Namespace = "http://tempuri.org/", Order = 0)] public GetOrderListResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetOrderListResponseBody {
        /// <summary>
        /// The order list comes back as one string. This contract does not split it into items.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string GetOrderListResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetOrderNoStateRequest { [MessageBodyMember(Name = "GetOrderNoState", Namespace = "http://tempuri.org/", Order = 0)] public GetOrderNoStateRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetOrderNoStateRequestBody {
        /// <summary>
        /// CardID is the only member and is dropped when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string CardID;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetOrderNoStateResponse { [MessageBodyMember(Name = "GetOrderNoStateResponse", Namespace = "http://tempuri.org/", Order = 0)] public GetOrderNoStateResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetOrderNoStateResponseBody {
        /// <summary>
        /// Unlike the other results, this one is an int. It is always written, and an absent
        /// element on reading leaves 0, which cannot be told apart from a real 0.
        /// </summary>
        [DataMember(Order = 0)] public int GetOrderNoStateResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class SwitchRequest { [MessageBodyMember(Name = "Switch", Namespace = "http://tempuri.org/", Order = 0)] public SwitchRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class SwitchRequestBody {
        /// <summary>
        /// address and localAddress are ushort, so only values from 0 to 65535 fit. An int from
        /// elsewhere needs an explicit cast before assignment.
        /// </summary>
        [DataMember(Order = 0)] public ushort address;
        [DataMember(Order = 1)] public ushort localAddress;
        /// <summary>
        /// sign and signTime are strings sent exactly as given. The contract computes or checks
        /// nothing about them.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 2)] public string sign;
        [DataMember(EmitDefaultValue = false, Order = 3)] public string signTime;
    }
    [MessageContract(IsWrapped = false)]
    public partial class SwitchResponse { [MessageBodyMember(Name = "SwitchResponse", Namespace = "http://tempuri.org/", Order = 0)] public SwitchResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class SwitchResponseBody {
        /// <summary>
        /// SwitchResult is an object, not a string. EmitDefaultValue false omits it when null, and
        /// a reply without it leaves the field null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public tordenia.CATone.WSModel.ResultInfo SwitchResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class SwitchOutRequest { [MessageBodyMember(Name = "SwitchOut", Namespace = "http://tempuri.org/", Order = 0)] public SwitchOutRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class SwitchOutRequestBody {
        /// <summary>
        /// workStationNo and controllerNo are strings, unlike the ushort addresses in
        /// SwitchRequestBody, and each is dropped when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string workStationNo;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string controllerNo;
        /// <summary>
        /// order nests the serialized Pay_Order under an element named order. A null order is left
        /// out of the request entirely.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 2)] public tordenia.os.WSProxy.Pay_Order order;
        [DataMember(EmitDefaultValue = false, Order = 3)] public string sign;
        /// <summary>
        /// sign and signTime trail the other members at Orders 3 and 4, as they do at 2 and 3 in
        /// SwitchRequestBody.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 4)] public string signTime;
    }
    [MessageContract(IsWrapped = false)]
    public partial class SwitchOutResponse { [MessageBodyMember(Name = "SwitchOutResponse", Namespace = "http://tempuri.org/", Order = 0)] public SwitchOutResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class SwitchOutResponseBody {
        /// <summary>
        /// Handled like SwitchResult. Callers have to check for null before reading its members.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public tordenia.CATone.WSModel.ResultInfo SwitchOutResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetChargeListRequest { [MessageBodyMember(Name = "GetChargeList", Namespace = "http://tempuri.org/", Order = 0)] public GetChargeListRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetChargeListRequestBody {
        /// <summary>
        /// operId and workDate are both strings, so workDate is sent as given with no date
        /// formatting.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string operId;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string workDate;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetChargeListResponse { [MessageBodyMember(Name = "GetChargeListResponse", Namespace = "http://tempuri.org/", Order = 0)] public GetChargeListResponseBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetChargeListResponseBody {
        /// <summary>
        /// The charge list arrives as one string and is not parsed here.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string GetChargeListResult;
    }

    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class GetChargeDetailResponseBody {
        /// <summary>
        /// GetChargeDetail reply text, bound by the element name GetChargeDetailResult.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string GetChargeDetailResult;
    }

    [MessageContract(IsWrapped = false)]
    public partial class OnlinePayRequest { [MessageBodyMember(Name = "OnlinePay", Namespace = "http://tempuri.org/", Order = 0)] public OnlinePayRequestBody Body; }
    [DataContract(Namespace = "http://tempuri.org/")]
    public partial class OnlinePayResponseBody {
        /// <summary>
        /// OnlinePay reply string. The OnlinePayRequest message above wraps its body under an
        /// OnlinePay element.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string OnlinePayResult;
    }
}
