/*
 * Creates WCF client proxies for service contracts and keeps them in one static table shared by
 * all callers. Each contract's client endpoint is found in configuration, and its address can be
 * overridden. GetWebService and GetCAToneWebService are the two builders; the file and park
 * helpers only choose an address or contract and delegate to them. The Shake and I/O helpers
 * instead construct generated clients directly, without caching. Every read or write of the table
 * happens under a lock on it, and a cached proxy that is not open is reopened before it is
 * returned.
 */
using ALROREN.Center.WSProxy.FileWebServices;
using System;
using System.Collections;
using System.Configuration;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Configuration;

namespace ALROREN.Center.WSProxy
{
    /// <summary>
    /// Builds WCF client proxies from the client endpoints in configuration and caches them in one
    /// table keyed by contract type name (plus the service URL for GetWebService).
    /// </summary>
    public class WSProxyFactory
    {
        #region 服务调用地址

        /// <summary>
        /// 环境中配置的CAT服务地址
        /// </summary>
        public static string SystemBaseAddress
        {
            // Appends a trailing slash so relative paths can be concatenated, e.g. ".../api"
            // becomes ".../api/". The SystemBaseAddress app setting must exist, since a missing
            // one leaves bUrl null and EndsWith throws a NullReferenceException.
            get
            {
                string bUrl = ConfigurationManager.AppSettings["SystemBaseAddress"];

                if (!bUrl.EndsWith("/"))
                {
                    bUrl += "/";
                }

                return bUrl;
            }
        }

        /// <summary>
        /// 环境中配置的文件服务地址
        /// </summary>
        public static string FileServerAddress
        {
            // Same normalization for FileServerAddress; GetFileWebService appends "FileServices"
            // directly, so without the slash the path segments would run together.
            get
            {
                string bUrl = ConfigurationManager.AppSettings["FileServerAddress"];

                if (!bUrl.EndsWith("/"))
                {
                    bUrl += "/";
                }

                return bUrl;
            }
        }      

        #endregion

        /// <summary>
        /// 支付系统CAToken
        /// </summary>
        public static string CatAppKey = ConfigurationManager.AppSettings["CatAppKey"];

        /// <summary>
        /// 支付系统Secret
        /// </summary>
        public static string CatAppSecret = ConfigurationManager.AppSettings["CatAppScrect"];

        /// <summary>
        /// Proxy cache shared by GetWebService and GetCAToneWebService. Their key formats differ:
        /// the former always adds "|" plus the URL, the latter uses the bare type name, so the two
        /// never share an entry for the same contract.
        /// </summary>
        private static Hashtable _webservices = new Hashtable();

