/*
 * Queries a device's holiday list over a short-lived local Couns connection and collects each X4E
 * reply in ResPackages. Run connects, sends one X4E request and starts a watchdog thread; the
 * receive handler saves every X4E package and resets the idle counter. No end marker is handled
 * here: the query ends when about a second passes with no new holiday, or on Dispose. EndSearch
 * then closes the connection and sets Status to 1.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using TordeNia.CardSystem.Server.Communicate;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.Couns;
using TordeNia.Common.Log;

namespace TordeNia.CardSystem.Server.Communicate.Couns
{
    public class X4EPackageProcessor : IDisposable
    {
        private string _serverIP;
        private ushort _serverPort;
        private string _password;
        private string _deviceIP;


        private int _totalNum = 0;
        private ICommunicate _communicator = null;

        private int _overTime = 0;
        private int OverTime
        {
            get
            {
                return _overTime;
            }
            set
            {
                lock (_lockOverTime)
                {
                    _overTime = value;
                }
            }
        }

        /// <summary>
        /// InitCommunite sets this to 1000 again. It is the idle window in ms after the last
        /// holiday before the query is treated as complete.
        /// </summary>
        private int _timeout = 1000;
        private Thread _threadCheckTimeout = null;

        /// <summary>
        /// 0 while running, 1 after EndSearch or an exception in Run, 2 when the connection could
        /// not be opened.
        /// </summary>
        public int Status
        {
            get;
            private set;
        }


        /// <summary>
        /// A new list at every Run, holding the X4E reply packages in arrival order.
        /// </summary>
        public IList<Package> ResPackages
        {
            get;
            private set;
        }

        public X4EPackageProcessor(string serverIP, ushort serverPort, string password, string deviceIP)
        {
            _serverIP = serverIP;
            _serverPort = serverPort;
            _password = password;
            _deviceIP = deviceIP;
        }

        public bool Run()
        {
            Status = 0;

            var result = false;

            ResPackages = new List<Package>();

            try
            {
                _communicator = InitCommunite();

                // On a connect failure, Status becomes 2, no request is sent and no watchdog is
                // started.
                if (_communicator == null)
                {
                    this.Status = 2;
                    return false;
                }

                Logger.Info(String.Format("开始查询节假日......"));

                //发送查询记录消息请求
                var req = new X4EReqPackage();
                req.DestAddr2 = _deviceIP;
                req.Code = _password;

                _communicator.Send(req);

                _threadCheckTimeout = new Thread(CheckTimeout);
                _threadCheckTimeout.Start();


                // true only means the request was sent; holidays arrive later through the receive
                // handler.
                result = true;
            }
            catch (Exception e)
            {
                Status = 1;
                Logger.Error("查询节假日时出现错误：", e);
            }

            return result;
        }

        private ICommunicate InitCommunite()
        {
            // Resetting the count and idle clock lets the same instance run again from zero.
            _totalNum = 0;
            _timeout = 1000;
            OverTime = 0;

            //初始化通讯机，在UNR线程中起用，所以超时时间，要为跟别的不同
            var communicator = CommunicateFactory.NewLocalCounsCommunicate(_serverIP, _serverPort, CommunicateFactory.ServerTimeout, null);

            communicator.Received += Communicator_OnReceived;

            if (!communicator.OpenSync())
            {
                Logger.Error(String.Format("[{0}]设备连接失败。", _serverIP));
                return null;
            }

            return communicator;
        }

        /// <summary>
        /// 保存查询到的节假日
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        private bool SaveIORecord(X4EResPackage res)
        {
            if (res == null)
            {
                return false;
            }

            // Each saved holiday resets the idle clock, so a steady stream of replies keeps the
            // query open. The log shows only the month and day of the date.
            lock (_lockSaveIORecord)
            {
                OverTime = 0;
                _totalNum++;

                //查询消息
                Logger.Debug(String.Format("[{0}]设备查询得到节假日：{1}。", _serverIP, res.Date.ToString("MM-dd")));

                ResPackages.Add(res);

                return true;
            }
        }

        private void EndSearch(string msg)
        {
            Logger.Info("查询节假日结束: " + msg);

            //关闭通讯
            if (_communicator != null)
            {
                // Clearing _communicator also ends the watchdog loop, whose condition checks this
                // field.
                _communicator.Close();
                _communicator = null;
            }


            try
            {
                //停止线程
                if (_threadCheckTimeout != null)
                {
                    _threadCheckTimeout.Abort();
                    _threadCheckTimeout = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                OverTime = 0;

                Status = 1;
            }
        }

        /// <summary>
        /// Sleeps 100 ms per tick and adds 100; with _timeout at 1000, ten quiet ticks end the
        /// query. For example, holidays at 0, 300 and 500 ms leave the clock reset at 500 ms, so
        /// the query ends around 1500 ms and logs 3 records.
        /// </summary>
        private void CheckTimeout()
        {
            while (_communicator != null)
            {
                try
                {
                    Thread.Sleep(100);

                    OverTime += 100;

                    if (OverTime >= _timeout)
                    {
                        EndSearch(String.Format("{0}条记录", _totalNum));
                        return;
                    }
                }
                catch
                {
                }
            }
        }

        private object _lockSaveIORecord = new object();
        private object _lockOverTime = new object();

        void Communicator_OnReceived(object sender, PackageReceivedEventArgs e)
        {
            switch (e.RecievedStatus)
            {
                case RecievedStatus.Success:
                    if (e.Packages != null && e.Packages.Count > 0)
                    {
                        foreach (Packages.Couns.CounsPackage package in e.Packages)
                        {
                            // Packages with any other command are ignored and do not reset the
                            // idle clock.
                            if (package.Command == CounsPackageCommand.X4E)
                            {
                                SaveIORecord(package.Create<X4EResPackage>());
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        public void Dispose()
        {
            // Dispose always ends the query, even while replies are still arriving.
            EndSearch("释放资源");
        }
    }
}
