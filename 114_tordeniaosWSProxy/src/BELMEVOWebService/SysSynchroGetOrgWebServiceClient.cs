// Written for the build: the message and data contracts ISysSynchroGetOrgWebService names, and the client BELMEVOBusiness
// (075) creates, with the members it sets and reads (the contexts mirror its RequestBase family: returnOrgType on the
// base). The element name of each operation's argument (arg0) is not in the tree; the operations nothing calls carry no
// members.
namespace tordenia.os.WSProxy.BELMEVOWebService
{
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Xml.Serialization;

    [XmlType(Namespace = "http://out.webservice.organization.sys.kmss.landray.com/")]
    public partial class Exception
    {
        /// <summary>
        /// Separate C# and XML namespaces keep this Exception type apart from the attendance
        /// proxy's type of the same name.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string message;
    }

    [XmlInclude(typeof(sysSynchroGetOrgBaseInfoContext))]
    [XmlInclude(typeof(sysSynchroGetOrgInfoContext))]
    [XmlInclude(typeof(sysSynchroGetOrgInfoTokenContext))]
    [XmlType(Namespace = "http://out.webservice.organization.sys.kmss.landray.com/")]
    public partial class sysSynchroGetOrgContext
    {
        /// <summary>
        /// The XmlInclude attributes let a derived context be passed where this base is expected;
        /// it is then written with xsi:type. Base members are serialized first, so returnOrgType
        /// leads every context.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string returnOrgType;
    }

    [XmlType(Namespace = "http://out.webservice.organization.sys.kmss.landray.com/")]
    public partial class sysSynchroGetOrgBaseInfoContext : sysSynchroGetOrgContext
    {
        /// <summary>
        /// Only the base-info context carries returnType. A null value is omitted from the request.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string returnType;
    }

    [XmlInclude(typeof(sysSynchroGetOrgInfoTokenContext))]
    [XmlType(Namespace = "http://out.webservice.organization.sys.kmss.landray.com/")]
    public partial class sysSynchroGetOrgInfoContext : sysSynchroGetOrgContext
    {
        /// <summary>
        /// The begin timestamp travels as text. This code does no parsing or format check on it.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string beginTimeStamp;
        /// <summary>
        /// Being an int, count is always sent, so an unset count goes out as 0.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int count;
    }

    [XmlType(Namespace = "http://out.webservice.organization.sys.kmss.landray.com/")]
    public partial class sysSynchroGetOrgInfoTokenContext : sysSynchroGetOrgInfoContext
    {
        /// <summary>
        /// Inherited members come first, so the element order is returnOrgType, beginTimeStamp,
        /// count, pageNo, token.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int pageNo;
        /// <summary>
        /// A null token is omitted rather than sent empty.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string token;
    }

    [XmlType(Namespace = "http://out.webservice.organization.sys.kmss.landray.com/")]
    public partial class sysSynchroOrgResult
    {
        /// <summary>
        /// Defaults to 0 when the response has no count element.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int count;
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string message;
        /// <summary>
        /// The state code is read as an int. This code gives no meaning to its values.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int returnState;
        /// <summary>
        /// Returned as text, the same type as beginTimeStamp on the request contexts.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string timeStamp;
    }

    [XmlType(Namespace = "http://out.webservice.organization.sys.kmss.landray.com/")]
    public partial class sysSynchroOrgTokenResult
    {
        /// <summary>
        /// Has the same shape as sysSynchroOrgResult, except that a token replaces the timestamp.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int count;
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string message;
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int returnState;
        /// <summary>
        /// A null token in the response stays null; nothing here converts it to an empty string.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string token;
    }

