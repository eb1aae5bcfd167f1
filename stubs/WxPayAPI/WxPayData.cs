// Replacement for the WeChat Pay sample SDK's WxPayData (not served): a sorted key/value set that reads and writes the
// pay XML, signs it (MD5 of "k=v&...&key=KEY", upper-case hex) and checks a signature.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Newtonsoft.Json;

namespace tordenia.WXServices.WXPay
{
    public class WxPayData
    {
        private SortedDictionary<string, object> m_values = new SortedDictionary<string, object>(StringComparer.Ordinal);

        /// <summary>停车场ID, from the "attach" JSON (AreaID) the order was placed with; 0 without one</summary>
        public int AreaID
        {
            get
            {
                int areaId;
                return int.TryParse(GetAttach("AreaID"), out areaId) ? areaId : 0;
            }
        }

        /// <summary>whether the order was a contactless (no-password) charge, from the "attach" JSON (NoPswPay)</summary>
        public bool IsNoPswPay
        {
            get { return "true".Equals(GetAttach("NoPswPay"), StringComparison.OrdinalIgnoreCase); }
        }

        private string GetAttach(string name)
        {
            string attach = GetValue("attach") as string;
            if (string.IsNullOrEmpty(attach)) return null;
            try
            {
                var jo = Newtonsoft.Json.Linq.JObject.Parse(attach);
                return (string)jo[name];
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public void SetValue(string key, object value)
        {
            m_values[key] = value;
        }

        public object GetValue(string key)
        {
            object o;
            m_values.TryGetValue(key, out o);
            return o;
        }

        public bool IsSet(string key)
        {
            object o;
            return m_values.TryGetValue(key, out o) && o != null;
        }

        public SortedDictionary<string, object> GetValues()
        {
            return m_values;
        }

        /// <summary>
        /// An empty set gives "&lt;xml&gt;&lt;/xml&gt;" here, where the WeChat Pay sample SDK
        /// throws WxPayException. Any value that is not an int is written as CDATA, where the SDK
        /// throws for every type other than int and string.
        /// </summary>
        public string ToXml()
        {
            var sb = new StringBuilder("<xml>");
            foreach (var pair in m_values)
            {
                if (pair.Value == null)
                {
                    throw new WxPayException("WxPayData内部含有值为null的字段!");
                }
                if (pair.Value is int)
                {
                    sb.Append("<" + pair.Key + ">" + pair.Value + "</" + pair.Key + ">");
                }
                else
                {
                    sb.Append("<" + pair.Key + "><![CDATA[" + pair.Value + "]]></" + pair.Key + ">");
                }
            }
            sb.Append("</xml>");
            return sb.ToString();
        }

        /// <summary>
        /// Reads the XML; with checkSign, a reply whose return_code is SUCCESS must carry a valid sign
        /// </summary>
        public SortedDictionary<string, object> FromXml(string xml, string key, bool checkSign = true)
        {
            FromXmlNotCheckSign(xml);
            if (checkSign && "SUCCESS".Equals(GetValue("return_code") as string))
            {
                CheckSign(key);
            }
            return m_values;
        }

        public SortedDictionary<string, object> FromXmlNotCheckSign(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                throw new WxPayException("将空的xml串转换为WxPayData不合法!");
            }
            var doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            foreach (XmlNode node in doc.FirstChild.ChildNodes)
            {
                XmlElement xe = node as XmlElement;
                if (xe != null) m_values[xe.Name] = xe.InnerText;
            }
            return m_values;
        }

        public string ToUrl()
        {
            // A null value is skipped here, while the sample SDK's ToUrl throws WxPayException on
            // one. MakeSign builds on ToUrl, so a set holding a null signs here but fails in the
            // SDK.
            return string.Join("&", m_values.Where(p => p.Key != "sign" && p.Value != null && p.Value.ToString() != "")
                .Select(p => p.Key + "=" + p.Value));
        }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(m_values);
        }

        public string ToPrintStr()
        {
            return string.Join("<br>", m_values.Select(p => p.Key + "=" + p.Value));
        }

        public string MakeSign(string key)
        {
            string str = ToUrl() + "&key=" + key;
            using (var md5 = MD5.Create())
            {
                byte[] bs = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
                return string.Concat(bs.Select(b => b.ToString("x2"))).ToUpper();
            }
        }

        public bool CheckSign(string key)
        {
            if (!IsSet("sign"))
            {
                throw new WxPayException("WxPayData签名存在但不合法!");
            }
            if (GetValue("sign").ToString() != MakeSign(key))
            {
                throw new WxPayException("WxPayData签名验证错误!");
            }
            return true;
        }
    }

    public class WxPayException : Exception
    {
        public WxPayException(string msg) : base(msg) { }
    }

    /// <summary>
    /// 通知处理完成事件参数: the notice data, and the error handed back to WeChat (empty when handled)
    /// </summary>
    public class ResultNotifyProcessedEventArgs : EventArgs
    {
        public WxPayData NotifyData { get; private set; }

        public string Error { get; set; }

        public ResultNotifyProcessedEventArgs(WxPayData notifyData)
        {
            NotifyData = notifyData;
        }
    }
}
