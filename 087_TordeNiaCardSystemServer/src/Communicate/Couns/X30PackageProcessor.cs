/*
 * Runs one pass-record query against a device over a short-lived local Couns connection and
 * collects the returned X30 records in ResPackages. Run connects, sends an X30 request for the
 * date range and starts a watchdog thread. The receive handler stores each X30 record, answers
 * each X31 page marker with an X31 continue request, and treats X32 as the end, comparing its
 * count with the records saved. EndSearch closes the connection and sets Status to 1; the watchdog
 * calls it after about a second of silence, and Dispose calls it unconditionally.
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
    public class X30PackageProcessor : IDisposable
    {
        private string _serverIP;
        private ushort _serverPort;
        private string _password;
        private string _deviceIP;
        private DateTime _beginDate;
        private DateTime _endDate;

        /// <summary>
        /// _totalNum counts X30 records saved in this run. _actTotalNum holds the count an X32
        /// reported when the two differed, and is the target the receive handler then waits for.
        /// </summary>
        private int _totalNum = 0;
        private int _actTotalNum = 0;
        private ICommunicate _communicator = null;

        /// <summary>
        /// Milliseconds since the last sign of progress. The watchdog adds 100 each tick, and
        /// saving a record or continuing a page resets it to 0.
        /// </summary>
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
        /// InitCommunite overwrites this with 1000, so the idle limit in effect during a query is
        /// 1000 ms, which is ten 100 ms watchdog ticks with nothing received.
        /// </summary>
        private int _timeout = 10000;
        private Thread _threadCheckTimeout = null;

        /// <summary>
        /// 0 while the query runs or waits for late records, 1 once it has ended or Run hit an
        /// exception, 2 when the connection could not be opened.
        /// </summary>
        public int Status
        {
            get;
            private set;
        }


        /// <summary>
        /// Replaced with a new empty list at each Run, so records from an earlier run are not
        /// carried over.
        /// </summary>
        public IList<Package> ResPackages
        {
            get;
            private set;
        }

        public X30PackageProcessor(string serverIP, ushort serverPort, string password, string deviceIP, DateTime beginDate, DateTime endDate)
        {
            _serverIP = serverIP;
            _serverPort = serverPort;
            _password = password;
            _deviceIP = deviceIP;
            _beginDate = beginDate;
            _endDate = endDate;
        }

        public bool Run()
        {
            Status = 0;

            var result = false;

            ResPackages = new List<Package>();

            try
            {
                _communicator = InitCommunite();

                // A failed connect returns false with Status 2 and starts no watchdog.
                if (_communicator == null)
                {
                    this.Status = 2;
                    return false;
                }

                Logger.Info(String.Format("开始查询通行记录......"));

                //发送查询记录消息请求
                var req = new X30ReqPackage();
                req.DestAddr2 = _deviceIP;
                req.Code = _password;
                req.CardNo = "??????????";
                req.BeginDate = _beginDate;
                req.EndDate = _endDate;

                _communicator.Send(req);

                // The watchdog starts after the request is sent. Its loop runs only while
                // _communicator is set, so it also stops once EndSearch clears that field.
                _threadCheckTimeout = new Thread(CheckTimeout);
                _threadCheckTimeout.Start();


                // true only means the query was started; records arrive later through the receive
                // handler.
                result = true;
            }
            catch (Exception e)
            {
                Status = 1;
                Logger.Error("查询通行记录时出现错误：", e);
            }

            return result;
        }

        private ICommunicate InitCommunite()
        {
            // Counters are reset here so a repeated Run on the same instance counts from zero.
            _totalNum = 0;
            _timeout = 1000;
            OverTime = 0;

            //初始化通讯机，在UNR线程中起用，所以超时时间，要为跟别的不同
            var communicator = CommunicateFactory.NewLocalCounsCommunicate(_serverIP, _serverPort, CommunicateFactory.ServerTimeout, null);

            communicator.Received += Communicator_OnReceived;

            // null tells Run that the connect failed, and Run then sets Status 2.
            if (!communicator.OpenSync())
            {
                Logger.Error(String.Format("[{0}]设备连接失败。", _serverIP));
                return null;
            }

            return communicator;
        }

        /// <summary>
        /// 解析通行记录
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        private bool SaveIORecord(X30ResPackage res)
        {
            if (res == null)
            {
                return false;
            }

            // The lock keeps _totalNum and ResPackages in step if records arrive on more than one
            // thread. Resetting OverTime tells the watchdog the query is still alive.
            lock (_lockSaveIORecord)
            {
                OverTime = 0;
                _totalNum++;


                //查询消息
                var msg = String.Format("[{0}]设备查询得到通行记录[{1}]: {2}。",
                                        _serverIP, _totalNum, res.ToDesc());

                Logger.Debug(msg);


                ResPackages.Add(res);

                return true;
            }
        }

        private bool ContinueSearch(X31ResPackage res)
        {
            try
            {
                // A page marker counts as progress, so the idle clock is reset before the continue
                // request goes out.
                OverTime = 0;

                if (_communicator != null)
                {
                    var req = new X31ReqPackage();
                    req.DestAddr2 = _deviceIP;
                    req.Code = _password;
                    // The continue request repeats the device address and password of the original
                    // X30 request.
                    req.ContinueType = Packages.Couns.CounsPackageContinueType.IsSend;
                    _communicator.Send(req);

                    Logger.Info(String.Format("发完一天或一页记录(数量为{0})后继续查询", res.RecordNumber));

                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Error("发完一天或一页记录后继续查询时出现错误：", e);
            }

            // false is returned when the communicator is already gone or sending throws.
            return false;
        }

        /// <summary>
        /// Set when an X32 count differs from the records saved; the receive handler then ends the
        /// search once _totalNum reaches that count.
        /// </summary>
        private bool _isNeedWaiting = false;
        private void EndSearch(X32ResPackage res, string msg)
        {
            // Three outcomes. A null res (timeout, dispose or a late count match) ends at once,
            // and an X32 whose count equals _totalNum also ends. Otherwise the search waits; for
            // example, X32 reports 50 with 48 saved, so _actTotalNum becomes 50 and the connection
            // stays open for the last two.
            if (res == null)
            {
                //查询消息
                Logger.Info("查询结束: " + msg);
                _isNeedWaiting = false;
            }
            else if (res.RecordNumber == _totalNum)
            {
                Logger.Info(String.Format("查询结束，记录数一致：{0}", res.RecordNumber));
                _isNeedWaiting = false;
            }
            else//记录数不一致，等吧，因为省级那边还在接收记录
            {
                Logger.Info(String.Format("查询记录数不一致：获取数量={0}，实际数量={1}，需要等待", _totalNum, res.RecordNumber));
                _isNeedWaiting = true;
                _actTotalNum = res.RecordNumber;
            }

            if (!_isNeedWaiting)
            {
                //关闭通讯
                if (_communicator != null)
                {
                    // Clearing _communicator also makes the watchdog's while condition false,
                    // before the watchdog thread itself is stopped below.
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
            else
            {
                // Status stays 0 while still waiting, so a caller polling Status does not read
                // ResPackages before the last records arrive.
                Status = 0;
            }
        }

        /// <summary>
        /// Each loop sleeps 100 ms, then adds 100. With _timeout at 1000, ten ticks without a reset
        /// call EndSearch(null), which ends the search even while a count mismatch is being waited
        /// on.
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
                        EndSearch(null, "查询超时了");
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

        /// <summary>
        /// Only successful receives with at least one package are handled. Each package is
        /// dispatched by its command, and any other command is ignored.
        /// </summary>
        void Communicator_OnReceived(object sender, PackageReceivedEventArgs e)
        {
            String ip = String.Empty;
            IConnection conn = sender as IConnection;

            switch (e.RecievedStatus)
            {
                case RecievedStatus.Success:
                    if (e.Packages != null && e.Packages.Count > 0)
                    {
                        // The foreach casts every package to CounsPackage.
                        foreach (Packages.Couns.CounsPackage package in e.Packages)
                        {
                            if (package.Command == CounsPackageCommand.X30)
                            {
                                SaveIORecord(package.Create<X30ResPackage>());
                            }
                            else if (package.Command == CounsPackageCommand.X31)
                            {
                                ContinueSearch(package.Create<X31ResPackage>());
                            }
                            else if (package.Command == CounsPackageCommand.X32)
                            {
                                EndSearch(package.Create<X32ResPackage>(), null);
                            }
                        }

                        // Checked after the whole batch, so a batch that brings the last missing
                        // records closes the search once _totalNum reaches the count the X32
                        // reported.
                        if (_isNeedWaiting && _totalNum == _actTotalNum)
                        {
                            EndSearch(null, "记录数一致");
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        public void Dispose()
        {
            // Disposing always ends the search, closing the connection and setting Status to 1
            // even if records were still expected.
            EndSearch(null, "释放资源");
        }
    }
}
