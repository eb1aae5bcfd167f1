/*
 * Parses one framed XML reply into a typed package. It strips the 0x02 start and 0x03 end bytes,
 * reads the name of the first child of the OSCP root, and deserializes the whole XML into the
 * matching response class.
 */
using System;
using System.Text;
using System.Xml;
using tordenia.os.Custom.LORRADOR;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.WSConsole
{
    public class PackageParserLorrador:PackageParser
    {
        public override Package GetPackage(byte[] data, ref int pos)
        {
            string xmlStr = string.Empty;
            // Only a buffer that starts with 0x02 and ends with 0x03 is decoded; anything else
            // leaves an empty string and yields null.
            if (data[0] == 0x02 && data[data.Length - 1] == 0x03)//说明是数据块的头和尾
            {
                byte[] recordBytes = new byte[data.Length - 2];
                Array.Copy(data, 1, recordBytes, 0, recordBytes.Length);
                xmlStr = Encoding.UTF8.GetString(recordBytes);
                
            }
            // The whole buffer counts as consumed even when it is rejected, so the same bytes are
            // not handed back for parsing.
            pos = data.Length;
            if (string.IsNullOrEmpty(xmlStr))
            {
                return null;
            }
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, loading the document fetches no external DTDs or entities.
            xmldoc.XmlResolver = null;
            xmldoc.LoadXml(xmlStr);
            // The message type is the first child's name; for example, an OSCP root whose first
            // child is an HB element gives "HB".
            XmlNodeList xmlnode = xmldoc.SelectNodes("OSCP");
            string type = string.Empty;
            if (xmlnode.Count > 0)
            {
                XmlNode node = xmlnode[0];
                if (node.ChildNodes.Count > 0)
                {
                    type = node.ChildNodes[0].Name;
                }
            }
            if (string.IsNullOrEmpty(type))
            {
                return null;
            }
            Package package = null;
            #region 不同业务实际对象
            // Any type name not matched here leaves package null.
            if (type == "login")
            {
                package=ObjectFactory.XmlDeserialize<LoginRes>(xmlStr);
            }
            else if (type == "HB")
            {
                package = ObjectFactory.XmlDeserialize<HBRes>(xmlStr);
            }
            else if (type == "RT")
            {
                package = ObjectFactory.XmlDeserialize<ParkRes>(xmlStr);
            }
            #endregion
            return package;
        }

        protected override Package GetPackageInstance(int commandID)
        {
            // This always returns null, because this parser picks its result type from XML element
            // names rather than command IDs.
            return null;
        }
    }
}
