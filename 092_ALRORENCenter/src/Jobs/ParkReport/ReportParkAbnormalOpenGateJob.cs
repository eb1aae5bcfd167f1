/*
 * Periodically uploads locally stored abnormal gate-open records to the report service in batches
 * of at most ten, but only while ReportDataConfig.IsAlive is true. Each pass asks the abnormal
 * data service for records whose upload status is 0 within the configured lastDays. It maps them
 * to report models and uploads them. On a zero error code it sets each record's status to 1, so
 * the next pass picks up the following batch. Exceptions in a pass are logged and kept as the
 * status text.
 */
using System;
using System.Threading;

using tordenia.os.Util;
using TordeNia.Common.Job;
using TordeNia.Common.Extensions;
using ALROREN.Center.Comm;
using ALROREN.Park;
using ALROREN.Park.AbnormalData;

using ALROREN.Center.WSProxy;
using ALROREN.Center.ReportData;
using ALROREN.Center.WSModel;
using System.Collections.Generic;

namespace ALROREN.Center.Jobs.ParkReport
{
    public class ReportParkAbnormalOpenGateJob : JobBase
    {
        private Thread _thread;
        private string _status;
        protected override string Name { get { return "ReportParkAbnormalOpenGateJob"; } }
        private int _interval = 10;
        private int _lastDays = 0;

       public ReportParkAbnormalOpenGateJob(string args)
            : base(args)
        {
            if (Dic.ContainsKey("interval"))
            {
                // Seconds between passes; the loop multiplies this by 1000 before sleeping.
                _interval = Args.interval;
            }
            if (Dic.ContainsKey("lastDays")) 
            {
                // Passed unchanged as LastDays in the query; 0 is used when the argument is
                // absent.
                _lastDays = Args.lastDays;
            }
        }

        public override void Run()
        {
            _thread = new Thread(()=>
            {
                while (true)
                {
                    // While the report link is not alive no query runs, and the thread just sleeps
                    // and checks again.
                    if (ReportDataConfig.IsAlive)
                    {
                        try
                        {
                            DoWork();
                        }
                        catch (Exception e)
                        {
                            _status = e.Message + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            string msg = string.Format("{0} ReportParkAbnormalOpenGateJob:{1}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), e.Message);
                            Log(msg);
                        }
                    }
                    Thread.Sleep(_interval * 1000);
                }
            });
            _thread.Name = Name;
            _thread.IsBackground = true;
            _thread.Start();
        }

        public override void Stop()
        {
            if(_thread != null && _thread.ThreadState != ThreadState.Aborted)
                _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        private void DoWork()
        {
            ALROREN.Center.WSModel.ResResult result = new ALROREN.Center.WSModel.ResResult(1,"");
            ParkFactory pFactory = new ParkFactory();
            using (pFactory)
            {
            IAbnormalDataService service = pFactory.GetService<IAbnormalDataService>();
            List<AbnormalDataModel> list = service.GetAbnormalDataList(new AbnormalDataConditionModel() 
            {
                UploadStatus = 0,//获取未上传过的异常数据
                TopCount = 10,
                LastDays = _lastDays,
            });

            if (list == null || list.Count == 0)
                return;
            List<ParkAbnormalOpenGateModel> data = GetPostAbnormalOpenGateModel(list);
            ReportDataService rService = CenterFactory.GetService<ReportDataService>();

            result = rService.UploadAbnormalOpenGate(data);
            // On any non-zero code the records keep status 0, and the same batch is sent again on
            // the next pass.
            if (result.ErrCode == 0) // 成功才更新
            {
                foreach (AbnormalDataModel model in list)
                {
                    // Records are marked one at a time, so an exception partway leaves the rest at
                    // status 0, and those are uploaded again later.
                    service.UpdateAbnormalDataUploadStatus(model.AutoId, 1);
                }
            }
            
            }
        }

        private List<ParkAbnormalOpenGateModel> GetPostAbnormalOpenGateModel(List<AbnormalDataModel> abnormalDataModels)
        {
            List<ParkAbnormalOpenGateModel> models = new List<ParkAbnormalOpenGateModel>();
            ParkAbnormalOpenGateModel model;
           foreach(AbnormalDataModel data in abnormalDataModels)
           {
               model = new ParkAbnormalOpenGateModel();
               model.abnormalName = data.AbnormalTypeName;
               model.abnormalType = data.AbnormalType;
               model.controllerName = data.ControllerName;
               model.controllerNo = data.ControllerNo;
               // Uses a 24-hour clock, so a time of 2:05:09 pm is written as 14:05:09 after the
               // date part.
               model.occurDate = data.OccurDateTime.ToString("yyyy-MM-dd HH:mm:ss");
               model.operId = data.OperID.ToString();
               model.operName = data.OperName;
               // The local AutoId is sent as the record id, tying each uploaded entry back to the
               // row that is later marked as uploaded.
               model.recordId = data.AutoId.ToString();
               model.workstationName = data.WorkStationNo;
               model.workstationNo = "";
               model.InOutFlag = data.InOutFlag.ToString();
               model.LicensePlate = data.LicensePlate;
               models.Add(model);
           }
           return models;
        }
    }
}