        /// <summary>
        /// 得到指定服务的WebService客户端，采用默认的缓存和配置文件中配置的本地地址
        /// 调用示例:WSProxyFactory.GetWebService<IOrderService>();
        /// </summary>
        /// <typeparam name="T">服务约定类型</typeparam>
        /// <param name="serviceUrl">服务的URL地址</param>
        /// <param name="canGetFromCache">是否从缓存中取，</param>
        /// <returns>webservice对象</returns>
        /// <remarks>
        /// 一旦服务提供者环境发布就需要根据client节点（在backservices/ExamService/web.config）中
        /// 配置的contract属性匹配到相应的endpoint节点，在其中会给出服务的默认的发布地址
        /// </remarks>
        public static T GetWebService<T>(string serviceUrl = "", bool canGetFromCache = true)
        {
            lock (_webservices)
            {
                // An empty serviceUrl gives a key ending in "|", so calls with and without a URL
                // for the same contract are cached separately.
                string key = typeof(T).FullName + "|" + serviceUrl;
                // Hashtable returns null for a missing key, which the null checks below rely on.
                object webservice = _webservices[key];
                if (canGetFromCache)
                {
                    if (webservice != null)
                    {
                        try
                        {
                            ICommunicationObject client = ((ICommunicationObject)webservice);

                            // A cached proxy that is not open is reopened. If Open throws, for
                            // example on a faulted channel, the entry is dropped so the next call
                            // builds a fresh proxy, and the error is rethrown wrapped.
                            if (client.State != CommunicationState.Opened)
                            {
                                client.Open();
                            }

                            return (T)webservice;
                        }
                        catch (Exception ex)
                        {
                            _webservices.Remove(key);
                            throw new Exception("从已打开服务列表中获取服务代理失败。", ex);
                        }
                    }
                }
                else if (webservice != null)
                {
                    // Removing here is required: the new proxy is added under the same key below,
                    // and Hashtable.Add throws on an existing key. The new proxy therefore
                    // replaces the old one in the cache.
                    _webservices.Remove(key);
                }

                string endpointcContractName = null;
                ChannelFactory<T> channelFactory = null;
                // The last ServiceContractAttribute found supplies the configuration name. If T
                // has no such attribute the name stays null and GetClientEndpointElement throws.
                object[] contractAttributes = typeof(T).GetCustomAttributes(typeof(ServiceContractAttribute), true);
                for (int i = 0; i < contractAttributes.Length; i++)
                {
                    ServiceContractAttribute contractAttribute = (ServiceContractAttribute)contractAttributes[i];
                    endpointcContractName = contractAttribute.ConfigurationName;
                }
                ChannelEndpointElement endpointConfig = GetClientEndpointElement(endpointcContractName);

                if (!string.IsNullOrEmpty(serviceUrl))
                {
                    EndpointAddress serverAddress = new EndpointAddress(serviceUrl);
                    // Binding and behaviors come from the named endpoint in configuration, while
                    // serviceUrl replaces only its address.
                    channelFactory = new ChannelFactory<T>(endpointConfig.Name, serverAddress);
                }
                else
                {
                    channelFactory = new ChannelFactory<T>(endpointConfig.Name);
                }
                // The channel returned is typed as T and also implements ICommunicationObject,
                // which the cast in the cache branch relies on.
                var value = channelFactory.CreateChannel();

                // The key combines the contract's full type name and the serviceUrl, so each URL
                // gets its own cached proxy.
                _webservices.Add(key, value);

                return value;
            }
        }
        /// <summary>
        /// 得到指定服务的CA车管家服务WebService客户端，采用默认的缓存和配置文件中配置的本地地址
        /// 调用示例:WSProxyFactory.GetCAToneWebService<CAToneParkWebService>();
        /// </summary>
        /// <typeparam name="T">服务约定类型</typeparam>
        /// <param name="catServiceUrl">服务接口地址</param>
        /// <param name="catAppKey">应用接口key</param>
        /// <param name="catAppSecret">应用接口密钥</param>
        /// <param name="needNewInstance">是否需要返回一个新的服务代理对象</param>
        /// <returns>webservice对象</returns>
        public static T GetCAToneWebService<T>(string catServiceUrl = "", string catAppKey = "", string catAppSecret = "", bool needNewInstance = false)
        {
            // An empty key or secret falls back to the values read from app settings when the type
            // was initialized.
            if (string.IsNullOrEmpty(catAppKey))
            {
                catAppKey = CatAppKey;
            }
            if (string.IsNullOrEmpty(catAppSecret))
            {
                catAppSecret = CatAppSecret;
            }

            lock (_webservices)
            {
                // Unlike GetWebService, the key has no URL part.
                string key = typeof(T).FullName;
                object webservice = _webservices[key];
                // A cached proxy is returned whatever URL, key or secret is passed, unless
                // needNewInstance is true. Otherwise the arguments only take effect when nothing is
                // cached yet.
                if (webservice != null && !needNewInstance)
                {
                    try
                    {
                        ICommunicationObject client = ((ICommunicationObject)webservice);

                        if (client.State != CommunicationState.Opened)
                        {
                            client.Open();
                        }

                        return (T)webservice;
                    }
                    catch (Exception ex)
                    {
                        _webservices.Remove(key);
                        throw new Exception("从已打开服务列表中获取服务代理失败。", ex);
                    }
                }

                string endpointcContractName = null;
                ChannelFactory<T> channelFactory = null;
                object[] contractAttributes = typeof(T).GetCustomAttributes(typeof(ServiceContractAttribute), true);
                for (int i = 0; i < contractAttributes.Length; i++)
                {
                    ServiceContractAttribute contractAttribute = (ServiceContractAttribute)contractAttributes[i];
                    endpointcContractName = contractAttribute.ConfigurationName;
                }
                ChannelEndpointElement endpointConfig = GetClientEndpointElement(endpointcContractName);

                // When the cat.webservice.type setting is "2", the address gets a ".svc" suffix. A
                // passed URL ending in "/ParkService" becomes "/ParkService.svc". With no URL, the
                // configured endpoint address plus the suffix is used, so an explicit address
                // always applies in this mode.
                if ("2".Equals(ConfigurationManager.AppSettings["cat.webservice.type"]))
                {
                    if (!string.IsNullOrEmpty(catServiceUrl))
                    {
                        catServiceUrl += ".svc";
                    }
                    else
                    {
                        catServiceUrl = endpointConfig.Address.OriginalString + ".svc";
                    }
                }

                if (!string.IsNullOrEmpty(catServiceUrl))
                {
                    EndpointAddress serverAddress = new EndpointAddress(catServiceUrl);

                    channelFactory = new ChannelFactory<T>(endpointConfig.Name, serverAddress);
                }
                else
                {
                    channelFactory = new ChannelFactory<T>(endpointConfig.Name);
                }

                // For an https address, the binding's security is switched to transport. The cast
                // requires the configured endpoint to use BasicHttpBinding; any other binding
                // throws InvalidCastException.
                if (channelFactory.Endpoint.Address.Uri.Scheme == Uri.UriSchemeHttps)
                {
                    ((BasicHttpBinding)channelFactory.Endpoint.Binding).Security.Mode =
                        BasicHttpSecurityMode.Transport;
                }
                // The behavior carrying the resolved key and secret is added only when the
                // endpoint has none yet. If one is already attached, these arguments are not
                // applied.
                var result = channelFactory.Endpoint.Behaviors.Find<InspectorBehavior>();
                if (result == null)
                {
                    channelFactory.Endpoint.Behaviors.Add(new InspectorBehavior(catAppKey,catAppSecret));
                }

                var value = channelFactory.CreateChannel();
                // A requested new instance is returned without caching, leaving any cached proxy
                // in place. Otherwise no entry exists for this key at this point, so Add cannot
                // hit a duplicate.
                if (!needNewInstance)
                {
                    _webservices.Add(key, value);
                }

                return value;
            }
        }
        /// <summary>
        /// 得到停车管理接口服务的WebService客户端，采用默认的缓存和配置文件中约定的CAT地址
        /// 调用示例:WSProxyFactory.GetCAToneParkWebService()
        /// </summary>
        /// <returns>webservice对象</returns>
        public static CAToneParkWebService GetCAToneParkWebService()
        {
            // All arguments are left at their defaults, so this returns the single cached proxy
            // built with the configured address, key and secret.
            return GetCAToneWebService<CAToneParkWebService>();
        }

