/*
 * Self-hosts Web API routes declared in the httpServiceModel configuration section. StartServices
 * collects the enabled entries through GetServiceItems, maps each one as a route whose default
 * controller is the configured one, then opens a single HttpSelfHostServer at the base address and
 * blocks until it is open. All state is static: the base address is cached once it is non-empty.
 * HasHttpService reflects only the last GetServiceItems scan.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Web.Http.SelfHost;
using System.Web.Http;

namespace TordeNia.CardSystem.Server.Network
{    
    public class ServiceUtil
    {
        static HttpSelfHostServer _apiService = null;
        /// <summary>
        /// False until GetServiceItems finds an enabled entry, so it is only meaningful after
        /// StartServices has run.
        /// </summary>
        static bool _hasHttpService = false;
        static string _httpBaseAddress = string.Empty;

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
                // Cached once non-empty; an empty BaseAddress makes every access read the section
                // again.
                if (string.IsNullOrEmpty(_httpBaseAddress))
                {
                    var section = ConfigurationManager.GetSection("httpServiceModel") as HttpServiceModel;
                    if (section != null)
                    {
                        _httpBaseAddress = section.BaseAddress;                        
                    }
                }
                return _httpBaseAddress;
            }
        }
         
        private static List<ServiceItem> GetServiceItems()
        {
            var rslt = new List<ServiceItem>();

            var section = ConfigurationManager.GetSection("httpServiceModel") as HttpServiceModel;
            // Cleared before each scan, so it matches the configuration read this time.
            _hasHttpService = false;
            if (section != null)
            {
                if (string.IsNullOrEmpty(_httpBaseAddress))
                {
                    _httpBaseAddress = section.BaseAddress;
                }
                
                foreach (HttpServiceElement el in section.Services)
                {
                    if (el.Enabled)
                    {
                        rslt.Add(new ServiceItem(el.Name, _httpBaseAddress, el.Address, el.MappingController, ServiceType.HttpService));
                        if (!_hasHttpService) _hasHttpService = true;
                    }
                }
            }

            return rslt;
        }

        public static void StartServices()
        {
            List<ServiceItem> itemList = GetServiceItems();
            // With no enabled entries, no server is created and CloseServices has nothing to
            // close.
            if (itemList == null || itemList.Count == 0)
            {
                return;
            }            

            var config = new HttpSelfHostConfiguration(HttpBaseAddress);
            // int.MaxValue removes the practical limit on request size.
            config.MaxReceivedMessageSize = int.MaxValue;
            foreach (var serviceItem in itemList)
            {
                // Entry names become route names, so two enabled entries with the same name make
                // MapHttpRoute throw.
                config.Routes.MapHttpRoute(serviceItem.Name, serviceItem.Address, new { controller = serviceItem.MappingController });
            }
            _apiService = new HttpSelfHostServer(config);                        
            // Wait blocks the caller until the server is listening; an open failure surfaces as an
            // AggregateException.
            _apiService.OpenAsync().Wait();            
        }

        public static void CloseServices()
        {
            if (_apiService != null) _apiService.CloseAsync().Wait();
            
        }
    }
}
