/*
 * Reads service settings from the application configuration. It covers WCF client endpoints and
 * service entries under system.serviceModel, a custom httpServiceModel section describing HTTP
 * services and their methods, and plain keys read through Config. Three static fields hold cached
 * results. The HTTP base address and the ignore-authentication flag load on first read, while the
 * has-HTTP-service flag is computed only by GetServiceItems. GetService and GetServiceMethod read
 * the section again on every call and match only enabled entries.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.ServiceModel.Configuration;

namespace tordenia.Util
{
    public class ServiceUtil
    {
        /// <summary>
        /// Stays false until GetServiceItems runs and finds at least one enabled HTTP service;
        /// HasHttpService just returns it.
        /// </summary>
        static bool _hasHttpService = false;
        /// <summary>
        /// 是否有HTTP服务
        /// </summary>
        public static bool HasHttpService
        {
            get { return _hasHttpService; }
        }

        static string _httpBaseAddress = string.Empty;
        /// <summary>
        /// Http服务基地址
        /// </summary>
        public static string HttpBaseAddress
        {
            get
            {
                // An empty cached value is looked up again on every access, so a missing section
                // or empty base address costs a configuration read each time.
                if (string.IsNullOrEmpty(_httpBaseAddress))
                {
                    HttpServiceModel serviceModel = ConfigurationManager.GetSection("httpServiceModel") as HttpServiceModel;
                    if (serviceModel != null)
                    {
                        _httpBaseAddress = serviceModel.BaseAddress;
                    }
                }
                return _httpBaseAddress;
            }
        }

        static bool? _ignoreAuthentication = null;
        /// <summary>
        /// 忽略身份验证
        /// </summary>
        public static bool IgnoreAuthentication
        {
            get
            {
                // Loaded once. bool.Parse accepts true or false in any letter case; a missing or
                // unparsable value caches false, and later changes are not picked up.
                if (!_ignoreAuthentication.HasValue)
                {
                    string ignoreAuthentication = Config.Get("service.ignoreAuthentication");
                    try
                    {
                        _ignoreAuthentication = bool.Parse(ignoreAuthentication);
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
        /// 获取服务模式
        /// </summary>
        /// <returns></returns>
        public static ServiceMode GetServiceMode()
        {
            try
            {
                // Any integer is cast to ServiceMode, even one without a named member. A missing
                // or non-numeric value falls back to Client.
                ServiceMode serviceMode = (ServiceMode)int.Parse(Config.Get("service.mode"));
                return serviceMode;
            }
            catch (System.Exception)
            {
                return ServiceMode.Client;
            }
        }

        /// <summary>
        /// 获取终结点配置
        /// </summary>
        /// <param name="contractName"></param>
        /// <returns></returns>
        public static ChannelEndpointElement GetClientEndpointElement(string contractName)
        {
            if (string.IsNullOrEmpty(contractName))
            {
                throw new System.Exception("终结点配置的协定名称不能为空");
            }

            ClientSection clientSection = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
            if (clientSection != null)
            {
                // Returns the first endpoint whose Contract equals the name exactly
                // (case-sensitive). A missing section or no match ends in the exception below.
                foreach (ChannelEndpointElement endpointElement in clientSection.Endpoints)
                {
                    if (endpointElement.Contract == contractName)
                    {
                        return endpointElement;
                    }
                }
            }

            throw new System.Exception("终结点配置不存在");
        }

        /// <summary>
        /// 获取服务列表子选项
        /// </summary>
        /// <returns></returns>
        public static List<ServiceListViewItem> GetServiceItems()
        {
            List<ServiceListViewItem> listViewItems = new List<ServiceListViewItem>();

            ServicesSection section = ConfigurationManager.GetSection("system.serviceModel/services") as ServicesSection;
            if (section != null)
            {
                foreach (ServiceElement element in section.Services)
                {
                    // Only the first base address is used; a service without one is listed with
                    // an empty address.
                    listViewItems.Add(
                        new ServiceListViewItem(element.Name, element.Host.BaseAddresses.Count > 0 ? element.Host.BaseAddresses[0].BaseAddress : string.Empty, ServiceType.WebService)
                    );
                }
            }

            // Both caches are reset before reading, so a removed section or disabled services are
            // reflected. The base address is kept even when no service is enabled.
            HttpServiceModel serviceModel = ConfigurationManager.GetSection("httpServiceModel") as HttpServiceModel;
            _hasHttpService = false;
            _httpBaseAddress = string.Empty;
            if (serviceModel != null)
            {
                _httpBaseAddress = serviceModel.BaseAddress;
                foreach (HttpServiceElement element in serviceModel.Services)
                {
                    if (element.Enabled)
                    {
                        // Disabled HTTP services are skipped, and every listed one shares the
                        // section's base address.
                        listViewItems.Add(
                            new ServiceListViewItem(element.Name, _httpBaseAddress, element.Address, element.MappingController, ServiceType.HttpService)
                        );
                        if(!_hasHttpService)
                            _hasHttpService = true;
                    }
                }
            }

            return listViewItems;
        }

        /// <summary>
        /// Returns the first enabled service whose Address matches exactly, or null when there is
        /// no match or no section.
        /// </summary>
        public static HttpServiceElement GetService(string serviceAddress)
        {
            HttpServiceModel serviceModel = ConfigurationManager.GetSection("httpServiceModel") as HttpServiceModel;
            if (serviceModel != null)
            {
                foreach (HttpServiceElement element in serviceModel.Services)
                {
                    if (element.Enabled && element.Address == serviceAddress)
                    {
                        return element;
                    }
                }
            }

            return null;
        }

        public static HttpServiceMethodElement GetServiceMethod(string serviceAddress, string mappingMethodName)
        {
            // A null service from the lookup passes into the overload below, which returns null
            // instead of throwing.
            var service = GetService(serviceAddress);
            return GetServiceMethod(service, mappingMethodName);
        }

        static HttpServiceMethodElement GetServiceMethod(HttpServiceElement service, string mappingMethodName)
        {
            // Guards against both a null service and a null Methods collection; disabled methods
            // never match.
            if (service != null && service.Methods != null)
            {
                foreach (HttpServiceMethodElement method in service.Methods)
                {
                    if (method.Enabled && method.MappingMethod == mappingMethodName)
                    {
                        return method;
                    }
                }
            }

            return null;
        }
    }
}
