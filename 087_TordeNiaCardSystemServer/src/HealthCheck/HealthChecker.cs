/*
 * Sends a heartbeat request through an ICommunicate at a fixed interval on a background thread and
 * reports each outcome through the Checked event. Start sets Starting, launches Check, then raises
 * Checked. Check counts 100 ms sleeps until Interval seconds have passed, then sends a request
 * with a Timeout-second wait and raises Checked with Responsed, Timeout or Fatal. Close sets
 * Status to Closed, and the loop reads that value to stop. The loop also checks it after each
 * send, so a send that returns after Close raises no event.
 */
using System;

using TordeNia.CardSystem.Server.Communicate;
using TordeNia.Common.Log;

namespace TordeNia.CardSystem.Server.HealthCheck
{
    public class HealthChecker : IHealthChecker
    {
        public event EventHandler<HealthCheckEventArgs> Checked;

        public int Timeout { get; private set; }

        public int Interval { get; private set; }

        public int TryNumber { get; private set; }

        public HealthCheckStatus Status { get; private set; }

        /// <summary>
        /// Supplies both the request package and the blocking send-and-reply call.
        /// </summary>
        private ICommunicate _communicator = null;
        /// <summary>
        /// Counts consecutive attempts since the last response; it is reset by a response or by
        /// Close.
        /// </summary>
        private int _currentTryNumber = 0;
        
        public HealthChecker(ICommunicate communicator, int interval, int timeout, int tryNumber)
        {
            _communicator = communicator;
            this.Interval = interval;
            this.Timeout = timeout;
            this.TryNumber = tryNumber;
        }        

        public void Start()
        {
            this.Status = HealthCheckStatus.Starting;
            // Background thread, so it does not keep the process alive on exit.
            System.Threading.Thread t = new System.Threading.Thread(Check);
            t.IsBackground = true;
            t.Start();

            Logger.Info("启动了心跳检查。");

            if (this.Checked != null) this.Checked(this, new HealthCheckEventArgs(this.Status));
        }

        public void Close()
        {
            this.Status = HealthCheckStatus.Closed;
            // Close does not wait for the thread; the loop notices within about 100 ms, or once a
            // pending SendReply returns.
            _currentTryNumber = 0;
        }

        /// <summary>
        /// Does nothing here; HealthTimer is where Reset has an effect.
        /// </summary>
        public void Reset()
        {            
        }

        private void Check()
        {
            int passed = 0;
            // Interval is in seconds, e.g. 30 becomes 30000 ms, which is 300 sleeps of 100 ms.
            int waitTime = this.Interval * 1000;
            while (this.Status != HealthCheckStatus.Closed)
            {
                System.Threading.Thread.Sleep(100);
                passed += 100;
                if (passed < waitTime)
                {
                    continue;
                }
                else
                {
                    if (Status == HealthCheckStatus.Closed) { return; }
                    // Restarts the interval count from the moment the send begins, so the next
                    // send follows Interval seconds plus however long this send took.
                    passed = 0;
                    this._currentTryNumber++;
                    try
                    {
                        // 发送心跳检查请求并接收应答包
                        var reqPackage = this._communicator.CreateHealthCheckReqPackage();
                        Logger.Debug(string.Format("正在发送心跳检查......[{0}]", this._currentTryNumber));
                        // Timeout is given in seconds and converted to milliseconds for SendReply.
                        var respPackage = this._communicator.SendReply(reqPackage, this.Timeout*1000);
                        if (Status == HealthCheckStatus.Closed) { return; }
                        // For JT/T 808-2013 when HealthHasResponse is false, any outcome,
                        // including a null reply, counts as Responsed.
                        if(ServerConfig.Protocol == (int)ProtocolType.JTT808_2013 && !ServerConfig.HealthHasResponse)
                        {
                            this.Status = HealthCheckStatus.Responsed;
                            this._currentTryNumber = 0;
                            if (this.Checked != null) this.Checked(this, new HealthCheckEventArgs(this.Status, respPackage));
                        }else
                        {
                            if(respPackage == null)
                            {
                                // The try counter is not reset here, so consecutive misses report
                                // 1, 2, 3 and so on.
                                this.Status = HealthCheckStatus.Timeout;
                                if (this.Checked != null) this.Checked(this, new HealthCheckEventArgs(this.Status, this._currentTryNumber));
                            }else
                            {
                                this.Status = HealthCheckStatus.Responsed;
                                this._currentTryNumber = 0;
                                if (this.Checked != null) this.Checked(this, new HealthCheckEventArgs(this.Status, respPackage));
                            }
                        }                        
                    }
                    catch (Exception ex)
                    {
                        if (Status == HealthCheckStatus.Closed) { return; }
                        Logger.Error("心跳检查时出现错误。", ex);
                        // Fatal does not stop the loop; the next interval tries again and the try
                        // counter keeps counting.
                        this.Status = HealthCheckStatus.Fatal;
                        if (this.Checked != null) this.Checked(this, new HealthCheckEventArgs(this.Status, ex));
                    }                                        
                }
            }
        }
    }
}
