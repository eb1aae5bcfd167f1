/*
 * Builds the application's runtime objects: database accessors for a provider read once from
 * configuration, data-access and business objects found by reflection through type-name
 * conventions, and cached WCF client channels, plus JSON and XML (de)serialization helpers. The
 * provider is parsed lazily into a static nullable and then reused by every accessor and Dao
 * lookup, so changing db.type after first use has no effect. WCF proxies live in a static
 * Hashtable keyed by contract type, guarded by a lock on that table, and are reopened or rebuilt
 * on demand. The Newtonsoft writers and JsonDeserializeWithFormat share one date format, while
 * JsonSerialize and JsonDeserialize both use DataContractJsonSerializer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml.Serialization;
using System.Xml;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Bson;

namespace tordenia.os.Util
{
    public class ObjectFactory
    {

        #region 数据库访问对象
        private static DataProvider? _currentDBType = null;
        /// <summary>
        /// db.type is parsed as the enum's integer value. A non-numeric value, or any exception
        /// from the read, falls back to Access, and whatever value results, including that
        /// fallback, is cached after the first read.
        /// </summary>
        private static DataProvider CurrentDBType
        {
            get
            {
                if (!_currentDBType.HasValue)
                {
                    try
                    {
                        _currentDBType = (DataProvider)int.Parse(Config.Get("db.type"));
                    }
                    catch (Exception)
                    {
                        _currentDBType = DataProvider.Access;
                    }
                }
                return (DataProvider)_currentDBType;
            }
        }

        /// <summary>
        /// Caches the database name for GetDBAccessorDatabase and stays null or empty until a
        /// connection reports a non-empty name.
        /// </summary>
        private static string _currentDB = null;

        /// <summary>
        /// 获取一个数据库访问对象
        /// </summary>
        /// <returns></returns>
        public static DBAccessor GetDBAccessor()
        {
            return GetDBAccessor(CurrentDBType);
        }

        /// <summary>
        /// 获取指定类型数据库数据访问对象
        /// </summary>
        /// <param name="providerType"></param>
        /// <returns></returns>
        public static DBAccessor GetDBAccessor(DataProvider providerType)
        {
            return GetDBAccessor(providerType, string.Empty);
        }

        /// <summary>
        /// 获取一个pls数据库访问对象
        /// </summary>
        /// <returns></returns>
        public static DBAccessor GetPlsDBAccessor()
        {
            return GetPlsDBAccessor(CurrentDBType);
        }


        /// <summary>
        /// 获取指定类型的pls数据库访问对象
        /// </summary>
        /// <param name="providerType"></param>
        /// <returns></returns>
        public static DBAccessor GetPlsDBAccessor(DataProvider providerType)
        {
            return GetDBAccessor(providerType, "pls.");
        }


        /// <summary>
        /// ownerFlag prefixes every configuration key, so "pls." reads
        /// "pls.db.connection.string.oracle" instead of "db.connection.string.oracle". Only the
        /// five providers listed in the switch produce an accessor.
        /// </summary>
        private static DBAccessor GetDBAccessor(DataProvider providerType, string ownerFlag)
        {
            DBAccessor dbAcessor = null;
            switch (providerType)
            {
                case DataProvider.SqlServer:
                    dbAcessor = new DBAccessorSqlServer(Config.Get(ownerFlag + "db.connection.string.sqlserver"));
                    break;
                case DataProvider.Access:
                    dbAcessor = new DBAccessorOleDb(Config.Get(ownerFlag + "db.connection.string.oledb"));
                    break;
                case DataProvider.Odbc:
                    dbAcessor = new DBAccessorOdbc(Config.Get(ownerFlag + "db.connection.string.odbc"));
                    break;
                case DataProvider.Oracle:
                    dbAcessor = new DBAccessorOracle(Config.Get(ownerFlag + "db.connection.string.oracle"));
                    break;
                case DataProvider.MySql:
                    dbAcessor = new DBAccessorMySql(Config.Get(ownerFlag + "db.connection.string.mysql"));
                    break;
            }
            // The accessor is returned already opened, and the caller is responsible for closing
            // it.
            dbAcessor.Open();
            return dbAcessor;
        }

        /// <summary>
        /// 获取数据库名称
        /// </summary>
        /// <returns></returns>
        public static string GetDBAccessorDatabase()
        {
            // Opens a connection only to read its database name, and only while the cache is
            // empty. An empty name is not cached, so the next call opens another connection.
            if( string.IsNullOrEmpty(_currentDB) ){
                DBAccessor dbAccessor = GetDBAccessor();
                if(dbAccessor != null){
                    _currentDB = dbAccessor.Connection.Database;
                }
            }
            return _currentDB;
        }

        #endregion 数据访问对象


        #region 数据访问对象，暂时停用
        public static T GetDao<T>()
        {
            Type type = typeof(T);
            // Looks up the implementation in T's own assembly by T's full name plus the provider
            // enum name, so "A.CarOutDao" with SqlServer becomes "A.CarOutDaoSqlServer". If no
            // such type exists, GetType returns null and CreateInstance throws.
            Type t = type.Module.Assembly.GetType(type.FullName + CurrentDBType.ToString());

            return (T)Activator.CreateInstance(t);
        }

        public static T GetDao<T>(string connectString)
        {
            Type type = typeof(T);
            Type t = type.Module.Assembly.GetType(type.FullName + CurrentDBType.ToString());

            // The implementation needs a public constructor that takes a single string.
            return (T)Activator.CreateInstance(t, connectString);
        }

        /// <summary>
        /// CS 系统使用 "Cs" 版本的数据访问对象，例如 "A.CarOutDao" 得到 "A.CarOutDaoCsSqlServer"
        /// </summary>
        public static T GetDao<T>(SystemType systemType)
        {
            Type type = typeof(T);
            // For any SystemType other than CS, the name is built the same way as in GetDao<T>().
            Type t = type.Module.Assembly.GetType(type.FullName + (systemType == SystemType.CS ? "Cs" : "") + CurrentDBType.ToString());

            return (T)Activator.CreateInstance(t);
        }

        public static T GetDao<T>(DataProvider dbType ,string connectString)
        {
            Type type = typeof(T);
            // Uses the provider passed in rather than the configured one.
            Type t = type.Module.Assembly.GetType(type.FullName + dbType.ToString());

            return (T)Activator.CreateInstance(t, connectString);
        }
        #endregion 数据访问对象

        #region 业务逻辑对象

        public static T GetService<T>()
        {
            Type type = typeof(T);
            // Drops the last 7 characters of T's full name and appends "Business", so
            // "A.CarOutService" resolves to "A.CarOutBusiness". The implementation must be in the
            // same assembly as T.
            Type t = type.Module.Assembly.GetType(type.FullName.Substring(0, type.FullName.Length - 7) + "Business");

            return (T)Activator.CreateInstance(t);
        }

        public static T GetService<T>(string connectString)
        {
            Type type = typeof(T);
            Type t = type.Module.Assembly.GetType(type.FullName.Substring(0, type.FullName.Length - 7) + "Business");

            return (T)Activator.CreateInstance(t, connectString);
        }

        public static T GetService<T>(DataProvider dbType, string connectString)
        {
            Type type = typeof(T);
            Type t = type.Module.Assembly.GetType(type.FullName.Substring(0, type.FullName.Length - 7) + "Business");

            // The implementation needs a constructor taking (DataProvider, string).
            return (T)Activator.CreateInstance(t, dbType, connectString);
        }

        #endregion 业务逻辑对象

        #region WcfService

        /// <summary>
        /// Maps a contract's full name to its channel proxy. Every read and write happens under the
        /// lock on this table.
        /// </summary>
        private static Hashtable _webservices = new Hashtable();

        public static T GetWebService<T>()
        {
            // A null name means the endpoint comes from the contract's ServiceContract
            // ConfigurationName.
            return GetWebService<T>(null, true);
        }

        public static T GetCatWebService<T>(string endpointConfigurationName)
        {
            return GetWebService<T>(endpointConfigurationName, true);
        }

        /// <summary>
        /// endpointConfigurationName 为空时取协定的 ConfigurationName；canGetFromCache 为 false 时新建代理并替换缓存
        /// </summary>
        public static T GetWebService<T>(string endpointConfigurationName, bool canGetFromCache)
        {
            lock (_webservices)
            {
                #region 从已打开服务列表中获取服务代理
                // The key is the contract type alone, so the endpoint name matters only when a new
                // channel is built. A cached proxy is returned whatever name is passed.
                String key = typeof(T).FullName;
                Object service = canGetFromCache ? _webservices[key] : null;
                if (service != null)
                {
                    try
                    {
                        ICommunicationObject wsProxy = (ICommunicationObject)service;

                        // A proxy that is not Opened is opened again. If that throws, for instance
                        // on a faulted channel, the entry is dropped, the failure logged, and a
                        // new channel is built below.
                        if (wsProxy.State != CommunicationState.Opened)
                        {
                            wsProxy.Open();
                        }
                        return (T)service;
                    }
                    catch (Exception e)
                    {
                        _webservices.Remove(key);
                        Logger.GetRoot().Warn("从已打开服务列表中获取服务代理失败。", e);
                    }
                }
                #endregion
                ChannelFactory<T> factory = null;

                object[] attributes = typeof(T).GetCustomAttributes(typeof(ServiceContractAttribute), true);
                // Takes the first ServiceContractAttribute's ConfigurationName, and only when the
                // caller passed no name.
                foreach (ServiceContractAttribute attr in attributes)
                {
                    if (endpointConfigurationName != null) break;
                    endpointConfigurationName = attr.ConfigurationName;
                    break;
                }

                ChannelEndpointElement endpoint = ServiceUtil.GetClientEndpointElement(endpointConfigurationName);
                // When cat.webservice.type is "2", ".svc" is appended to the configured address,
                // so an address ending in "/Orders" becomes "/Orders.svc". Otherwise the endpoint
                // is used as configured.
                if ("2".Equals(Config.Get("cat.webservice.type")))
                {
                    EndpointAddress address = new EndpointAddress(endpoint.Address.OriginalString + ".svc");
                    factory = new ChannelFactory<T>(endpoint.Name, address);
                }
                else
                {
                    factory = new ChannelFactory<T>(endpoint.Name);
                }

                // Adds the inspector carrying cat.AppID and cat.AppSecret only when the endpoint
                // configuration has not already attached one, so it is never added twice.
                InspectorBehavior inspectorBehavior = factory.Endpoint.Behaviors.Find<InspectorBehavior>();
                if (inspectorBehavior == null)
                {
                    factory.Endpoint.Behaviors.Add(new InspectorBehavior(Config.Get("cat.AppID"), Config.Get("cat.AppSecret")));
                }
                T channel = factory.CreateChannel();

                // A new channel always replaces the cache entry, which is how passing
                // canGetFromCache false forces a refresh.
                _webservices[key] = channel;

                return channel;
            }
        }

        #endregion WcfService

        #region 序列化反序列化

        /// <summary>
        /// A null argument gives "{}" rather than "null". The output is UTF-8 text meant to be read
        /// back by JsonDeserialize&lt;T&gt;(string).
        /// </summary>
        public static string JsonSerialize<T>(T t)
        {
            if (t == null)
            {
                return "{}";
            }
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream())
            {
                ser.WriteObject(stream, t);
                String jsonString = Encoding.UTF8.GetString(stream.ToArray());
                stream.Close();
                return jsonString;
            }
        }

        public static string JsonSerializeWithoutFormat<T>(T t)
        {
            if (t == null)
            {
                return "{}";
            }
            // Dates are written as "yyyy-MM-dd HH:mm:ss" with no time zone, the same format
            // JsonDeserializeWithFormat parses.
            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";   //这里使用自定义日期格式，如果不使用的话，默认是ISO8601格式
            JsonSerializerSettings set = new JsonSerializerSettings();
            set.Converters.Add(timeConverter);
            JsonSerializer js = JsonSerializer.Create(set);
            StringWriter sw = new StringWriter();
            JsonTextWriter jtw = new JsonTextWriter(sw);
            jtw.Formatting = Newtonsoft.Json.Formatting.None;  //设置不缩进
            js.Serialize(jtw, t);
            string str = sw.GetStringBuilder().ToString();
            jtw.Close();
            sw.Close();
            return str;
        }
        public static string JsonSerializeNoFormat<T>(T t)
        {
            // Same output as JsonSerializeWithoutFormat: compact JSON with the fixed date format.
            return JsonSerializeWithoutFormat<T>(t);
        }

        public static string JsonSerializeWithFormat<T>(T t)
        {
            if (t == null)
            {
                return "{}";
            }

            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";   //这里使用自定义日期格式，如果不使用的话，默认是ISO8601格式
            JsonSerializerSettings set = new JsonSerializerSettings();
            set.Converters.Add(timeConverter);
            JsonSerializer js = JsonSerializer.Create(set);
            StringWriter sw = new StringWriter();
            JsonTextWriter jtw = new JsonTextWriter(sw);
            jtw.Formatting = Newtonsoft.Json.Formatting.Indented;  //设置缩进
            js.Serialize(jtw, t);
            string str = sw.GetStringBuilder().ToString();
            jtw.Close();
            sw.Close();
            return str;
        }

        public static T JsonDeserializeWithFormat<T>(string jsonString) 
        {
            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";   //这里使用自定义日期格式，如果不使用的话，默认是ISO8601格式
            // Dates must be in "yyyy-MM-dd HH:mm:ss" to round-trip with the Newtonsoft writers
            // above. A null jsonString makes StringReader throw.
            JsonSerializer js = JsonSerializer.Create(new JsonSerializerSettings { Converters = { timeConverter } });
            StringReader sr = new StringReader(jsonString);
            JsonTextReader jtr = new JsonTextReader(sr);
            T t = js.Deserialize<T>(jtr);
            return t;
        }
      
        public static T JsonDeserialize<T>(string jsonString)
        {
            // Follows DataContract rules, so the input must match JsonSerialize's conventions
            // rather than the Newtonsoft date format.
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
            {
                T t = (T)ser.ReadObject(ms);
                ms.Close();
                return t;
            }
        }

        /// <summary>
        /// 反序列化到child对象,propertyDir是child对象的属性目录（多个属性以.连接）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonString"></param>
        /// <param name="propertyDir"></param>
        /// <returns></returns>
        public static T JsonDeserialize<T>(string jsonString, string propertyDir)
        {
            if(string.IsNullOrEmpty(propertyDir)){
                return JsonDeserialize<T>(jsonString);
            }else{
                // JSON that is not an object, such as an array or a scalar, leaves jo null, so an
                // empty string is deserialized.
                JObject jo =  JsonConvert.DeserializeObject(jsonString) as JObject;
                JToken jt = null;
                if(jo != null){
                    jt = jo;
                    string[] properties = propertyDir.Split('.');
                    foreach (string property in properties)
                    {
                        // Walks one segment per name, so "a.b" reads jo["a"]["b"]. A missing
                        // segment stops the walk with jt null.
                        jt = jt[property];
                        if (jt == null)
                        {
                            break;
                        }
                    }
                }
                // The selected subtree is written back to text and parsed again by the
                // DataContract serializer. A missing path passes an empty string on.
                return JsonDeserialize<T>(jt == null ? string.Empty : jt.ToString());
            }
        }
        //将json字符串转换为List<T>
        public static List<T> JsonStringToList<T>(string JsonStr)
        {
            // Uses JavaScriptSerializer, so its own naming and date rules apply rather than those
            // of the other two JSON paths.
            JavaScriptSerializer Serializer = new JavaScriptSerializer();
            List<T> objList = Serializer.Deserialize<List<T>>(JsonStr);
            return objList;
        }

        public static T XmlDeserialize<T>(string fileName) where T : class
        {
            // The file is opened read-only, and the stream is closed on return or exception.
            using (FileStream fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                XmlSerializer xs = new XmlSerializer(typeof(T));
                return (T)xs.Deserialize(fStream);
            }
        }
        public static T XmlDataDeserialize<T>(string xmlData) where T : class
        {
            XmlSerializer xs = new XmlSerializer(typeof(T));
            using (StringReader fStream = new StringReader(xmlData))
            {
                return (T)xs.Deserialize(fStream);
            }
        }

        public static string XmlSerialize<T>(T entity, Encoding encoding)
        {
            string xml = string.Empty;
            XmlSerializer ser = new XmlSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream())
            {
                XmlTextWriter writer = new XmlTextWriter(stream, encoding);
                // Passing true writes standalone="yes" in the declaration. The string is decoded
                // with the same encoding that wrote the bytes.
                writer.WriteStartDocument(true);
                ser.Serialize(writer, entity);
                xml = encoding.GetString(stream.ToArray());
            }
            return xml;
        }


        public static string XmlSerialize<T>(T entity, Encoding encoding, bool removeNameSpaces)
        {
            string xml = string.Empty;
            if (removeNameSpaces)
            {
                XmlSerializer ser = new XmlSerializer(typeof(T));
                using (MemoryStream stream = new MemoryStream())
                {
                    XmlTextWriter writer = new XmlTextWriter(stream, encoding);
                    writer.WriteStartDocument(true);
                    // Mapping the empty prefix to an empty namespace stops the serializer adding
                    // its default xsi and xsd declarations on the root element.
                    XmlSerializerNamespaces xns = new XmlSerializerNamespaces();
                    xns.Add("", "");
                    ser.Serialize(writer, entity, xns);//将对象序列化为Xml 
                    xml = encoding.GetString(stream.ToArray());
                }
            }
            else
            {
                return XmlSerialize<T>(entity, encoding);
            }
            return xml;
        }
       

        public static string ConvertXmlToString(XmlDocument xmlDoc)
        {
            MemoryStream stream = new MemoryStream();
            // A null encoding makes the writer produce UTF-8, which matches the UTF-8 reader
            // below. Position is reset to 0 before reading because Save leaves it at the end.
            XmlTextWriter writer = new XmlTextWriter(stream, null);
            writer.Formatting = System.Xml.Formatting.Indented;
            xmlDoc.Save(writer);
            StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
            stream.Position = 0;
            string xmlString = sr.ReadToEnd();
            sr.Close();
            stream.Close();
            return xmlString;
        }

        #endregion 序列化反序列化


        /// <summary>
        /// 将接口传回来的urlparams字符串解析成javaObject，保存日期型字符格式
        /// </summary>
        /// <typeparam name="T">可转成javaObject中某属性的File类型，不可以为待转对象的属性有类型在urlparams字符没有出现</typeparam>
        /// <param name="urlParamsString">接口传回来的urlparams字符串，eg：from=&value=xxx&id=yyy</param>
        /// <returns>解析生成的javaObject</returns>
        public static T UrlParamsDeserializeWithFormat<T>(string urlParamsString)
        {

            // Each pair is split on '=' and only the text between the first and second '=' becomes
            // the value. A pair with no '=' throws IndexOutOfRangeException. For example,
            // "from=&value=a%20b&id=7" gives {"value":"a b","id":"7"}.
            string[] urlParams = urlParamsString.Split('&');
            string jsonString = null;
            if (urlParams.Length > 0)
            {
                JObject jo = new JObject();
                foreach (string urlParam in urlParams)
                {
                    string[] jsonParam = urlParam.Split('=');
                    // Skips empty values, the literal "null" and "[object Object]" in raw or
                    // URL-encoded form, so those properties keep their default values.
                    if (jsonParam[1] == "" || jsonParam[1] == "null" || jsonParam[1] == "[object Object]" || jsonParam[1]=="%5Bobject%20Object%5D")
                    {
                        continue;//排除掉null和""
                    }
                    // Only values are URL-decoded and names are used as they are. A repeated name
                    // keeps its last value. Every value is stored as a JSON string, and conversion
                    // to the property types is left to JsonDeserializeWithFormat.
                    jo[jsonParam[0]] = HttpHelper.UrlDecode(jsonParam[1]);
                }
                jsonString = jo.ToString(Newtonsoft.Json.Formatting.None, null); 
            }
            return JsonDeserializeWithFormat<T>(jsonString);
        }

        public ObjectFactory()
        {
        }

        /// <summary>
        /// 新的 UUID，32 位十六进制字符(不含连字符)
        /// </summary>
        public static string NewUUIDWithFullChars()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// 按指定数据库类型取数据访问对象：T 的全名加类型名(如 "A.OperLogDaoSqlServer")，以 (DataProvider, string) 构造
        /// </summary>
        public static T GetDao2<T>(DataProvider dbType, string connectString)
        {
            Type type = typeof(T);
            Type t = type.Module.Assembly.GetType(type.FullName + dbType.ToString());
            // If no type has the built name, GetType returns null and CreateInstance throws.
            return (T)Activator.CreateInstance(t, dbType, connectString);
        }

        /// <summary>
        /// JSON 对象转为签名用的参数串 "a=1&amp;b=2"：按字段名(序数)升序，null 记为空串，不做 URL 编码
        /// </summary>
        public static string ConvertToUrlParams(Newtonsoft.Json.Linq.JObject data)
        {
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            foreach (Newtonsoft.Json.Linq.JProperty p in data.Properties()) names.Add(p.Name);
            // Ordinal comparison sorts by UTF-16 code, so upper-case names come before lower-case
            // ones and "B" precedes "a".
            names.Sort(StringComparer.Ordinal);
            StringBuilder sb = new StringBuilder();
            foreach (string name in names)
            {
                if (sb.Length > 0) sb.Append('&');
                Newtonsoft.Json.Linq.JToken v = data[name];
                // Scalar values are converted with the invariant culture, so true becomes "True"
                // and 1.5 becomes "1.5". Nested objects and arrays are written as compact JSON.
                // For example, {"b":2,"a":"x"} gives "a=x&b=2".
                sb.Append(name).Append('=').Append(v is Newtonsoft.Json.Linq.JValue ? Convert.ToString(((Newtonsoft.Json.Linq.JValue)v).Value, System.Globalization.CultureInfo.InvariantCulture) : v.ToString(Newtonsoft.Json.Formatting.None));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 按对象的实际类型序列化为 XML(UTF-8，无 BOM)
        /// </summary>
        public static string XmlSerialize<T>(T entity)
        {
            // The runtime type is used, so members of a subclass are included. A null entity
            // throws NullReferenceException from GetType.
            XmlSerializer ser = new XmlSerializer(entity.GetType());
            Encoding encoding = new UTF8Encoding(false);
            using (MemoryStream stream = new MemoryStream())
            {
                XmlTextWriter writer = new XmlTextWriter(stream, encoding);
                writer.WriteStartDocument(true);
                ser.Serialize(writer, entity);
                // Flush moves the writer's buffered output into the stream before ToArray reads
                // it.
                writer.Flush();
                return encoding.GetString(stream.ToArray());
            }
        }
    }
}
