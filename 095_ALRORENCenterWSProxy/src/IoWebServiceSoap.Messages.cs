// Written for the build: the message types of the I/O data-exchange (.asmx) service, in the form svcutil gives
// them; their members are the ones IoWebServiceSoapClient fills and reads (strIn, strOut, a bool result).
namespace ALROREN.Center.WSProxy {
    /// <summary>
    /// IsWrapped=false makes the Body member itself the SOAP body element, so its Name must equal
    /// the operation name the service expects.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class queryBillInfoRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="queryBillInfo", Namespace="http://tempuri.org/", Order=0)]
        public queryBillInfoRequestBody Body;
        public queryBillInfoRequest() { }
        public queryBillInfoRequest(queryBillInfoRequestBody Body) { this.Body = Body; }
    }

    /// <summary>
    /// The namespace must match the service's namespace, or the body's child elements are not
    /// recognized.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class queryBillInfoRequestBody {
        /// <summary>
        /// EmitDefaultValue=false omits strIn from the message when it is null, rather than sending
        /// a nil element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIn;
        /// <summary>
        /// strOut is sent in the request as well as returned in the reply. A null value is left out
        /// of the request.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strOut;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class queryBillInfoResponse {
        /// <summary>
        /// The reply's element is the operation name plus Response. The result and strOut are read
        /// from its children in Order.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="queryBillInfoResponse", Namespace="http://tempuri.org/", Order=0)]
        public queryBillInfoResponseBody Body;
        public queryBillInfoResponse() { }
        public queryBillInfoResponse(queryBillInfoResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class queryBillInfoResponseBody {
        /// <summary>
        /// The bool has no EmitDefaultValue=false, so false is always written. An absent element
        /// would also deserialize as false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool queryBillInfoResult;
        /// <summary>
        /// Carries the operation's output text back. It is null when the reply omits it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strOut;
    }

    /// <summary>
    /// queryVIPInfo repeats the queryBillInfo shape exactly: strIn and strOut go in, and a bool
    /// result and strOut come out.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class queryVIPInfoRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="queryVIPInfo", Namespace="http://tempuri.org/", Order=0)]
        public queryVIPInfoRequestBody Body;
        public queryVIPInfoRequest() { }
        public queryVIPInfoRequest(queryVIPInfoRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class queryVIPInfoRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIn;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strOut;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class queryVIPInfoResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="queryVIPInfoResponse", Namespace="http://tempuri.org/", Order=0)]
        public queryVIPInfoResponseBody Body;
        public queryVIPInfoResponse() { }
        public queryVIPInfoResponse(queryVIPInfoResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class queryVIPInfoResponseBody {
        /// <summary>
        /// As with every bool result here, false reads the same whether the service sent false or
        /// left the element out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool queryVIPInfoResult;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strOut;
    }

    /// <summary>
    /// queryCarNoInfo follows the same request and reply shape. Only the operation and element
    /// names differ.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class queryCarNoInfoRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="queryCarNoInfo", Namespace="http://tempuri.org/", Order=0)]
        public queryCarNoInfoRequestBody Body;
        public queryCarNoInfoRequest() { }
        public queryCarNoInfoRequest(queryCarNoInfoRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class queryCarNoInfoRequestBody {
        /// <summary>
        /// Order=0 and Order=1 fix strIn before strOut on the wire, regardless of field declaration
        /// order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIn;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strOut;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class queryCarNoInfoResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="queryCarNoInfoResponse", Namespace="http://tempuri.org/", Order=0)]
        public queryCarNoInfoResponseBody Body;
        public queryCarNoInfoResponse() { }
        public queryCarNoInfoResponse(queryCarNoInfoResponseBody Body) { this.Body = Body; }
    }

    /// <summary>
    /// This response body mirrors the other query operations: a bool result first, then strOut.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class queryCarNoInfoResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool queryCarNoInfoResult;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strOut;
    }

    /// <summary>
    /// SetUseInfo uses the same strIn/strOut pair as the query operations, so the message types
    /// match in form but not in element names.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SetUseInfoRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetUseInfo", Namespace="http://tempuri.org/", Order=0)]
        public SetUseInfoRequestBody Body;
        public SetUseInfoRequest() { }
        public SetUseInfoRequest(SetUseInfoRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SetUseInfoRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIn;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strOut;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SetUseInfoResponse {
        /// <summary>
        /// The element name SetUseInfoResponse must match the reply's body element exactly,
        /// including case, for the body to bind.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetUseInfoResponse", Namespace="http://tempuri.org/", Order=0)]
        public SetUseInfoResponseBody Body;
        public SetUseInfoResponse() { }
        public SetUseInfoResponse(SetUseInfoResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SetUseInfoResponseBody {
        /// <summary>
        /// SetUseInfoResult defaults to false if the reply lacks it, so false alone does not show
        /// that the service sent a result.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool SetUseInfoResult;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strOut;
    }
}
