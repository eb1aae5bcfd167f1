/*
 * Turns the arrival of 0x1101 packages into each door device's connected flag. The constructor
 * stamps every DoorManager device with the current time and starts a background thread. Process
 * refreshes the stamp of each device at the package's source address. Every 3 seconds, Detect
 * marks a device connected while its stamp plus the interval is later than now, and reports the
 * result to DeviceManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TordeNia.CardSystem.Server.Packages;
using ALROREN.AM.Monitor.Acss;
using ALROREN.AM.Monitor.Models;

using System.Threading;
using ALROREN.AM.Monitor.Configuration;
using TordeNia.Common.Log;




using ILog = TordeNia.Common.Log.ILog;

namespace ALROREN.AM.Monitor.Handlers
{
    public class X1101AcssProcess : IProcess, IDisposable
    {
        /// <summary>
        /// Keys are fixed at construction; Process updates only existing keys, so devices added
        /// later are never tracked.
        /// </summary>
        private Dictionary<DoorDevice, DateTime> _dics;
        private Thread _thread;
        private TimeSpan _interval;
        private ILog _log;
        public X1101AcssProcess(int interval,ILog log)
        {
            _log = log;
            // The interval argument is in seconds.
            _interval = TimeSpan.FromSeconds(interval);
            _thread = new Thread(Detect);
            _thread.Name = "CloseDoor";
            // A background thread does not keep the process alive on shutdown.
            _thread.IsBackground = true;
            _dics = new Dictionary<DoorDevice, DateTime>();
            var now = DateTime.Now;
            foreach (var item in DoorManager.Instance.Devices)
            {
                _dics.Add(item, now);
            }
            _thread.Start();
        }

        public void Process(Package package)
        {
            if (package.Command != 0x1101) return;
            var devices = DoorManager.Instance.GetDevices(package.SrcAddr);
            var t = DateTime.Now;
            foreach (var item in devices)
            {
                if (_dics.ContainsKey(item)){
                    _dics[item] = t;
                }
            }
        }

        private void Detect(object state)
        {
            var keys = _dics.Keys.ToList();
            while (true)
            {
                Thread.Sleep(3000);
                var now = DateTime.Now;
                try
                {
                    foreach (var item in keys)
                    {
                        // Example: with an interval of 30 and the last package at 10:00:00, the
                        // device is connected at 10:00:29 but not at 10:00:30, because the
                        // comparison is strict. Seeding with the construction time counts every
                        // device as connected for the first interval.
                        bool connected=_dics[item] + _interval > now;
                        item.Connected = connected;
                        DeviceManager.Instance.Process(item.Addr,connected);
                    }
                }
                catch(Exception ex)
                {
                    _log.Write(ex.Message);
                }
                
            }
        }

        #region IDisposable 成员
        public void Dispose()
        {
            // Stops the detection thread; setting the field to null makes a second Dispose call do
            // nothing.
            if (_thread != null)
            {
                if (_thread.ThreadState != ThreadState.Aborted)
                {
                    _thread.Abort();
                }
                _thread=null;
            }
        }
        #endregion
    }
}
