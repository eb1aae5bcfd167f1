/*
 * Loads an XML file from the path given to the constructor, reads and writes the value attribute
 * of add elements matched by their key attribute, and writes the whole document back to that same
 * path. Open must run first, because GetValue, SetValue and Save all work on the document it
 * loads.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace TordeNia.CardSystem.Function
{
    public class AppConfig
    {
        string _path;
        XDocument _doc;
        public string DirPath { get; private set; }
        public AppConfig(string path)
        {
            _path = path;
        }

        public XDocument Open()
        {
            _doc = XDocument.Load(_path);
            return _doc;
        }

        /// <summary>
        /// 设置一个项目的值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetValue(string key, string value)
        {
            // Only the first add element whose key matches is changed, and the change stays in
            // memory until Save is called.
            var node = _doc.Descendants("add").FirstOrDefault(i => (string)i.Attribute("key") == key);
            node.SetAttributeValue("value", value);
        }
        public string GetValue(string key)
        {
            var node = _doc.Descendants("add").FirstOrDefault(i => (string)i.Attribute("key") == key);
            // A missing element and a missing value attribute both give an empty string, so
            // callers cannot tell an absent key from an empty value.
            return node == null || node.Attribute("value") == null ? string.Empty : node.Attribute("value").Value;
        }

        public void Save()
        {
            _doc.Save(_path);
        }
    }
}
