/*
 * Runs background workers that poll local services for records still waiting to be sent and push
 * each one through CaltavioService. A record is marked as sent locally only when the reply's
 * result_code is 0. StartProcess starts one thread per record kind after the base class has
 * started, and every worker reads the shared Status field. Each worker waits out its configured
 * interval in 200 ms steps, so setting Status to CLOSED ends it within about one step. Close sets
 * that status and then aborts and joins any thread still alive. WriteInfo and WriteError send each
 * outcome to both the root logger and LogListView.
 */
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Landedor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using tordenia.os.Pub.SysType;
using tordenia.os.Park.Car;
using tordenia.os.Custom.CALTAVIO;
using tordenia.os.Util;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Adds the upload workers to ClientCommunicatorDefault; only the constructor, StartProcess and
    /// Close are defined here, and everything else is inherited.
    /// </summary>
    public class ClientCommunicatorCALTAVIO : ClientCommunicatorDefault
    {
        /// <summary>
        /// Holds every worker thread StartProcess creates so that Close can stop them; each call to
        /// StartProcess appends seven more threads.
        /// </summary>
        private List<Thread> threadList = new List<Thread>();

        /// <summary>
        /// Passes ip and port unchanged to the base constructor; no worker thread is started until
        /// StartProcess runs.
        /// </summary>
        public ClientCommunicatorCALTAVIO(string ip, int port) : base(ip, port)
        {
        }

        /// <summary>
        /// The threads are created without setting IsBackground, so they are foreground threads and
        /// keep the process alive until their loops end, which needs Status to become CLOSED
        /// through Close.
        /// </summary>
        protected override void StartProcess()
        {
            // The base start-up runs before any worker exists, so whatever it sets up is in place
            // when the first polling cycle begins.
            base.StartProcess();
            //入场记录
            Thread thread = null;
            // The same local variable is reused for every thread; threadList keeps the references
            // that Close later walks.
            thread = new Thread(ParkInProc);
            threadList.Add(thread);
            thread.Start();
            //离场记录
            thread = new Thread(ParkOutProc);
            threadList.Add(thread);
            thread.Start();
            //车辆类型
            thread = new Thread(UploadCarTypeProc);
            threadList.Add(thread);
            thread.Start();
            //卡片类型
            thread = new Thread(UploadCardTypeProc);
            threadList.Add(thread);
            thread.Start();
            //黑名单
            thread = new Thread(UploadBlackListProc);
            threadList.Add(thread);
            thread.Start();
            //手动开闸
            thread = new Thread(UploadOpenStrobeProc);
            threadList.Add(thread);
            thread.Start();
            //图片文件
            thread = new Thread(UploadFileProc);
            threadList.Add(thread);
            thread.Start();
        }

        public override void Close()
        {
            // Status is set before any thread is touched, so a worker that is sleeping in its 200
            // ms wait leaves its loop by itself without being aborted.
            Status = CommunicatorStatus.CLOSED;
            if (threadList == null)
            {

            }
            else
            {
                foreach (var thread in threadList)
                {
                    if (thread != null && thread.IsAlive)
                    {
                        // Abort raises ThreadAbortException inside the worker; the worker's catch
                        // (Exception) block catches it and logs it through WriteError, and the
                        // runtime rethrows it at the end of that block. Join then blocks Close
                        // until the thread has finished.
                        thread.Abort();
                        thread.Join();
                    }
                }
            }
        }

        /// <summary>
        /// 入场记录
        /// </summary>
        private void ParkInProc()
        {
            // The configured interval is in seconds and becomes milliseconds here; for example, 3
            // gives 3000, and the wait loop then sleeps 15 times while i goes 0, 200, …, 3000. A
            // value of 1.5 s is impossible for an int, but 0 or a negative value skips the wait
            // entirely.
            int itemp = CaltavioConfig.GetCarInInterval * 1000;
            int i = 0;
            // Both services are fetched once per thread and reused for every cycle, so they are
            // shared by all records this worker sends.
            CarService carservice = ObjectFactory.GetService<CarService>();
            CaltavioService service = ObjectFactory.GetService<CaltavioService>();
            while (Status != CommunicatorStatus.CLOSED)
            {
                i = 0;
                // Status is checked before every 200 ms sleep, so a close request is noticed
                // within about 200 ms instead of after the full interval.
                while (Status != CommunicatorStatus.CLOSED && i < itemp)
                {
                    Thread.Sleep(200);
                    i += 200;
                }
                // Checked again after the wait, so a close during the wait does not start one more
                // query and upload round.
                if (Status == CommunicatorStatus.CLOSED)
                    break;
                // An exception anywhere in the round, including a null result from UploadCarIn
                // when result_code is read, ends only the current round; the outer loop logs it
                // and waits for the next interval.
                try
                {
                    // The query is repeated until it returns null or no rows, or a batch has a
                    // failed record, so a backlog is drained in one cycle instead of one batch
                    // per interval.
                    bool failed = false;
                    while (!failed && Status != CommunicatorStatus.CLOSED)
                    {
                        DataTable dt = carservice.GetCaltavioCarIn();
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // ModelConvertHelper maps the rows of the DataTable onto UploadCarIn
                            // objects, and the whole sequence is materialised before any upload
                            // starts.
                            List<UploadCarIn> uploadmodellist = ModelConvertHelper<UploadCarIn>.ConvertToModel(dt).ToList();
                            foreach (var model in uploadmodellist)
                            {
                                // The new object is replaced at once by the converted item, so
                                // service and parkid are written onto that item itself and every
                                // other field comes straight from the row.
                                UploadCarIn uploadmodel = new UploadCarIn();
                                uploadmodel = model;
                                uploadmodel.service = "uploadcarin";
                                uploadmodel.parkid = CaltavioConfig.ParkID;
                                // A non-zero result_code sets failed, but the foreach still sends
                                // the rest of the current batch; the flag only prevents the next
                                // query in this round.
                                ResultCarInOutModel result = service.UploadCarIn(uploadmodel);
                                if (result.result_code == 0)
                                {
                                    WriteInfo("入场记录上传成功：" + uploadmodel.order_id + "   " + uploadmodel.car_number);
                                    // The local status is updated only after a successful upload,
                                    // so a failed record stays pending and is sent again in a
                                    // later round.
                                    carservice.UpdateCarInStatus(uploadmodel.order_id);
                                }
                                else
                                {
                                    WriteError("入场记录上传失败：" + uploadmodel.order_id + "   " + uploadmodel.car_number);
                                    failed = true;
                                }
                                // A 10 ms pause separates consecutive uploads within a batch.
                                Thread.Sleep(10);
                            }
                        }
                        else
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // WriteError logs the exception's InnerException when there is one, so a
                    // wrapped error appears as its inner cause.
                    WriteError("入场记录上传发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 出场记录
        /// </summary>
        private void ParkOutProc()
        {
            // Uses its own interval, GetCarOutInterval, so exit records can be polled at a
            // different rate from entry records.
            int itemp = CaltavioConfig.GetCarOutInterval * 1000;
            int i = 0;
            CarService carservice = ObjectFactory.GetService<CarService>();
            CaltavioService service = ObjectFactory.GetService<CaltavioService>();
            while (Status != CommunicatorStatus.CLOSED)
            {
                i = 0;
                while (Status != CommunicatorStatus.CLOSED && i < itemp)
                {
                    Thread.Sleep(200);
                    i += 200;
                }
                if (Status == CommunicatorStatus.CLOSED)
                    break;
                try
                {
                    // This works the same way as the entry loop: it repeats until
                    // GetCaltavioCarInOut returns no rows or a batch has a failed record.
                    // A success is marked with UpdateCarInOutStatus.
                    bool failed = false;
                    while (!failed && Status != CommunicatorStatus.CLOSED)
                    {
                        // Exit rows come from GetCaltavioCarInOut, and each row is turned into
                        // UploadCarOut with the same conversion used for entry rows.
                        DataTable dt = carservice.GetCaltavioCarInOut();
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            List<UploadCarOut> uploadmodellist = ModelConvertHelper<UploadCarOut>.ConvertToModel(dt).ToList();
                            foreach (var model in uploadmodellist)
                            {
                                UploadCarOut uploadmodel = new UploadCarOut();
                                uploadmodel = model;
                                uploadmodel.service = "uploadcarout";
                                uploadmodel.parkid = CaltavioConfig.ParkID;
                                // UploadCarOut returns the same ResultCarInOutModel type as
                                // UploadCarIn, and result_code 0 again means success.
                                ResultCarInOutModel result = service.UploadCarOut(uploadmodel);
                                if (result.result_code == 0)
                                {
                                    WriteInfo("出场记录上传成功：" + uploadmodel.order_id + "   " + uploadmodel.car_number);
                                    // Marked by order_id through UpdateCarInOutStatus, which is
                                    // the status call for exits and not the entry one.
                                    carservice.UpdateCarInOutStatus(uploadmodel.order_id);
                                }
                                else
                                {
                                    WriteError("出场记录上传失败：" + uploadmodel.order_id + "   " + uploadmodel.car_number);
                                    failed = true;
                                }
                                Thread.Sleep(10);
                            }
                        }
                        else
                            break;
                    }
                }
                catch (Exception ex)
                {
                    WriteError("出场记录上传发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 车辆类型上传
        /// </summary>
        private void UploadCarTypeProc()
        {
            int itemp = CaltavioConfig.GetCarTypeInterval * 1000;
            int i = 0;
            CarService carservice = ObjectFactory.GetService<CarService>();
            CaltavioService service = ObjectFactory.GetService<CaltavioService>();
            while (Status != CommunicatorStatus.CLOSED)
            {
                i = 0;
                while (Status != CommunicatorStatus.CLOSED && i < itemp)
                {
                    Thread.Sleep(200);
                    i += 200;
                }
                if (Status == CommunicatorStatus.CLOSED)
                    break;
                try
                {
                    // Unlike the entry and exit loops, this worker runs a single query per round
                    // with no draining loop, and a failed record does not stop the records after
                    // it.
                    DataTable dt = carservice.GetCaltavioCarType();
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        List<UploadCarType> uploadmodellist = ModelConvertHelper<UploadCarType>.ConvertToModel(dt).ToList();
                        foreach (var model in uploadmodellist)
                        {
                            // carType is the converted item itself; a fresh uploadmodel then gets
                            // only service, parkid, car_type, car_typedesc and operate_type, so
                            // any other property of UploadCarType keeps its default value in the
                            // request.
                            UploadCarType carType = new UploadCarType();
                            carType = model;
                            UploadCarType uploadmodel = new UploadCarType();
                            uploadmodel.service = "uploadcartype";
                            uploadmodel.parkid = CaltavioConfig.ParkID;
                            uploadmodel.car_type = carType.car_type;
                            uploadmodel.car_typedesc = carType.car_typedesc;
                            uploadmodel.operate_type = carType.operate_type;
                            ResultModel result = service.UploadCarType(uploadmodel);
                            if (result.result_code == 0)
                            {
                                WriteInfo("车辆类型上传成功：" + uploadmodel.car_type + "   " + uploadmodel.car_typedesc);
                                // The local record is marked by its car_type value, so the status
                                // update addresses the car type and not a row id.
                                carservice.UpdateCarTypeStatus(uploadmodel.car_type);
                            }
                            else
                            {
                                WriteError("车辆类型上传失败：" + uploadmodel.car_type + "   " + uploadmodel.car_typedesc);
                            }
                            Thread.Sleep(10);
                        }
                    }
                    // A second pass in the same round sends deleted car types. It uses the same
                    // service name, and operate_type is taken from each row, so the two passes
                    // differ only in the source query, the status update call and the log text.
                    DataTable deletedTable = carservice.GetCaltavioDelCarType();
                    if (deletedTable != null && deletedTable.Rows.Count > 0)
                    {
                        List<UploadCarType> uploadmodellist = ModelConvertHelper<UploadCarType>.ConvertToModel(deletedTable).ToList();
                        foreach (var model in uploadmodellist)
                        {
                            UploadCarType carType = new UploadCarType();
                            carType = model;
                            UploadCarType uploadmodel = new UploadCarType();
                            uploadmodel.service = "uploadcartype";
                            uploadmodel.parkid = CaltavioConfig.ParkID;
                            uploadmodel.car_type = carType.car_type;
                            uploadmodel.car_typedesc = carType.car_typedesc;
                            uploadmodel.operate_type = carType.operate_type;
                            ResultModel result = service.UploadCarType(uploadmodel);
                            if (result.result_code == 0)
                            {
                                WriteInfo("车辆类型删除上传成功：" + uploadmodel.car_type + "   " + uploadmodel.car_typedesc);
                                // Deleted types are marked through UpdateDelCarTypeStatus, which
                                // keeps their status apart from that of added or changed types.
                                carservice.UpdateDelCarTypeStatus(uploadmodel.car_type);
                            }
                            else
                            {
                                WriteError("车辆类型删除上传失败：" + uploadmodel.car_type + "   " + uploadmodel.car_typedesc);
                            }
                            Thread.Sleep(10);
                        }
                    }
                }
                catch(Exception ex)
                {
                    WriteError("车辆类型上传发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 卡片类型上传
        /// </summary>
        private void UploadCardTypeProc()
        {
            int itemp = CaltavioConfig.GetCardTypeInterval * 1000;
            int i = 0;
            // Card types are read from SysTypeService as a typed list instead of a DataTable from
            // CarService, so no ModelConvertHelper step is needed here.
            SysTypeService sysTypeService = ObjectFactory.GetService<SysTypeService>();
            CaltavioService service = ObjectFactory.GetService<CaltavioService>();
            while (Status != CommunicatorStatus.CLOSED)
            {
                i = 0;
                while (Status != CommunicatorStatus.CLOSED && i < itemp)
                {
                    Thread.Sleep(200);
                    i += 200;
                }
                if (Status == CommunicatorStatus.CLOSED)
                    break;
                try
                {
                    // The condition asks for items of SysType FuncCardType with LangID 1 and
                    // UploadStatus 0; these three values are the only filter GetSysTypeList
                    // receives.
                    SysTypeConditionModel model = new SysTypeConditionModel();
                    model.SysType = "FuncCardType";
                    model.LangID = 1;
                    model.UploadStatus = 0;
                    List<SysTypeModel> list = sysTypeService.GetSysTypeList(model);
                    if (list != null && list.Count > 0)
                    {
                        foreach (var cardType in list)
                        {
                            UploadCardType uploadmodel = new UploadCardType();
                            uploadmodel.service = "uploadcardtype";
                            uploadmodel.parkid = CaltavioConfig.ParkID;
                            // ItemID becomes card_type and ItemName becomes card_typedesc, while
                            // operate_type is fixed at 1 for every item, because this worker has
                            // no separate deletion pass.
                            uploadmodel.card_type = cardType.ItemID;
                            uploadmodel.card_typedesc = cardType.ItemName;
                            uploadmodel.operate_type = 1;
                            ResultModel result = service.UploadCardType(uploadmodel);
                            if (result.result_code == 0)
                            {
                                WriteInfo("车牌类型上传成功：" + uploadmodel.card_type + "   " + uploadmodel.card_typedesc);
                                // Marked through UpdateSysTypeStatus by card_type, which holds the
                                // item's ItemID.
                                sysTypeService.UpdateSysTypeStatus(uploadmodel.card_type);
                            }
                            else
                            {
                                WriteError("车牌类型上传失败：" + uploadmodel.card_type + "   " + uploadmodel.card_typedesc);
                            }
                            Thread.Sleep(10);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("车牌类型上传发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 黑名单上传
        /// </summary>
        private void UploadBlackListProc()
        {
            // The wait is computed from GetCarTypeInterval, so changing that setting changes the
            // period of both this worker and the car-type worker.
            int itemp = CaltavioConfig.GetCarTypeInterval * 1000;
            int i = 0;
            CarService carservice = ObjectFactory.GetService<CarService>();
            CaltavioService service = ObjectFactory.GetService<CaltavioService>();
            while (Status != CommunicatorStatus.CLOSED)
            {
                i = 0;
                while (Status != CommunicatorStatus.CLOSED && i < itemp)
                {
                    Thread.Sleep(200);
                    i += 200;
                }
                if (Status == CommunicatorStatus.CLOSED)
                    break;
                try
                {
                    DataTable dt = carservice.GetCaltavioBlackList();
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        List<UploadBlackList> uploadmodellist = ModelConvertHelper<UploadBlackList>.ConvertToModel(dt).ToList();
                        foreach (var model in uploadmodellist)
                        {
                            // blackItem is the converted item; recordid, car_number, operater,
                            // create_time, modify_time, remark and operate_type are copied into a
                            // fresh request along with service and parkid.
                            UploadBlackList blackItem = new UploadBlackList();
                            blackItem = model;
                            UploadBlackList uploadmodel = new UploadBlackList();
                            uploadmodel.service = "uploadblacklist";
                            uploadmodel.parkid = CaltavioConfig.ParkID;
                            uploadmodel.recordid = blackItem.recordid;
                            uploadmodel.car_number = blackItem.car_number;
                            uploadmodel.operater = blackItem.operater;
                            uploadmodel.create_time = blackItem.create_time;
                            uploadmodel.modify_time = blackItem.modify_time;
                            uploadmodel.remark = blackItem.remark;
                            uploadmodel.operate_type = blackItem.operate_type;
                            // UploadBlackList returns ResultBlackStrobeModel, the same result type
                            // used for manual gate openings.
                            ResultBlackStrobeModel result = service.UploadBlackList(uploadmodel);
                            if (result.result_code == 0)
                            {
                                WriteInfo("黑名单上传成功：" + uploadmodel.recordid + "   " + uploadmodel.car_number);
                                // The local record is marked by recordid, only after a result_code
                                // of 0.
                                carservice.UpdateBlackStatus(uploadmodel.recordid);
                            }
                            else
                            {
                                WriteError("黑名单上传失败：" + uploadmodel.recordid + "   " + uploadmodel.car_number);
                            }
                            Thread.Sleep(10);
                        }
                    }
                    // Deleted blacklist entries go out in a second pass in the same round, with
                    // the same service name and field copy; only the query, the status call and
                    // the log text differ.
                    DataTable deletedTable = carservice.GetCaltavioDelBlackList();
                    if (deletedTable != null && deletedTable.Rows.Count > 0)
                    {
                        List<UploadBlackList> uploadmodellist = ModelConvertHelper<UploadBlackList>.ConvertToModel(deletedTable).ToList();
                        foreach (var model in uploadmodellist)
                        {
                            UploadBlackList blackItem = new UploadBlackList();
                            blackItem = model;
                            UploadBlackList uploadmodel = new UploadBlackList();
                            uploadmodel.service = "uploadblacklist";
                            uploadmodel.parkid = CaltavioConfig.ParkID;
                            uploadmodel.recordid = blackItem.recordid;
                            uploadmodel.car_number = blackItem.car_number;
                            uploadmodel.operater = blackItem.operater;
                            uploadmodel.create_time = blackItem.create_time;
                            uploadmodel.modify_time = blackItem.modify_time;
                            uploadmodel.remark = blackItem.remark;
                            uploadmodel.operate_type = blackItem.operate_type;                            
                            ResultBlackStrobeModel result = service.UploadBlackList(uploadmodel);
                            if (result.result_code == 0)
                            {
                                WriteInfo("黑名单删除上传成功：" + uploadmodel.recordid + "   " + uploadmodel.car_number);
                                // UpdateDelBlackStatus marks deleted entries separately from the
                                // add/update status set at the first pass.
                                carservice.UpdateDelBlackStatus(uploadmodel.recordid);
                            }
                            else
                            {
                                WriteError("黑名单删除上传失败：" + uploadmodel.recordid + "   " + uploadmodel.car_number);
                            }
                            Thread.Sleep(10);
                        }
                    }

                }
                catch (Exception ex)
                {
                    WriteError("黑名单上传发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 手动开闸上传
        /// </summary>
        private void UploadOpenStrobeProc()
        {
            // Manual gate openings use their own interval, GetOpenStrobeInterval.
            int itemp = CaltavioConfig.GetOpenStrobeInterval * 1000;
            int i = 0;
            CarService carservice = ObjectFactory.GetService<CarService>();
            CaltavioService service = ObjectFactory.GetService<CaltavioService>();
            while (Status != CommunicatorStatus.CLOSED)
            {
                i = 0;
                while (Status != CommunicatorStatus.CLOSED && i < itemp)
                {
                    Thread.Sleep(200);
                    i += 200;
                }
                if (Status == CommunicatorStatus.CLOSED)
                    break;
                try
                {
                    DataTable dt = carservice.GetCaltavioOpenStrobe();
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        List<UploadOpenStrobe> uploadmodellist = ModelConvertHelper<UploadOpenStrobe>.ConvertToModel(dt).ToList();
                        foreach (var model in uploadmodellist)
                        {
                            // Fields are copied from the converted row into a fresh request, so
                            // only the listed properties plus service and parkid are sent.
                            UploadOpenStrobe uploadmodel = new UploadOpenStrobe();
                            uploadmodel.service = "uploadopenstrobe";
                            uploadmodel.parkid = CaltavioConfig.ParkID;
                            uploadmodel.recordid = model.recordid;
                            uploadmodel.opentime = model.opentime;
                            uploadmodel.gateid = model.gateid;
                            uploadmodel.gatenamee = model.gatenamee;
                            uploadmodel.reason = model.reason;
                            uploadmodel.remark = model.remark;
                            ResultBlackStrobeModel result = service.UploadOpenStrobe(uploadmodel);
                            if (result.result_code == 0)
                            {
                                WriteInfo("手动开闸上传成功：" + uploadmodel.recordid + "   " + uploadmodel.gatenamee);
                                // The record is marked by recordid after a successful upload; a
                                // failure leaves it for the next round.
                                carservice.UpdateOpenStrobeStatus(uploadmodel.recordid);
                            }
                            else
                            {
                                WriteError("手动开闸上传失败：" + uploadmodel.recordid + "   " + uploadmodel.gatenamee);
                            }
                            Thread.Sleep(10);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("手动开闸上传发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 图片文件上传
        /// </summary>
        private void UploadFileProc()
        {
            // Picture files use their own interval, GetUploadFileInterval.
            int itemp = CaltavioConfig.GetUploadFileInterval * 1000;
            int i = 0;
            CarService carservice = ObjectFactory.GetService<CarService>();
            CaltavioService service = ObjectFactory.GetService<CaltavioService>();
            while (Status != CommunicatorStatus.CLOSED)
            {
                i = 0;
                while (Status != CommunicatorStatus.CLOSED && i < itemp)
                {
                    Thread.Sleep(200);
                    i += 200;
                }
                if (Status == CommunicatorStatus.CLOSED)
                    break;
                try
                {
                    // j takes the values 1 to 5, so each round runs five queries; the same j is
                    // later passed to UpdatePicFileStatus, so each record's status is updated
                    // through the same j that was used to read it.
                    for (int j = 1; j < 6; j++)
                    {                        
                        DataTable dt = carservice.GetCaltavioPicFile(j);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            List<UploadFile> uploadmodellist = ModelConvertHelper<UploadFile>.ConvertToModel(dt).ToList();
                            foreach (var model in uploadmodellist)
                            {
                                UploadFile uploadmodel = new UploadFile();
                                uploadmodel = model;
                                uploadmodel.service = "uploadfile";
                                uploadmodel.parkid = CaltavioConfig.ParkID;
                                // The file name is taken while content still holds the path,
                                // because content is overwritten with encoded image data below and
                                // the log lines need the name.
                                string filename = Path.GetFileName(uploadmodel.content);
                                // A path that no longer exists skips the record without an upload,
                                // a status update or the 10 ms pause, so the row stays pending and
                                // is read again in every later round.
                                if (File.Exists(uploadmodel.content))
                                {
                                    // The image is passed to ConvertImage with a 640 by 640 size
                                    // and HighQualityBicubic interpolation, and the returned bytes
                                    // are Base64-encoded into content, which replaces the path.
                                    uploadmodel.content = Convert.ToBase64String(ImageConvertUtil.ConvertImage(uploadmodel.content, new Size(640, 640), InterpolationMode.HighQualityBicubic, null));
                                }
                                else
                                    continue;
                                ResultPicFile result = service.UploadFile(uploadmodel);
                                if (result.result_code == 0)
                                {
                                    WriteInfo("图片记录上传成功：" + uploadmodel.pic_source + "   " + filename);
                                    // j and recordid together identify the row to mark, matching
                                    // the query that returned it.
                                    carservice.UpdatePicFileStatus(j, uploadmodel.recordid);
                                }
                                else
                                {
                                    WriteError("图片记录上传失败：" + uploadmodel.pic_source + "   " + filename);
                                }
                                Thread.Sleep(10);
                            }
                        }
                    }                  
                }
                catch (Exception ex)
                {
                    WriteError("图片记录上传发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="str"></param>
        /// <param name="ex"></param>
        private void WriteError(string str, Exception ex = null)
        {  
            // A null message becomes an empty string, so the concatenations below never see null.
            str = str == null ? "" : str;
            // Nothing is logged for a blank message without an exception; a blank message with an
            // exception is still logged.
            if (string.IsNullOrWhiteSpace(str) && ex == null)
                return;
            if (ex == null)
            {
                // StackTrace(true) captures file information; frame 0 is WriteError itself and
                // frame 1 is its caller, so the prefix names the worker method, for example
                // "(ParkInProc:0)" when no symbol file supplies a line number.
                StackTrace trace = new StackTrace(true);
                StackFrame frame = trace.GetFrame(1);
                string position = string.Format("({0}:{1})", frame.GetMethod().Name, frame.GetFileLineNumber());
                tordenia.os.Util.Logger.GetRoot().Error(position + str);
                // The list view receives the message without the method and line prefix; only the
                // root logger gets that prefix.
                LogListView.Error(tordenia.os.Util.LogType.Error, str);
            }
            else
            {
                // With an exception no caller prefix is added, and the inner exception is logged
                // in place of the outer one when it exists, so the outer exception's own stack
                // trace is not recorded.
                tordenia.os.Util.Logger.GetRoot().Error(str + " : ", ex.InnerException ?? ex);
                LogListView.Error(tordenia.os.Util.LogType.Error, str + " : ", ex.InnerException ?? ex);
            }
        }
        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="str"></param>
        private void WriteInfo(string str)
        {
            // Blank messages are dropped before any stack walk, so an empty info line costs
            // nothing.
            if (string.IsNullOrWhiteSpace(str))
                return;
            // Same caller lookup as in WriteError: frame 1 is the method that called WriteInfo,
            // and its name and line form the prefix written to the root logger.
            StackTrace trace = new StackTrace(true);
            StackFrame frame = trace.GetFrame(1);
            string position = string.Format("({0}:{1})", frame.GetMethod().Name, frame.GetFileLineNumber());
            tordenia.os.Util.Logger.GetRoot().Info(position + str);
            // As with errors, the list view gets the plain message and the log file gets the
            // prefixed one.
            LogListView.Info(tordenia.os.Util.LogType.Info, str);
        }

    }
}
