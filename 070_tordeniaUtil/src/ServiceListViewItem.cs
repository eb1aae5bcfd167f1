/*
 * Describes one service shown in ServiceListView and controls its hosting. Start treats an
 * HttpService as running without hosting anything. Any other type is looked up by its type name in
 * several service assemblies loaded through AssemblyUtil and hosted in a WCF ServiceHost. The
 * outcome is recorded in Status as Start or Failed, and failures are logged. Stop sets Status to
 * Stop and closes the host only if it is open.
 */
using System;
using System.ServiceModel;
using System.Reflection;

namespace tordenia.Util
{
    public class ServiceListViewItem
    {
        /// <summary>
        /// Created by Start, and only for services that are not HttpService.
        /// </summary>
        private ServiceHost _serviceHost;

        /// <summary>
        /// 服务名
        /// </summary>
        public string Name { get; set; }

        public ServiceStatus Status { get; set; }

        /// <summary>
        /// WebHttp服务的URL前缀
        /// </summary>
        public string BaseAddress { get; set; }

        public string Address { get; set; }

        /// <summary>
        /// ServiceModel映射Controller地址
        /// </summary>
        public string MappingController { get; set; }

        public ServiceType Type { get; set; }

        public ServiceListViewItem() { }

        public ServiceListViewItem(string name, string address, ServiceType type)
        {
            this.Name = name;
            this.Address = address;
            this.Type = type;
        }

        public ServiceListViewItem(string name, string baseAddress, string address, string mappingController, ServiceType type)
        {
            this.Name = name;
            this.BaseAddress = baseAddress;
            this.Address = address;
            this.MappingController = mappingController;
            this.Type = type;
        }

        /// <summary>
        /// 开启服务
        /// </summary>
        public void Start()
        {
            // No host is created for HttpService, so Stop has nothing to close and Status simply
            // becomes Start.
            if (Type == ServiceType.HttpService)
            {
                this.Status = ServiceStatus.Start;
            }
            else
            {
                Assembly dvrAssembly = null;
                Assembly accessAssembly = null;

                Assembly pubAssembly = null; //公共WebServie服务
                Assembly thAssembly = null;
                Assembly caToneAssembly = null;

                // Each loader has its own try, so an assembly that fails to load stays null and
                // the search below continues with the others.
                try
                {
                    pubAssembly = AssemblyUtil.LoadPubWebService();
                }
                catch
                {
                }
                try
                {
                    dvrAssembly = AssemblyUtil.LoadAcssWebService();
                }
                catch
                {
                }
                try
                {
                    accessAssembly = AssemblyUtil.LoadParkWebService();
                }
                catch
                {
                }
                try
                {
                    thAssembly = AssemblyUtil.LoadCyveLiaWebService();
                }
                catch
                {
                }
                try
                {
                    caToneAssembly = AssemblyUtil.LoadCAToneWebService();
                }
                catch
                {
                }
                // Assemblies are searched in the order LoadAcssWebService, LoadParkWebService,
                // LoadPubWebService, LoadCyveLiaWebService, LoadCAToneWebService, and the first
                // one whose GetType(Name) finds the type wins. Name must be the
                // namespace-qualified type name, because Assembly.GetType returns null otherwise.
                Type type = null;
                if (dvrAssembly != null)
                {
                    type = dvrAssembly.GetType(Name);
                }
                if (type == null && accessAssembly != null)
                {
                    type = accessAssembly.GetType(Name);
                }
                if (type == null && pubAssembly != null)
                {
                    type = pubAssembly.GetType(Name);
                }
                if (type == null && thAssembly != null)
                {
                    type = thAssembly.GetType(Name);
                }
                if (type == null && caToneAssembly != null)
                {
                    type = caToneAssembly.GetType(Name);
                }

                try
                {
                    // If no assembly holds the type, type is still null and the ServiceHost
                    // constructor throws; that lands in the catch and sets Failed.
                    _serviceHost = new ServiceHost(type);
                    _serviceHost.Open();
                    // Status becomes Start only after Open returns. If Open throws, _serviceHost
                    // still holds the unopened host, and Stop skips it because its State is not
                    // Opened.
                    this.Status = ServiceStatus.Start;
                }
                catch (Exception ex)
                {
                    this.Status = ServiceStatus.Failed;
                    Logger.GetRoot().Error(String.Format("服务{0}加载失败。", Name), ex);
                }
            }
        }

        public void Stop()
        {
            // Status is set to Stop even when Start failed or no host exists. Calling Start again
            // creates a new host and replaces this reference.
            this.Status = ServiceStatus.Stop;
            if (_serviceHost != null && _serviceHost.State == CommunicationState.Opened)
            {
                _serviceHost.Close();
            }
        }
    }
}
