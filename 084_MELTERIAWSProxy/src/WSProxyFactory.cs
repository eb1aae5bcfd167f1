/*
 * Hands out WCF client channels for service contract interfaces and caches one channel per
 * interface type in a static hashtable keyed by the type's full name. NewWebService reads the
 * contract's ServiceContract ConfigurationName, finds the matching client endpoint in the
 * configuration file through GetClientEndpointElement, and builds a channel factory from that
 * endpoint, optionally with another address. GetWebService returns the cached channel, reopening
 * it if needed, or creates and caches a new one under a lock. FileServerAddress supplies the
 * address that GetFileWebService passes on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System.Configuration;
using System.ServiceModel.Configuration;

namespace MELTERIA.WSProxy
{
    public class WSProxyFactory
    {
        /// <summary>
        /// 已打开的服务列表
        /// </summary>
        private static Hashtable _webservices = new Hashtable();

        /// <summary>
        /// 文件服务器地址
        /// </summary>
        private static string _fileserveraddress;
        public static string FileServerAddress
        {
            get { return WSProxyFactory._fileserveraddress; }
            set { WSProxyFactory._fileserveraddress = value; }
        }

        /// <summary>
        /// 是否强制从文件服务器中获取图像
        /// </summary>
        private static bool _getPicByFileServer;
        public static bool GetPicByFileServer
        {
            get { return WSProxyFactory._getPicByFileServer; }
            set { WSProxyFactory._getPicByFileServer = value; }
        }

        /// <summary>
        /// 创建新的WebService
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="serviceUrl"></param>
        /// <returns></returns>
        public static T NewWebService<T>(string serviceUrl)
        {
            string contractName = null;
            // If several ServiceContract attributes are found, the last one's ConfigurationName
            // wins; if there are none, contractName stays null and GetClientEndpointElement
            // throws.
            foreach (ServiceContractAttribute me in typeof(T).GetCustomAttributes(typeof(ServiceContractAttribute), true))
            {
                contractName = me.ConfigurationName;
            }
            ChannelEndpointElement endpoint = GetClientEndpointElement(contractName);
            ChannelFactory<T> channelFactory = new ChannelFactory<T>(endpoint.Name);
            // A non-empty URL keeps the configured binding from the named endpoint but replaces
            // its address; a null or empty URL uses the address from configuration.
            if (!string.IsNullOrEmpty(serviceUrl))
            {
                EndpointAddress endPoint = new EndpointAddress(serviceUrl);
                channelFactory = new ChannelFactory<T>(endpoint.Name, endPoint);
            }
            else
                channelFactory = new ChannelFactory<T>(endpoint.Name);
            // GetWebService later casts this channel to ICommunicationObject to check and open it.
            return channelFactory.CreateChannel();
        }

        /// <summary>
        /// 更新WS客户端对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="service"></param>
        /// <returns></returns>
        public static void UpdateWebService<T>(T service)
        {
            string servicename = typeof(T).FullName;
            // Only replaces an existing entry; if no channel of T is cached yet, the given service
            // is not stored.
            if (_webservices[servicename] != null)
            {
                _webservices[servicename] = service;
            }
        }

        /// <summary>
        /// 获取WebService配置文件中的接口类型实例
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="serviceUrl"></param>
        /// <returns></returns>
        public static T GetWebService<T>(string serviceUrl = "",bool needNewInstance=false)
        {
            // The lock stops two threads from both missing the cache and calling Add with the same
            // key, which Hashtable rejects.
            lock (_webservices)
            {
                string servicename = typeof(T).FullName;
                object service = _webservices[servicename];
                // With needNewInstance true the cache is neither read nor written, so the caller
                // gets its own channel. For a cached channel, serviceUrl is ignored.
                if (service != null&&!needNewInstance)
                {
                    try
                    {
                        ICommunicationObject comobj = (ICommunicationObject)service;
                        //如果服务是关闭的，则打开它
                        if (comobj.State != CommunicationState.Opened)
                        {
                            // Open throws for a channel that is closed or faulted, which lands in
                            // the catch below.
                            comobj.Open();
                        }
                        return (T)service;
                    }
                    catch (Exception ex)
                    {
                        // Removing the entry makes the next call build a fresh channel; this call
                        // still fails with the wrapped exception.
                        _webservices.Remove(servicename);

                        throw new Exception("从已打开服务列表中获取服务代理失败。", ex);
                    }
                }

                var client = NewWebService<T>(serviceUrl);
                if (!needNewInstance)
                {
                    _webservices.Add(servicename, client);
                }
                return client;
            }
        }

        public static IFileWebServices GetFileWebService()
        {
            // Because the channel is cached, changing FileServerAddress later has no effect until
            // the cached entry is removed.
            return GetWebService<IFileWebServices>(FileServerAddress);
        }

        /// <summary>
        /// 获取配置文件配置信息
        /// </summary>
        /// <param name="contractName"></param>
        /// <returns></returns>
        private static ChannelEndpointElement GetClientEndpointElement(string contractName)
        {
            if (string.IsNullOrEmpty(contractName))
            {
                throw new Exception("终结点配置的协定名称不能为空");
            }

            // If the client section is missing, the loop is skipped and the method throws that the
            // endpoint does not exist.
            var client = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
            if (client != null)
                foreach (ChannelEndpointElement endpoint in client.Endpoints)
                {
                    // The first endpoint whose contract matches is returned; its Name is what the
                    // channel factory is built from.
                    if (endpoint.Contract == contractName)
                    {
                        return endpoint;
                    }
                }

            throw new Exception("终结点配置不存在");
        }
    }
}
