/*
 * Holds one service's name, addresses and type, and controls its hosting through Start and Stop.
 * For any type other than HTTP, Start loads up to six service assemblies, finds the class called
 * Name in the first one that defines it, hosts it in a WCF ServiceHost with an inspector behavior
 * and known-type serialization, optionally configures an HTTPS certificate, and opens the host.
 * Status records the outcome as Start, Failed or Stop. The host lives in _serviceHost between
 * Start and Stop, and a later Start replaces it with a new host.
 */
using System.ServiceModel;
using System.Windows.Forms;
using System;
using System.Reflection;
using System.ServiceModel.Description;
using System.ServiceModel.Security;

namespace tordenia.os.Util
{
    /// <summary>
    /// Web Service列表项
    /// </summary>
    public class ServiceListViewItem
    {
        /// <summary>
        /// 服务主机
        /// </summary>
        private ServiceHost _serviceHost;

        /// <summary>
        /// 服务名
        /// </summary>
        private String _name;

        /// <summary>
        /// 服务状态
        /// </summary>
        private ServiceStatus _status;

        /// <summary>
        /// 服务地址
        /// </summary>
        private String _baseAddress;

        /// <summary>
        /// 服务地址
        /// </summary>
        private String _address;

        /// <summary>
        /// 映射控制器路径
        /// </summary>
        private String _mappingController;

        /// <summary>
        /// 服务类型
        /// </summary>
        private ServiceType _type;
        
        /// <summary>
        /// 服务名
        /// </summary>
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 服务状态
        /// </summary>
        public ServiceStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }
        
        /// <summary>
        /// 服务地址
        /// </summary>
        public String BaseAddress
        {
            get { return _baseAddress; }
            set { _baseAddress = value; }
        }

        /// <summary>
        /// 服务地址
        /// </summary>
        public String Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// 映射控制器路径
        /// </summary>
        public string MappingController
        {
            get { return _mappingController; }
            set { _mappingController = value; }
        }

        /// <summary>
        /// 服务类型
        /// </summary>
        public ServiceType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ServiceListViewItem()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name">服务名</param>
        /// <param name="address">服务地址</param>
        /// <param name="type">服务类型</param>
        public ServiceListViewItem(string name, string address, ServiceType type)
        {
            this.Name = name;
            this.Address = address;
            this.Type = type;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="baseAddress"></param>
        /// <param name="address"></param>
        /// <param name="mappingController"></param>
        /// <param name="type"></param>
        public ServiceListViewItem(string name, string baseAddress, string address, string mappingController, ServiceType type)
        {
            this.Name = name;
            this.BaseAddress = baseAddress;
            this.Address = address;
            this.MappingController = mappingController;
            this.Type = type;
        }
        
        /// <summary>
        /// 启动
        /// </summary>
        public void Start()
        {
            //http接口
            if(this.Type == ServiceType.HttpService)
            {
                // HTTP-type entries get no ServiceHost here; they are only marked started, so Stop
                // later only changes their status.
                Status = ServiceStatus.Start;

                return;
            }

            // Each assembly stays null if its loader throws, because every load has its own empty
            // catch, so one missing assembly does not stop the others from loading.
            Assembly _acss = null;
            Assembly _gate = null;
            Assembly _park = null;
            Assembly _pub= null;
            Assembly _custom = null;
            Assembly _caTone = null;
            #region 加载dll

            try
            {
                _pub = AssemblyUtil.LoadPubWebService();
            }
            catch { }

            try
            {
                _acss = AssemblyUtil.LoadAcssWebService();
            }
            catch { }

            try
            {
                _gate = AssemblyUtil.LoadGateWebService();
            }
            catch { }

            try
            {
                _park = AssemblyUtil.LoadParkWebService();
            }
            catch { }

            try
            {
                _custom = AssemblyUtil.LoadCustomWebService();
            }
            catch { }

            try
            {
                _caTone = AssemblyUtil.LoadCAToneWebService();
            }
            catch { }

            #endregion

            // The search order is acss, gate, park, pub, custom, then CATone, and the first
            // non-null result wins; for example, if both gate and pub define Name, the gate type
            // is hosted. If no assembly defines it, type stays null and the ServiceHost
            // constructor throws, which the catch below turns into Failed.
            Type type = null;

            if (_acss != null)
            {
                type = _acss.GetType(Name);
            }

            if (type == null && _gate != null)
            {
                type = _gate.GetType(Name);
            }

            if (type == null && _park != null)
            {
                type = _park.GetType(Name);
            }

            if (type == null && _pub != null)
            {
                type = _pub.GetType(Name);
            }

            if (type == null && _custom != null)
            {
                type = _custom.GetType(Name);
            }

            if (type == null && _caTone != null)
            {
                type = _caTone.GetType(Name);
            }

            try
            {
                _serviceHost = new ServiceHost(type);

                //添加服务行为
                InspectorBehavior inspectorBehavior = _serviceHost.Description.Behaviors.Find<InspectorBehavior>();

                // Behaviors is keyed by type and rejects a second behavior of the same type, so
                // the inspector is added only when the description does not already contain one.
                if (inspectorBehavior == null)
                {
                    _serviceHost.Description.Behaviors.Add(new InspectorBehavior());
                }

                // Changes to the host description take effect only if made before Open, which is
                // why all behaviors are applied first.
                KnownTypesSerializerBehavior.Apply(_serviceHost);
                
                //是否启用https
                if ("1".Equals(Config.Get("service.protocol")))
                {
                    #region 设置证书

                    //设置证书
                    _serviceHost.Credentials.ServiceCertificate.SetCertificate(
                        string.Format("CN={0}",Config.Get("service.https.certificate")));

                    // This block runs only when service.protocol is exactly "1"; a missing setting
                    // leaves HTTPS off. The server certificate is found by the subject name "CN="
                    // plus the configured value, and client certificates are validated by chain
                    // trust.
                    _serviceHost.Credentials.ClientCertificate.Authentication.
                        CertificateValidationMode=X509CertificateValidationMode.ChainTrust;

					#endregion
				}

                // A failure in construction, certificate setup or Open reaches the catch below;
                // Start never rethrows.
                _serviceHost.Open();

                this.Status = ServiceStatus.Start;
            }
            catch (Exception ex)
            {
                // _serviceHost may still refer to a host that never opened; Stop closes it only
                // when its state is Opened.
                this.Status = ServiceStatus.Failed;

                Logger.GetRoot().Error(string.Format("服务{0}加载失败。", this.Name), ex);
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            // Status becomes Stop whether or not a host exists, so calling Stop on an HTTP item, a
            // failed item or one never started only changes the status.
            this.Status = ServiceStatus.Stop;
            if (_serviceHost != null && _serviceHost.State == CommunicationState.Opened)
            {
                _serviceHost.Close();
            }
        }
    }
}
