/*
 * Wraps the tax-invoice SDK control object: registering with a code, setting server parameters,
 * issuing an invoice from an XML file, and printing an issued invoice. The SDK replies in XML, and
 * a returncode of "0" counts as success. Each method that calls the SDK catches its exceptions,
 * logs them with a timestamp, and returns false or an empty string.
 */
namespace TordeNia.Touch
{
    using TordeNia.Common.Log;
    using TordeNia.Touch.Services;
    using NebulaServerSDKLib;
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;

    public class TaxContro
    {
        /// <summary>
        /// Shared by every call on the instance, which is why InvoicePrintHelper registers, sets
        /// parameters, issues and prints on a single TaxContro.
        /// </summary>
        private SKServerControlLogic sam = new SKServerControlLogic();
        private static ILog log = new ServiceFactory().CreateLog();

        private static void Log(string arg)
        {
            // Argument 1 is the timestamp and argument 0 the message, so each line reads time then
            // message and ends in CRLF.
            string str = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(str);
        }

        /// <summary>
        /// Returns "code,number" from fpdm and fphm when returncode is "0". Otherwise it returns an
        /// empty string, including on exceptions such as a missing file or a malformed reply.
        /// </summary>
        public string Invoicing(string path)
        {
            string getXmlValue = "";
            try
            {
                string xmlContent = File.ReadAllText(path, Encoding.Default);
                string reply = this.sam.IssueInvoice(xmlContent);
                string returnCode = this.GetXmlValue(reply, "/business/body", "returncode");
                if (returnCode == "0")
                {
                    string invoiceCode = this.GetXmlValue(reply, "/business/body/returndata", "fpdm");
                    string invoiceNumber = this.GetXmlValue(reply, "/business/body/returndata", "fphm");
                    Log("发票开具成功，发票代码" + invoiceCode + "," + invoiceNumber);
                    getXmlValue = invoiceCode + "," + invoiceNumber;
                }
                return getXmlValue;
            }
            catch (Exception exception)
            {
                Log("发票开具异常" + exception.StackTrace);
                return getXmlValue;
            }
        }

        public bool PrintInvoice(string identification, string invoiceCode, string invoiceNumber, string printName)
        {
            try
            {
                // The fixed code and the 0 and 1 arguments go to the SDK unchanged; only the
                // identification, the code, the number and the printer name vary.
                string xmlContent = this.sam.PrintInvoice(identification, "025", invoiceCode, invoiceNumber, 0, 1, printName);
                string returnCode = this.GetXmlValue(xmlContent, "/business/body", "returncode");
                if (returnCode == "0")
                {
                    return true;
                }
                Log("发票打印失败" + xmlContent);
                return false;
            }
            catch (Exception exception)
            {
                Log("发票打印异常" + exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Decides success by comparing the reply with a fixed literal rather than parsing XML. Any
        /// other reply is logged and gives false.
        /// </summary>
        public bool Regist(string Code)
        {
            try
            {
                string str = this.sam.Register(Code);
                if (str == "成功")
                {
                    return true;
                }
                Log("注册失败");
                return false;
            }
            catch (Exception exception)
            {
                Log("注册异常" + exception.StackTrace);
                return false;
            }
        }

        public bool SetParameter(string IP, int Port, string Pwd, int _type)
        {
            try
            {
                string reply = this.sam.SetParameter(IP, Port, Pwd, _type);
                string returnCode = this.GetXmlValue(reply, "/business/body", "returncode");
                if (returnCode == "0")
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                Log("发票设置参数异常" + exception.StackTrace);
                return false;
            }
        }

        public string InvalidInvoice()
        {
            string str = "";
            try
            {
            }
            catch (Exception exception)
            {
                Log("查询当前未开票号异常" + exception.StackTrace);
                return "";
            }
            return "";
        }

        public string GetCurrentTax()
        {
            string str = "";
            try
            {
                // Fixed arguments; returns dqfphm when returncode is "0", else an empty string.
                string xmlContent = this.sam.GetCurrentFPInfo("09", "007");
                string returnCode = this.GetXmlValue(xmlContent, "/business/body", "returncode");
                if (returnCode == "0")
                {
                    str = this.GetXmlValue(xmlContent, "/business/body/returndata", "dqfphm");
                    return str;
                }
                return str;
            }
            catch (Exception exception)
            {
                Log("查询当前未开票号异常" + exception.StackTrace);
                return "";
            }
        }

        /// <summary>
        /// Selects the nodes that match the XPath and takes the text of the first direct child
        /// named xmlKey under each. A later match overwrites an earlier one, and no match gives "".
        /// Malformed XML throws, and the callers catch it. For example, a body holding returncode
        /// 0, with "/business/body" and "returncode", gives "0".
        /// </summary>
        public string GetXmlValue(string xmlContent, string _nodes, string xmlKey)
        {
            string innerText = "";
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xmlContent);
            XmlNodeList list = document.SelectNodes(_nodes);
            foreach (XmlNode node in list)
            {
                XmlNodeList childNodes = node.ChildNodes;
                foreach (XmlNode node2 in childNodes)
                {
                    if (node2.Name.Equals(xmlKey))
                    {
                        innerText = node2.InnerText;
                        break;
                    }
                }
            }
            return innerText;
        }
    }
}
