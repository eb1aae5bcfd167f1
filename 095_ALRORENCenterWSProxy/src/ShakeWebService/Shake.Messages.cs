// Written for the build: the message types of the Shake (.asmx) service that ShakeSoap names and the
// client for it, in the form svcutil gives an .asmx reference. The service's own contract is not in the tree:
// each request body is left without parameters and each reply carries the operation's string result; the one
// operation called here (GetDoorBluetooth, no parameters, a JSON string back) has exactly that form.
namespace ALROREN.Center.WSProxy.ShakeWebService {

    /// <summary>
    /// Each operation gets an unwrapped request message whose Body member becomes the SOAP body
    /// element named after the operation, here Add. The same pattern repeats for every request
    /// class below.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Add", Namespace="http://tempuri.org/", Order=0)]
        public AddRequestBody Body;
        public AddRequest() { }
        public AddRequest(AddRequestBody Body) { this.Body = Body; }
    }

    /// <summary>
    /// An empty data contract serializes as an empty operation element, so Add is sent with no
    /// arguments.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class AddRequestBody {
    }

    /// <summary>
    /// Response messages are likewise unwrapped: the element named AddResponse is read into Body.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddResponse", Namespace="http://tempuri.org/", Order=0)]
        public AddResponseBody Body;
        public AddResponse() { }
        public AddResponse(AddResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class AddResponseBody {
        /// <summary>
        /// EmitDefaultValue=false means a null result is not written. When reading, a missing
        /// AddResult element leaves the field null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AddResult;
    }

    /// <summary>
    /// DeleteFaceData takes no arguments in this contract and returns its result as a string.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DeleteFaceDataRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DeleteFaceData", Namespace="http://tempuri.org/", Order=0)]
        public DeleteFaceDataRequestBody Body;
        public DeleteFaceDataRequest() { }
        public DeleteFaceDataRequest(DeleteFaceDataRequestBody Body) { this.Body = Body; }
    }

    /// <summary>
    /// Sends an empty DeleteFaceData element. Which face data is deleted is not expressed in this
    /// request.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class DeleteFaceDataRequestBody {
    }

    /// <summary>
    /// Body is filled from the reply element DeleteFaceDataResponse, matched by name and namespace.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DeleteFaceDataResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DeleteFaceDataResponse", Namespace="http://tempuri.org/", Order=0)]
        public DeleteFaceDataResponseBody Body;
        public DeleteFaceDataResponse() { }
        public DeleteFaceDataResponse(DeleteFaceDataResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class DeleteFaceDataResponseBody {
        /// <summary>
        /// The result string is passed back as received. Nothing in this file parses it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string DeleteFaceDataResult;
    }

    /// <summary>
    /// FaceDistributed follows the same form: an empty request and a string reply.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class FaceDistributedRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FaceDistributed", Namespace="http://tempuri.org/", Order=0)]
        public FaceDistributedRequestBody Body;
        public FaceDistributedRequest() { }
        public FaceDistributedRequest(FaceDistributedRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class FaceDistributedRequestBody {
    }

    /// <summary>
    /// FaceDistributedResponse is read the same way. Its single result field is optional on the
    /// wire.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class FaceDistributedResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FaceDistributedResponse", Namespace="http://tempuri.org/", Order=0)]
        public FaceDistributedResponseBody Body;
        public FaceDistributedResponse() { }
        public FaceDistributedResponse(FaceDistributedResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class FaceDistributedResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string FaceDistributedResult;
    }

    /// <summary>
    /// GetDoorBluetooth is the operation that the public GetDoorBluetooth method of ShakeSoapClient
    /// calls. Its request body is empty.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDoorBluetoothRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDoorBluetooth", Namespace="http://tempuri.org/", Order=0)]
        public GetDoorBluetoothRequestBody Body;
        public GetDoorBluetoothRequest() { }
        public GetDoorBluetoothRequest(GetDoorBluetoothRequestBody Body) { this.Body = Body; }
    }

    /// <summary>
    /// With no members, the body goes out as an empty GetDoorBluetooth element in the contract
    /// namespace.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetDoorBluetoothRequestBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDoorBluetoothResponse {
        /// <summary>
        /// The reply must carry a GetDoorBluetoothResponse element in the contract namespace for
        /// Body to be filled.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDoorBluetoothResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetDoorBluetoothResponseBody Body;
        public GetDoorBluetoothResponse() { }
        public GetDoorBluetoothResponse(GetDoorBluetoothResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetDoorBluetoothResponseBody {
        /// <summary>
        /// Holds the operation's text result. It is null if the reply omits the element, and the
        /// client's public wrapper passes that null straight to its caller.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetDoorBluetoothResult;
    }

    /// <summary>
    /// GetStaticQRCodeByCardID also takes no arguments here. Its string result is returned
    /// unparsed.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetStaticQRCodeByCardIDRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetStaticQRCodeByCardID", Namespace="http://tempuri.org/", Order=0)]
        public GetStaticQRCodeByCardIDRequestBody Body;
        public GetStaticQRCodeByCardIDRequest() { }
        public GetStaticQRCodeByCardIDRequest(GetStaticQRCodeByCardIDRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetStaticQRCodeByCardIDRequestBody {
    }

    /// <summary>
    /// Reply for GetStaticQRCodeByCardID: one optional string, null when absent.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetStaticQRCodeByCardIDResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetStaticQRCodeByCardIDResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetStaticQRCodeByCardIDResponseBody Body;
        public GetStaticQRCodeByCardIDResponse() { }
        public GetStaticQRCodeByCardIDResponse(GetStaticQRCodeByCardIDResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetStaticQRCodeByCardIDResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetStaticQRCodeByCardIDResult;
    }

    /// <summary>
    /// ToBlack and ToWhile, below, share the empty-request, string-reply form and differ only in
    /// element names.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ToBlackRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ToBlack", Namespace="http://tempuri.org/", Order=0)]
        public ToBlackRequestBody Body;
        public ToBlackRequest() { }
        public ToBlackRequest(ToBlackRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class ToBlackRequestBody {
    }

    /// <summary>
    /// ToBlack's reply element carries one string, ToBlackResult.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ToBlackResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ToBlackResponse", Namespace="http://tempuri.org/", Order=0)]
        public ToBlackResponseBody Body;
        public ToBlackResponse() { }
        public ToBlackResponse(ToBlackResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class ToBlackResponseBody {
        /// <summary>
        /// Like every result field here, a null value is not sent, and it cannot be told apart from
        /// an absent element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ToBlackResult;
    }

    /// <summary>
    /// The name ToWhile is part of the wire contract. The request element is sent as ToWhile and
    /// the reply is read from ToWhileResponse, so the class can be renamed but the Name strings
    /// must stay.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ToWhileRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ToWhile", Namespace="http://tempuri.org/", Order=0)]
        public ToWhileRequestBody Body;
        public ToWhileRequest() { }
        public ToWhileRequest(ToWhileRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class ToWhileRequestBody {
    }

    /// <summary>
    /// ToWhileResponse is bound by its exact element name, spelling included.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ToWhileResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ToWhileResponse", Namespace="http://tempuri.org/", Order=0)]
        public ToWhileResponseBody Body;
        public ToWhileResponse() { }
        public ToWhileResponse(ToWhileResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class ToWhileResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ToWhileResult;
    }

    /// <summary>
    /// Update mirrors Add: no request members and one string result.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Update", Namespace="http://tempuri.org/", Order=0)]
        public UpdateRequestBody Body;
        public UpdateRequest() { }
        public UpdateRequest(UpdateRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class UpdateRequestBody {
    }

    /// <summary>
    /// UpdateResponse carries UpdateResult, which is null if the reply omits it.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateResponse", Namespace="http://tempuri.org/", Order=0)]
        public UpdateResponseBody Body;
        public UpdateResponse() { }
        public UpdateResponse(UpdateResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class UpdateResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UpdateResult;
    }

    /// <summary>
    /// GetDynamicQRCode and GetDynamicQRCodeByDev have separate request types, but both return
    /// GetDynamicQRCodeResponse, as the client's explicit implementations show.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDynamicQRCodeRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDynamicQRCode", Namespace="http://tempuri.org/", Order=0)]
        public GetDynamicQRCodeRequestBody Body;
        public GetDynamicQRCodeRequest() { }
        public GetDynamicQRCodeRequest(GetDynamicQRCodeRequestBody Body) { this.Body = Body; }
    }

    /// <summary>
    /// No parameters are sent for GetDynamicQRCode in this contract.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetDynamicQRCodeRequestBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDynamicQRCodeByDevRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDynamicQRCodeByDev", Namespace="http://tempuri.org/", Order=0)]
        public GetDynamicQRCodeByDevRequestBody Body;
        public GetDynamicQRCodeByDevRequest() { }
        public GetDynamicQRCodeByDevRequest(GetDynamicQRCodeByDevRequestBody Body) { this.Body = Body; }
    }

    /// <summary>
    /// GetDynamicQRCodeByDev likewise sends an empty element.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetDynamicQRCodeByDevRequestBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDynamicQRCodeResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDynamicQRCodeResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetDynamicQRCodeResponseBody Body;
        public GetDynamicQRCodeResponse() { }
        public GetDynamicQRCodeResponse(GetDynamicQRCodeResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetDynamicQRCodeResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetDynamicQRCodeResult;
    }

    /// <summary>
    /// LogoutFaceData's reply wraps a single string result, like the other operations.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LogoutFaceDataResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogoutFaceDataResponse", Namespace="http://tempuri.org/", Order=0)]
        public LogoutFaceDataResponseBody Body;
        public LogoutFaceDataResponse() { }
        public LogoutFaceDataResponse(LogoutFaceDataResponseBody Body) { this.Body = Body; }
    }

    /// <summary>
    /// The body type of LogoutFaceDataResponse. Its one string is null when the reply omits it.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class LogoutFaceDataResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string LogoutFaceDataResult;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class LogoutFaceDataRequestBody {
    }

    /// <summary>
    /// GetQrCode sends an empty body and reads one string, GetQrCodeResult.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetQrCodeRequestBody {
    }

    /// <summary>
    /// Body of GetQrCode's reply: one optional string at Order 0.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetQrCodeResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetQrCodeResult;
    }

    /// <summary>
    /// RegisterGuest's reply carries one string result.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class RegisterGuestResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RegisterGuestResult;
    }

    /// <summary>
    /// The RegisterGuest2 and RegisterGuest3 requests wrap their bodies the same way as the other
    /// operations.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RegisterGuest2Request {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegisterGuest2", Namespace="http://tempuri.org/", Order=0)]
        public RegisterGuest2RequestBody Body;
        public RegisterGuest2Request() { }
        public RegisterGuest2Request(RegisterGuest2RequestBody Body) { this.Body = Body; }
    }

    /// <summary>
    /// RegisterGuest2's reply body has the same single-string shape as RegisterGuest's.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class RegisterGuest2ResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RegisterGuest2Result;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RegisterGuest3Request {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegisterGuest3", Namespace="http://tempuri.org/", Order=0)]
        public RegisterGuest3RequestBody Body;
        public RegisterGuest3Request() { }
        public RegisterGuest3Request(RegisterGuest3RequestBody Body) { this.Body = Body; }
    }

    /// <summary>
    /// The RegisterGuest3 reply is read into Body from an element named RegisterGuest3Response.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RegisterGuest3Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegisterGuest3Response", Namespace="http://tempuri.org/", Order=0)]
        public RegisterGuest3ResponseBody Body;
        public RegisterGuest3Response() { }
        public RegisterGuest3Response(RegisterGuest3ResponseBody Body) { this.Body = Body; }
    }

    /// <summary>
    /// RegisterGuest3Result is the only member read from the RegisterGuest3 reply.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class RegisterGuest3ResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RegisterGuest3Result;
    }

    /// <summary>
    /// WCF client for the ShakeSoap contract. Every operation is implemented explicitly and only
    /// forwards to base.Channel, so operations are reachable only through a ShakeSoap-typed
    /// reference. GetDoorBluetooth is also exposed as a plain public method returning the result
    /// string.
    /// </summary>
    public class ShakeSoapClient : System.ServiceModel.ClientBase<ShakeSoap>, ShakeSoap {
        /// <summary>
        /// The parameterless constructor takes the single endpoint configured for ShakeSoap in the
        /// application configuration. ClientBase throws if there is none or more than one.
        /// </summary>
        public ShakeSoapClient() { }
        /// <summary>
        /// The named constructors select an endpoint element by its name. The remoteAddress
        /// overloads replace that element's address but keep its binding.
        /// </summary>
        public ShakeSoapClient(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public ShakeSoapClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public ShakeSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        /// <summary>
        /// This overload needs no configuration file, because the binding and address are supplied
        /// in code.
        /// </summary>
        public ShakeSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        /// <summary>
        /// Each explicit implementation passes the request unchanged to the channel, which opens on
        /// first use. A faulted or unreachable service surfaces as the channel's exception, not as
        /// a null reply.
        /// </summary>
        GetQrCodeResponse ShakeSoap.GetQrCode(GetQrCodeRequest request) {
            return base.Channel.GetQrCode(request);
        }

        /// <summary>
        /// RegisterGuest and RegisterGuest2 forward exactly like the other operations. The three
        /// registration calls differ only in their message types.
        /// </summary>
        RegisterGuestResponse ShakeSoap.RegisterGuest(RegisterGuestRequest request) {
            return base.Channel.RegisterGuest(request);
        }

        RegisterGuest2Response ShakeSoap.RegisterGuest2(RegisterGuest2Request request) {
            return base.Channel.RegisterGuest2(request);
        }

        RegisterGuest3Response ShakeSoap.RegisterGuest3(RegisterGuest3Request request) {
            return base.Channel.RegisterGuest3(request);
        }

        DeleteFaceDataResponse ShakeSoap.DeleteFaceData(DeleteFaceDataRequest request) {
            return base.Channel.DeleteFaceData(request);
        }

        LogoutFaceDataResponse ShakeSoap.LogoutFaceData(LogoutFaceDataRequest request) {
            return base.Channel.LogoutFaceData(request);
        }

        /// <summary>
        /// ToBlack and ToWhile also go through base.Channel. The client adds no logic of its own to
        /// any operation.
        /// </summary>
        ToBlackResponse ShakeSoap.ToBlack(ToBlackRequest request) {
            return base.Channel.ToBlack(request);
        }

        ToWhileResponse ShakeSoap.ToWhile(ToWhileRequest request) {
            return base.Channel.ToWhile(request);
        }

        FaceDistributedResponse ShakeSoap.FaceDistributed(FaceDistributedRequest request) {
            return base.Channel.FaceDistributed(request);
        }

        GetDynamicQRCodeResponse ShakeSoap.GetDynamicQRCodeByDev(GetDynamicQRCodeByDevRequest request) {
            return base.Channel.GetDynamicQRCodeByDev(request);
        }

        GetDynamicQRCodeResponse ShakeSoap.GetDynamicQRCode(GetDynamicQRCodeRequest request) {
            return base.Channel.GetDynamicQRCode(request);
        }

        GetStaticQRCodeByCardIDResponse ShakeSoap.GetStaticQRCodeByCardID(GetStaticQRCodeByCardIDRequest request) {
            return base.Channel.GetStaticQRCodeByCardID(request);
        }

        GetDoorBluetoothResponse ShakeSoap.GetDoorBluetooth(GetDoorBluetoothRequest request) {
            return base.Channel.GetDoorBluetooth(request);
        }

        /// <summary>
        /// Add and Update complete the list of forwarded operations. Only GetDoorBluetooth has a
        /// public convenience method.
        /// </summary>
        AddResponse ShakeSoap.Add(AddRequest request) {
            return base.Channel.Add(request);
        }

        UpdateResponse ShakeSoap.Update(UpdateRequest request) {
            return base.Channel.Update(request);
        }

        /// <summary>
        /// Builds an unwrapped request with an empty body, sends it through the explicit ShakeSoap
        /// implementation and returns the result string. A missing result element gives a null
        /// return.
        /// </summary>
        public string GetDoorBluetooth() {
            // A fresh request object is created for each call, and nothing is cached between
            // calls.
            GetDoorBluetoothRequest inValue = new GetDoorBluetoothRequest();
            // Body is set to an empty instance so that an operation element with no children is
            // written.
            inValue.Body = new GetDoorBluetoothRequestBody();
            // The cast to ShakeSoap is what reaches the explicit implementation, which hands the
            // call to base.Channel.
            GetDoorBluetoothResponse retVal = ((ShakeSoap)(this)).GetDoorBluetooth(inValue);
            // Returns the result exactly as received. No parsing or validation happens here.
            return retVal.Body.GetDoorBluetoothResult;
        }
    }
}