        /// <summary>
        /// The park service contract under its older name; CAToneParkWebService derives from it.
        /// </summary>
        public static EllaZaParkWebService GetEllaZaParkWebService()
        {
            return GetCAToneParkWebService();
        }

        /// <summary>
        /// 得到停车管理接口服务的WebService客户端，每次返回新的服务代理对象
        /// 调用示例:WSProxyFactory.GetCAToneParkWebService(url, key, secret)
        /// </summary>
        /// <param name="catServiceUrl">接口地址</param>
        /// <param name="catAppKey">应用接口Key</param>
        /// <param name="catAppSecret">应用接口密钥</param>
        /// <returns>webservice对象</returns>
        public static CAToneParkWebService GetCAToneParkWebService(string catServiceUrl, string catAppKey, string catAppSecret)
        { 
            // With explicit URL, key and secret, the result always skips the cache.
            return GetCAToneWebService<CAToneParkWebService>(catServiceUrl, catAppKey, catAppSecret, true);
        }

        /// <summary>
        /// 得到指定服务的摇一摇（寻找附近用户）WebService客户端，采用默认的缓存和配置文件中配置的本地地址
        /// </summary>
        /// <returns>摇一摇服务对象</returns>
        public static ShakeWebService.ShakeSoapClient GetShakeWebService()
        {
            // A new client is created on every call without caching. It uses the "ShakeSoap"
            // endpoint configuration, with its address replaced by the system base address plus
            // the Shake path; the caller is left to close it.
            ShakeWebService.ShakeSoapClient shakeService = new ShakeWebService.ShakeSoapClient("ShakeSoap", SystemBaseAddress+"Examine/Shake.asmx");

            return shakeService;
        }

