/*
 * Turns one received frame into a response package. The frame must start with byte 2 and end with
 * byte 3, and the bytes between are UTF-8 XML under an OSCP root. The name of the root's first
 * child picks the login, HB or RT response type, and anything else yields null.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System;
using System.Xml;

namespace tordenia.WSConsole
{
    public class PackageParserLorrador : PackageParser
    {
        public override Package GetPackage(byte[] data, ref int pos)
        {
            string strXML = string.Empty;

            if (data[0] == 2 && data[data.Length - 1] == 3)
            {
                byte[] newData = new byte[data.Length - 2];
                Array.Copy(data, 1, newData, 0, newData.Length);
                strXML = System.Text.Encoding.UTF8.GetString(newData);
            }

            // pos always moves to the buffer's end, so the whole buffer counts as consumed even
            // when no package is found. An empty buffer throws at data[0].
            pos = data.Length;
            if (string.IsNullOrEmpty(strXML))
            {
                return null;
            }

            XmlDocument doc = new XmlDocument();
            // With no resolver, external entities and DTDs named in the XML are not fetched.
            doc.XmlResolver = null;
            doc.LoadXml(strXML);

            XmlNodeList nl = doc.SelectNodes("OSCP");
            string cmd = string.Empty;
            if (nl.Count > 0)
            {
                XmlNode node = nl[0];

                if (node.ChildNodes.Count > 0)
                {
                    cmd = node.ChildNodes[0].Name;
                }
            }

            if (string.IsNullOrEmpty(cmd))
            {
                return null;
            }

            Package instance = null;

            if (cmd == "login")
            {
                instance = ObjectFactory.XmlDeserialize<os.Custom.LORRADOR.LoginRes>(strXML);
            }
            else if (cmd == "HB")
            {
                instance = ObjectFactory.XmlDeserialize<os.Custom.LORRADOR.HBRes>(strXML);
            }
            else if (cmd == "RT")
            {
                instance = ObjectFactory.XmlDeserialize<os.Custom.LORRADOR.ParkRes>(strXML);
            }

            return instance;
        }

        /// <summary>
        /// Always null, because GetPackage picks packages by element name rather than by command
        /// number.
        /// </summary>
        protected override Package GetPackageInstance(int commandID)
        {
            return null;
        }
    }
}
