// Message contracts of the CatClientWebService proxy (114 CatClientWebServiceSoap), written as svcutil generates them
// from the asmx service CatClientService (033, namespace http://app.tordenia.cn/): one wrapped request and response per operation.
namespace tordenia.os.WSModel {
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using ResResult = tordenia.os.WSProxy.CatClientWebService.ResResult;

    [MessageContract(IsWrapped = false)]
    public partial class PushWxRecoveryInfoToCarownersRequest { [MessageBodyMember(Name = "PushWxRecoveryInfoToCarowners", Namespace = "http://app.tordenia.cn/", Order = 0)] public PushWxRecoveryInfoToCarownersRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class PushWxRecoveryInfoToCarownersRequestBody {
        /// <summary>
        /// The element order on the wire follows the Order values, so appKey at Order 0 is written
        /// first inside the body. Because EmitDefaultValue is false, a null appKey is left out of
        /// the message entirely, with no empty element sent in its place.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        /// <summary>
        /// With no Name set on the DataMember, the field name is used as the element name. Renaming
        /// this field changes the element the service receives, even though the C# code would still
        /// compile.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        /// <summary>
        /// EmitDefaultValue is not set on this int, so areaId is always written. A body whose
        /// areaId was never assigned still sends the element with the value 0.
        /// </summary>
        [DataMember(Order = 2)] public int areaId;
        /// <summary>
        /// plate is a string like most members here, so leaving it null drops the element. Any
        /// value that is set is sent exactly as given, and nothing in this contract checks its
        /// content or format.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 3)] public string plate;
        /// <summary>
        /// inTime and outTime are plain strings rather than DateTime, so the caller decides the
        /// text format. The serializer passes the text through without parsing or validating it.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 4)] public string inTime;
        [DataMember(EmitDefaultValue = false, Order = 5)] public string outTime;
        /// <summary>
        /// In this body amount is a string, while the payment bodies below declare amount as
        /// decimal. A value copied from one of those bodies has to be formatted into text before it
        /// is assigned here.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 6)] public string amount;
        /// <summary>
        /// remake is sent under exactly that element name. Keep the spelling unchanged, because the
        /// element name comes straight from the field name.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 7)] public string remake;
        /// <summary>
        /// openId is an int with no EmitDefaultValue setting, so it is always written, with 0 when
        /// it was never assigned.
        /// </summary>
        [DataMember(Order = 8)] public int openId;
        /// <summary>
        /// orderNo is the last member at Order 9. Adding a member after it needs a higher Order so
        /// that the existing element sequence is left unchanged.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 9)] public string orderNo;
    }
    [MessageContract(IsWrapped = false)]
    public partial class PushWxRecoveryInfoToCarownersResponse { [MessageBodyMember(Name = "PushWxRecoveryInfoToCarownersResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public PushWxRecoveryInfoToCarownersResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class PushWxRecoveryInfoToCarownersResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult PushWxRecoveryInfoToCarownersResult; }

    [MessageContract(IsWrapped = false)]
    public partial class UpdateBerthMapRequest { [MessageBodyMember(Name = "UpdateBerthMap", Namespace = "http://app.tordenia.cn/", Order = 0)] public UpdateBerthMapRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class UpdateBerthMapRequestBody {
        /// <summary>
        /// The UpdateBerthMap body begins with the same three members as every other request body
        /// in this file: appKey at Order 0, appSecret at Order 1 and areaId at Order 2.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        /// <summary>
        /// mapNo, mapName and mapPath are optional strings in the message sense: any of them that
        /// is null is omitted, and the rest still go out in their Order positions.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 3)] public string mapNo;
        [DataMember(EmitDefaultValue = false, Order = 4)] public string mapName;
        [DataMember(EmitDefaultValue = false, Order = 5)] public string mapPath;
        /// <summary>
        /// imgData is a byte array, which the data contract serializer writes as base64 text. The
        /// element is therefore about a third larger than the raw bytes; for example, 3000 bytes
        /// become 4000 characters. A null array is left out altogether.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 6)] public byte[] imgData;
    }
    [MessageContract(IsWrapped = false)]
    public partial class UpdateBerthMapResponse { [MessageBodyMember(Name = "UpdateBerthMapResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public UpdateBerthMapResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class UpdateBerthMapResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult UpdateBerthMapResult; }

    [MessageContract(IsWrapped = false)]
    public partial class GetUnifiedReceivablesQrcodeRequest { [MessageBodyMember(Name = "GetUnifiedReceivablesQrcode", Namespace = "http://app.tordenia.cn/", Order = 0)] public GetUnifiedReceivablesQrcodeRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class GetUnifiedReceivablesQrcodeRequestBody {
        /// <summary>
        /// Fields with EmitDefaultValue false may be absent from a message. Only the value-typed
        /// members of this body are certain to appear.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        /// <summary>
        /// orderNo comes before amount here, at Order 3 against Order 4. The serializer writes them
        /// in this numeric order no matter how the fields are laid out in the class.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 3)] public string orderNo;
        /// <summary>
        /// amount is a decimal that is always emitted, so an unset amount goes out as 0. Decimals
        /// are written in invariant form, which means a dot is used as the separator on every
        /// machine culture.
        /// </summary>
        [DataMember(Order = 4)] public decimal amount;
        /// <summary>
        /// licensePlate is last at Order 5. A null plate drops the element, while amount before it
        /// is always present.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 5)] public string licensePlate;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetUnifiedReceivablesQrcodeResponse { [MessageBodyMember(Name = "GetUnifiedReceivablesQrcodeResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public GetUnifiedReceivablesQrcodeResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class GetUnifiedReceivablesQrcodeResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult GetUnifiedReceivablesQrcodeResult; }

    [MessageContract(IsWrapped = false)]
    public partial class WxMicroPayRequest { [MessageBodyMember(Name = "WxMicroPay", Namespace = "http://app.tordenia.cn/", Order = 0)] public WxMicroPayRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class WxMicroPayRequestBody {
        /// <summary>
        /// The micro-pay request bodies that follow are separate classes that share the same seven
        /// members and Order numbers. Changing one of them does not change the others.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        [DataMember(EmitDefaultValue = false, Order = 3)] public string orderNo;
        /// <summary>
        /// paymentCode sits at Order 4, between orderNo and amount. It is omitted when it is null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 4)] public string paymentCode;
        /// <summary>
        /// amount at Order 5 is always serialized. With no value assigned, the request still
        /// carries 0 for this field.
        /// </summary>
        [DataMember(Order = 5)] public decimal amount;
        [DataMember(EmitDefaultValue = false, Order = 6)] public string licensePlate;
    }
    [MessageContract(IsWrapped = false)]
    public partial class WxMicroPayResponse { [MessageBodyMember(Name = "WxMicroPayResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public WxMicroPayResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class WxMicroPayResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult WxMicroPayResult; }

    [MessageContract(IsWrapped = false)]
    public partial class AlipayMicroPayRequest { [MessageBodyMember(Name = "AlipayMicroPay", Namespace = "http://app.tordenia.cn/", Order = 0)] public AlipayMicroPayRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class AlipayMicroPayRequestBody {
        /// <summary>
        /// appKey, appSecret and areaId are at Orders 0, 1 and 2, in the same positions as in every
        /// other request body in the file.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        /// <summary>
        /// orderNo and paymentCode are both strings with EmitDefaultValue false. Either one being
        /// null removes only its own element from the body.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 3)] public string orderNo;
        [DataMember(EmitDefaultValue = false, Order = 4)] public string paymentCode;
        /// <summary>
        /// amount is declared as decimal rather than string, so the caller has no say over its text
        /// form. The serializer chooses the written representation.
        /// </summary>
        [DataMember(Order = 5)] public decimal amount;
        [DataMember(EmitDefaultValue = false, Order = 6)] public string licensePlate;
    }
    [MessageContract(IsWrapped = false)]
    public partial class AlipayMicroPayResponse { [MessageBodyMember(Name = "AlipayMicroPayResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public AlipayMicroPayResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class AlipayMicroPayResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult AlipayMicroPayResult; }

    [MessageContract(IsWrapped = false)]
    public partial class PosMicroPayRequest { [MessageBodyMember(Name = "PosMicroPay", Namespace = "http://app.tordenia.cn/", Order = 0)] public PosMicroPayRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class PosMicroPayRequestBody {
        /// <summary>
        /// This body has the same layout as the other micro-pay bodies, member for member and Order
        /// for Order. Only the surrounding wrapper element name differs.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        /// <summary>
        /// orderNo is at Order 3. If two members shared an Order value, the data contract
        /// serializer would break the tie alphabetically; here every value is unique.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 3)] public string orderNo;
        [DataMember(EmitDefaultValue = false, Order = 4)] public string paymentCode;
        /// <summary>
        /// A decimal amount is never skipped, so 0 cannot be told apart from "not set" by its
        /// absence. The value is sent in both cases.
        /// </summary>
        [DataMember(Order = 5)] public decimal amount;
        [DataMember(EmitDefaultValue = false, Order = 6)] public string licensePlate;
    }
    [MessageContract(IsWrapped = false)]
    public partial class PosMicroPayResponse { [MessageBodyMember(Name = "PosMicroPayResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public PosMicroPayResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class PosMicroPayResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult PosMicroPayResult; }

    [MessageContract(IsWrapped = false)]
    public partial class CcbMicroPayRequest { [MessageBodyMember(Name = "CcbMicroPay", Namespace = "http://app.tordenia.cn/", Order = 0)] public CcbMicroPayRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class CcbMicroPayRequestBody {
        /// <summary>
        /// The first members follow the shared layout, so a caller can fill this body the same way
        /// as the other micro-pay bodies.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        /// <summary>
        /// The payment code string goes out under the element name paymentCode, taken directly from
        /// the field name.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 3)] public string orderNo;
        [DataMember(EmitDefaultValue = false, Order = 4)] public string paymentCode;
        /// <summary>
        /// As in the other micro-pay bodies, amount is written even when it was left at its default
        /// value.
        /// </summary>
        [DataMember(Order = 5)] public decimal amount;
        [DataMember(EmitDefaultValue = false, Order = 6)] public string licensePlate;
    }
    [MessageContract(IsWrapped = false)]
    public partial class CcbMicroPayResponse { [MessageBodyMember(Name = "CcbMicroPayResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public CcbMicroPayResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class CcbMicroPayResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult CcbMicroPayResult; }

    [MessageContract(IsWrapped = false)]
    public partial class BcmMicroPayRequest { [MessageBodyMember(Name = "BcmMicroPay", Namespace = "http://app.tordenia.cn/", Order = 0)] public BcmMicroPayRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class BcmMicroPayRequestBody {
        /// <summary>
        /// Every body in this file keeps areaId as an int that is always emitted, and this body
        /// follows the same pattern.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        [DataMember(EmitDefaultValue = false, Order = 3)] public string orderNo;
        /// <summary>
        /// paymentCode is omitted when null. A body without it still carries orderNo, amount and
        /// licensePlate in their Order positions.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 4)] public string paymentCode;
        [DataMember(Order = 5)] public decimal amount;
        /// <summary>
        /// licensePlate is last at Order 6 in each micro-pay body.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 6)] public string licensePlate;
    }
    [MessageContract(IsWrapped = false)]
    public partial class BcmMicroPayResponse { [MessageBodyMember(Name = "BcmMicroPayResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public BcmMicroPayResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class BcmMicroPayResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult BcmMicroPayResult; }

    [MessageContract(IsWrapped = false)]
    public partial class AllinPayMicroPayRequest { [MessageBodyMember(Name = "AllinPayMicroPay", Namespace = "http://app.tordenia.cn/", Order = 0)] public AllinPayMicroPayRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class AllinPayMicroPayRequestBody {
        /// <summary>
        /// This body repeats the micro-pay layout. Adding a member here would leave the other
        /// micro-pay bodies unchanged, because each is its own class.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        [DataMember(EmitDefaultValue = false, Order = 3)] public string orderNo;
        [DataMember(EmitDefaultValue = false, Order = 4)] public string paymentCode;
        /// <summary>
        /// amount is a decimal that is always serialized, the same as in the other micro-pay
        /// bodies.
        /// </summary>
        [DataMember(Order = 5)] public decimal amount;
        [DataMember(EmitDefaultValue = false, Order = 6)] public string licensePlate;
    }
    [MessageContract(IsWrapped = false)]
    public partial class AllinPayMicroPayResponse { [MessageBodyMember(Name = "AllinPayMicroPayResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public AllinPayMicroPayResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class AllinPayMicroPayResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult AllinPayMicroPayResult; }

    [MessageContract(IsWrapped = false)]
    public partial class CmbMicroPayRequest { [MessageBodyMember(Name = "CmbMicroPay", Namespace = "http://app.tordenia.cn/", Order = 0)] public CmbMicroPayRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class CmbMicroPayRequestBody {
        /// <summary>
        /// The last micro-pay body uses the same three leading members, at Orders 0 to 2.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        [DataMember(EmitDefaultValue = false, Order = 3)] public string orderNo;
        [DataMember(EmitDefaultValue = false, Order = 4)] public string paymentCode;
        /// <summary>
        /// amount is at Order 5, after paymentCode. It is emitted whatever its value.
        /// </summary>
        [DataMember(Order = 5)] public decimal amount;
        [DataMember(EmitDefaultValue = false, Order = 6)] public string licensePlate;
    }
    [MessageContract(IsWrapped = false)]
    public partial class CmbMicroPayResponse { [MessageBodyMember(Name = "CmbMicroPayResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public CmbMicroPayResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class CmbMicroPayResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult CmbMicroPayResult; }

    [MessageContract(IsWrapped = false)]
    public partial class UnifiedPayNoPswRequest { [MessageBodyMember(Name = "UnifiedPayNoPsw", Namespace = "http://app.tordenia.cn/", Order = 0)] public UnifiedPayNoPswRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class UnifiedPayNoPswRequestBody {
        /// <summary>
        /// Unlike the micro-pay bodies, this body places licensePlate before orderNo. When members
        /// are copied between bodies, each body's own Order numbers have to be kept.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        /// <summary>
        /// licensePlate is at Order 3 and orderNo at Order 4 here, which is the reverse of their
        /// relative order in the micro-pay bodies.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 3)] public string licensePlate;
        [DataMember(EmitDefaultValue = false, Order = 4)] public string orderNo;
        /// <summary>
        /// amount is a decimal at Order 5 that is always emitted.
        /// </summary>
        [DataMember(Order = 5)] public decimal amount;
        /// <summary>
        /// inDate, outDate and cDate are non-nullable DateTime values that are always written. An
        /// unassigned one is sent as DateTime.MinValue, not left out.
        /// </summary>
        [DataMember(Order = 6)] public DateTime inDate;
        [DataMember(Order = 7)] public DateTime outDate;
        /// <summary>
        /// DateTime values carry their Kind into the text: a UTC value is written with a Z, a local
        /// value with its offset, and an unspecified value with neither.
        /// </summary>
        [DataMember(Order = 8)] public DateTime cDate;
        [DataMember(EmitDefaultValue = false, Order = 9)] public string parkingId;
        [DataMember(EmitDefaultValue = false, Order = 10)] public string plateColor;
        /// <summary>
        /// deviceId is a string in this body, but it is an int in the dynamic QR code bodies
        /// further down. The same name does not mean the same type across messages.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 11)] public string deviceId;
        /// <summary>
        /// timeout is an int without EmitDefaultValue false, so it is always sent, as 0 if it was
        /// never set. This contract does not show what unit it is counted in.
        /// </summary>
        [DataMember(Order = 12)] public int timeout;
    }
    [MessageContract(IsWrapped = false)]
    public partial class UnifiedPayNoPswResponse { [MessageBodyMember(Name = "UnifiedPayNoPswResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public UnifiedPayNoPswResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class UnifiedPayNoPswResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult UnifiedPayNoPswResult; }

    [MessageContract(IsWrapped = false)]
    public partial class WxPayParkInRequest { [MessageBodyMember(Name = "WxPayParkIn", Namespace = "http://app.tordenia.cn/", Order = 0)] public WxPayParkInRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class WxPayParkInRequestBody {
        /// <summary>
        /// The WxPayParkIn body has its own layout after the shared leading members, at Orders 3 to
        /// 8.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        /// <summary>
        /// inParkNo and parkName are strings that are omitted when null, ahead of the plate fields.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 3)] public string inParkNo;
        [DataMember(EmitDefaultValue = false, Order = 4)] public string parkName;
        [DataMember(EmitDefaultValue = false, Order = 5)] public string licensePlate;
        /// <summary>
        /// plateColor follows licensePlate at Order 6. Both are dropped independently when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 6)] public string plateColor;
        /// <summary>
        /// dtStart is a non-nullable DateTime, so it is always present. If it is not set, the
        /// service receives DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 7)] public DateTime dtStart;
        /// <summary>
        /// freeTime is always written, as 0 when it was not assigned.
        /// </summary>
        [DataMember(Order = 8)] public int freeTime;
    }
    [MessageContract(IsWrapped = false)]
    public partial class WxPayParkInResponse { [MessageBodyMember(Name = "WxPayParkInResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public WxPayParkInResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class WxPayParkInResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult WxPayParkInResult; }

    [MessageContract(IsWrapped = false)]
    public partial class UnifiedPayNoPswRefundRequest { [MessageBodyMember(Name = "UnifiedPayNoPswRefund", Namespace = "http://app.tordenia.cn/", Order = 0)] public UnifiedPayNoPswRefundRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class UnifiedPayNoPswRefundRequestBody {
        /// <summary>
        /// The UnifiedPayNoPswRefund body uses the same first five members as UnifiedPayNoPsw, in
        /// the same order, and then adds only timeout.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        [DataMember(EmitDefaultValue = false, Order = 3)] public string licensePlate;
        [DataMember(EmitDefaultValue = false, Order = 4)] public string orderNo;
        /// <summary>
        /// The amount for the refund call is a decimal that is always emitted, as in the payment
        /// bodies.
        /// </summary>
        [DataMember(Order = 5)] public decimal amount;
        /// <summary>
        /// timeout is at Order 6 here, while the same name is at Order 12 in UnifiedPayNoPsw. Each
        /// body keeps its own numbering.
        /// </summary>
        [DataMember(Order = 6)] public int timeout;
    }
    [MessageContract(IsWrapped = false)]
    public partial class UnifiedPayNoPswRefundResponse { [MessageBodyMember(Name = "UnifiedPayNoPswRefundResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public UnifiedPayNoPswRefundResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class UnifiedPayNoPswRefundResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult UnifiedPayNoPswRefundResult; }

    [MessageContract(IsWrapped = false)]
    public partial class UnifiedRefundRequest { [MessageBodyMember(Name = "UnifiedRefund", Namespace = "http://app.tordenia.cn/", Order = 0)] public UnifiedRefundRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class UnifiedRefundRequestBody {
        /// <summary>
        /// The UnifiedRefund body starts with the shared members and then identifies the refund by
        /// orderNo, with no plate field.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        [DataMember(EmitDefaultValue = false, Order = 3)] public string orderNo;
        /// <summary>
        /// refundAccount is a decimal that is always serialized, so an unset value goes out as 0.
        /// Keep the name as it stands, because the element name comes from it.
        /// </summary>
        [DataMember(Order = 4)] public decimal refundAccount;
        /// <summary>
        /// refundDesc is optional in the message: when it is null, no element is written.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 5)] public string refundDesc;
        /// <summary>
        /// userId is an int that is always written. Note the spelling, userId, against userID in
        /// the template message bodies; the element names differ by case.
        /// </summary>
        [DataMember(Order = 6)] public int userId;
        /// <summary>
        /// forced is a bool with the default emit setting, so false is always sent explicitly and
        /// is never left out.
        /// </summary>
        [DataMember(Order = 7)] public bool forced;
    }
    [MessageContract(IsWrapped = false)]
    public partial class UnifiedRefundResponse { [MessageBodyMember(Name = "UnifiedRefundResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public UnifiedRefundResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class UnifiedRefundResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult UnifiedRefundResult; }

    [MessageContract(IsWrapped = false)]
    public partial class GetDynamicInQrcodeRequest { [MessageBodyMember(Name = "GetDynamicInQrcode", Namespace = "http://app.tordenia.cn/", Order = 0)] public GetDynamicInQrcodeRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class GetDynamicInQrcodeRequestBody {
        /// <summary>
        /// GetDynamicInQrcode and GetDynamicOutQrcode have identical bodies, with the same members
        /// at the same Order values.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        /// <summary>
        /// deviceId here is an int that is always emitted, as 0 if unset. This differs from the
        /// string deviceId in UnifiedPayNoPsw.
        /// </summary>
        [DataMember(Order = 3)] public int deviceId;
        /// <summary>
        /// rnd is a string at Order 4 that is omitted when null. Keep its name as it stands.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 4)] public string rnd;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetDynamicInQrcodeResponse { [MessageBodyMember(Name = "GetDynamicInQrcodeResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public GetDynamicInQrcodeResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class GetDynamicInQrcodeResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult GetDynamicInQrcodeResult; }

    [MessageContract(IsWrapped = false)]
    public partial class GetDynamicOutQrcodeRequest { [MessageBodyMember(Name = "GetDynamicOutQrcode", Namespace = "http://app.tordenia.cn/", Order = 0)] public GetDynamicOutQrcodeRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class GetDynamicOutQrcodeRequestBody {
        /// <summary>
        /// This body mirrors GetDynamicInQrcodeRequestBody member for member. Changing one of the
        /// two does not change the other.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        /// <summary>
        /// deviceId is an int that is always sent, as 0 when it was not assigned.
        /// </summary>
        [DataMember(Order = 3)] public int deviceId;
        [DataMember(EmitDefaultValue = false, Order = 4)] public string rnd;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetDynamicOutQrcodeResponse { [MessageBodyMember(Name = "GetDynamicOutQrcodeResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public GetDynamicOutQrcodeResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class GetDynamicOutQrcodeResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult GetDynamicOutQrcodeResult; }

    [MessageContract(IsWrapped = false)]
    public partial class GetParkPayQrcodeRequest { [MessageBodyMember(Name = "GetParkPayQrcode", Namespace = "http://app.tordenia.cn/", Order = 0)] public GetParkPayQrcodeRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class GetParkPayQrcodeRequestBody {
        /// <summary>
        /// GetParkPayQrcode has only the three shared members, so areaId is the only value certain
        /// to appear in its body.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetParkPayQrcodeResponse { [MessageBodyMember(Name = "GetParkPayQrcodeResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public GetParkPayQrcodeResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class GetParkPayQrcodeResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult GetParkPayQrcodeResult; }

    [MessageContract(IsWrapped = false)]
    public partial class GetSelfFindCarQrcodeRequest { [MessageBodyMember(Name = "GetSelfFindCarQrcode", Namespace = "http://app.tordenia.cn/", Order = 0)] public GetSelfFindCarQrcodeRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class GetSelfFindCarQrcodeRequestBody {
        /// <summary>
        /// GetSelfFindCarQrcode adds a single member after the shared three: the int deviceId at
        /// Order 3.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        /// <summary>
        /// deviceId is always written, as 0 if it was left unset.
        /// </summary>
        [DataMember(Order = 3)] public int deviceId;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetSelfFindCarQrcodeResponse { [MessageBodyMember(Name = "GetSelfFindCarQrcodeResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public GetSelfFindCarQrcodeResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class GetSelfFindCarQrcodeResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult GetSelfFindCarQrcodeResult; }

    [MessageContract(IsWrapped = false)]
    public partial class GetBusinessFixedQrcodeRequest { [MessageBodyMember(Name = "GetBusinessFixedQrcode", Namespace = "http://app.tordenia.cn/", Order = 0)] public GetBusinessFixedQrcodeRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class GetBusinessFixedQrcodeRequestBody {
        /// <summary>
        /// GetBusinessFixedQrcode mixes one string identifier with two int identifiers after the
        /// shared members.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        /// <summary>
        /// businessId is a string and is omitted when null, while the two ids after it are ints
        /// that are always written.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 3)] public string businessId;
        [DataMember(Order = 4)] public int tollDevId;
        /// <summary>
        /// discountId at Order 5 is always sent, as 0 when it was not assigned.
        /// </summary>
        [DataMember(Order = 5)] public int discountId;
    }
    [MessageContract(IsWrapped = false)]
    public partial class GetBusinessFixedQrcodeResponse { [MessageBodyMember(Name = "GetBusinessFixedQrcodeResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public GetBusinessFixedQrcodeResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class GetBusinessFixedQrcodeResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult GetBusinessFixedQrcodeResult; }

    [MessageContract(IsWrapped = false)]
    public partial class SendParkInTemplateMsgRequest { [MessageBodyMember(Name = "SendParkInTemplateMsg", Namespace = "http://app.tordenia.cn/", Order = 0)] public SendParkInTemplateMsgRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class SendParkInTemplateMsgRequestBody {
        /// <summary>
        /// The template message bodies start with the shared members and then userID, spelled with
        /// a capital D, which is also the element name on the wire.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        [DataMember(Order = 3)] public int userID;
        /// <summary>
        /// cardInId is a long, so it carries the full 64-bit range. It is always emitted, as 0 when
        /// unset.
        /// </summary>
        [DataMember(Order = 4)] public long cardInId;
        /// <summary>
        /// lastParkInDate is a non-nullable DateTime that is always written, as DateTime.MinValue
        /// if it was never assigned.
        /// </summary>
        [DataMember(Order = 5)] public DateTime lastParkInDate;
        [DataMember(EmitDefaultValue = false, Order = 6)] public string licensePlate;
        [DataMember(EmitDefaultValue = false, Order = 7)] public string plateColor;
        /// <summary>
        /// freeTime is an int that is always sent, here at Order 8.
        /// </summary>
        [DataMember(Order = 8)] public int freeTime;
    }
    [MessageContract(IsWrapped = false)]
    public partial class SendParkInTemplateMsgResponse { [MessageBodyMember(Name = "SendParkInTemplateMsgResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public SendParkInTemplateMsgResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class SendParkInTemplateMsgResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult SendParkInTemplateMsgResult; }

    [MessageContract(IsWrapped = false)]
    public partial class SendAcssInTemplateMsgRequest { [MessageBodyMember(Name = "SendAcssInTemplateMsg", Namespace = "http://app.tordenia.cn/", Order = 0)] public SendAcssInTemplateMsgRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class SendAcssInTemplateMsgRequestBody {
        /// <summary>
        /// SendAcssInTemplateMsg and SendAcssOutTemplateMsg share one layout. Only the date member
        /// differs, at Order 6.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        [DataMember(Order = 3)] public int userID;
        /// <summary>
        /// userName is omitted when null, while userID before it is always written.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 4)] public string userName;
        [DataMember(Order = 5)] public long cardInId;
        /// <summary>
        /// inDate is at Order 6. The out body carries outDate at the same Order.
        /// </summary>
        [DataMember(Order = 6)] public DateTime inDate;
        [DataMember(EmitDefaultValue = false, Order = 7)] public string mobile;
        /// <summary>
        /// mobile and gatename are optional strings, and each is dropped on its own when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 8)] public string gatename;
        /// <summary>
        /// autoId is an int at Order 9, the last member, and it is always emitted.
        /// </summary>
        [DataMember(Order = 9)] public int autoId;
    }
    [MessageContract(IsWrapped = false)]
    public partial class SendAcssInTemplateMsgResponse { [MessageBodyMember(Name = "SendAcssInTemplateMsgResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public SendAcssInTemplateMsgResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class SendAcssInTemplateMsgResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult SendAcssInTemplateMsgResult; }

    [MessageContract(IsWrapped = false)]
    public partial class SendAcssOutTemplateMsgRequest { [MessageBodyMember(Name = "SendAcssOutTemplateMsg", Namespace = "http://app.tordenia.cn/", Order = 0)] public SendAcssOutTemplateMsgRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class SendAcssOutTemplateMsgRequestBody {
        /// <summary>
        /// This body has the same members as the in-message body, except that it carries outDate
        /// instead of inDate.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        [DataMember(Order = 3)] public int userID;
        [DataMember(EmitDefaultValue = false, Order = 4)] public string userName;
        [DataMember(Order = 5)] public long cardInId;
        /// <summary>
        /// outDate is a non-nullable DateTime, so it is always present, as DateTime.MinValue when
        /// it was not set.
        /// </summary>
        [DataMember(Order = 6)] public DateTime outDate;
        [DataMember(EmitDefaultValue = false, Order = 7)] public string mobile;
        [DataMember(EmitDefaultValue = false, Order = 8)] public string gatename;
        /// <summary>
        /// autoId is always written, as 0 when unset.
        /// </summary>
        [DataMember(Order = 9)] public int autoId;
    }
    [MessageContract(IsWrapped = false)]
    public partial class SendAcssOutTemplateMsgResponse { [MessageBodyMember(Name = "SendAcssOutTemplateMsgResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public SendAcssOutTemplateMsgResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class SendAcssOutTemplateMsgResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult SendAcssOutTemplateMsgResult; }

    [MessageContract(IsWrapped = false)]
    public partial class SendParkOutTemplateMsgRequest { [MessageBodyMember(Name = "SendParkOutTemplateMsg", Namespace = "http://app.tordenia.cn/", Order = 0)] public SendParkOutTemplateMsgRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class SendParkOutTemplateMsgRequestBody {
        /// <summary>
        /// SendParkOutTemplateMsg carries both inDate and outDate, and both are always written.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        [DataMember(Order = 3)] public int userID;
        /// <summary>
        /// cardInId is a long that is always emitted, as in the park-in template body.
        /// </summary>
        [DataMember(Order = 4)] public long cardInId;
        [DataMember(Order = 5)] public DateTime inDate;
        [DataMember(Order = 6)] public DateTime outDate;
        /// <summary>
        /// licensePlate is last at Order 7 and is omitted when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 7)] public string licensePlate;
    }
    [MessageContract(IsWrapped = false)]
    public partial class SendParkOutTemplateMsgResponse { [MessageBodyMember(Name = "SendParkOutTemplateMsgResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public SendParkOutTemplateMsgResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class SendParkOutTemplateMsgResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult SendParkOutTemplateMsgResult; }

    [MessageContract(IsWrapped = false)]
    public partial class SendParkLocationTemplateMsgRequest { [MessageBodyMember(Name = "SendParkLocationTemplateMsg", Namespace = "http://app.tordenia.cn/", Order = 0)] public SendParkLocationTemplateMsgRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class SendParkLocationTemplateMsgRequestBody {
        /// <summary>
        /// SendParkLocationTemplateMsg is the one body here whose dates are nullable, so its dates
        /// can be absent from the message.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        [DataMember(Order = 3)] public int userID;
        [DataMember(EmitDefaultValue = false, Order = 4)] public string licensePlate;
        /// <summary>
        /// parkLotName is a string that is omitted when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 5)] public string parkLotName;
        /// <summary>
        /// inDate and outDate are Nullable&lt;DateTime&gt; with EmitDefaultValue false, so a null
        /// date produces no element at all. Every non-nullable DateTime elsewhere in this file is
        /// always sent.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 6)] public Nullable<DateTime> inDate;
        [DataMember(EmitDefaultValue = false, Order = 7)] public Nullable<DateTime> outDate;
    }
    [MessageContract(IsWrapped = false)]
    public partial class SendParkLocationTemplateMsgResponse { [MessageBodyMember(Name = "SendParkLocationTemplateMsgResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public SendParkLocationTemplateMsgResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class SendParkLocationTemplateMsgResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult SendParkLocationTemplateMsgResult; }

    [MessageContract(IsWrapped = false)]
    public partial class SendEInvoiceOpenTemplateMsgRequest { [MessageBodyMember(Name = "SendEInvoiceOpenTemplateMsg", Namespace = "http://app.tordenia.cn/", Order = 0)] public SendEInvoiceOpenTemplateMsgRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class SendEInvoiceOpenTemplateMsgRequestBody {
        /// <summary>
        /// The SendEInvoiceOpenTemplateMsg body has twelve members, Orders 0 to 11, with the shared
        /// three first.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        [DataMember(Order = 3)] public int userID;
        /// <summary>
        /// einvoiceID is a long and openDate a DateTime, and both are always written.
        /// </summary>
        [DataMember(Order = 4)] public long einvoiceID;
        [DataMember(Order = 5)] public DateTime openDate;
        [DataMember(EmitDefaultValue = false, Order = 6)] public string invoiceCode;
        [DataMember(EmitDefaultValue = false, Order = 7)] public string invoiceNumber;
        /// <summary>
        /// xfmc and gfmc are strings sent under exactly these element names, and each is dropped
        /// when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 8)] public string xfmc;
        [DataMember(EmitDefaultValue = false, Order = 9)] public string gfmc;
        /// <summary>
        /// amount is a decimal that is always serialized, at Order 10.
        /// </summary>
        [DataMember(Order = 10)] public decimal amount;
        [DataMember(EmitDefaultValue = false, Order = 11)] public string licensePlate;
    }
    [MessageContract(IsWrapped = false)]
    public partial class SendEInvoiceOpenTemplateMsgResponse { [MessageBodyMember(Name = "SendEInvoiceOpenTemplateMsgResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public SendEInvoiceOpenTemplateMsgResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class SendEInvoiceOpenTemplateMsgResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult SendEInvoiceOpenTemplateMsgResult; }

    [MessageContract(IsWrapped = false)]
    public partial class SendEInvoiceOpenRemindNumberMsgRequest { [MessageBodyMember(Name = "SendEInvoiceOpenRemindNumberMsg", Namespace = "http://app.tordenia.cn/", Order = 0)] public SendEInvoiceOpenRemindNumberMsgRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class SendEInvoiceOpenRemindNumberMsgRequestBody {
        /// <summary>
        /// SendEInvoiceOpenRemindNumberMsg adds areaName right after the shared members, at Order
        /// 3.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        [DataMember(Order = 2)] public int areaId;
        [DataMember(EmitDefaultValue = false, Order = 3)] public string areaName;
        /// <summary>
        /// userId here uses a lowercase d, unlike userID in the other template bodies, so the
        /// element names differ by case.
        /// </summary>
        [DataMember(Order = 4)] public int userId;
        /// <summary>
        /// remainNumber is an int that is always sent, as 0 when unset.
        /// </summary>
        [DataMember(Order = 5)] public int remainNumber;
        /// <summary>
        /// sendDate is a non-nullable DateTime that is always written.
        /// </summary>
        [DataMember(Order = 6)] public DateTime sendDate;
        [DataMember(EmitDefaultValue = false, Order = 7)] public string openEinvoiceAccount;
    }
    [MessageContract(IsWrapped = false)]
    public partial class SendEInvoiceOpenRemindNumberMsgResponse { [MessageBodyMember(Name = "SendEInvoiceOpenRemindNumberMsgResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public SendEInvoiceOpenRemindNumberMsgResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class SendEInvoiceOpenRemindNumberMsgResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult SendEInvoiceOpenRemindNumberMsgResult; }

    [MessageContract(IsWrapped = false)]
    public partial class UpdateAreaCacheRequest { [MessageBodyMember(Name = "UpdateAreaCache", Namespace = "http://app.tordenia.cn/", Order = 0)] public UpdateAreaCacheRequestBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class UpdateAreaCacheRequestBody {
        /// <summary>
        /// UpdateAreaCache sends only the three shared members.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string appKey;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string appSecret;
        /// <summary>
        /// areaId is the only member of this body that is certain to appear, because the two
        /// strings before it are dropped when null.
        /// </summary>
        [DataMember(Order = 2)] public int areaId;
    }
    [MessageContract(IsWrapped = false)]
    public partial class UpdateAreaCacheResponse { [MessageBodyMember(Name = "UpdateAreaCacheResponse", Namespace = "http://app.tordenia.cn/", Order = 0)] public UpdateAreaCacheResponseBody Body; }
    [DataContract(Namespace = "http://app.tordenia.cn/")]
    public partial class UpdateAreaCacheResponseBody { [DataMember(EmitDefaultValue = false, Order = 0)] public ResResult UpdateAreaCacheResult; }
}
