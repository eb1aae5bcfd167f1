/*
 * Reads service settings from the application configuration: the WCF services and client endpoint
 * sections, a custom httpServiceModel section, and plain keys read through Config. GetServiceItems
 * lists WCF services and enabled HTTP services, and as a side effect records whether any HTTP
 * service is enabled. The HTTP base address is cached in a static field. HttpBaseAddress,
 * GetServiceItems and GetService each fill it from the section while it is empty, and once set it
 * is never read again. GetServiceMethod resolves an HTTP route first to its service element, then
 * to an enabled method.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel.Configuration;
using TordeNia.CardSystem.Server.Network;

namespace tordenia.os.Util
{
    /// <summary>
    /// 服务相关ServiceUtil
    /// </summary>
    public class ServiceUtil
    {
        /// <summary>
        /// 是否含有http服务
        /// </summary>
        private static bool _hasHttpService = false;
        /// <summary>
        /// Reads false until GetServiceItems has run. After that it reflects only that method's
        /// last call.
        /// </summary>
        public static bool HasHttpService
        {
            get
            {
                return _hasHttpService;
            }
        }
        /// <summary>
        /// Http服务，地址
        /// </summary>
        public static string HttpBaseAddress
        {
            get             
            {
                // While the cache is empty, every access reads the section again; a missing
                // section or an empty configured address keeps it empty.
                if (string.IsNullOrEmpty(_httpBaseAddress))
                {
                    var httpServiceModel = ConfigurationManager.GetSection("httpServiceModel") as HttpServiceModel;
                    if (httpServiceModel != null)
                    {
                        _httpBaseAddress = httpServiceModel.BaseAddress;
                    }
                }
                return _httpBaseAddress;
            }
        }

        private static string _httpBaseAddress = string.Empty;
        /// <summary>
        /// Null until IgnoreAuthentication is first read. After that it holds the parsed or
        /// fallback value for the life of the process.
        /// </summary>
        private static bool? _ignoreAuthentication;
        public static bool IgnoreAuthentication
        {
            get
            {
                if (!_ignoreAuthentication.HasValue)
                {
                    string value = Config.Get("service.ignoreAuthentication");
                    try
                    {
                        // bool.Parse accepts true or false in any letter case, with surrounding
                        // spaces allowed. Any other text, or null, throws, and the flag is cached
                        // as false.
                        _ignoreAuthentication = bool.Parse(value);
                    }
                    catch
                    {
                        _ignoreAuthentication = false;
                    }
                }
                
                return _ignoreAuthentication.Value;
            }
        }

        /// <summary>
        /// 获取当前使用的服务模式
        /// </summary>
        /// <returns></returns>
        public static ServiceMode GetServiceMode()
        {
            try
            {
                // The configured integer is cast straight to ServiceMode, so a number with no
                // matching member is returned as it is. A missing or non-numeric value falls back
                // to Client.
                return (ServiceMode)int.Parse(Config.Get("service.mode"));
            }
            catch (Exception)
            {
                return ServiceMode.Client;
            }
        }

        /// <summary>
        /// 获取服务配置的Endpoint的配置信息
        /// </summary>
        /// <param name="contractName">协定名称</param>
        /// <returns></returns>
        public static ChannelEndpointElement GetClientEndpointElement(string contractName)
        {
            // Throws when the name is empty or no endpoint has that exact contract or endpoint name
            // (GetCatWebService hands on an endpoint's name). The first matching endpoint wins.
            if (string.IsNullOrEmpty(contractName))
            {
                throw new Exception("终结点配置的协定名称不能为空");
            }

            List<ServiceListViewItem> result = new List<ServiceListViewItem>();

            // If the client section is absent, no endpoint is examined and the not-found exception
            // below is thrown.
            ClientSection section = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
            
            if (section != null)
            {
                foreach (ChannelEndpointElement element in section.Endpoints)
                {
                    if (element.Contract == contractName || element.Name == contractName)
                    {
                        return element;
                    }
                }
            }

            throw new Exception("终结点配置不存在");
        }

        /// <summary>
        /// 获取可以用来查询的服务列表
        /// </summary>
        /// <returns></returns>
        public static List<ServiceListViewItem> GetServiceItems()
        {
            List<ServiceListViewItem> result = new List<ServiceListViewItem>();
            
            // WCF services are listed first, in configuration order, followed by the enabled HTTP
            // services.
            System.ServiceModel.Configuration.ServicesSection section = ConfigurationManager.GetSection("system.serviceModel/services") as System.ServiceModel.Configuration.ServicesSection;
            
            if (section != null)
            {
                foreach (ServiceElement element in section.Services)
                {
                    // Only the first base address of each service is used. A service without one
                    // is listed with an empty address.
                    result.Add(new ServiceListViewItem(element.Name, element.Host.BaseAddresses.Count > 0 ? element.Host.BaseAddresses[0].BaseAddress : string.Empty, ServiceType.WebService));
                }
            }

            HttpServiceModel httpServiceModel = ConfigurationManager.GetSection("httpServiceModel") as HttpServiceModel;
            // The flag is reset on every call and set only if an enabled HTTP service is found in
            // this listing.
            _hasHttpService = false;
            if (httpServiceModel != null)
            {
                if (string.IsNullOrEmpty(_httpBaseAddress))
                {
                    _httpBaseAddress = httpServiceModel.BaseAddress; 
                }
                
                foreach (HttpServiceElement element in httpServiceModel.Services)
                {
                    if (element.Enabled)
                    {
                        // Each HTTP item carries the shared base address together with its own
                        // relative address and mapped controller. Disabled services are left out.
                        result.Add(new ServiceListViewItem(element.Name, _httpBaseAddress, element.Address, element.MappingController, ServiceType.HttpService));
                        if (!_hasHttpService) _hasHttpService = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 获取HttpService的配置
        /// </summary>
        /// <param name="serviceItem"></param>
        /// <returns></returns>
        public static HttpServiceElement GetService(string serviceAddress)
        {
            // Returns the first enabled service whose address equals serviceAddress exactly.
            // Returns null when there is none or the section is missing.
            HttpServiceModel httpServiceModel = ConfigurationManager.GetSection("httpServiceModel") as HttpServiceModel;
            if (httpServiceModel != null)
            {
                if (string.IsNullOrEmpty(_httpBaseAddress))
                {
                    _httpBaseAddress = httpServiceModel.BaseAddress;
                }

                foreach (HttpServiceElement element in httpServiceModel.Services)
                {
                    if (element.Enabled && element.Address == serviceAddress)
                    {
                        return element;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获取http路由所对应的方法
        /// </summary>
        /// <param name="serviceAddress">http服务路由</param>
        /// <param name="mappingMethodName">对应方法名</param>
        /// <returns></returns>
        public static HttpServiceMethodElement GetServiceMethod(string serviceAddress, string mappingMethodName)
        {
            // A null from GetService is passed on and gives a null result rather than an
            // exception.
            HttpServiceElement element = GetService(serviceAddress);
            
            return GetServiceMethod(element, mappingMethodName);
        }

        /// <summary>
        /// 获取http路由中对应的方法
        /// </summary>
        /// <param name="element"></param>
        /// <param name="mappingMethodName"></param>
        /// <returns></returns>
        private static HttpServiceMethodElement GetServiceMethod(HttpServiceElement element, string mappingMethodName)
        {
            // Returns the first enabled method whose mapping name matches exactly. Returns null
            // for a null element, a service without methods, or no match.
            if (element != null)
            {
                if (element.Methods != null)
                {
                    foreach (HttpServiceMethodElement em in element.Methods)
                    {
                        if (em.Enabled && em.MappingMethod == mappingMethodName)
                        {
                            return em;
                        }
                    }
                }
            }

            return null;
        }
    }
}
