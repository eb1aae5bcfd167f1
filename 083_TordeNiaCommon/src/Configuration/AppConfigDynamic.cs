using System.Dynamic;
using System.Linq;
using System.Xml.Linq;

namespace TordeNia.Common.Configuration
{
    /// <summary>
    /// Reads and edits the appSettings of a .config file through dynamic members: config.ServerIP is the
    /// key "ServerIP"; config.LoginModule.AllowSiteID1 is the key "LoginModule.AllowSiteID1". Setting a
    /// member writes (or adds) the key; Save writes the file back.
    /// </summary>
    public class AppConfigDynamic : DynamicObject
    {
        private readonly string _path;
        private readonly string _prefix;
        private readonly AppConfigDynamic _root;

        public AppConfigDynamic(string path)
        {
            _path = path;
            _prefix = string.Empty;
            _root = this;
            Doc = XDocument.Load(path);
        }

        private AppConfigDynamic(AppConfigDynamic root, string prefix)
        {
            _root = root;
            _prefix = prefix;
            Doc = root.Doc;
        }

        public XDocument Doc { get; private set; }

        public void Save()
        {
            Doc.Save(_root._path);
        }

        private XElement AppSettings(bool create)
        {
            XElement settings = Doc.Root.Element("appSettings");
            if (settings == null && create)
            {
                settings = new XElement("appSettings");
                Doc.Root.Add(settings);
            }
            return settings;
        }

        private XElement Find(string key)
        {
            XElement settings = AppSettings(false);
            return settings == null ? null : settings.Elements("add").FirstOrDefault(e => (string)e.Attribute("key") == key);
        }

        /// <summary>
        /// A key's value; else, when keys start with "name.", a node for them; else null.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            string key = _prefix + binder.Name;
            XElement add = Find(key);
            if (add != null)
            {
                result = (string)add.Attribute("value");
                return true;
            }
            XElement settings = AppSettings(false);
            bool isGroup = settings != null && settings.Elements("add").Any(e => ((string)e.Attribute("key") ?? string.Empty).StartsWith(key + "."));
            result = isGroup ? new AppConfigDynamic(_root, key + ".") : null;
            return true;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            string key = _prefix + binder.Name;
            XElement add = Find(key);
            if (add == null)
            {
                add = new XElement("add", new XAttribute("key", key), new XAttribute("value", string.Empty));
                AppSettings(true).Add(add);
            }
            add.SetAttributeValue("value", value == null ? string.Empty : value.ToString());
            return true;
        }
    }
}
