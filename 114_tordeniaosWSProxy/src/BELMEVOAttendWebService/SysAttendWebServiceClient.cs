// Written for the build: the message and data contracts ISysAttendWebService names, and the client BELMEVOBusiness (075)
// creates, with the members it sets and reads. The element name of the operation's argument (arg0) is not in the tree.
namespace tordenia.os.WSProxy.BELMEVOAttendWebService
{
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Xml.Serialization;

    [XmlType(Namespace = "http://webservice.attend.sys.kmss.landray.com/")]
    public partial class Exception
    {
        /// <summary>
        /// Unqualified form writes the message element without a namespace, even though the type
        /// itself carries one.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string message;
    }

    [XmlType(Namespace = "http://webservice.attend.sys.kmss.landray.com/")]
    public partial class sysAttendAddContext
    {
        /// <summary>
        /// These four context fields are plain strings. XmlSerializer leaves out any that are null
        /// rather than writing an empty element.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string appName;
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dataType;
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string datas;
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string others;
    }

    [XmlType(Namespace = "http://webservice.attend.sys.kmss.landray.com/")]
    public partial class sysAttendResult
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string message;
        /// <summary>
        /// An int is always written. If the element is missing from a response, the field keeps the
        /// default 0.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int returnState;
    }

    [MessageContract(WrapperName = "addAttend", WrapperNamespace = "http://webservice.attend.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class addAttend
    {
        /// <summary>
        /// An empty namespace together with the unqualified form puts arg0 in no namespace, inside
        /// a wrapper that carries the service namespace.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sysAttendAddContext arg0;
        /// <summary>
        /// Gives the serializer a way to create an empty message before it fills arg0.
        /// </summary>
        public addAttend() { }
        public addAttend(sysAttendAddContext arg0) { this.arg0 = arg0; }
    }

    [MessageContract(WrapperName = "addAttendResponse", WrapperNamespace = "http://webservice.attend.sys.kmss.landray.com/", IsWrapped = true)]
    public partial class addAttendResponse
    {
        [MessageBodyMember(Namespace = "", Order = 0)]
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sysAttendResult @return;
    }

    /// <summary>
    /// The attendance client: its endpoint is the config's client endpoint for BELMEVOAttendWebService.ISysAttendWebService.
    /// </summary>
    public partial class SysAttendWebServiceClient : ClientBase<ISysAttendWebService>
    {
        /// <summary>
        /// The ClientBase default constructor throws if the configuration holds no endpoint for the
        /// contract, or more than one.
        /// </summary>
        public SysAttendWebServiceClient() { }

        /// <summary>
        /// Binding and address come from the caller, so this path needs no configuration entry.
        /// </summary>
        public SysAttendWebServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        public sysAttendResult addAttend(sysAttendAddContext arg0)
        {
            // Wraps the context in a request message, sends it over the channel and returns only
            // the @return body. A SOAP fault surfaces as an exception instead of a result.
            return Channel.addAttend(new addAttend(arg0)).@return;
        }
    }
}
