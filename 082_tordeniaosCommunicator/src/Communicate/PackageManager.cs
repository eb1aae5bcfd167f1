/*
 * Tracks sent request packages by key until a response arrives or they time out, and keeps matched
 * responses until a caller takes them. Add puts requests into the pending table. When the status
 * is Free, Add also starts a background thread that every 200 ms copies the pending entries and
 * raises Timeouted for those whose HasTimeout() is true. The thread returns to Free once the table
 * is empty. Save and SaveOnsPack move a matched response into the response table, where
 * TakeResponse or TakeRequest find it. Start must run first so that Add sees Free, and Close stops
 * the sweep and clears both tables.
 */
using System;
using System.Collections;
using System.Threading;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Communicator.Packages;

namespace tordenia.os.Communicator.Communicate
{
    public class PackageManager
    {
        /// <summary>
        /// Raised on the counting thread, in every sweep, for each pending entry whose HasTimeout()
        /// is true. The sweep never removes entries, so an entry that is not removed is reported
        /// again in later sweeps.
        /// </summary>
        public event EventHandler<PackageTimeoutedEventArgs> Timeouted;

        /// <summary>
        /// Pending requests keyed by PackageKeyValue; Add, Remove and Close change it under
        /// _lockObject.
        /// </summary>
        private Hashtable _packageObjects = new Hashtable();
        /// <summary>
        /// Answered requests keyed by PackageKeyValue, each holding both request and response;
        /// writes lock this table itself rather than _lockObject.
        /// </summary>
        private Hashtable _resPackageObjects = new Hashtable();
        private object _lockObject = new object();

        /// <summary>
        /// Free: no counting thread runs, and the next Add starts one. Busy: a thread is sweeping.
        /// Closed: that thread stops at its next check.
        /// </summary>
        private PackageCountStatus _status;

        public PackageCountStatus Status
        {
            get { return _status; }
            private set { _status = value; }
        }

        /// <summary>
        /// Used by Add(packages), and for any package whose own Timeout is not above zero.
        /// </summary>
        private int _timeout;
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        public void Start()
        {
            Status = PackageCountStatus.Free;
        }

        public void Close()
        {
            Status = PackageCountStatus.Closed;
            lock (_lockObject)
            {
                _packageObjects.Clear();
                _resPackageObjects.Clear();
            }
        }

        public void Add(List<Package> packages)
        {
            Add(packages, Timeout);
        }

        /// <summary>
        /// Packages with an empty key, or a key that is already pending, are skipped without error.
        /// Example: a package with Timeout 0 and timeout 30 is stored with 30, while one with
        /// Timeout 5 keeps 5.
        /// </summary>
        public void Add(List<Package> packages, int timeout)
        {
            lock (_lockObject)
            {
                foreach (Package package in packages)
                {
                    if (!string.IsNullOrEmpty(package.PackageKeyValue) &&
                        _packageObjects[package.PackageKeyValue] == null)
                    {
                        _packageObjects.Add(package.PackageKeyValue, new PackageCountObject(package, package.Timeout > 0 ? package.Timeout : timeout));
                    }
                }
            }

            // StartCount sets Busy before the thread starts, so further Adds made while it sweeps
            // do not start a second thread.
            if (Status == PackageCountStatus.Free)
            {
                StartCount();
            }
        }

        /// <summary>
        /// Removing a request stops the sweep from reporting it; an empty or unknown key changes
        /// nothing.
        /// </summary>
        public void Remove(string key)
        {
            if (string.IsNullOrEmpty(key)) return;
            lock (_lockObject)
            {
                _packageObjects.Remove(key);
            }
        }

        private void StartCount()
        {
            Status = PackageCountStatus.Busy;
            Thread thread = new Thread(new ThreadStart(Count));
            thread.Start();
        }