        public static IFileWebServices GetFileWebService()
        {
            // Every overload ends in the two-argument form, which caches through GetWebService.
            return GetFileWebService(true);
        }

        public static IFileWebServices GetFileWebService(string fileServerAddress)
        {
            // An empty address falls back to the configured FileServerAddress. A passed address
            // should end with "/" because "FileServices" is appended directly.
            return GetFileWebService(string.IsNullOrEmpty(fileServerAddress) ? FileServerAddress : fileServerAddress, true);
        }

        public static IFileWebServices GetFileWebService(bool canGetFromCache)
        {
            return GetFileWebService(FileServerAddress, canGetFromCache);
        }

        /// <summary>
        /// 得到文件服务的WebService客户端
        /// </summary>
        /// <param name="fileServerAddress">文件服务地址</param>
        /// <param name="canGetFromCache">是否从缓存中取</param>
        /// <returns>webservice对象</returns>
        public static IFileWebServices GetFileWebService(string fileServerAddress, bool canGetFromCache)
        {
            // For example, a base ending in "files/" gives "files/FileServices". Because
            // GetWebService keys on the URL, each file server address gets its own cached proxy.
            return WSProxyFactory.GetWebService<IFileWebServices>(fileServerAddress + "FileServices", canGetFromCache);
        }

        /// <summary>
        /// 获取I/O数据交换服务
        /// </summary>
        /// <param name="serviceAddress">服务地址，为空时采用配置文件中的地址</param>
        /// <returns></returns>
        public static IoWebServiceSoapClient GetBlcIoWebService(string serviceAddress)
        {
            // Not cached: each call returns a new generated client for the "IoWebServiceSoap"
            // endpoint, using the configured address when none is passed.
            IoWebServiceSoapClient result = null;

            if (string.IsNullOrEmpty(serviceAddress))
            {
                result = new IoWebServiceSoapClient("IoWebServiceSoap");
            }
            else
            {
                result = new IoWebServiceSoapClient("IoWebServiceSoap",serviceAddress);
            }

            return result;
        }

        /// <summary>
        /// 取得Client节点中contract名称与协议名称一致的终节点配置
        /// </summary>
        /// <param name="contractName">协议名称</param>
        /// <returns>终节点配置</returns>
        public static ChannelEndpointElement GetClientEndpointElement(string contractName)
        {
            // Both proxy builders pass the contract's configuration name here, so a contract
            // without one surfaces as this exception.
            if (string.IsNullOrEmpty(contractName))
            {
                throw new Exception("终结点配置的协定名称不能为空");
            }

            // Returns the first client endpoint whose contract equals the name exactly, using an
            // ordinal, case-sensitive comparison. A missing client section and a failed match both
            // fall through to the exception below.
            ClientSection serviceClient = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
            if (serviceClient != null)
            {
                foreach (var item in serviceClient.Endpoints)
                {
                    ChannelEndpointElement endpoint = (ChannelEndpointElement)item;
                    if (endpoint.Contract == contractName)
                    {
                        return endpoint;
                    }
                }
            }

            throw new Exception("终结点配置不存在");
        }
    }
}