    [MessageContract(WrapperName = "getElementsBaseInfo", WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getElementsBaseInfo
    {
        /// <summary>
        /// Typed as the base-info context, so only its fields and returnOrgType are written inside
        /// the wrapper.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sysSynchroGetOrgBaseInfoContext arg0;
        /// <summary>
        /// Lets the serializer build the message before it assigns arg0.
        /// </summary>
        public getElementsBaseInfo() { }
        /// <summary>
        /// Stores the caller's context object itself, with no copy made here.
        /// </summary>
        public getElementsBaseInfo(sysSynchroGetOrgBaseInfoContext arg0) { this.arg0 = arg0; }
    }

    [MessageContract(WrapperName = "getElementsBaseInfoResponse", WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getElementsBaseInfoResponse
    {
        /// <summary>
        /// Shares the plain result type with getUpdatedElements, so both replies are read the same
        /// way.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sysSynchroOrgResult @return;
    }

    [MessageContract(WrapperName = "getUpdatedElements", WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getUpdatedElements
    {
        /// <summary>
        /// Because the token context derives from this type and is listed in its XmlInclude, a
        /// token context passed here would be sent with xsi:type.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sysSynchroGetOrgInfoContext arg0;
        /// <summary>
        /// Needed to create an empty message when reading one.
        /// </summary>
        public getUpdatedElements() { }
        /// <summary>
        /// Wraps the given context object as the only body member.
        /// </summary>
        public getUpdatedElements(sysSynchroGetOrgInfoContext arg0) { this.arg0 = arg0; }
    }

    [MessageContract(WrapperName = "getUpdatedElementsResponse", WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getUpdatedElementsResponse
    {
        /// <summary>
        /// The reply unwraps to the timestamped result rather than the token result.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sysSynchroOrgResult @return;
    }

    [MessageContract(WrapperName = "getUpdatedElementsByToken", WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getUpdatedElementsByToken
    {
        /// <summary>
        /// The most derived context, carrying every field from returnOrgType down to token.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sysSynchroGetOrgInfoTokenContext arg0;
        /// <summary>
        /// Empty instance for the serializer.
        /// </summary>
        public getUpdatedElementsByToken() { }
        /// <summary>
        /// Stores the context object as passed.
        /// </summary>
        public getUpdatedElementsByToken(sysSynchroGetOrgInfoTokenContext arg0) { this.arg0 = arg0; }
    }

    [MessageContract(WrapperName = "getUpdatedElementsByTokenResponse", WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getUpdatedElementsByTokenResponse
    {
        /// <summary>
        /// The only operation whose reply carries a token instead of a timestamp.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sysSynchroOrgTokenResult @return;
    }

    [MessageContract(WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getRoleConfCateInfo { }
    [MessageContract(WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getRoleConfCateInfoResponse { }
    [MessageContract(WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getRoleConfInfo { }
    [MessageContract(WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getRoleConfInfoResponse { }
    [MessageContract(WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getRoleInfo { }
    [MessageContract(WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getRoleInfoResponse { }
    [MessageContract(WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getRoleLineDefaultRoleInfo { }
    [MessageContract(WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getRoleLineDefaultRoleInfoResponse { }
    [MessageContract(WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getRoleLineInfo { }
    [MessageContract(WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getRoleLineInfoResponse { }
    [MessageContract(WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getOrgGroupCateInfo { }
    [MessageContract(WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getOrgGroupCateInfoResponse { }
    [MessageContract(WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getOrgStaffingLevelInfo { }
    [MessageContract(WrapperNamespace = "http://out.webservice.organization.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class getOrgStaffingLevelInfoResponse { }

    /// <summary>
    /// The organisation-sync client: its endpoint is the config's client endpoint for BELMEVOWebService.ISysSynchroGetOrgWebService.
    /// </summary>
    public partial class SysSynchroGetOrgWebServiceClient : ClientBase<ISysSynchroGetOrgWebService>
    {
        /// <summary>
        /// Uses the configured endpoint for the contract. Construction fails unless there is
        /// exactly one.
        /// </summary>
        public SysSynchroGetOrgWebServiceClient() { }

        /// <summary>
        /// Takes the binding and address from code, for use without a configuration file.
        /// </summary>
        public SysSynchroGetOrgWebServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        public sysSynchroOrgResult getElementsBaseInfo(sysSynchroGetOrgBaseInfoContext arg0)
        {
            // Sends the base-info request and returns just the inner result. Transport errors and
            // faults are thrown to the caller.
            return Channel.getElementsBaseInfo(new getElementsBaseInfo(arg0)).@return;
        }

        public sysSynchroOrgResult getUpdatedElements(sysSynchroGetOrgInfoContext arg0)
        {
            // Same wrapping as the base-info call, but with the incremental-update context.
            return Channel.getUpdatedElements(new getUpdatedElements(arg0)).@return;
        }

        public sysSynchroOrgTokenResult getUpdatedElementsByToken(sysSynchroGetOrgInfoTokenContext arg0)
        {
            // Unwraps the token result. The request's token and pageNo travel exactly as the
            // caller set them.
            return Channel.getUpdatedElementsByToken(new getUpdatedElementsByToken(arg0)).@return;
        }
    }
}
