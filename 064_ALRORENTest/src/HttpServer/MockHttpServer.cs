/*
 * Hosts an ASP.NET Web API self-host server as a lazily created, process-wide singleton. Callers
 * set ServerUri, then call Start, which builds the configuration and route table from that
 * address, opens the server and returns a ServerStatus value as an int (0 success, 1 fail).
 * Timeouts and exceptions are not thrown to the caller but reported through OnMonitor via
 * FireOnMonitor. Stop closes the server created by the most recent Start.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.SelfHost;

namespace ALROREN.Test.HttpServer
{
    /// <summary>
    /// HTTPServer
    /// </summary>
    public class MockHttpServer
    {

        /// <summary>
        /// _HttpSelfHostConfiguration
        /// </summary>
        HttpSelfHostConfiguration _selfHostConfiguration;

        /// <summary>
        /// _HttpSelfHostServer
        /// </summary>
        HttpSelfHostServer _httpSelfHostServer;

       

        /// <summary>
        /// OnMonitor
        /// </summary>
        public event EventHandler<ServerEventArgs> OnMonitor;


        /// <summary>
        /// ServerUri
        /// </summary>
        public string ServerUri { get; set; }

        /// <summary>
        /// 静态实例
        /// </summary>
        private static MockHttpServer _mockHttpServer = null;

        /// <summary>
        /// 单例锁
        /// </summary>
        private static object _mockHttpServerLock = new object();

        /// <summary>
        /// 获得单例
        /// </summary>
        public static MockHttpServer Instance
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the instance exists,
                // and the inner check stops two threads that both saw null from each creating an
                // instance.
                if (_mockHttpServer == null)
                {
                    lock (_mockHttpServerLock)
                    {
                        if (_mockHttpServer == null)
                            _mockHttpServer = new MockHttpServer();
                    }
                }
                return _mockHttpServer;
            }
        }

        /// <summary>
        /// 私有构造函数
        /// </summary>
        private MockHttpServer() { }

        public int Start()
        {
            // Starts as Fail, so every path that does not reach a successful open returns 1.
            int status = (int)ServerStatus.Fail;
            try
            {
                // ServerUri must be set before Start; a null or malformed value throws here and is
                // handled by the catch below.
                Uri baseAddress = new Uri(ServerUri);
                _selfHostConfiguration = new HttpSelfHostConfiguration(baseAddress);
                _selfHostConfiguration.MaxConcurrentRequests = 500;
                // A path such as /Orders/Get/5 maps to controller Orders, action Get and id 5, and
                // id may be left out.
                _selfHostConfiguration.Routes.Add("default", new System.Web.Http.Routing.HttpRoute(
                 "{controller}/{action}/{id}", new System.Web.Http.Routing.HttpRouteValueDictionary(new { id = RouteParameter.Optional })));
                _selfHostConfiguration.MaxReceivedMessageSize = int.MaxValue;

                //建立服务
                _httpSelfHostServer = new HttpSelfHostServer(_selfHostConfiguration);

                // Blocks for up to 30 seconds; a faulted open makes Wait throw an
                // AggregateException, which the catch below reports.
                if (_httpSelfHostServer.OpenAsync().Wait(30 * 1000))
                {
                    //端口打开
                    status = (int)ServerStatus.Success;
                }
                else
                {
                    FireOnMonitor(this, new ServerEventArgs((int)ServerStatus.Fail, "启动http服务超时."));
                    status = (int)ServerStatus.Fail;
                }
            }
            catch (Exception ex)
            {
                // The exception message is appended to the text, since the caller only gets the
                // int status.
                FireOnMonitor(this, new ServerEventArgs((int)ServerStatus.Fail, "启动http服务异常."+ex.Message));
                status = (int)ServerStatus.Fail;
            }
            return status;
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        public void Stop()
        {
            // CloseAsync is not awaited, so Stop can return before the listener has closed; before
            // any Start it does nothing.
            if (_httpSelfHostServer != null)
                _httpSelfHostServer.CloseAsync();
        }

        /// <summary>
        /// 事件激活
        /// </summary>
        public void FireOnMonitor(object sender, ServerEventArgs e)
        {
            // Handlers receive this instance as sender, whatever sender was passed in.
            if (OnMonitor != null)
                OnMonitor(this, e);
        }
    }
}
