/*
 * Static helpers that each load an XML file, select one node by XPath, read or change it, and save
 * the file back. Every method catches all exceptions. Read then returns an empty string, and the
 * other methods leave the file unchanged if the failure comes before Save. An empty attribute name
 * makes each method work on the node's inner text, or on the node itself, instead of an attribute.
 */
namespace TordeNia.Touch.XML
{
    using System.Xml;

    public class XmlHelper
    {
        public XmlHelper() { }

        public static string Read(string path, string node, string attribute)
        {
            string value = "";
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(path);
                XmlNode xn = doc.SelectSingleNode(node);
                // A missing node or attribute throws, and the catch turns that into the empty
                // result.
                value = attribute.Equals("") ? xn.InnerText : xn.Attributes[attribute].Value;
            }
            catch { }
            return value;
        }

        /// <summary>
        /// 在某节的同级插入节点，元素与属性只能二选一，
        /// </summary>
        public static void Insert(string path, string node, string element, string attribute, string value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(path);
                XmlNode xn = doc.SelectSingleNode(node);
                // An empty element name sets the attribute on the selected node itself. Otherwise
                // the new element is appended as the last child of the selected node.
                if (element.Equals(""))
                {
                    if (!attribute.Equals(""))
                    {
                        XmlElement xe = (XmlElement)xn;
                        xe.SetAttribute(attribute, value);
                    }
                }
                else
                {
                    XmlElement xe = doc.CreateElement(element);
                    if (attribute.Equals(""))
                        xe.InnerText = value;
                    else
                        xe.SetAttribute(attribute, value);

                    xn.AppendChild(xe);
                }
                // Runs even when element and attribute are both empty, rewriting the file with no
                // changes.
                doc.Save(path);
            }
            catch { }
        }

        /// <summary>
        /// 更改元素或属性的值
        /// </summary>
        public static void Update(string path, string node, string attribute, string value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(path);
                XmlNode xn = doc.SelectSingleNode(node);
                // If the selected node is not an element, the cast throws, the exception is
                // swallowed, and nothing is saved.
                XmlElement xe = (XmlElement)xn;
                if (attribute.Equals(""))
                    xe.InnerText = value;
                else
                    xe.SetAttribute(attribute, value);
                doc.Save(path);
            }
            catch { }
        }



        /// <summary>
        /// 删除指定的元素或属性
        /// </summary>
        public static void Delete(string path, string node, string attribute)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(path);
                XmlNode xn = doc.SelectSingleNode(node);
                XmlElement xe = (XmlElement)xn;
                if (attribute.Equals(""))
                {
                    // An empty attribute name removes the whole selected node from its parent.
                    xn.ParentNode.RemoveChild(xn);
                }
                else
                    xe.RemoveAttribute(attribute);

                doc.Save(path);
            }
            catch { }
        }
    }
}
