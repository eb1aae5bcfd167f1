/*
 * Background job that uploads entry and exit plate images from car records to the center's report
 * service. While ReportDataConfig.IsAlive holds, each pass runs UploadInImage and then
 * UploadOutImage. Each of these fetches up to 10 records whose image upload status is 0, reads the
 * photo file into Base64 and sends one record per call, setting the status to 1 on success. A
 * record whose photo file is missing is also set to 1 and logged, so it is not fetched again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ALROREN.Center.ReportData;
using ALROREN.Park;
using TordeNia.Common.Extensions;
using TordeNia.Common.Job;
using ALROREN.Park.Car;
using ALROREN.Center.WSModel;
using System.IO;

namespace ALROREN.Center.Jobs.ParkReport
{
    /// <summary>
    /// 上报停车场进出场图片
    /// </summary>
    public class ReportParkInOutImageJob : JobBase
    {
        private Thread _thread;
        private string _status;
        protected override string Name
        {
            get
            {
                return "ReportParkInOutImageJob";
            }
        }

        /// <summary>
        /// 多长时间处理一次，单位：秒
        /// </summary>
        private int _interval = 10;
        /// <summary>
        /// Passed as LastDaysIn and LastDaysOut to bound the record queries; it stays 0 unless the
        /// lastDays argument is given.
        /// </summary>
        private int _lastDays = 0;

        public ReportParkInOutImageJob(string args) : base(args)
        {
            // Both arguments are optional; interval is in seconds, so the default is 10 s.
            if (Dic.ContainsKey("interval")) _interval = Args.interval;
            if (Dic.ContainsKey("lastDays")) _lastDays = Args.lastDays;
        }

        public override void Run()
        {
            _thread = new Thread(
                 () =>
                 {
                     while (true)
                     {
                         // When the report link is not alive the pass is skipped, but the thread
                         // still sleeps and checks again.
                         if (ReportDataConfig.IsAlive)
                         {
                             try
                             {
                                 DoWork();
                             }
                             catch (Exception exp)
                             {
                                 // Keeps only the top-level exception message with its time for
                                 // GetStatus.
                                 _status = exp.Message + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                 var msg = string.Format("{0} ReportParkInOutImageJob:{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), exp.Message);
                                 Log(msg);
                             }
                         }
                         Thread.Sleep(_interval * 1000);
                     }
                 });


            _thread.Name = this.Name;
            _thread.IsBackground = true;
            _thread.Start();
        }

        public override void Stop()
        {
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        /// <summary>
        /// 具体执行代码实现
        /// </summary>
        private void DoWork()
        {
            // Each upload method catches its own exceptions, so a failure while uploading entries
            // does not stop the exit upload.
            UploadInImage();
            UploadOutImage();
        }

        /// <summary>
        /// 上报进场图片
        /// </summary>
        private void UploadInImage()
        {
            // Starts as error code 1 and is overwritten by each upload call.
            ResResult result = new ResResult(1, "");
            try
            {
                var f = new ParkFactory();
                using (f)
                {
                var service = f.GetService<ICarService>();
                // At most 10 entry records with status 0 are taken per pass, so a backlog drains
                // 10 per interval; for example, 35 pending records take four passes.
                var dataList = service.GetCurrCarInListByCondition(new CarInConditionModel() { MaxPicUploadStatus = 0, TopCount = 10, LastDaysIn = _lastDays });
                if (dataList == null || dataList.Count == 0)
                {
                    return;
                }
                foreach (var data in dataList)
                {
                    var model = new ParkInOutImageModel();
                    // Entry events use the record's SeqNo as cardInId and eventType "1".
                    model.cardInId = data.SeqNo.ToString();
                    model.eventType = "1";
                    model.occurDate = data.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                    model.plateNo = data.LicensePlate;
                    if (File.Exists(data.InPhoto))
                    {
                        // The whole file is read into one array sized by the stream length and
                        // Base64 encoded into plateImage.
                        using (FileStream imgIn = new FileStream(data.InPhoto, FileMode.Open, FileAccess.Read))
                        {
                            //先把图片读进字节数组中，再转换成base64
                            byte[] barray = new byte[imgIn.Length];
                            imgIn.Read(barray, 0, barray.Length);
                            model.plateImage = Convert.ToBase64String(barray);
                        }

                        var centerService = CenterFactory.GetService<ReportDataService>();
                        // Each record is sent in its own one-element list, so a rejected record
                        // does not block the others.
                        result = centerService.UploadParkInOutImage(new List<ParkInOutImageModel>() { model });
                        // Any nonzero ErrCode leaves the status at 0, so the record is fetched and
                        // resent on a later pass.
                        if (result.ErrCode == 0)
                        {
                            //上报成功，更新车辆缓存为成功
                            service.UpdateCarInMaxPicUploadStatus(data.SeqNo, data.InDate, 1);
                        }
                    }
                    else
                    {
                        //图片不存在 更新 重上报状态为成功1
                        service.UpdateCarInMaxPicUploadStatus(data.SeqNo, data.InDate, 1);
                        // The status was set to 1 above before logging, so a missing photo is
                        // reported once and never retried.
                        var msg = string.Format("{0} ReportParkInOutImageJob进场图片不存在.plateNo:{1},inDate:{2}, fileName:{3}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), data.LicensePlate, data.InDate.ToString("yyyy-MM-dd HH:mm:ss.fff"), data.InPhoto);
                        Log(msg);
                    }
                }
                }
            }
            catch (Exception exp)
            {
                // Any exception ends the whole entry batch; records not yet marked keep status 0
                // and come back on the next pass.
                var msg = string.Format("{0} ReportParkInOutImageJob上报进场图片异常.{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), exp.Message);
                Log(msg);
            }
        }

        /// <summary>
        /// 上报出场图片
        /// </summary>
        private void UploadOutImage()
        {
            ResResult result = new ResResult(1, "");
            try
            {
                var f = new ParkFactory();
                using (f)
                {
                var service = f.GetService<ICarService>();
                // Exit records are selected like entry records: status 0, at most 10, bounded by
                // _lastDays.
                var dataList = service.GetCarOutList(new CarOutConditionModel() { MaxPicUploadStatus = 0, TopCount = 10, LastDaysOut = _lastDays });
                if (dataList == null || dataList.Count == 0)
                {
                    return;
                }
                foreach (var data in dataList)
                {
                    var model = new ParkInOutImageModel();
                    // CardInOutID is nullable; a record without one is skipped so the rest of the
                    // exit batch is still uploaded.
                    if (!data.CardInOutID.HasValue)
                    {
                        continue;
                    }
                    // Exit events use CardInOutID as cardInId and eventType "2"; the status update
                    // below is keyed by the same id and OutDate.
                    model.cardInId = data.CardInOutID.Value.ToString();
                    model.eventType = "2";
                    model.occurDate = data.OutDate.ToString("yyyy-MM-dd HH:mm:ss");
                    model.plateNo = data.LicensePlate;
                    if (File.Exists(data.OutPhoto))
                    {
                        using (FileStream imgIn = new FileStream(data.OutPhoto, FileMode.Open, FileAccess.Read))
                        {
                            //先把图片读进字节数组中，再转换成base64
                            byte[] barray = new byte[imgIn.Length];
                            imgIn.Read(barray, 0, barray.Length);
                            model.plateImage = Convert.ToBase64String(barray);
                        }

                        var centerService = CenterFactory.GetService<ReportDataService>();
                        result = centerService.UploadParkInOutImage(new List<ParkInOutImageModel>() { model });
                        // Success is judged by ErrCode 0, as for entries.
                        if (result.ErrCode == 0)
                        {
                            //上报成功，更新车辆缓存为成功
                            service.UpdateCarOutMaxPicUploadStatus(data.CardInOutID.Value, data.OutDate, 1);
                        }
                    }
                    else
                    {
                        //图片不存在 更新 重上报状态为成功1
                        service.UpdateCarOutMaxPicUploadStatus(data.CardInOutID.Value, data.OutDate, 1);
                        // A missing exit photo is marked 1 and logged, like a missing entry photo.
                        var msg = string.Format("{0} ReportParkInOutImageJob出场图片不存在.plateNo:{1},outDate:{2}, fileName:{3}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), data.LicensePlate, data.OutDate.ToString("yyyy-MM-dd HH:mm:ss.fff"), data.OutPhoto);
                        Log(msg);
                    }
                }
                }
            }
            catch (Exception exp)
            {
                // Failures are logged here and not rethrown, so the outer loop's status text does
                // not show them.
                var msg = string.Format("{0} ReportParkInOutImageJob上报出场图片异常.{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), exp.Message);
                Log(msg);
            }
        }
    }
}