        private void Count()
        {
            Status = PackageCountStatus.Busy;
            while (Status == PackageCountStatus.Busy)
            {
                Thread.Sleep(200);
                // Status is checked again here so that a Closed set by Close is not overwritten
                // with Free.
                if (_packageObjects.Count == 0 && Status == PackageCountStatus.Busy)
                {
                    Status = PackageCountStatus.Free;
                    return;
                }
                PackageCountObject[] resultObjects;

                // The sweep works on a copy taken under the lock, so Timeouted handlers can call
                // Remove or Save without changing the table being enumerated.
                lock (_lockObject)
                {
                    resultObjects = new PackageCountObject[_packageObjects.Count];
                    _packageObjects.Values.CopyTo(resultObjects, 0);
                }

                //检测列表中的报文是否有等待超时
                foreach (PackageCountObject mp in resultObjects)
                {
                    if (Status == PackageCountStatus.Closed) return;
                    if (ServerConfig.Protocol == 2) // WebSocket, as in HealthChecker
                    {
                        try
                        {
                            // For WebSocket, when health responses are off the thread returns and
                            // goes Free, so a later Add starts counting again; a check that throws
                            // is logged.
                            if (ServerConfig.HealthHasResponse)
                            {
                                if (mp.HasTimeout())
                                {
                                    if (Timeouted != null)
                                        Timeouted(this, new PackageTimeoutedEventArgs(mp.ReqPackage));
                                }
                            }
                            else
                            {
                                // Only Busy is turned into Free, so a Closed status set by Close
                                // stays as it is.
                                if (Status == PackageCountStatus.Busy) Status = PackageCountStatus.Free;
                                return;
                            }
                        }
                        catch (Exception err)
                        {
                            Logger.GetRoot().Error("处理超时报文时出现错误：", err);
                        }
                    } else {
                        try
                        {
                            if (mp.HasTimeout())
                            {
                                if (Timeouted != null)
                                    Timeouted(this, new PackageTimeoutedEventArgs(mp.ReqPackage));
                            }
                        }
                        catch (Exception err)
                        {
                            Logger.GetRoot().Error("处理超时报文时出现错误：", err);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the request out of the pending table and files it with its response attached.
        /// Returns true when no pending request has this key, and false when one was matched or the
        /// key is empty. Hashtable.Add throws if the key is already in the response table.
        /// </summary>
        public bool Save(Package resPackage)
        {
            if (string.IsNullOrEmpty(resPackage.PackageKeyValue)) return false;
            PackageCountObject pco = (PackageCountObject)_packageObjects[resPackage.PackageKeyValue];
            if (pco != null)
            {
                Remove(resPackage.PackageKeyValue);
                pco.ResPackage = resPackage;

                //应答报文放入应答列表中
                lock (_resPackageObjects)
                {
                    _resPackageObjects.Add(resPackage.PackageKeyValue, pco);
                }
            }
            return pco == null;
        }

        /// <summary>
        /// Works like Save, but the request stays pending and is still swept. A key already in the
        /// response table is logged rather than added. The return value means the same as in Save.
        /// </summary>
        public bool SaveOnsPack(Package resPackage)
        {
            if (string.IsNullOrEmpty(resPackage.PackageKeyValue)) return false;
            PackageCountObject pco = (PackageCountObject)_packageObjects[resPackage.PackageKeyValue];
            if (pco != null)
            {
                pco.ResPackage = resPackage;
                lock (_resPackageObjects)
                {
                    if (!_resPackageObjects.Contains(resPackage.PackageKeyValue))
                        _resPackageObjects.Add(resPackage.PackageKeyValue, pco);
                    else
                        Logger.GetRoot().Error("SaveOnsPack() 接收到重复key的报文：" + resPackage.PackageKeyValue);
                }
            }
            return pco == null;
        }

        /// <summary>
        /// Returns the stored response for this key and deletes the entry, so a second call with
        /// the same key returns null.
        /// </summary>
        public Package TakeResponse(Package reqPackage)
        {
            if (string.IsNullOrEmpty(reqPackage.PackageKeyValue)) return null;
            PackageCountObject pco = (PackageCountObject)_resPackageObjects[reqPackage.PackageKeyValue];
            if (pco != null)
            {
                lock (_resPackageObjects)
                {
                    _resPackageObjects.Remove(reqPackage.PackageKeyValue);
                }
            }
            return pco == null ? null : pco.ResPackage;
        }

        /// <summary>
        /// Returns the matched request at once. A background thread deletes the entry later, once
        /// Status is Free or after 60000 ms (300 sleeps of 200 ms), so TakeResponse can still find
        /// it until then.
        /// </summary>
        public Package TakeRequest(Package resPackage)
        {
            if (string.IsNullOrEmpty(resPackage.PackageKeyValue)) return null;
            PackageCountObject pco = (PackageCountObject)_resPackageObjects[resPackage.PackageKeyValue];
            if (pco != null)
            {
                ParameterizedThreadStart pts = delegate(object key)
                {
                    //等待状态变成Free
                    int ii = 0;
                    while (Status != PackageCountStatus.Free && ii < 60000)
                    {
                        Thread.Sleep(200);
                        ii += 200;
                    }
                    lock (_resPackageObjects)
                    {
                        _resPackageObjects.Remove(key.ToString());
                    }
                };
                Thread thread = new Thread(pts);
                thread.Start(resPackage.PackageKeyValue);
            }
            return pco == null ? null : pco.ReqPackage;
        }
    }
}
