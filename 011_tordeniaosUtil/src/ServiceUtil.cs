/*
 * Reads the WCF configuration and a custom "httpServiceModel" section to look up client endpoints,
 * enabled HTTP services and their mapped methods, and to build one list of all configured
 * services. Static fields cache the HTTP base address, whether an enabled HTTP service was seen,
 * and the parsed ignore-authentication flag, and every caller shares them. The first of
 * GetService, GetServiceItems or HttpBaseAddress to read the section fills the base address, and
 * it is kept once it is non-empty. Only GetServiceItems sets HasHttpService, so that property
 * reads false until GetServiceItems has run.
 */
namespace tordenia.os.Util
{
    using tordenia.os.Util.Base;
    using tordenia.os.Util.Utils;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.ServiceModel.Configuration;

    public class ServiceUtil
    {
        private static bool _hasHttpService = false;
        private static string _httpBaseAddress = string.Empty;
        /// <summary>
        /// Null means the setting has not been read yet; after the first read this holds the parsed
        /// value for the rest of the process.
        /// </summary>
        private static bool? _ignoreAuthentication = null;

        /// <summary>
        /// Returns the first enabled method whose MappingMethod equals the name under
        /// case-sensitive string equality. It returns null when the service or its method list is
        /// null or nothing matches.
        /// </summary>
        private static HttpServiceMethodElement GetServiceMethod(HttpServiceElement service, string mappingMethodName)
        {
            if ((service != null) && (service.Methods != null))
            {
                foreach (HttpServiceMethodElement element in service.Methods)
                {
                    if (element.Enabled && (element.MappingMethod == mappingMethodName))
                    {
                        return element;
                    }
                }
            }
            return null;
        }

        public static ChannelEndpointElement GetClientEndpointElement(string contractName)
        {
            if (string.IsNullOrEmpty(contractName))
            {
                throw new Exception("终结点配置的协定名称不能为空");
            }
            ClientSection section = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
            if (section != null)
            {
                foreach (ChannelEndpointElement current in section.Endpoints)
                {
                    if (current.Contract == contractName)
                    {
                        return current;
                    }
                }
            }
            // Reached both when the client section is missing and when no endpoint's Contract
            // matches; if contracts repeat, the first match is returned.
            throw new Exception("终结点配置不存在");
        }

        public static HttpServiceElement GetService(string serviceAddress)
        {
            HttpServiceModel section = ConfigurationManager.GetSection("httpServiceModel") as HttpServiceModel;
            if (section != null)
            {
                // Caching the base address here as a side effect saves HttpBaseAddress from
                // reading the configuration again.
                if (string.IsNullOrEmpty(_httpBaseAddress))
                {
                    _httpBaseAddress = section.BaseAddress;
                }
                foreach (HttpServiceElement element in section.Services)
                {
                    // A disabled service is skipped even when its address matches, so the caller
                    // gets null, the same as for an address that is not configured.
                    if (element.Enabled && (element.Address == serviceAddress))
                    {
                        return element;
                    }
                }
            }
            return null;
        }

        public static List<ServiceListViewItem> GetServiceItems()
        {
            List<ServiceListViewItem> list = new List<ServiceListViewItem>();
            ServicesSection section = ConfigurationManager.GetSection("system.serviceModel/services") as ServicesSection;
            if (section != null)
            {
                foreach (ServiceElement element in section.Services)
                {
                    // Only the first host base address is used, and a service with none gets an
                    // empty address.
                    string baseAddress = (element.Host.BaseAddresses.Count > 0) ? element.Host.BaseAddresses[0].BaseAddress : string.Empty;
                    list.Add(new ServiceListViewItem(element.Name, baseAddress, ServiceType.WebService));
                }
            }
            HttpServiceModel model2 = ConfigurationManager.GetSection("httpServiceModel") as HttpServiceModel;
            // Cleared before the scan so that a configuration with no enabled HTTP service leaves
            // it false.
            _hasHttpService = false;
            if (model2 != null)
            {
                if (string.IsNullOrEmpty(_httpBaseAddress))
                {
                    _httpBaseAddress = model2.BaseAddress;
                }
                foreach (HttpServiceElement element2 in model2.Services)
                {
                    if (element2.Enabled)
                    {
                        // Each HTTP item gets the shared cached base address, so WCF services come
                        // first in the list, followed by enabled HTTP services in configuration
                        // order.
                        list.Add(new ServiceListViewItem(element2.Name, _httpBaseAddress, element2.Address, element2.MappingController, ServiceType.HttpService));
                        if (!_hasHttpService)
                        {
                            _hasHttpService = true;
                        }
                    }
                }
            }
            return list;
        }

        public static ServiceMode GetServiceMode()
        {
            try
            {
                // A value that int.Parse rejects falls back to Client, but a number outside
                // ServiceMode is still cast, so "7" becomes (ServiceMode)7.
                return (ServiceMode) int.Parse(Config.Get("service.mode"));
            }
            catch (Exception)
            {
                return ServiceMode.Client;
            }
        }

        public static HttpServiceMethodElement GetServiceMethod(string serviceAddress, string mappingMethodName)
        {
            // An unknown or disabled address makes GetService return null, which the private
            // overload turns into a null result rather than an exception.
            HttpServiceElement service = GetService(serviceAddress);
            return GetServiceMethod(service, mappingMethodName);
        }

        public static bool HasHttpService
        {
            get
            {
                return _hasHttpService;
            }
        }

        public static string HttpBaseAddress
        {
            get
            {
                // If the section is absent the field stays empty, and every call reads the
                // configuration again.
                if (string.IsNullOrEmpty(_httpBaseAddress))
                {
                    HttpServiceModel section = ConfigurationManager.GetSection("httpServiceModel") as HttpServiceModel;
                    if (section != null)
                    {
                        _httpBaseAddress = section.BaseAddress;
                    }
                }
                return _httpBaseAddress;
            }
        }

        public static bool IgnoreAuthentication
        {
            get
            {
                if (!_ignoreAuthentication.HasValue)
                {
                    string s = Config.Get("service.ignoreAuthentication");
                    try
                    {
                        // bool.Parse accepts "true" or "false" in any case; anything else,
                        // including null, throws and is stored as false.
                        _ignoreAuthentication = new bool?(bool.Parse(s));
                    }
                    catch
                    {
                        _ignoreAuthentication = new bool?(false);
                    }
                }
                return _ignoreAuthentication.Value;
            }
        }
    }
}
