/*
 * Reads and edits XML files and reads application settings. The static helpers load a new document
 * on every call. An instance loads its file once in the constructor and keeps it in _doc. Either
 * way, Add, Edit and Delete write the whole document back to the path after every change, so an
 * instance's memory and its file stay in step. Node paths are steps joined by '>' and are resolved
 * by GetNode. AppSettings values are cached in static fields on first read.
 */
using System.Xml;
using System;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace TordeNia.CardSystem.Function
{
    public class XMLHelp
    {
        /// <summary>
        /// Loaded once by the constructor, then changed in place by the instance Insert, Update and
        /// Delete.
        /// </summary>
        private XmlDocument _doc;
        private string _xmlPath;

        #region 判断是否 需要加密数据

        /// <summary>
        /// 判断是否 需要加密数据
        /// </summary>
        /// <returns></returns>
        public static bool ISEncrypt()
        {
            var value = "";
            try
            {
                // The file is BaseDirectory plus /Data/data, and the value is the text of its
                // first Encrypt element. Only true in any letter case returns true, and any read
                // failure counts as false.
                value = GetConfigNodeValue("/Data/data", "Encrypt");
            }
            catch
            {
            }
            if (!"true".Equals(value.ToLower()))
                return false;
            return true;
        }

        public static string GetConfigNodeValue(string FilePath, string NodeName)
        {
            // Any failure, such as a missing file or element, is swallowed and returned as an
            // empty string.
            try
            {
                string filepath = AppDomain.CurrentDomain.BaseDirectory + FilePath;
                string Value = ReadXmlReturnNode(filepath, NodeName);
                return Value;
            }
            catch
            {
                return "";
            }


        }
        /// <summary>
        /// 读取xml返回XML节点
        /// </summary>
        /// <param name="XmlPath"></param>
        /// <param name="Node"></param>
        /// <returns></returns>
        public static string ReadXmlReturnNode(string XmlPath, string Node)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, Load fetches no external resources such as a DTD or external
            // entities.
            doc.XmlResolver = null;
            doc.Load(XmlPath);
            // Matches elements by tag name anywhere in the document and reads only the first
            // match; with no match, Item(0) is null and the read throws.
            XmlNodeList nl = doc.GetElementsByTagName(Node);
            string Value = nl.Item(0).InnerText.ToString();
            return Value;

        }
        #endregion

        #region 静态变量
        static string _RoleConnectionString;

        /// <summary>
        /// Holds DateTime's default until CacheDateTime is first read, and the cutoff check below
        /// detects that default.
        /// </summary>
        static DateTime _cacheDateTime = new DateTime();

        static string _Key;

        /// <summary>
        /// 角色数据库连接字符
        /// </summary>
        public static string RoleConnectionString
        {
            get
            {
                try
                {
                    // A missing DBConnection setting is swallowed, which leaves the field null, so
                    // the next read tries again.
                    if (_RoleConnectionString == null) { _RoleConnectionString = ConfigurationManager.AppSettings["DBConnection"].ToString(); }
                }
                catch { }
                return _RoleConnectionString;
            }
        }
        /// <summary>
        /// 应用程序缓存时间
        /// </summary>
        public static DateTime CacheDateTime
        {
            get
            {
                // The cutoff only separates the unset default from a computed time. Once set, the
                // value stays fixed for the process and never moves forward.
                if (_cacheDateTime < new DateTime(2010, 1, 1))
                {
                    try
                    {
                        // The result is now plus DataCacheSeconds from AppSettings; a missing or
                        // non-integer setting falls back to 86400 seconds, one day.
                        _cacheDateTime = DateTime.Now.AddSeconds((double)Convert.ToInt32(ConfigurationManager.AppSettings["DataCacheSeconds"].ToString()));
                    }
                    catch
                    {
                        _cacheDateTime = DateTime.Now.AddSeconds((double)86400);
                    }
                }
                return _cacheDateTime;
            }
        }
        /// <summary>
        /// TokenEncrypt解密加密Key
        /// </summary>
        public static string Key
        {
            get
            {
                if (_Key == null)
                {
                    // Unlike RoleConnectionString, a missing Key setting is not caught here, so
                    // ToString throws to the caller and nothing is cached.
                    _Key = ConfigurationManager.AppSettings["Key"].ToString();
                }
                return _Key;
            }
        }

        /// <summary>
        /// 静态获取DB连接
        /// </summary>
        /// <returns></returns>
        public static object ParseDBConnect(string con)
        {
            string ipPattern = "Data Source=(?<ip>[^;]*)";
            string dbPattern = "Initial Catalog=(?<db>[^;]*)";
            string userPattern = "User ID=(?<user>[^;]*)";
            string pwdPattern = "Password=(?<pwd>[^;]*)";
            // Each pattern captures the text after its key up to the next semicolon. Matching is
            // case-sensitive, and an absent key yields an empty string. Data Source=srv;Initial
            // Catalog=db1 gives ip srv, db db1, and empty user and pwd.
            var ip = Regex.Match(con, ipPattern).Groups["ip"].Value;
            var db = Regex.Match(con, dbPattern).Groups["db"].Value;
            var user = Regex.Match(con, userPattern).Groups["user"].Value;
            var pwd = Regex.Match(con, pwdPattern).Groups["pwd"].Value;
            return new { ip, db, user, pwd = pwd };
        }
        #endregion

        public XMLHelp(string xmlPath)
        {
            // The file is loaded at once, so a missing or malformed file throws here rather than
            // on first use.
            _doc = new XmlDocument();
            _doc.XmlResolver = null;
            _xmlPath = xmlPath;
            _doc.Load(_xmlPath);
        }
        //获取节点（nodeName:根节点>子节点...）
        private static XmlNode GetNode(XmlDocument doc, string nodeName)
        {
            if (string.IsNullOrEmpty(nodeName))
            {
                throw new Exception("节点不能为空！");
            }
            // For Data>data, Data is selected from the document and then data beneath it; each
            // step is an XPath passed to SelectSingleNode, relative to the node found before it.
            string[] nodes = nodeName.Split('>');
            XmlNode xnode = doc.SelectSingleNode(nodes[0]);
            for (int i = 1; i < nodes.Length; i++)
            {
                // An empty step, as in Data>>data, throws with its index in the message; the
                // result is null when the last step matches nothing.
                if (string.IsNullOrEmpty(nodes[i]))
                {
                    throw new Exception(string.Format("第{0}个借点为空！", i));
                }
                xnode = xnode.SelectSingleNode(nodes[i]);
            }
            return xnode;
        }

        /// <summary>
        /// 添加节点或属性
        /// </summary>
        /// <param name="node">要添加的结点或属性从属的节点(根节点>子节点...)</param>
        /// <param name="element">要添加的节点，如果为空则添加属性</param>
        /// <param name="attribute">要添加的属性，如果为空则添加节点</param>
        /// <param name="value">节点或属性的值</param>
        private static void Add(XmlDocument doc, string xmlPath, string node, string element, string attribute, string value)
        {
            XmlNode xnode = GetNode(doc, node);
            // An empty element with a non-empty attribute sets that attribute on the found node. A
            // non-empty element appends a new child that holds the value as its text or, when
            // attribute is given, in that attribute. When both are empty nothing changes, but the
            // file is still saved.
            if (string.IsNullOrEmpty(element))
            {
                if (!string.IsNullOrEmpty(attribute))
                {
                    //保存到属性
                    XmlElement ele = (XmlElement)xnode;
                    ele.SetAttribute(attribute, value);

                }
            }
            else
            {
                //保存到节点
                XmlElement ele = doc.CreateElement(element);
                if (string.IsNullOrEmpty(attribute))
                {
                    ele.InnerText = value;
                }
                else
                {
                    ele.SetAttribute(attribute, value);
                }
                xnode.AppendChild(ele);
            }
            // Writes the whole document over the file at xmlPath after every call.
            doc.Save(xmlPath);
        }
        /// <summary>
        /// 修改节点或属性
        /// </summary>
        /// <param name="node">要修改的结点或属性(根节点>子节点...)</param>
        /// <param name="attribute">要修改的属性，如果为空则修改节点</param>
        /// <param name="value">节点或属性的值</param>
        private static void Edit(XmlDocument doc, string xmlPath, string node, string attribute, string value)
        {
            XmlNode xnode = GetNode(doc, node);
            XmlElement ele = (XmlElement)xnode;
            // An empty attribute replaces the element's entire content, child elements included,
            // with the value as text; otherwise that attribute is set or overwritten.
            if (string.IsNullOrEmpty(attribute))
            {
                ele.InnerText = value;
            }
            else
            {
                ele.SetAttribute(attribute, value);
            }
            doc.Save(xmlPath);
        }
        /// <summary>
        /// 删除节点或属性
        /// </summary>
        /// <param name="node">要删除的节点或属性(根节点>子节点...)</param>
        /// <param name="attribute">要删除的属性，如果为空则删除节点</param>
        private static void Delete(XmlDocument doc, string xmlPath, string node, string attribute)
        {
            XmlNode xnode = GetNode(doc, node);
            XmlElement ele = (XmlElement)xnode;
            // An empty attribute removes the found element and all its descendants from its
            // parent; otherwise only that attribute is removed.
            if (string.IsNullOrEmpty(attribute))
            {
                ele.ParentNode.RemoveChild(xnode);
            }
            else
            {
                ele.RemoveAttribute(attribute);
            }
            doc.Save(xmlPath);
        }

        /// <summary>
        /// 获取一个节点值或属性值
        /// </summary>
        /// <param name="xmlPath">xml文件路径</param>
        /// <param name="node">查找的节点</param>
        /// <param name="attribute">属性值，为空则直接返回节点的内容</param>
        public static string Select(string xmlPath, string node, string attribute)
        {
            // Reads the file on every call and never writes it.
            XmlDataDocument doc = new XmlDataDocument();
            doc.XmlResolver = null;
            doc.Load(xmlPath);
            XmlNode xnode = GetNode(doc, node);
            // An absent attribute makes Attributes[attribute] null, so reading Value throws; an
            // empty attribute argument returns the node's text instead.
            return string.IsNullOrEmpty(attribute) ? xnode.InnerText : xnode.Attributes[attribute].Value;
        }

        /// <summary>
        /// 获取一个节点值或属性值
        /// </summary>
        /// <param name="node">查找的节点</param>
        /// <param name="attribute">属性值，为空则直接返回节点的内容</param>
        public string Select(string node, string attribute)
        {
            // Reads the copy loaded by the constructor, which includes every change made through
            // this instance since then.
            XmlNode xnode = GetNode(_doc, node);
            return string.IsNullOrEmpty(attribute) ? xnode.InnerText : xnode.Attributes[attribute].Value;
        }

        /// <summary>
        /// 插入一个节点及其属性值
        /// </summary>
        /// <param name="node">查找的节点</param>
        /// <param name="element">要插入的节点，如果为空则插入父节点的属性值</param>
        /// <param name="attribute">新增属性，element为空则为插入到node节点的属性值</param>
        /// <param name="value">新增节点或属性的值</param>
        public XMLHelp Insert(string node, string element, string attribute, string value)
        {
            Add(_doc, _xmlPath, node, element, attribute, value);
            // Returns this so calls can chain, as in new XMLHelp(path).Insert(...).Update(...),
            // with each call saving as it goes.
            return this;
        }

        /// <summary>
        /// 插入一个节点及其属性值
        /// </summary>
        /// <param name="xmlPath">xml文件路径</param>
        /// <param name="node">查找的节点</param>
        /// <param name="element">要插入的节点，如果为空则插入父节点的属性值</param>
        /// <param name="attribute">新增属性，element为空则为插入到node节点的属性值</param>
        /// <param name="value">新增节点或属性的值</param>
        public static void Insert(string xmlPath, string node, string element, string attribute, string value)
        {
            XmlDocument _doc = new XmlDocument();
            _doc.XmlResolver = null;
            // Loads the file anew on each call, so an XMLHelp instance opened earlier on the same
            // path keeps its older copy and overwrites this change on its next save.
            _doc.Load(xmlPath);
            Add(_doc, xmlPath, node, element, attribute, value);
        }

        /// <summary>
        /// 更新一个节点值或属性值
        /// </summary>
        /// <param name="xmlPath">xml文件路径</param>
        /// <param name="node">更新的节点</param>
        /// <param name="attribute">属性值，为空则直接更新节点的内容</param>
        /// <param name="value">新增节点或属性的值</param>
        public static void Update(string xmlPath, string node, string attribute, string value)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xmlPath);
            Edit(doc, xmlPath, node, attribute, value);
        }

        /// <summary>
        /// 更新一个节点值或属性值
        /// </summary>
        /// <param name="node">更新的节点</param>
        /// <param name="attribute">属性值，为空则直接更新节点的内容</param>
        /// <param name="value">新增节点或属性的值</param>
        public XMLHelp Update(string node, string attribute, string value)
        {
            Edit(_doc, _xmlPath, node, attribute, value);
            return this;
        }

        /// <summary>
        /// 删除一个节点及属性
        /// </summary>
        /// <param name="xmlPath">xml文件路径</param>
        /// <param name="node">要删除的节点</param>
        /// <param name="attribute">节点的属性，为空则删除该节点</param>
        public static void Delete(string xmlPath, string node, string attribute)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xmlPath);
            Delete(doc, xmlPath, node, attribute);
        }

        /// <summary>
        /// 删除一个节点及属性
        /// </summary>
        /// <param name="node">要删除的节点</param>
        /// <param name="attribute">节点的属性，为空则删除该节点</param>
        public XMLHelp Delete(string node, string attribute)
        {
            Delete(_doc, _xmlPath, node, attribute);
            return this;
        }
    }
}
