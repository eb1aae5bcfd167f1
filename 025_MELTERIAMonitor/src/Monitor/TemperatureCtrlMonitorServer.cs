/*
 * Monitors the temperature controllers stored for ModuleType. Start calls InitData, which loads
 * the device list and registers each Vendor "1" device with one HkSdkHanddler. InitData also
 * installs a callback that rounds each reading, applies the alarm range and enqueues it on a
 * static queue. Two background threads share the Opened flag. One drains the queue, saves pictures
 * and log rows and updates each controller's LastTemperatureRecord. The other deletes expired log
 * rows and picture folders every hour. Close clears Opened, aborts both threads and closes the
 * SDK. GetTemperatureRecord reads the latest record from the loaded device list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MELTERIA.BLL.SDK;
using MELTERIA.BLL.SDK.HK;
using MELTERIA.Entity;
using MELTERIA.Unity.Common;
using System.IO;

namespace MELTERIA.Monitor.Monitor
{
    /// <summary>
    /// 温度控制器监控服务
    /// </summary>
    public class TemperatureCtrlMonitorServer
    {
        /// <summary>
        /// 测温记录保存时间（天）
        /// </summary>
        public int TemperatureRecordExpireDay { get; set; }
        /// <summary>
        /// 是否已经开启
        /// </summary>
        public bool Opened { get; private set; }
        /// <summary>
        /// 设置报警设备最低温度阈值
        /// </summary>
        public float MinAlarmTemperature { get; set; }
        /// <summary>
        /// 设置报警设备最高温度阈值
        /// </summary>
        public float MaxAlarmTemperature { get; set; }
        /// <summary>
        /// 测温记录图片保存路径
        /// </summary>
        public string TemperaturePhotoPath { get; set; }
        /// <summary>
        /// 业务类型
        /// </summary>
        public string ModuleType { get; set; }
        /// <summary>
        /// 处理队列中的温度记录线程。
        /// </summary>
        private Thread _updateTemperatureRecordThread = null;
        /// <summary>
        /// 删除过期的温度记录线程。
        /// </summary>
        private Thread _deleteExpireTemperatureRecordThread = null;
        /// <summary>
        /// 海康SDK业务处理器。
        /// </summary>
        private ISdkHanddler _hkSdkHanddler = null;
        /// <summary>
        /// 温度控制器列表。
        /// </summary>
        private List<MELTERIA.Entity.Pub_TemperatureCtrl> _deviceList = null;
        /// <summary>
        /// 温度控制器回调函数。
        /// </summary>
        private SDKFactory.DeviceTemperatureRecordCallBack _msgCallback = null;
        /// <summary>
        /// 温度记录更新队列
        /// </summary>
        private static Queue<TemperatureRecord> _temperatureRecordUpdateQueue = new Queue<TemperatureRecord>();
        /// <summary>
        /// 温度控制器监控服务。
        /// </summary>
        private static TemperatureCtrlMonitorServer _monitorServer = null;


        /// <summary>
        /// The constructor is private, so instances come only from Instance.
        /// </summary>
        private TemperatureCtrlMonitorServer() {
      
        }
        /// <summary>
        /// 获取 TemperatureCtrlMonitorServer 实例。
        /// </summary>
        /// <returns></returns>
        public static TemperatureCtrlMonitorServer Instance()
        {
            // The instance is created on the first call, and every later call returns that same
            // object.
            if (_monitorServer == null)
            {
                _monitorServer = new TemperatureCtrlMonitorServer();
            }
            return _monitorServer;
        }
        /// <summary>
        /// 启动
        /// </summary>
        public void Start()
        {
            Logger.Info("正在启动测温仪监控服务...");
            // Opened is set before InitData because InitData clears it on failure. If InitData
            // fails after loading devices, the threads below still start but their loops end at
            // once because they test Opened.
            this.Opened = true;
            //初始化
            InitData();
            // If no controllers are loaded, the service stays closed and no threads are started.
            if (_deviceList == null || _deviceList.Count == 0)
            {
                this.Opened = false;
                Logger.Info("不存在测温仪，不启动测温仪监控服务。");
                return;
            }
            if (_hkSdkHanddler != null)
            {
                // SetAlarm runs after InitData has added the devices and initialised the SDK.
                _hkSdkHanddler.SetAlarm();
            }
            //处理队列中的温度记录线程。
            _updateTemperatureRecordThread = new Thread(new ThreadStart(this.UpdateTemperatureRecord));
            // Background threads do not keep the process alive when it exits.
            _updateTemperatureRecordThread.IsBackground = true;
            _updateTemperatureRecordThread.Start();
            //删除过期的温度记录线程。
            _deleteExpireTemperatureRecordThread = new Thread(new ThreadStart(this.DeleteExpireTemperatureRecord));
            _deleteExpireTemperatureRecordThread.IsBackground = true;
            _deleteExpireTemperatureRecordThread.Start();


            Logger.Info("启动测温仪监控服务。");
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            // Close returns early only when the service is not open and no SDK handler exists.
            // After a failed Start that did create a handler, Close still closes the SDK.
            if (!this.Opened && _hkSdkHanddler == null)
            {
                return;
            }
            this.Opened = false;
            // After this, GetTemperatureRecord returns null until the next Start.
            _deviceList = null;//辅助gc
            if (_updateTemperatureRecordThread != null
            && _updateTemperatureRecordThread.ThreadState != ThreadState.Aborted)
            {
                try
                {
                    // Abort raises ThreadAbortException inside the loop, and the loop catches it
                    // and ends. The empty catch here ignores failures of Abort itself, such as
                    // PlatformNotSupportedException on runtimes without thread abort.
                    _updateTemperatureRecordThread.Abort();
                }
                catch { }
            }
            if (_deleteExpireTemperatureRecordThread != null
                && _deleteExpireTemperatureRecordThread.ThreadState != ThreadState.Aborted)
            {
                try
                {
                    _deleteExpireTemperatureRecordThread.Abort();
                }
                catch { }
            }
            //关闭sdk
            if (_hkSdkHanddler != null)
            {
                // The handler field is kept, so a later Start reuses the same handler and calls
                // AddDevice and InitSdk on it again.
                _hkSdkHanddler.CloseSdk();
            }
            Logger.Info("关闭测温仪监控服务。");
        }
        /// <summary>
        /// 获取探测器的测温记录
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        public TemperatureRecord GetTemperatureRecord(string controllerNo)
        {
            // _deviceList is null before Start and after Close.
            if (_deviceList == null)
            {
                return null;
            }
            // FindLast means that if several controllers share a ControllerNo, the last one in the
            // list is used.
            var temperatureCtrl = _deviceList.FindLast(a => a.ControllerNo == controllerNo);
            return temperatureCtrl == null ? null : temperatureCtrl.LastTemperatureRecord;
        }
        /// <summary>
        /// 处理队列中的温度记录。
        /// </summary>
        private void UpdateTemperatureRecord()
        {
            try
            {
                while (this.Opened)
                {
                    // The static Queue is filled from the SDK callback and emptied here; both
                    // sides lock the queue because Queue is not thread-safe.
                    if (_temperatureRecordUpdateQueue.Count > 0)
                    {
                        //获取队列中的测温记录
                        TemperatureRecord record;
                        // There is only one consumer thread, so an item counted outside the lock
                        // is still there when Dequeue runs. The producer can only add items.
                        lock (_temperatureRecordUpdateQueue)
                        {
                            record = _temperatureRecordUpdateQueue.Dequeue();
                        }

                        // The count is read after Dequeue, so it logs the records still waiting.
                        Logger.Debug(string.Format("正在保存设备测温记录队列(已有{0})：通道={1}，测温仪={2}，IP={3}，温度={4}。",
                            _temperatureRecordUpdateQueue.Count,
                            record.DeviceInfo.PControllerNo,
                            record.DeviceInfo.ControllerNo,
                            record.DeviceInfo.Address,
                            record.Temperature));
                        //将前端的测温记录扩展到单调对象中
                        var temperatureLog = MELTERIA.Entity.Pub_TemperatureLog.From(record);

                        //保存测温记录的图片
                        try
                        {
                            // A picture is saved only when From returned a log, the picture bytes
                            // are non-empty and a photo path is set. LastTemperatureRecord is
                            // updated only in this branch, so readings without a picture leave it
                            // unchanged.
                            if (temperatureLog != null
                                && record.PicBuff != null  && record.PicBuff.Length > 0
                                && !string.IsNullOrEmpty(this.TemperaturePhotoPath))
                            {
                                temperatureLog.Photo = MELTERIA.BLL.Pub_TemperatureLog.SaveTemperaturePicture(this.TemperaturePhotoPath, temperatureLog.CDateTime, record.PicBuff);
                                //更新设备最后一条测温记录
                                record.DeviceInfo.LastTemperatureRecord = record;
                                // record and LastTemperatureRecord are the same object after the
                                // assignment above, so this sets the saved path on the record
                                // itself.
                                record.DeviceInfo.LastTemperatureRecord.Photo = temperatureLog.Photo;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A picture failure is only logged, and the log row below is still
                            // saved.
                            Logger.Error("保存队列中的测温记录图片时出现错误：", ex);
                        }
                        //保存测温记录到数据库

                        try
                        {
                            if (temperatureLog != null)
                            {
                                // Saving the row is tried separately, so a database error does not
                                // stop the loop.
                                MELTERIA.BLL.Pub_TemperatureLog.Instance().Add(temperatureLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error("保存队列中的测温记录时出现错误：", ex);
                        }
                    }
                    // The loop handles at most one record and then sleeps 10 ms, so it saves at
                    // most about 100 records per second.
                    Thread.Sleep(10);
                }

            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // Clearing Opened here also stops the delete thread at its next check, which can
                // be up to an hour away.
                this.Opened = false;
                Logger.Error(string.Format("保存队列中的测温记录时出现错误：Opened={0}", this.Opened), ex);

            }
        }
        /// <summary>
        /// 删除过期的测温记录。
        /// </summary>
        private void DeleteExpireTemperatureRecord()
        {
            try
            {

                while (this.Opened)
                {
                    // With TemperatureRecordExpireDay set to 30, the cutoff is 30 days before now,
                    // and a value of 0 makes the cutoff now. The cutoff date is also turned into a
                    // yyyyMMdd integer, which orders the same way as the dates.
                    var expireDate = DateTime.Now.AddDays(-1 * this.TemperatureRecordExpireDay);
                    int expireIntDate = int.Parse(expireDate.ToString("yyyyMMdd"));
                    Logger.Info(string.Format("正在删除{0}之前的测温记录...", expireDate.ToString("yyyy-MM-dd HH:mm:ss")));
                    //删除过期的记录
                    try
                    {
                        // Rows are deleted by the full date and time of the cutoff, while picture
                        // folders are compared by whole day below.
                        MELTERIA.BLL.Pub_TemperatureLog.Instance().DeleteBefore(expireDate);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(string.Format("删除{0}之前的测温记录时出现错误：", expireDate.ToString("yyyy-MM-dd HH:mm:ss")), ex);
                    }
                    //删除过期的文件
                    try
                    {
                        if (!string.IsNullOrEmpty(TemperaturePhotoPath))
                        {
                            var dirs = Directory.GetDirectories(TemperaturePhotoPath);
                            foreach (var dir in dirs)
                            {
                                var dirInfo = new DirectoryInfo(dir);
                                var dirName = 0;
                                // Only folders whose names parse as integers are considered, and
                                // all other folders are left untouched.
                                if (int.TryParse(dirInfo.Name, out dirName))
                                {
                                    // The comparison is strict, so the folder of the cutoff day
                                    // itself is kept.
                                    if (dirName < expireIntDate)
                                    {
                                        // The delete is recursive and removes every picture inside
                                        // the folder.
                                        dirInfo.Delete(true);
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Logger.Error(string.Format("删除{0}之前的测温记录图片时出现错误：", expireDate.ToString("yyyy-MM-dd HH:mm:ss")), ex);
                    }

                    // Each pass sleeps for an hour, so a change to TemperatureRecordExpireDay
                    // takes effect on the next pass.
                    Logger.Info(string.Format("删除{0}之前的测温记录完成。", expireDate.ToString("yyyy-MM-dd HH:mm:ss")));
                    //每隔1小时检测一次
                    Thread.Sleep(3600 * 1000);
                }

            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // An error that escapes the inner handlers ends this thread without changing
                // Opened.
                Logger.Error(string.Format("删除过期的测温记录时出现错误：Opened={0}", this.Opened), ex);

            }
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            try
            {
                var bll = new MELTERIA.BLL.Pub_TemperatureCtrl();
                //获取设备列表
                var page = new Pub_PageVM();
                // Asking for page 1 with a page size of int.MaxValue fetches every matching
                // controller at once.
                page.PageSize = int.MaxValue;
                page.PageIndex = 1;
                page.ModuleType = this.ModuleType;
                var hashTable = bll.GetListByPage(page);
                // If "data" is not a List of Pub_TemperatureCtrl, the cast gives null and Start
                // treats that as having no devices.
                _deviceList = hashTable["data"] as List<MELTERIA.Entity.Pub_TemperatureCtrl>;
                if (_deviceList == null || _deviceList.Count == 0)
                {
                    return;
                }
                foreach (var device in _deviceList)
                {
                    //根据厂商类型实例化对应的SDK
                    switch (device.Vendor)
                    {
                        // Only Vendor "1" gets an SDK. Devices of other vendors are still kept in
                        // _deviceList but are not registered with any SDK.
                        case "1":

                            if (_hkSdkHanddler == null)
                            {
                                _hkSdkHanddler = new HkSdkHanddler();
                            }
                            _hkSdkHanddler.AddDevice(device);
                            break;
                    }
                }

                // The callback is created only once and reused across restarts. It reads
                // MinAlarmTemperature and MaxAlarmTemperature on each call, so changes to them
                // apply to the next reading.
                if (_msgCallback == null)
                {
                    // Each reading is rounded to one decimal, so 36.9999999 becomes 37.0.
                    _msgCallback = (command, info) =>
                    {
                        //处理单片机数据不规则化问题（如： 0.9999999 ）
                        info.Temperature = (float)Math.Round(info.Temperature,1);
                        //对温度预警进行判断
                        info.MinTemperature = MinAlarmTemperature;
                        info.MaxTemperature = MaxAlarmTemperature;
                        // TemperatureAlarm is true when the reading lies inside the inclusive
                        // range. With a minimum of 35 and a maximum of 40, a reading of 37.3 gives
                        // true and 41 gives false.
                        info.TemperatureAlarm = info.Temperature >= info.MinTemperature
                                             && info.Temperature <= info.MaxTemperature;
                        Logger.Debug(string.Format("设备测温记录进入更新队列(已有{0})：通道={1}，测温仪={2}，IP={3}，温度={4}。",
                            _temperatureRecordUpdateQueue.Count,
                            info.DeviceInfo.PControllerNo,
                            info.DeviceInfo.ControllerNo,
                            info.DeviceInfo.Address,
                            info.Temperature));
                        // The callback runs on the SDK's thread, so the enqueue shares the lock
                        // with the consumer.
                        lock (_temperatureRecordUpdateQueue)
                        {
                            _temperatureRecordUpdateQueue.Enqueue(info);
                        }
                    };
                }
                if (_hkSdkHanddler != null)
                {
                    // The SDK is started once all devices have been added, and it is given the
                    // queueing callback.
                    _hkSdkHanddler.InitSdk(true, _msgCallback);
                }

            }
            catch (Exception ex)
            {
                // A failure anywhere in loading leaves the service closed, but any SDK handler
                // already created is kept for Close.
                this.Opened = false;
                Logger.Error("初始化设备数据时出现错误：", ex);
            }
        }
    }
}
