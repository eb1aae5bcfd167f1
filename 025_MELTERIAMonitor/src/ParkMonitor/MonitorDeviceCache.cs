/*
 * Keeps a process-wide cache of monitored parking devices in a ConcurrentDictionary keyed
 * "DeviceType_DeviceID". Load replaces the whole cache. GetUnmonitorDevices reconciles one set of
 * workstation devices against the cache, returning the devices to add and to drop and updating the
 * cache to match. The Cache methods add, read, update or remove single entries with the same key
 * format.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Web;
using System.Threading;
using MELTERIA.Entity;
using MELTERIA.Unity;
using ALROREN.AC.Monitor;
using MELTERIA.Monitor.Common;
using PELVOTO.Entity;
using MELTERIA.Monitor.Models;
using MELTERIA.BLL;

namespace MELTERIA.Monitor.ParkMonitor
{
    /// <summary>
    /// 停车场系统设备缓存
    /// </summary>
    public sealed class MonitorDeviceCache
    {
        /// <summary>
        /// Lazy with its default mode creates the single instance once, even when several threads
        /// ask for it at the same time.
        /// </summary>
        private static readonly Lazy<MonitorDeviceCache> _instance = new Lazy<MonitorDeviceCache>(() => new MonitorDeviceCache());
        private System.Threading.Timer _timer;


        public static MonitorDeviceCache Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// 缓存参数表数据
        /// (Key = DeviceType_DeviceID)
        /// </summary>
        private readonly ConcurrentDictionary<string, Park_MonitoredDevice> _devices = new ConcurrentDictionary<string, Park_MonitoredDevice>();

        private MonitorDeviceCache()
        {
        }
        /// <summary>
        /// 查询缓存中的所有设备
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Park_MonitoredDevice> GetAllDevices()
        {
            // ConcurrentDictionary.Values returns a snapshot, so later changes do not show up in
            // the returned collection.
            return _devices.Values;
        }
        /// <summary>
        /// 清空缓存并加载设备数据
        /// </summary>
        /// <param name="deviceStateInfos"></param>
        public void Load(List<Park_MonitoredDevice> deviceStateInfos)
        {
            // The cache is emptied first, so devices that are not in the new list disappear.
            _devices.Clear();
            // A device with DeviceType 2 and DeviceID 15 gets the key "2_15". For duplicate keys,
            // TryAdd keeps the first device.
            deviceStateInfos.ForEach(d => _devices.TryAdd(string.Format("{0}_{1}", d.DeviceType,d.DeviceID), d));
        }
        /// <summary>
        /// 获取服务器管理列表中对应工作站的缓存设备列表，并且同步缓存中的设备列表
        /// </summary>
        /// <param name="currentMonitor">当前工作站的设备列表</param>
        /// <param name="notToMonitor">需要取消监控的设备</param>
        /// <param name="addToMonitor">需要添加监控的设备</param>
        public void GetUnmonitorDevices( List<Park_MonitoredDevice> currentMonitor,
                                         out List<Park_MonitoredDevice> notToMonitor,
                                         out List<Park_MonitoredDevice> addToMonitor)
        {
            // The snapshot is taken before the loop, so devices added during the loop are not in
            // it.
            var copy = new ConcurrentDictionary<string, Park_MonitoredDevice>(
                _devices.Where(kv => currentMonitor.Any(c => c.WorkStationNo == kv.Value.WorkStationNo)));
            notToMonitor = new List<Park_MonitoredDevice>();
            // Out parameters cannot be used inside a lambda, so the loop adds to this local alias
            // of addToMonitor.
            var newMonitor = addToMonitor = new List<Park_MonitoredDevice>();
            currentMonitor.ForEach(d =>
            {
                Park_MonitoredDevice t = null;
                var key = string.Format("{0}_{1}", d.DeviceType,  d.DeviceID);
                // The snapshot holds only cached devices of the workstations in currentMonitor, so
                // devices of other workstations are left in the cache.
                var temp = _devices.Where(ee => ee.Key == key);
                //当前监控不存在的设备，添加该设备到当前监控并更新监控缓存
                if (!temp.Any())
                {
                    // A device that is not cached is reported as new and cached at the same time.
                    newMonitor.Add(d);
                    _devices.TryAdd(key, d);
                }
                //当前监控已存在的设备，将该设备从待取消监控列表中移除
                copy.TryRemove(key, out t);
            });
            //备份中剩余的设备不需要监控，将其取消监控并从缓存中移除。
            notToMonitor.AddRange(copy.Values);
            // If the cache holds 1_1 and 1_2 for a workstation and currentMonitor holds 1_2 and
            // 1_3, addToMonitor gets 1_3 and notToMonitor gets 1_1, and the cache ends with 1_2
            // and 1_3. An empty currentMonitor changes nothing.
            copy.Values.ToList().ForEach(d=>{
                Park_MonitoredDevice t = null;
                var key = string.Format("{0}_{1}", d.DeviceType, d.DeviceID);
                _devices.TryRemove(key,out t);
            });
        }

        /// <summary>
        /// 更新缓存中设备
        /// </summary>
        /// <param name="device">设备</param>
        /// <returns></returns>
        public bool CacheUpdate(Park_MonitoredDevice device)
        {
            var key = string.Format("{0}_{1}", device.DeviceType, device.DeviceID);
            Park_MonitoredDevice stuff;
            // TryUpdate replaces the entry only if it still holds the value read just before. It
            // returns false if another thread changed the entry in between or if the key is
            // absent.
            if (_devices.TryGetValue(key, out stuff))
                return _devices.TryUpdate(key, device, stuff);
            else return false;  
        }
        /// <summary>
        /// 从缓存里面获取数据
        /// </summary>
        /// <param name="key">主键</param>
        /// <returns>缓内存数据</returns>
        public Park_MonitoredDevice CacheGet(string key)
        {
            Park_MonitoredDevice value;
            // A missing key returns null, and the key must use the "DeviceType_DeviceID" format.
            _devices.TryGetValue(key, out value);
            return value;
        }
        /// <summary>
        /// 从缓存里面移除设备
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool CacheRemove(Park_MonitoredDevice device)
        {
            var key = string.Format("{0}_{1}", device.DeviceType, device.DeviceID);
            Park_MonitoredDevice stuff = null;
            // This returns false when no device with that key is cached.
            return _devices.TryRemove(key, out stuff);
        }
        /// <summary>
        /// 添加设备到缓存
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool CacheAdd(Park_MonitoredDevice device)
        {
            var key = string.Format("{0}_{1}", device.DeviceType, device.DeviceID);
            // If the key already exists, the existing device is kept and false is returned.
            return _devices.TryAdd(key, device);
        }

        public List<Park_MonitoredDevice> CacheGetList(string workstaionNo)
        {
            // This returns a new list of the cached devices whose WorkStationNo matches.
            return _devices.Values.Where(w => w.WorkStationNo == workstaionNo).ToList();
        }
    }
}
