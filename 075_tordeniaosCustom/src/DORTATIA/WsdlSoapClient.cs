/*
 * Calls one SOAP operation described by a WSDL. Call loads the WSDL, fetched through Send with a
 * GET when the address starts with "http" and read from disk otherwise. It finds the operation by
 * name, follows its input message to the first part, and works out the wrapper element and the
 * parameter name. It then picks the endpoint and the SOAPAction, posts the envelope through Send
 * and extracts the result. Nothing is cached, so every call fetches and parses the WSDL again.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace tordenia.os.Custom.DORTATIA
{
    /// <summary>
    /// Calls one operation of the SOAP 1.1 service the configured WSDL (a file path or an http address) describes:
    /// endpoint, namespace, operation, parameter name and SOAPAction are read from the WSDL; the one argument is
    /// text (an XML document) and the reply is the text of the operation's return element.
    /// </summary>
    public static class WsdlSoapClient
    {
        /// <summary>
        /// W, S, X and E are the WSDL 1.1, WSDL SOAP binding, XML Schema and SOAP 1.1 envelope
        /// namespaces.
        /// </summary>
        static readonly XNamespace W = "http://schemas.xmlsoap.org/wsdl/";
        static readonly XNamespace S = "http://schemas.xmlsoap.org/wsdl/soap/";
        static readonly XNamespace X = "http://www.w3.org/2001/XMLSchema";
        static readonly XNamespace E = "http://schemas.xmlsoap.org/soap/envelope/";

        public static string Call(string wsdlAddress, string endpoint, string operation, string argument)
        {
            XElement defs = (wsdlAddress.StartsWith("http") ? XDocument.Parse(Send(wsdlAddress, null, null)) : XDocument.Load(wsdlAddress)).Root;
            XNamespace tns = (string)defs.Attribute("targetNamespace") ?? "";
            // The name match ignores case, and First throws when nothing matches. Later lookups
            // use opName, which keeps the WSDL's own spelling.
            XElement op = defs.Elements(W + "portType").Elements(W + "operation")
                .First(o => string.Equals((string)o.Attribute("name"), operation, StringComparison.OrdinalIgnoreCase));
            string opName = (string)op.Attribute("name");
            // The message attribute is a qualified name such as "tns:FooRequest", and Local
            // reduces it to "FooRequest".
            string message = Local((string)op.Element(W + "input").Attribute("message"));
            // Only the first part is used, so the call always carries exactly one argument.
            XElement part = defs.Elements(W + "message").First(m => (string)m.Attribute("name") == message).Elements(W + "part").First();

            // document/literal: the part names a schema element whose sequence holds the parameter; rpc: the part is it
            XName wrapper = tns + opName;
            // In the rpc case the parameter is the part name with no namespace, and the wrapper is
            // the target namespace plus the operation name.
            XName param = (string)part.Attribute("name");
            if (part.Attribute("element") != null)
            {
                string elementName = Local((string)part.Attribute("element"));
                XElement schema = defs.Elements(W + "types").Elements(X + "schema")
                    .First(s => s.Elements(X + "element").Any(e => (string)e.Attribute("name") == elementName));
                XNamespace ns = (string)schema.Attribute("targetNamespace") ?? "";
                wrapper = ns + elementName;
                // The first nested element in document order is taken as the parameter. If the
                // element has no nested element declarations, param stays the part name.
                XElement first = schema.Elements(X + "element").First(e => (string)e.Attribute("name") == elementName).Descendants(X + "element").FirstOrDefault();
                if (first != null)
                    param = ((string)schema.Attribute("elementFormDefault") == "qualified" ? ns : XNamespace.None) + (string)first.Attribute("name");
            }

            if (string.IsNullOrWhiteSpace(endpoint))
                endpoint = (string)defs.Descendants(S + "address").First().Attribute("location");
            XElement bound = defs.Elements(W + "binding").Elements(W + "operation").FirstOrDefault(o => (string)o.Attribute("name") == opName);
            // A missing binding operation or a missing soapAction gives "", which Send sends as an
            // empty quoted header.
            string action = bound == null ? "" : (string)bound.Elements(S + "operation").Select(o => o.Attribute("soapAction")).FirstOrDefault() ?? "";

            var envelope = new XDocument(new XElement(E + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", E.NamespaceName),
                new XElement(E + "Body", new XElement(wrapper, new XElement(param, argument)))));
            XElement body = XDocument.Parse(Send(endpoint, envelope.ToString(SaveOptions.DisableFormatting), action)).Root.Element(E + "Body");
            XElement fault = body.Element(E + "Fault");
            if (fault != null)
                throw new InvalidOperationException((string)fault.Element("faultstring") ?? fault.Value);
            // The first element of the body is the response wrapper, and its first child is the
            // value. For example, <FooResponse><FooResult>ok</FooResult></FooResponse> yields
            // "ok". A wrapper with no child yields its own text.
            XElement reply = body.Elements().First();
            XElement value = reply.Elements().FirstOrDefault();
            return value == null ? reply.Value : value.Value;
        }

        static string Local(string qname)
        {
            // Without a colon, IndexOf returns -1 and the +1 makes it 0, so the whole string comes
            // back.
            return qname.Substring(qname.IndexOf(':') + 1);
        }

        static string Send(string url, string soap, string action)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            // The 30-second timeout applies both to fetching the WSDL and to the call.
            request.Timeout = 30000;
            if (soap != null)
            {
                request.Method = "POST";
                request.ContentType = "text/xml; charset=utf-8";
                request.Headers.Add("SOAPAction", "\"" + action + "\"");
                byte[] bytes = Encoding.UTF8.GetBytes(soap);
                using (Stream s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            }
            try
            {
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // a SOAP fault comes with status 500 and the envelope as its body
                using (var reader = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
        }
    }
}
