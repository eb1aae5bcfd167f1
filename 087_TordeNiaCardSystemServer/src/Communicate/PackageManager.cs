/*
 * Tracks sent requests until their responses arrive, raises timeout events for them, and holds
 * matched responses for callers to collect. Add puts requests in a pending table and starts a
 * polling thread that checks them every 200 ms and raises Timeouted. Save moves a matched request
 * into a response table, keyed by the request's key, where TakeResponse removes it. One background
 * thread sweeps that response table every 30 seconds and drops stale entries. Status is shared by
 * all threads: Start sets Free so Add can launch the poller, the poller sets Busy while it runs,
 * and Close sets Closed, which stops both threads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.Common.Log;
using System.Threading;


namespace TordeNia.CardSystem.Server.Communicate
{
    public class PackageManager
    {
        /// <summary>
        /// Raised on the polling thread, not the caller's, for each pending request that HasTimeout
        /// reports. The request stays pending until a handler calls Remove or a response arrives.
        /// </summary>
        public event EventHandler<PackageTimeoutedEventArgs> Timeouted;

        public PackageTimerStatus Status { get; private set; }


        /// <summary>
        /// Default timeout for Add(List) and for any package whose own Timeout is zero or less.
        /// </summary>
        public int Timeout { get; set; }

        public IConnection Connection { get; private set; }

        /// <summary>
        /// Pending requests keyed by PackageKeyValue; guarded by _lockReqObject, though Save also
        /// looks a key up without the lock.
        /// </summary>
        private readonly Hashtable _reqPackageObjects = new Hashtable();
        /// <summary>
        /// Responses keyed by the request key they answer. Each waits here for TakeResponse or the
        /// 30-second sweep. This table is locked on itself rather than on a separate object.
        /// </summary>
        private readonly Hashtable _resPackageObjects = new Hashtable();

        private object _lockReqObject = new object();

        public PackageManager()
        { }

        public PackageManager(IConnection conn)
        {
            Connection = conn;
        }

        public void Start()
        {
            Status = PackageTimerStatus.Free;
        }

        public void Close()
        {
            // Status becomes Closed before the tables are cleared. Both background threads check
            // it between items, so they stop instead of working on emptied tables.
            Status = PackageTimerStatus.Closed;
            lock (_lockReqObject)
            {
                _reqPackageObjects.Clear();
            }

            lock (_resPackageObjects)
            {
                _resPackageObjects.Clear();
            }
        }

        public void Add(List<Package> packages)
        {
            Add(packages, Timeout);
        }

        public void Add(List<Package> packages, int timeout)
        {
            lock (_lockReqObject)
            {
                foreach (Package package in packages)
                {
                    // Packages without a key are skipped. A key that is already pending keeps its
                    // first timer object, so a resend with the same key does not replace it.
                    if (!string.IsNullOrEmpty(package.PackageKeyValue) && _reqPackageObjects[package.PackageKeyValue] == null)
                    {
                        _reqPackageObjects.Add(package.PackageKeyValue, new PackageTimerObject(package, package.Timeout > 0 ? package.Timeout : timeout));
                    }
                }
            }
            // The poller is started only from the Free state. While it is Busy, the running thread
            // sees the new entries on its next pass.
            if (Status == PackageTimerStatus.Free) StartCount();
        }

        public void Remove(string key)
        {
            if (string.IsNullOrEmpty(key))
                return;
            lock (_lockReqObject)
            {
                _reqPackageObjects.Remove(key);

                string remoteStr = Connection == null ? "" : string.Format("[{0}]", Connection.RemoteAddress);
                Logger.Debug(string.Format(
                    "把请求报文[{0}]从计时器移除，{1}剩余请求报文数量为{2}。", key, remoteStr, _reqPackageObjects.Count));

                // The remaining requests are listed only at debug level. The listing runs under
                // the request lock and stops early if Close has run.
                if (Logger.LogLevel == "debug" && _reqPackageObjects.Count > 0)
                {
                    int i = 0;
                    foreach (PackageTimerObject po in _reqPackageObjects.Values)
                    {
                        if (Status == PackageTimerStatus.Closed) return;
                        i++;
                        Logger.Debug(string.Format(
                            "{4}剩余请求报文{0}[{1},{2}]：{3}",
                            i, po.ReqPackage.PackageKeyValue, po.ReqPackage.GetPackageName(), po.ReqPackage, remoteStr));
                    }
                }
            }            
        }

        /// <summary>
        /// Returns true when the response matched a pending request, including a duplicate response
        /// for a request already answered. Returns false for an empty key or when nothing matches.
        /// </summary>
        public bool Save(Package resPackage)
        {
            if (string.IsNullOrEmpty(resPackage.PackageKeyValue))
                return false;
            var reqObj = _reqPackageObjects[resPackage.PackageKeyValue] as PackageTimerObject;

            try
            {
                if (reqObj != null)
                {
                    // The request leaves the pending table before its response is stored, so later
                    // polling passes no longer see it.
                    Remove(resPackage.PackageKeyValue);
                    // 返回成功，如果应答队列中已经存在该响应对象，说明前面已经收到，后面收到的是重复应答报文
                    if (reqObj.ResPackage != null || _resPackageObjects.ContainsKey(resPackage.PackageKeyValue))
                        return true;
                    reqObj.ResPackage = resPackage;
                    reqObj.ResTime = DateTime.Now;
                    lock (_resPackageObjects)
                    {
                        _resPackageObjects.Add(resPackage.PackageKeyValue, reqObj);
                    }

                    StartRemoveResponse();
                }
                else
                {
                    // With no exact match, a response may answer a request whose key joins several
                    // keys with commas. For request key "A,B", a response keyed "B" matches.
                    // Single-key requests are skipped because they were already checked exactly.
                    foreach (PackageTimerObject po in PendingRequests())
                    {
                        var keys = po.ReqPackage.PackageKeyValue.Split(',');
                        if (keys.Length <= 1)
                            continue;

                        for (int i = 0; i < keys.Length; i++)
                        {
                            // The break leaves only the inner loop. If several combined requests
                            // contain the key, the last one in the snapshot's order is used.
                            if (keys[i] == resPackage.PackageKeyValue)
                            {
                                reqObj = po;
                                break;
                            }
                        }
                    }

                    if (reqObj != null)
                    {
                        Remove(reqObj.ReqPackage.PackageKeyValue);
                        reqObj.ResPackage = resPackage;
                        reqObj.ResTime = DateTime.Now;
                        lock (_resPackageObjects)
                        {
                            // The response is filed under the request's combined key, "A,B" in the
                            // example. Callers must take it with that key, as
                            // TakeResponse(Package) does when given the request.
                            _resPackageObjects.Add(reqObj.ReqPackage.PackageKeyValue, reqObj);
                        }

                        StartRemoveResponse();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("保存应答报文时出现错误：", ex);
            }

            // True whenever a request was matched, even if storing the response threw and the
            // error was logged.
            return reqObj != null;
        }

        /// <summary>
        /// Each response is handed out once: it is removed under the lock, so a second call with
        /// the same key returns null.
        /// </summary>
        public Package TakeResponse(string key)
        {
            if (string.IsNullOrEmpty(key))
                return null;

            PackageTimerObject reqObj = null;
            lock (_resPackageObjects)
            {
                reqObj = _resPackageObjects[key] as PackageTimerObject;
                if (reqObj != null)
                {
                    _resPackageObjects.Remove(key);
                }
            }
            return reqObj == null ? null : reqObj.ResPackage;
        }

        public Package TakeResponse(Package reqPackage)
        {
            return TakeResponse(reqPackage.PackageKeyValue);
        }

        private Package TakeRequest(string key)
        {
            if (string.IsNullOrEmpty(key))
                return null;
            // Reads the response table without its lock and leaves the entry in place, returning
            // the request that the entry answered.
            var resObj = _resPackageObjects[key] as PackageTimerObject;
            return resObj == null ? null : resObj.ReqPackage;
        }

        /// <summary>
        /// Uses the response's own key. It finds a pair only when the entry was filed under that
        /// key, which is the case for exact matches but not for combined keys.
        /// </summary>
        public Package TakeRequest(Package resPackage)
        {
            return TakeRequest(resPackage.PackageKeyValue);
        }

        /// <summary>
        /// The pending requests, copied under the request lock so they can be enumerated while
        /// Add and Remove go on.
        /// </summary>
        private PackageTimerObject[] PendingRequests()
        {
            lock (_lockReqObject)
            {
                var pos = new PackageTimerObject[_reqPackageObjects.Count];
                _reqPackageObjects.Values.CopyTo(pos, 0);
                return pos;
            }
        }

        private void StartCount()
        {
            // Busy is set before the thread starts, so an Add that arrives after this point does
            // not launch a second poller.
            Status = PackageTimerStatus.Busy;
            var thrCount = new Thread(Count);

            thrCount.Start();
        }

        private void Count()
        {
            Status = PackageTimerStatus.Busy;
            // The loop runs until something moves Status away from Busy, such as Close or the
            // emptiness check below.
            while (Status == PackageTimerStatus.Busy)
            {
                //休息0.2秒
                Thread.Sleep(200);

                lock (_lockReqObject)
                {
                    // Emptiness is checked under the same lock that Add inserts under. When the
                    // table is empty, the thread sets Free and exits, and the next Add starts a
                    // new poller.
                    if (_reqPackageObjects.Count == 0 && Status == PackageTimerStatus.Busy)
                    {
                        Status = PackageTimerStatus.Free;
                        return;
                    }
                }

                // A snapshot, so the timeout event handlers may call Remove without disturbing
                // this loop.
                foreach (PackageTimerObject reqPackageObject in PendingRequests())
                {
                    if (Status == PackageTimerStatus.Closed) return;
                    // Errors from HasTimeout or from a handler are logged per request, so one
                    // failure neither stops the other checks nor ends the thread.
                    try
                    {
                        if (reqPackageObject.HasTimeout())
                        {
                            if (Timeouted != null)
                                Timeouted(this, new PackageTimeoutedEventArgs(reqPackageObject.ReqPackage));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("处理超时报文时出现错误：", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Set once and never cleared, so at most one sweep thread is ever started per manager.
        /// After Close ends that thread, Save does not start another.
        /// </summary>
        private bool _isRemovingResponse = false;
        private object _lockRemoveResponse = new object();
        private void StartRemoveResponse()
        {
            // Unlocked read as a fast path; the locked re-check below decides which caller starts
            // the thread.
            if (_isRemovingResponse) return;
            lock (_lockRemoveResponse)
            {
                if (_isRemovingResponse) return;
                _isRemovingResponse = true;
            }

            var thrRemove = new Thread(RemoveResponse);
            thrRemove.Start();
        }

        private void RemoveResponse()
        {
            // Status is checked only after each 30-second sleep and between entries, so after
            // Close the thread may linger up to 30 seconds.
            while (Status != PackageTimerStatus.Closed)
            {
                try
                {
                    // 休息30秒
                    Thread.Sleep(30000);

                    PackageTimerObject[] pos;
                    lock (_resPackageObjects)
                    {
                        pos = new PackageTimerObject[_resPackageObjects.Count];
                        _resPackageObjects.Values.CopyTo(pos, 0);
                    }

                    foreach (PackageTimerObject reqPackageObject in pos)
                    {
                        if (Status == PackageTimerStatus.Closed) return;
                        try
                        {
                            // Entries that CheckResTime flags are dropped, so a response nobody
                            // takes is not kept indefinitely. The logged count is read after the
                            // lock is released.
                            if (reqPackageObject.CheckResTime())
                            {
                                lock (_resPackageObjects)
                                {
                                    _resPackageObjects.Remove(reqPackageObject.ReqPackage.PackageKeyValue);
                                }

                                string remoteStr = Connection == null ? "" : string.Format("[{0}]", Connection.RemoteAddress);
                                Logger.Debug(string.Format(
                                    "把应答报文[{0}]从计时器移除，{1}剩余应答报文数量为{2}。", reqPackageObject.ReqPackage.PackageKeyValue, remoteStr, _resPackageObjects.Count));
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("检查应答报文是否超时未处理时出现错误：", ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("定时删除应答报文时出现错误：", ex);
                }
            }
        }

        /// <summary>
        /// 打印本实例中积累的所有响应报文
        /// </summary>
        public void PrintResPackages()
        {
            // Logs from a snapshot on the caller's thread, so the response lock is not held while
            // logging.
            try
            {
                string remoteStr = Connection == null ? "" : string.Format("[{0}]", Connection.RemoteAddress);
                Logger.Info(string.Format("准备打印{0}当前的所有应答报文......", remoteStr));
                PackageTimerObject[] pos;
                lock (_resPackageObjects)
                {
                    pos = new PackageTimerObject[_resPackageObjects.Count];
                    _resPackageObjects.Values.CopyTo(pos, 0);
                }

                if (pos.Length == 0)
                {
                    Logger.Info(string.Format("{0}已不存在应答报文。", remoteStr));
                    return;
                }
                
                int i = 0;
                foreach (PackageTimerObject po in pos)
                {
                    if (Status == PackageTimerStatus.Closed) return;
                    if (po == null) continue;
                    i++;
                    Logger.Info(string.Format("打印{0}剩余应答报文{1}[{2},{3}]:{4}", remoteStr, i, po.ResPackage.PackageKeyValue, po.ResPackage.GetPackageName(), po.ResPackage));
                }
            }
            catch (Exception ex)
            {
                Logger.Error("打印当前的所有应答报文时出现错误：", ex);
            }
        }
    }
}
