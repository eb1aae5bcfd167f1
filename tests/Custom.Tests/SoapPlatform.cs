/*
 * Builds both sides of a small SOAP exchange for tests. Wsdl writes a service description whose
 * schema, messages, binding and port all come from one operation name and one parameter name.
 * Reply builds the response envelope that description promises, and Argument reads the first
 * parameter back out of a posted request envelope. All three use the namespace urn:t and name the
 * response element as the operation name plus Response, so a reply built with the same operation
 * name matches the WSDL's output element.
 */
using System.IO;

namespace Custom.Tests
{
    /// <summary>
    /// A document/literal SOAP 1.1 WSDL (written to a temp file) for one operation taking one text parameter, its
    /// endpoint the given address; and the envelope such a service answers with.
    /// </summary>
    static class SoapPlatform
    {
        public static string Wsdl(string operation, string param, string endpoint)
        {
            // A fresh GUID in the file name gives every call its own file, so tests running side
            // by side don't overwrite each other; the caller gets the path back.
            string path = Path.Combine(Path.GetTempPath(), "wsdl-" + System.Guid.NewGuid().ToString("N") + ".wsdl");
            // operation and param go into the markup unescaped, so they must be valid XML names;
            // for operation Echo the soapAction is urn:Echo and the output element is
            // EchoResponse.
            File.WriteAllText(path,
@"<definitions xmlns='http://schemas.xmlsoap.org/wsdl/' xmlns:soap='http://schemas.xmlsoap.org/wsdl/soap/' xmlns:xs='http://www.w3.org/2001/XMLSchema' xmlns:tns='urn:t' targetNamespace='urn:t'>
  <types><xs:schema targetNamespace='urn:t' elementFormDefault='qualified'>
    <xs:element name='" + operation + @"'><xs:complexType><xs:sequence><xs:element name='" + param + @"' type='xs:string'/></xs:sequence></xs:complexType></xs:element>
    <xs:element name='" + operation + @"Response'><xs:complexType><xs:sequence><xs:element name='return' type='xs:string'/></xs:sequence></xs:complexType></xs:element>
  </xs:schema></types>
  <message name='In'><part name='parameters' element='tns:" + operation + @"'/></message>
  <message name='Out'><part name='parameters' element='tns:" + operation + @"Response'/></message>
  <portType name='P'><operation name='" + operation + @"'><input message='tns:In'/><output message='tns:Out'/></operation></portType>
  <binding name='B' type='tns:P'><soap:binding style='document' transport='http://schemas.xmlsoap.org/soap/http'/>
    <operation name='" + operation + @"'><soap:operation soapAction='urn:" + operation + @"'/></operation></binding>
  <service name='S'><port name='Port' binding='tns:B'><soap:address location='" + endpoint + @"'/></port></service>
</definitions>");
            return path;
        }

        public static string Reply(string operation, string value)
        {
            // Only value is escaped, so a<b becomes a&lt;b inside t:return, while operation goes
            // in raw and must be an XML name.
            return "<soap:Envelope xmlns:soap='http://schemas.xmlsoap.org/soap/envelope/'><soap:Body><t:" + operation + "Response xmlns:t='urn:t'><t:return>"
                + System.Security.SecurityElement.Escape(value) + "</t:return></t:" + operation + "Response></soap:Body></soap:Envelope>";
        }

        /// <summary>The text parameter of a posted envelope</summary>
        public static string Argument(string envelope)
        {
            // Finds Body by the SOAP 1.1 envelope namespace; an envelope whose Body is in another
            // namespace gives null here.
            var body = System.Xml.Linq.XDocument.Parse(envelope).Root.Element(System.Xml.Linq.XName.Get("Body", "http://schemas.xmlsoap.org/soap/envelope/"));
            // Returns the text of the first child of the first element inside Body, whatever that
            // child is named, and null when Body holds nothing or the wrapper has no children.
            foreach (var wrapper in body.Elements())
                foreach (var param in wrapper.Elements())
                    return param.Value;
            return null;
        }
    }
}
