/*
 * Runs a background polling job that uploads pending parking-space locations to a remote parking
 * web service. Run starts a thread that calls DoWork, then sleeps _interval ms, and repeats. Each
 * pass reads the area id from app settings, fetches pending location records through the car
 * service, and uploads them one at a time. A record is marked as sent only when the service
 * returns a zero ErrCode. Each outcome or exception goes into _status and the log, and Stop aborts
 * the thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ALROREN.Center.WSModel;
using System.Configuration;
using ALROREN.Park;
using ALROREN.Park.Car;
using ALROREN.Center.WSProxy;
using TordeNia.Common.Job;
using TordeNia.Common.Extensions;

namespace ALROREN.Center.Jobs
{
    /// <summary>
    /// 停车位置上传云泊平台任务
    /// </summary>
    public class CatParkLocationUploadJob : JobBase
    {
        /// <summary>
        /// 线程对象
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// 状态
        /// </summary>
        private string _status;

        /// <summary>
        /// 任务名称
        /// </summary>
        protected override string Name { get { return "CatParkLocationUploadJob"; } }

        /// <summary>
        /// 轮询时间(单位ms)
        /// </summary>
        private int _interval = 5000;

        /// <summary>
        /// 构造方法
        /// </summary>
        public CatParkLocationUploadJob(string args)
            : base(args)
        {
            // The polling gap stays at the 5000 ms default unless the args carry an "interval"
            // key, which is taken as milliseconds.
            if (Dic.ContainsKey("interval"))
            {
                _interval = Args.interval;
            }
        }

        /// <summary>
        /// 启动任务
        /// </summary>
        public override void Run()
        {
            // The loop never exits on its own, and any exception from a pass is caught inside it,
            // so one failed pass does not end the thread.
            _thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        DoWork();
                    }
                    catch (Exception ex)
                    {
                        string errText = ex.GetAllMessage();
                        // _status keeps only the latest timestamped outcome, and GetStatus returns
                        // that text.
                        _status = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + ":" + errText;
                        Log(string.Format("{0} CatParkLocationUploadJob:{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), errText));
                    }

                    // The sleep follows every pass, successful or not, so _interval is the pause
                    // between passes rather than a fixed rate.
                    Thread.Sleep(_interval);
                }
            });
            _thread.Name = this.Name;
            // As a background thread it does not keep the process alive at shutdown.
            _thread.IsBackground = true;
            _thread.Start();
        }

        /// <summary>
        /// 停止任务
        /// </summary>
        public override void Stop()
        {
            // The null check makes Stop a no-op when Run was never called.
            if (this._thread != null && this._thread.ThreadState != System.Threading.ThreadState.Aborted)
            {
                this._thread.Abort();
            }
        }

        /// <summary>
        /// 获取状态
        /// </summary>
        /// <returns></returns>
        public override string GetStatus()
        {
            return this._status;
        }

        /// <summary>
        /// 执行主方法
        /// </summary>
        private void DoWork()
        {
            // The setting is read and parsed on every pass; a missing or non-numeric value throws,
            // and the Run loop logs it and retries after the interval.
            int CatAreaID = int.Parse(ConfigurationManager.AppSettings["CatAreaID"]);

            CAToneParkWebService _caToneParkService = WSProxyFactory.GetCAToneParkWebService();
            ParkFactory parkFactory = new ParkFactory();
            // The factory is disposed at the end of every pass, including the early return when
            // nothing is pending.
            using (parkFactory)
            {
            ICarService _carService = parkFactory.GetService<ICarService>();

            ResResult resResult = null;

            //获取待上传的停车位置
            List<ParkLotStatusInfo> posiInfoList = _carService.GetUploadParkLotStatusInfos(1);
            // An empty or null list ends the pass without logging, so _status keeps its previous
            // text.
            if (posiInfoList == null || posiInfoList.Count == 0)
            {
                return;
            }

            string msg;

            //逐一上传停车位置
            foreach (ParkLotStatusInfo posiInfo in posiInfoList)
            {
                // If one upload throws, the remaining records in this pass are skipped until the
                // next pass.
                resResult = _caToneParkService.UploadInParkLocation(CatAreaID
                    , posiInfo.LicensePlate
                    , posiInfo.ParkLotNo
                    , posiInfo.ParkLotName
                    , posiInfo.InDate
                    );

                msg = string.Format("上传停车位置到云泊平台成功【{0},{1}】", posiInfo.LicensePlate, posiInfo.ParkLotName);

                // A failed upload leaves the record unmarked and logs the service's ErrMsg; a
                // success marks it by ParkLotNo with send status 1.
                if (resResult.ErrCode != 0)
                    msg = string.Format("上传停车位置到云泊平台失败【{0},{1}】: {2}"
                        , posiInfo.LicensePlate
                        , posiInfo.ParkLotName
                        , resResult.ErrMsg
                        );
                else
                {
                    _carService.UpdateParkLotSendStatus(posiInfo.ParkLotNo, 1);
                }

                // This is overwritten for each record, so after the loop _status describes only
                // the last one.
                _status = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + ":" + msg;

                Log(string.Format("{0} CatParkLocationUploadJob:{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), msg));
            }
            }
        }
    }
}
