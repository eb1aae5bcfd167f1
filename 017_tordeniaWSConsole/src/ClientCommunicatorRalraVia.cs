/*
 * Synchronizes local access-control, gate, parking, face-recognition, visitor and alarm data with
 * a remote service reached through RalraViaService, and pulls that service's code tables and
 * village, building and house structure into local tables. StartProcess starts an MQ processor and
 * a set of worker threads, some of them gated by RalraViaConfig flags; most of these threads loop
 * until Status becomes Stop, sleeping in 200 ms or 300 ms steps so a stop request is noticed
 * quickly. The upload loops read at most 10 pending rows per pass, call the service, and mark a
 * row as uploaded mainly when the call succeeds, so failed rows are picked up again on a later
 * pass. GetBaseProc stores the fetched code tables through SysTypeService under type keys such as
 * "ralravia_entr_PersonType", and GetUploadIONote and GetUploadSnapNote read them back to build
 * event notes and codes. Close stops the MQ processor, then the base communicator, then aborts and
 * joins the worker threads.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Common;
using tordenia.os.Util;

using tordenia.os.Acss.Door;
using tordenia.os.Custom;
using tordenia.os.Park.Car;
using tordenia.os.Park.Area;
using tordenia.os.Park.Controller;
using tordenia.os.Pub.SysType;
using tordenia.os.Pub.User;
using tordenia.os.Pub.Upload;
using tordenia.os.Pub.Guest;
using tordenia.os.Pub.VideoCtrl;
using tordenia.WSConsole;
using Apache.NMS.ActiveMQ;
using Apache.NMS;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using tordenia.os.Custom.RalraVia;
using tordenia.os.Custom.RalraVia.Person;
using tordenia.os.Pub.Room;
using tordenia.os.Pub.Card;
using RalraVia = tordenia.os.Custom.RalraVia;
using AcssCardService = tordenia.os.Acss.Card.CardService;
using AcssCardModel = tordenia.os.Acss.Card.CardModel;
using AcssCardConditionModel = tordenia.os.Acss.Card.CardConditionModel;
using VIORecordConditionModel = tordenia.os.Acss.Card.VIORecordConditionModel;
using VIORecordModel = tordenia.os.Acss.Card.VIORecordModel;
using IORecordConditionModel = tordenia.os.Acss.Card.IORecordConditionModel;
using IORecordModel = tordenia.os.Acss.Card.IORecordModel;
using GateCardService = tordenia.os.Gate.Card.CardService;
using GateCardModel = tordenia.os.Gate.Card.CardModel;
using GateCardConditionModel = tordenia.os.Gate.Card.CardConditionModel;
using GateIORecordModel = tordenia.os.Gate.Card.GateIORecordModel;
using GateControllerService = tordenia.os.Gate.Controller.ControllerService;
using GateControllerModel = tordenia.os.Gate.Controller.ControllerModel;
using ParkCardService = tordenia.os.Park.Card.CardService;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Adds the RalraVia synchronization threads to ClientCommunicatorLormetro. The base class's
    /// own processing runs only when RalraViaConfig.UploadLormetro is set; otherwise
    /// StartCatoneProcess runs in its place. Status, LogListView and Close come from the base
    /// class, and every worker loop here polls Status to decide when to exit.
    /// </summary>
    public class ClientCommunicatorRalraVia : ClientCommunicatorLormetro
    {
        /// <summary>
        /// Holds the long-running worker threads that StartProcess creates, so that Close can abort
        /// and join them. The short-lived code-fetching threads that GetBaseProc starts once a day
        /// are local to that method and are never added to this list.
        /// </summary>
        private List<Thread> _threadList;
        /// <summary>
        /// Created and started at the top of StartProcess with the shared LogListView, and stopped
        /// first in Close. The null check in Close covers a Close call that happens before
        /// StartProcess has run.
        /// </summary>
        private RalraViaMQProcessor _mqProcessor;

        /// <summary>
        /// Only passes the endpoint to the base class. No thread and no MQ processor exists until
        /// StartProcess runs.
        /// </summary>
        public ClientCommunicatorRalraVia(string ip, int port)
            : base(ip, port)
        {
        }

        /// <summary>
        /// Shuts down in a fixed order: first the MQ processor, then base.Close, then every worker
        /// thread that is still alive. The worker loops also end on their own once Status reads
        /// Stop, because each of their sleeps is split into short steps that re-check Status.
        /// </summary>
        public override void Close()
        {
            if (_mqProcessor != null) _mqProcessor.Stop();
            base.Close();

            if (_threadList != null)
            {
                foreach (var thread in _threadList)
                {
                    // Threads that have already finished are skipped. For a live thread, Join
                    // after Abort waits until the thread has unwound. Any exception from either
                    // call is swallowed, so one failing thread does not stop the remaining threads
                    // from being handled.
                    if (thread != null && thread.IsAlive)
                    {
                        try
                        {
                            thread.Abort();
                            thread.Join();
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts every synchronization thread and registers it in _threadList. The base-code,
        /// person, card, entrance and alarm threads start every time. The parking threads start
        /// only when RalraViaConfig.SyncPark is true, and the snapshot threads only when SyncSnap
        /// is true. These flags are read once, when the threads are started.
        /// </summary>
        protected override void StartProcess()
        {
            _threadList = new List<Thread>();
            Thread thread = null;

            // The MQ processor is started before any worker thread and is kept in _mqProcessor so
            // that Close can stop it.
            _mqProcessor = new RalraViaMQProcessor(LogListView);
            _mqProcessor.Start();

            // GetBaseProc fetches the remote code tables and the village structure once right away
            // and then again after each midnight. Because the upload threads below start without
            // waiting for it, early uploads may find the local code tables not yet filled.
            thread = new Thread(GetBaseProc);
            thread.Start();
            _threadList.Add(thread);

            // PersonUpdateProc sleeps for one UploadInterval before its first upload, whereas
            // CardUpdateProc, started next, uploads at once and sleeps afterwards.
            thread = new Thread(PersonUpdateProc);
            thread.Start();
            _threadList.Add(thread);

            thread = new Thread(CardUpdateProc);
            thread.Start();
            _threadList.Add(thread);

            //出入口控制线程
            thread = new Thread(EntranceUpdateHeartProc);
            // Heartbeats and event uploads for entrances run on separate threads with separate
            // intervals (HeartbeatInterval and UploadInterval), so a slow event batch does not
            // hold back the heartbeats.
            thread.Start();
            _threadList.Add(thread);
            thread = new Thread(EntranceAddEventProc);
            thread.Start();
            _threadList.Add(thread);

            //停车场线程
            if (RalraViaConfig.SyncPark)
            {
                // The parking heartbeat uses HeartbeatInterval and reads live stall totals. The
                // parking event thread uploads both car entries and car exits.
                thread = new Thread(ParkingUpdateHeartProc);
                thread.Start();
                _threadList.Add(thread);
                thread = new Thread(ParkingAddEventProc);
                thread.Start();
                _threadList.Add(thread);

				//停车场车辆变更
                thread = new Thread(CarUpdatePlateProc);
                thread.Start();
                _threadList.Add(thread);
            }

            //紧急报警
            thread = new Thread(AlarmUpdateHeartProc);
            // The alarm heartbeat and alarm event threads start without any flag; inside them,
            // SyncFace, SyncGate and SyncAcss choose which device groups are handled.
            thread.Start();
            _threadList.Add(thread);
            thread = new Thread(AlarmAddEventProc);
            thread.Start();
            _threadList.Add(thread);

            //人脸抓拍
            if (RalraViaConfig.SyncSnap)
            {
                thread = new Thread(SnapUpdateHeartProc);
                thread.Start();
                _threadList.Add(thread);
                thread = new Thread(SnapAddEventProc);
                thread.Start();
                _threadList.Add(thread);

                // SnapGetDeviceListProc only fetches the remote snapshot device list and writes it
                // to the log; it stores nothing locally.
                thread = new Thread(SnapGetDeviceListProc);
                thread.Start();
                _threadList.Add(thread);
            }

            // Either the base class's processing or the Catone processing runs alongside these
            // threads, chosen by UploadLormetro.
            if (RalraViaConfig.UploadLormetro)
            {
                base.StartProcess();
            }
            else
            {
                StartCatoneProcess();
            }
        }

        /// <summary>
        /// Each pass starts one short-lived thread for each code table and one for the village
        /// structure, without waiting for any of them. The pass then idles until the date rolls
        /// over. A pass that fails to start threads is logged, and the next attempt happens only
        /// after the following midnight.
        /// </summary>
        protected virtual void GetBaseProc()
        {
            int sleepTotal = 0;
            string finishDay = null;

            while (Status != CommunicatorStatus.Stop)
            {
                // finishDay holds tomorrow's date in yyyyMMdd form. The wait below keeps comparing
                // it with a freshly computed tomorrow. During day D it equals D+1; just after
                // midnight the fresh value is D+2, so the wait ends and the next refresh begins.
                finishDay = DateTime.Now.Date.AddDays(1).ToString("yyyyMMdd");

                // The fetch threads run at the same time and write to different SysTypeService
                // types. Each one logs its own failure, so one failing table does not affect the
                // others. This catch covers only failures to create or start the threads.
                try
                {
                    //获取人员证件类型编码
                    Thread thread = new Thread(PersonGetCredentialTypeCodeProc);
                    thread.Start();

                    //获取人员类型编码
                    thread = new Thread(PersonGetPeopleTypeCodeProc);
                    thread.Start();

                    //获取卡类型编码
                    thread = new Thread(CardGetCardTypeCodeProc);
                    thread.Start();

                    //获取报警事件系统编码
                    thread = new Thread(AlarmGetSystemCodeProc);
                    thread.Start();

                    //获取报警事件类型编码
                    thread = new Thread(AlarmGetEventCodeProc);
                    thread.Start();

                    //获取进出口控制认证类型编码
                    thread = new Thread(EntranceGetCertifiedTypeCodeProc);
                    thread.Start();
                    //进出口控制获取事件类型编码
                    thread = new Thread(EntranceGetEventCodeProc);
                    thread.Start();
                    //进出口控制获取持卡人类型
                    thread = new Thread(EntranceGetPersonTypeCode);
                    thread.Start();

                    //获取车辆类型编码
                    thread = new Thread(CarGetCarTypeCodeProc);
                    thread.Start();

                    //获取车牌颜色编码
                    thread = new Thread(CarGetPlateColorCodeProc);
                    thread.Start();

                    //获取车辆牌照类型
                    thread = new Thread(CarGetPlateTypeCodeProc);
                    thread.Start();

                    //获取停车场事件编码
                    thread = new Thread(ParkingGetEventCodeProc);
                    thread.Start();

                    //获取抓拍事件编码
                    thread = new Thread(SnapGetTypeCodeProc);
                    thread.Start();

                    //获取小区/区域列表
                    thread = new Thread(SyncVillageList);
                    thread.Start();
                }
                catch (Exception ex)
                {
                    WriteError("获取基础信息失败", ex);
                }

                sleepTotal = 0;
                // Waits in 300 ms steps. The loop ends either on Stop, which also ends the outer
                // loop, or when the computed tomorrow no longer equals finishDay, which triggers
                // the next daily refresh.
                while (Status != CommunicatorStatus.Stop
                    && DateTime.Now.Date.AddDays(1).ToString("yyyyMMdd") == finishDay)
                {
                    sleepTotal += 300;
                    Thread.Sleep(300);
                }
            }
        }

        /// <summary>
        /// Fetches the credential-type codes and upserts each one as a (name, code) pair under type
        /// "ralravia_CredentialType". The condition retry++ &lt; 3 allows up to three attempts. If
        /// Result or its City list is null, no exception is raised; that attempt still counts, and
        /// the next one runs at once with no delay.
        /// </summary>
        private void PersonGetCredentialTypeCodeProc()
        {
            RalraViaService ralraviaService = ObjectFactory.GetService<RalraViaService>();
            SysTypeService sysService = ObjectFactory.GetService<SysTypeService>();
            int retry = 0;
            while (retry++ < 3)
            {
                try
                {
                    var response = ralraviaService.GetCredentialTypeCode();
                    if (response.Result != null && response.Result.City != null)
                    {
                        foreach (BasicCodeModel code in response.Result.City)
                        {
                            // A false return from UpInsertOtherItemID throws, which abandons the
                            // rest of the list. The catch logs the error, and the next attempt
                            // rewrites the list starting again from the first code.
                            if (!sysService.UpInsertOtherItemID("ralravia_CredentialType", code.Name, code.Code.ToString()))
                            {
                                throw new Exception(string.Format("保存人员证件类型编码到数据库失败,名称：{0}", code.Name));
                            }
                        }

                        WriteInfo(string.Format("获取人员证件类型编码成功"));
                        // Setting retry to 100 makes the next retry++ < 3 check fail, so a fully
                        // saved list ends the loop after a single successful attempt.
                        retry = 100;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(string.Format("获取人员证件类型编码失败:{0}", ex.Message), ex);
                }
            }
        }

        /// <summary>
        /// Uses the same three-attempt pattern as the credential-type fetch, but reads Result.List
        /// and stores it under type "ralravia_PeopleTypeCode".
        /// </summary>
        private void PersonGetPeopleTypeCodeProc()
        {
            RalraViaService ralraviaService = ObjectFactory.GetService<RalraViaService>();
            SysTypeService sysService = ObjectFactory.GetService<SysTypeService>();
            int retry = 0;
            while (retry++ < 3)
            {
                try
                {
                    var response = ralraviaService.GetPeopleTypeCode();
                    if (response.Result != null && response.Result.List != null)
                    {
                        foreach (BasicCodeModel code in response.Result.List)
                        {
                            if (!sysService.UpInsertOtherItemID("ralravia_PeopleTypeCode", code.Name, code.Code.ToString()))
                            {
                                throw new Exception(string.Format("保存人员类型编码到数据库失败,名称：{0}", code.Name));
                            }
                        }

                        WriteInfo(string.Format("获取人员类型编码成功"));
                        retry = 100;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(string.Format("获取人员类型编码失败:{0}", ex.Message), ex);
                }
            }
        }

        /// <summary>
        /// Uses the same three-attempt pattern, reading CardTypeCodeModel items from
        /// Result.CardType and storing them under "ralravia_CardTypeCode". GetOtherCardTypeCode
        /// reads this table back by local ID.
        /// </summary>
        private void CardGetCardTypeCodeProc()
        {
            RalraViaService ralraviaService = ObjectFactory.GetService<RalraViaService>();
            SysTypeService sysService = ObjectFactory.GetService<SysTypeService>();
            int retry = 0;
            while (retry++ < 3)
            {
                try
                {
                    var response = ralraviaService.GetCardTypeCode();
                    if (response.Result != null && response.Result.CardType != null)
                    {
                        foreach (CardTypeCodeModel code in response.Result.CardType)
                        {
                            if (!sysService.UpInsertOtherItemID("ralravia_CardTypeCode", code.Name, code.Code.ToString()))
                            {
                                throw new Exception(string.Format("保存人员证件类型编码到数据库失败,名称：{0}", code.Name));
                            }
                        }

                        WriteInfo(string.Format("获取人员证件类型编码成功"));
                        retry = 100;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(string.Format("获取人员证件类型编码失败:{0}", ex.Message), ex);
                }
            }
        }

        /// <summary>
        /// Makes a single attempt, unlike the person and card-type fetches. A failure is logged,
        /// and the table is not refreshed until GetBaseProc's next daily pass. The codes go under
        /// "ralravia_PlateTypeCode", which GetOtherPlateTypeCode later searches by colour word.
        /// </summary>
        private void CarGetPlateTypeCodeProc()
        {
            try
            {
                RalraViaService ralraviaService = ObjectFactory.GetService<RalraViaService>();
                SysTypeService sysService = ObjectFactory.GetService<SysTypeService>();
                var response = ralraviaService.GetPlateTypeCode();
                if (response.Result != null && response.Result.PlateType != null)
                {
                    foreach (BasicCodeModel code in response.Result.PlateType)
                    {
                        if (!sysService.UpInsertOtherItemID("ralravia_PlateTypeCode", code.Name, code.Code.ToString()))
                        {
                            throw new Exception(string.Format("保存车辆牌照类型到数据库失败,名称：{0}", code.Name));
                        }
                    }

                    WriteInfo(string.Format("保存车辆牌照类型成功"));
                }
            }
            catch (Exception ex)
            {
                WriteError(string.Format("保存车辆牌照类型失败:{0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Makes a single attempt and stores the plate colour codes under
        /// "ralravia_PlateColorCode". When Result or its PlateColor list is null, nothing is
        /// written and nothing is logged.
        /// </summary>
        private void CarGetPlateColorCodeProc()
        {
            try
            {
                RalraViaService ralraviaService = ObjectFactory.GetService<RalraViaService>();
                SysTypeService sysService = ObjectFactory.GetService<SysTypeService>();
                var response = ralraviaService.GetPlateColorCode();
                if (response.Result != null && response.Result.PlateColor != null)
                {
                    foreach (BasicCodeModel code in response.Result.PlateColor)
                    {
                        if (!sysService.UpInsertOtherItemID("ralravia_PlateColorCode", code.Name, code.Code.ToString()))
                        {
                            throw new Exception(string.Format("保存车辆牌照颜色类型到数据库失败,名称：{0}", code.Name));
                        }
                    }

                    WriteInfo(string.Format("保存车辆牌照颜色类型成功"));
                }
            }
            catch (Exception ex)
            {
                WriteError(string.Format("保存车辆牌照类型失败:{0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Makes a single attempt and stores the entrance certification types under
        /// "ralravia_entr_CertType". A save failure for one name ends the loop, and the remaining
        /// names are not written until the next daily pass.
        /// </summary>
        private void EntranceGetCertifiedTypeCodeProc()
        {
            try
            {
                RalraViaService ralraviaService = ObjectFactory.GetService<RalraViaService>();
                SysTypeService sysService = ObjectFactory.GetService<SysTypeService>();
                var response = ralraviaService.GetCertifiedTypeCode();
                if (response.Result != null && response.Result.CertifiedType != null)
                {
                    foreach (BasicCodeModel code in response.Result.CertifiedType)
                    {
                        if (!sysService.UpInsertOtherItemID("ralravia_entr_CertType", code.Name, code.Code.ToString()))
                        {
                            throw new Exception(string.Format("保存进出口控制认证类型编码到数据库失败,名称：{0}", code.Name));
                        }
                    }

                    WriteInfo(string.Format("保存进出口控制认证类型编码成功"));
                }
            }
            catch (Exception ex)
            {
                WriteError(string.Format("进出口控制认证类型编码失败:{0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Stores the entrance event codes under "ralravia_entr_EventCode". GetUploadIONote
        /// searches this table by partial name when a person type is neither "1" nor "5", and picks
        /// the matching names as event notes.
        /// </summary>
        private void EntranceGetEventCodeProc()
        {
            try
            {
                RalraViaService ralraviaService = ObjectFactory.GetService<RalraViaService>();
                SysTypeService sysService = ObjectFactory.GetService<SysTypeService>();
                var response = ralraviaService.GetEventCode_Entrance();
                if (response.Result != null && response.Result.Event != null)
                {
                    foreach (BasicCodeModel code in response.Result.Event)
                    {
                        if (!sysService.UpInsertOtherItemID("ralravia_entr_EventCode", code.Name, code.Code.ToString()))
                        {
                            throw new Exception(string.Format("保存进出口控制事件类型编码到数据库失败,名称：{0}",code.Name));
                        }
                    }

                    WriteInfo(string.Format("保存进出口控制事件类型编码成功"));
                }
            }
            catch (Exception ex)
            {
                WriteError(string.Format("进出口控制获取事件类型编码失败:{0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Stores the entrance person types under "ralravia_entr_PersonType", keyed by the remote
        /// code as OtherItemID. GetUploadIONote resolves person types other than "1" and "5"
        /// through this table, so an empty table leaves those types on the visitor fallback.
        /// </summary>
        private void EntranceGetPersonTypeCode()
        {
            try
            {
                RalraViaService ralraviaService = ObjectFactory.GetService<RalraViaService>();
                SysTypeService sysService = ObjectFactory.GetService<SysTypeService>();
                var response = ralraviaService.GetPersonTypeCode();
                if (response.Result != null)
                {
                    foreach (BasicCodeModel code in response.Result.personType)
                    {
                        if (!sysService.UpInsertOtherItemID("ralravia_entr_PersonType", code.Name, code.Code.ToString()))
                        {
                            throw new Exception(string.Format("保存进出口控制出入人员类型编码到数据库失败,名称：{0}", code.Name));
                        }
                    }

                    WriteInfo(string.Format("保存进出口控制出入人员类型编码成功"));
                }
            }
            catch (Exception ex)
            {
                WriteError(string.Format("进出口控制获取事件类型编码失败:{0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Reads CardTypeCodeModel items from Result.CardType and stores them under
        /// "ralravia_CarTypeCode". It makes a single attempt and logs any failure.
        /// </summary>
        private void CarGetCarTypeCodeProc()
        {
            try
            {
                RalraViaService ralraviaService = ObjectFactory.GetService<RalraViaService>();
                SysTypeService sysService = ObjectFactory.GetService<SysTypeService>();
                var response = ralraviaService.GetCarTypeCode();
                if (response.Result != null && response.Result.CardType != null)
                {
                    foreach (CardTypeCodeModel code in response.Result.CardType)
                    {
                        if (!sysService.UpInsertOtherItemID("ralravia_CarTypeCode", code.Name, code.Code.ToString()))
                        {
                            throw new Exception(string.Format("保存获取车辆类型编码到数据库失败,名称：{0}", code.Name));
                        }
                    }

                    WriteInfo(string.Format("保存获取车辆类型编码成功"));
                }
            }
            catch (Exception ex)
            {
                WriteError(string.Format("保存车辆牌照类型失败:{0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Stores the parking event codes under "ralravia_park_EventCode". ParkingGetOtherEventCode
        /// later returns the first of these whose name contains both the car type and the direction
        /// word.
        /// </summary>
        private void ParkingGetEventCodeProc()
        {
            try
            {
                RalraViaService ralraviaService = ObjectFactory.GetService<RalraViaService>();
                SysTypeService sysService = ObjectFactory.GetService<SysTypeService>();
                var response = ralraviaService.GetEventCode_Parking();
                if (response.Result != null && response.Result.eventCode != null)
                {
                    foreach (BasicCodeModel code in response.Result.eventCode)
                    {
                        if (!sysService.UpInsertOtherItemID("ralravia_park_EventCode", code.Name, code.Code.ToString()))
                        {
                            throw new Exception(string.Format("保存停车场事件编码到数据库失败,名称：{0}", code.Name));
                        }
                    }

                    WriteInfo(string.Format("保存停车场事件编码到数据库成功"));
                }
            }
            catch (Exception ex)
            {
                WriteError(string.Format("获取停车场事件编码失败:{0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Stores the snapshot event codes under "ralravia_SnapTypeCode". GetUploadSnapNote looks
        /// up person types other than "1" and "5" in this table by OtherItemID.
        /// </summary>
        private void SnapGetTypeCodeProc()
        {
            try
            {
                RalraViaService ralraviaService = ObjectFactory.GetService<RalraViaService>();
                SysTypeService sysService = ObjectFactory.GetService<SysTypeService>();
                var response = ralraviaService.GetSnapTypeCode();
                if (response.Result != null && response.Result.snapEvent != null)
                {
                    foreach (BasicCodeModel code in response.Result.snapEvent)
                    {
                        if (!sysService.UpInsertOtherItemID("ralravia_SnapTypeCode", code.Name, code.Code.ToString()))
                        {
                            throw new Exception(string.Format("获取抓拍事件编码到数据库失败,名称：{0}", code.Name));
                        }
                    }
                    
                    WriteInfo(string.Format("获取抓拍事件编码成功"));
                }
                else
                {
                    // Unlike most other fetches, an empty result is logged here, together with the
                    // message from the response's Error.
                    WriteInfo("获取抓拍事件编码失败." + response.Error.message);
                }
            }
            catch (Exception ex)
            {
                WriteError(string.Format("获取抓拍事件编码失败:{0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Reads Result.EventCode and stores it under "ralravia_alarm_SysCode". An empty result is
        /// logged as an error, while most of the other fetches stay silent in that case.
        /// </summary>
        private void AlarmGetSystemCodeProc()
        {
            try
            {
                RalraViaService ralraviaService = ObjectFactory.GetService<RalraViaService>();
                SysTypeService sysService = ObjectFactory.GetService<SysTypeService>();
                var response = ralraviaService.GetSystemCode_Alarm();
                if (response.Result != null && response.Result.EventCode != null)
                {
                    foreach (BasicCodeModel code in response.Result.EventCode)
                    {
                        if (!sysService.UpInsertOtherItemID("ralravia_alarm_SysCode", code.Name, code.Code.ToString()))
                        {
                            throw new Exception(string.Format("保存报警事件系统编码到数据库失败,名称：{0}", code.Name));
                        }
                    }

                    WriteInfo(string.Format("保存报警事件系统编码成功"));
                }
                else
                {
                    WriteError(string.Format("保存报警事件系统编码失败,"), null);
                }
            }
            catch (Exception ex)
            {
                WriteError(string.Format("获取报警事件系统编码失败"), ex);
            }
        }

        /// <summary>
        /// Stores the alarm event codes under "ralravia_alarm_EventCode", which
        /// GetOtherEventCodeAlarm searches by partial name. On an empty result, the response
        /// object's string form is written to the log.
        /// </summary>
        private void AlarmGetEventCodeProc()
        {
            try
            {
                RalraViaService ralraviaService = ObjectFactory.GetService<RalraViaService>();
                SysTypeService sysService = ObjectFactory.GetService<SysTypeService>();
                var response = ralraviaService.GetEventCode_Alarm();
                if (response.Result != null && response.Result.EventCode != null)
                {
                    foreach (BasicCodeModel code in response.Result.EventCode)
                    {
                        if (!sysService.UpInsertOtherItemID("ralravia_alarm_EventCode", code.Name, code.Code.ToString()))
                        {
                            throw new Exception(string.Format("获取报警事件编码到数据库失败,名称：{0}", code.Name));
                        }
                    }
                    
                    WriteInfo(string.Format("获取报警事件编码成功"));
                }
                else
                {
                    WriteError(response + "失败,", null);
                }
            }
            catch (Exception ex)
            {
                WriteError(string.Format("获取报警事件编码失败:{0}", ex.Message), ex);
            }
        }

        // 同步小区/区域列表
        private void SyncVillageList()
        {
            // Mirrors the remote village list into local UptownStruct rows of type Village,
            // matched by village code. A missing village is added with parent 0 and an empty path.
            // An existing one has its name and code rewritten unless OnlyAddFloor is set. Every
            // village, whether new or existing, then has its buildings synced. An Error response
            // or an empty list ends the sync with a log entry and no local change.
            try
            {
                var ralraviaService = ObjectFactory.GetService<RalraViaService>();
                var roomService = ObjectFactory.GetService<RoomService>();

                var response = ralraviaService.GetVillageList();
                if (response.Error != null)
                {
                    WriteError(string.Format("获取小区/区域列表失败:{0}", response.Error), null);
                    return;
                }
                if (response.Result == null
                    || response.Result.VillageList == null
                    || response.Result.VillageList.Count == 0)
                {
                    WriteInfo("未找到小区/区域信息");
                    return;
                }
                else
                {
                    WriteInfo(string.Format("获取小区/区域列表成功（小区数={0}）", response.Result.VillageList.Count));
                }

                UptownStructModel dbVillage = null;
                foreach (RalraVia.Village.VillageInfo village in response.Result.VillageList)
                {
                    // A village is matched only by type and code, so a remote village whose code
                    // changes is added as a new row instead of replacing the old one.
                    dbVillage = roomService.GetUptownStructInfoByCode((byte)UptownStructType.Village, village.VillageCode);
                    if (dbVillage == null)
                    {
                        dbVillage = new UptownStructModel(village.VillageName,
                            (byte)UptownStructType.Village, 0, "", village.VillageCode);
                        // The same dbVillage object, whether just added or loaded, goes to
                        // SyncVillageBuilding, which uses its Code for the remote query and its
                        // AutoID as the parent of new buildings.
                        roomService.AddUptownStructInfo(dbVillage);
                    }
                    else if (!RalraViaConfig.OnlyAddFloor)
                    {
                        // With OnlyAddFloor set, existing rows keep their local names; only
                        // missing rows are created. The buildings and houses below follow the same
                        // rule.
                        roomService.UpdateUptownStructInfo(dbVillage.AutoID, village.VillageName, village.VillageCode);
                    }

                    //同步小区的楼栋信息
                    SyncVillageBuilding(roomService, ralraviaService, dbVillage);
                }
            }
            catch (Exception ex)
            {
                WriteError("获取小区/区域列表时出现错误:" + ex.Message, ex);
            }
        }

        //同步小区的楼栋信息
        private void SyncVillageBuilding(RoomService roomService, RalraViaService ralraviaService,
            UptownStructModel uptownStruct)
        {
            // Pages through the village's buildings, 100 per page, starting at page 1. Each
            // building is matched by its building code. A missing building is added under the
            // village, with the village's AutoID as both parent and path; an existing one is
            // renamed unless OnlyAddFloor is set. Either way, its floors and houses are then
            // synced. An Error or an empty page stops paging for this village only.
            int pageIndex = 1;
            JsonRpcResponse<RalraVia.Village.GetVillageBuildingResult> response = null;

            do
            {
                //每页最多获取100栋楼
                response = ralraviaService.GetVillageBuilding(uptownStruct.Code, 100, pageIndex, null);
                // An Error on any page ends paging for this village, so buildings on the later
                // pages are not synced in this pass.
                if (response.Error != null)
                {
                    WriteError(string.Format("获取小区/区域【{0}】的楼栋信息列表失败:{1}",
                        uptownStruct.FullName, response.Error), null);
                    break;
                }
                if (response.Result == null
                    || response.Result.BuildingList == null
                    || response.Result.BuildingList.Count == 0)
                {
                    WriteInfo(string.Format("未找到小区/区域【{0}】的楼栋信息", uptownStruct.FullName));
                    break;
                }
                else
                {
                    WriteInfo(string.Format("获取小区/区域【{0}】的楼栋信息列表成功（楼栋数={1}）",
                        uptownStruct.FullName, response.Result.BuildingList.Count));
                }

                UptownStructModel dbBuilding = null;
                foreach (RalraVia.Village.BuildingInfo building in response.Result.BuildingList)
                {
                    dbBuilding = roomService.GetUptownStructInfoByCode((byte)UptownStructType.Building, building.BuildingCode);
                    if (dbBuilding == null)
                    {
                        // A building's path is just the village AutoID, for example "12". Houses
                        // later extend this to "village,building,floor".
                        dbBuilding = new UptownStructModel(building.BuildingNo, (byte)UptownStructType.Building,
                            uptownStruct.AutoID, uptownStruct.AutoID.ToString(), building.BuildingCode);
                        roomService.AddUptownStructInfo(dbBuilding);
                    }
                    else if (!RalraViaConfig.OnlyAddFloor)
                    {
                        roomService.UpdateUptownStructInfo(dbBuilding.AutoID, building.BuildingNo, building.BuildingCode);
                    }

                    //同步楼栋的楼层和房间信息
                    SyncVillageHouse(roomService, ralraviaService, uptownStruct, dbBuilding, building.FloorTotal);
                }

                // Paging continues while TotalPage is at least the next page index. With TotalPage
                // 3, pages 1, 2 and 3 are read, and the loop stops once pageIndex becomes 4. With
                // TotalPage 0 or 1, only page 1 is read.
                pageIndex = pageIndex + 1;
            } while (response.Result != null && response.Result.TotalPage >= pageIndex);
        }

        //同步楼栋的楼层和房间信息
        private void SyncVillageHouse(RoomService roomService,
            RalraViaService ralraviaService, UptownStructModel uptownStruct,
            UptownStructModel dbBuilding, int floorTotal)
        {
            // Queries houses floor by floor, asking for up to 100 houses on page 1 of each floor,
            // so no more than 100 houses per floor are read. An Error response stops the whole
            // building, while an empty floor is skipped. totalCount sums the houses seen on all
            // floors and is used only for the final "not found" log.
            int totalCount = 0;
            // Floors run from RalraViaConfig.BeginFloor to floorTotal inclusive. A negative BeginFloor
            // covers basements. If floorTotal is below BeginFloor, no floor is queried and the
            // "not found" message is logged.
            for (int i = RalraViaConfig.BeginFloor; i <= floorTotal; i++)
            {
                //根据楼层获取房间信息
                JsonRpcResponse<RalraVia.Village.GetVillageHouseResult> response =
                    ralraviaService.GetVillageHouse(dbBuilding.Code, 100, 1, i.ToString());
                if (response.Error != null)
                {
                    WriteError(string.Format("获取楼栋【{0},{1}】的房屋/部门信息列表失败:{2}",
                        uptownStruct.FullName, dbBuilding.FullName, response.Error), null);
                    return;
                }
                if (response.Result == null
                    || response.Result.HouseList == null
                    || response.Result.HouseList.Count == 0)
                {
                    continue;
                }
                else
                {
                    WriteInfo(string.Format("获取楼栋【{0},{1}】{2}层的房屋/部门信息列表成功（房屋数={3}）",
                        uptownStruct.FullName, dbBuilding.FullName, i, response.Result.HouseList.Count));
                    totalCount += response.Result.HouseList.Count;
                }

                UptownStructModel dbHouse = null;
                UptownStructModel dbFloor = null;
                int moduleId = 0;
                foreach (RalraVia.Village.HouseInfo house in response.Result.HouseList)
                {
                    // Houses are matched by code alone, with no type argument, unlike the village
                    // and building lookups.
                    dbHouse = roomService.GetUptownStructInfoByCode(house.HouseCode);
                    if (dbHouse == null)
                    {
                        // The floor row is looked up by the building's AutoID and by the Floor
                        // value of the house in the response, not by the loop index i.
                        dbFloor = roomService.GetFloorInfo(dbBuilding.AutoID, house.Floor);
                        if (dbFloor == null)
                        {
                            //如楼层信息不存在时，添加楼层
                            moduleId = roomService.GetMaxModuleID(dbBuilding.AutoID) + 1;
                            dbFloor = AddFloorInfo(roomService, uptownStruct.AutoID, dbBuilding.AutoID,
                                moduleId, house.Floor);
                        }

                        // The house path lists the village, building and floor AutoIDs separated
                        // by commas, for example "12,34,56", and the floor row is the house's
                        // parent.
                        dbHouse = new UptownStructModel(house.HouseNo, (byte)UptownStructType.Room, dbFloor.AutoID,
                            string.Format("{0},{1},{2}", uptownStruct.AutoID, dbBuilding.AutoID, dbFloor.AutoID)
                            , house.HouseCode);
                        roomService.AddUptownStructInfo(dbHouse);
                    }
                    else if (!RalraViaConfig.OnlyAddFloor)
                    {
                        roomService.UpdateUptownStructInfo(dbHouse.AutoID, house.HouseNo, house.HouseCode);
                    }
                }
            }

            // This is logged only when every queried floor returned an empty list. It also appears
            // when the loop never ran because floorTotal is below BeginFloor.
            if (totalCount == 0)
            {
                WriteInfo(string.Format("未找到楼栋【{0},{1}】的房屋/部门信息",
                    uptownStruct.FullName, dbBuilding.FullName));
            }
        }

        //添加楼层节点
        private UptownStructModel AddFloorInfo(RoomService roomService, int areaId, int buildId, int moduleId, int floorNum)
        {
            // Creates a Floor row under the building with path "area,building" and returns it, so
            // the caller can attach houses to its AutoID. floorNum -2 gives the description 负2层
            // and Remark "-". floorNum 5 gives 5层 and "+". Floor 0 counts as non-negative and
            // gives 0层 with "+".
            string desp = null;
            string sign = null;
            if (floorNum < 0)
            {
                desp = string.Format("负{0}层", Math.Abs(floorNum));
                sign = "-";
            }
            else
            {
                desp = string.Format("{0}层", floorNum);
                sign = "+";
            }

            UptownStructModel model = new UptownStructModel(desp, (byte)UptownStructType.Floor, buildId,
                string.Format("{0},{1}", areaId, buildId));
            model.ModuleID = moduleId;
            model.Remark = sign;
            // ObjectID keeps the signed floor number, while the description shows only its
            // absolute value next to the 负 prefix.
            model.ObjectID = floorNum;

            roomService.AddUptownStructInfo(model);

            return model;
        }

        /// <summary>
        /// Sleeps first and uploads afterwards, so the first batch goes out one UploadInterval
        /// after start. Each pass uploads users, then guests, then deleted users. An exception that
        /// escapes one of these calls skips the rest of that pass. The interval is read once, when
        /// the thread starts.
        /// </summary>
        private void PersonUpdateProc()
        {
            int sleepTotal = 0;
            int interval = RalraViaConfig.UploadInterval;
            while (Status != CommunicatorStatus.Stop)
            {
                sleepTotal = 0;
                while (Status != CommunicatorStatus.Stop && sleepTotal < interval)
                {
                    sleepTotal += 200;
                    Thread.Sleep(200);
                }

                try
                {
                    UploadUserInfo();

                    UploadGuestInfo();

                    UploadDeletedUserInfo();
                }
                catch (Exception ex)
                {
                    WriteError("添加/更新人员基本信息失败:" + ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Takes up to 10 users whose UserUploadStatus is 0. Paused or logged-out users are only
        /// unbound from their house. Active users are sent with their photo through UpdatePerson,
        /// keyed by AutoID, and are then bound to their room. Such a user is marked Uploaded only
        /// after both calls succeed; rows that fail stay at status 0 for the next pass.
        /// </summary>
        private void UploadUserInfo()
        {
            RalraViaService ralraviaService = ObjectFactory.GetService<RalraViaService>();
            UserService userService = ObjectFactory.GetService<UserService>();
            GateCardService cardService = ObjectFactory.GetService<GateCardService>();
            AcssCardService acssCardService = ObjectFactory.GetService<AcssCardService>();

            try
            {
                UserConditionModel condition = new UserConditionModel();
                condition.UserUploadStatus = 0;
                List<UserModel> userList = userService.GetUserListByCount(10, condition);

                foreach (UserModel userInfo in userList)
                {
                    if (Status == CommunicatorStatus.Stop) break;

                    try
                    {
                        // For paused or logged-out users, BindHouse takes its unbind branch, and
                        // that call alone decides the status. On failure the user stays at status
                        // 0 and is retried on the next pass.
                        if (userInfo.Status == (byte)UserStatus.Pause
                            || userInfo.Status == (byte)UserStatus.Logout)
                        {
                            if (BindHouse(userInfo, ralraviaService))
                            {
                                userService.UpdateUserUploadStatus(userInfo.UserNo, (byte)UploadStatus.Uploaded);
                            }
                            continue;
                        }

                        // A user with no room stays at status 0 and is logged again on every pass
                        // until a room is assigned.
                        if (userInfo.RoomID <= 0)
                        {
                            WriteError(string.Format("无法添加/更新人员基本信息:{0}未绑定房间", userInfo.FstName), null);
                            continue;
                        }

                        UserPhotoModel photoModel = userService.GetPhotoInfo(userInfo.UserNo);
                        // When the user has no stored photo, null is passed as the photo.
                        PersonData data = PersonData.From(userInfo, photoModel == null ? null : photoModel.Photo);
                        JsonRpcResponse<PersonUpdateResult> response = ralraviaService.UpdatePerson(userInfo.AutoID.ToString(), data);
                        if (response.Result != null)
                        {
                            if (BindHouse(userInfo, ralraviaService))
                            {
                                WriteInfo(string.Format("添加/更新人员基本信息成功.personCode:{0}", response.Result.PersonCode));
                                userService.UpdateUserUploadStatus(userInfo.UserNo, (byte)UploadStatus.Uploaded);
                                // The returned PersonCode is saved locally; the card upload
                                // methods send it to the remote service as PersonCode.
                                userService.UpdateUserInfoPersonCode(userInfo.AutoID, response.Result.PersonCode);

                                //设置卡重发标志
                                var acssCard = acssCardService.GetCardByUserNo(userInfo.UserNo);
                                // Resetting the access and gate cards to upload status 0 puts them
                                // back into the set that UploadAcssCardInfo and UploadGateCardInfo
                                // select, so they are sent again with the owner's current
                                // credential and PersonCode.
                                if (acssCard != null) acssCardService.UpdateCardInfoUploadStatus(acssCard.CardNo, 0);
                                var gateCard = cardService.GetCardByUserNo(userInfo.UserNo);
                                if (gateCard != null) cardService.UpdateCardInfoUploadStatus(gateCard.CardNo, 0);
                            }
                            else
                            {
                                WriteError(string.Format("添加/更新人员基本信息失败.{0},message:无法绑定人员的人屋关系", userInfo.FstName), null);
                            }
                        }
                        else
                        {
                            // Error code -20008 is set aside only when IgnoreIDCardNoError is
                            // true. In that case the user is marked Uploaded with a warning and is
                            // not sent again. Any other error leaves the row pending.
                            if (response.Error.code == -20008 && RalraViaConfig.IgnoreIDCardNoError)
                            {
                                userService.UpdateUserUploadStatus(userInfo.UserNo, (byte)UploadStatus.Uploaded);
                                WriteWarning("添加/更新人员基本信息时身份证号码验证错误，当前信息不再上传。");
                            }
                            else
                            {
                                WriteError(string.Format("添加/更新人员基本信息失败.code:{0},message:{1}",
                                response.Error.code, response.Error.message), null);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteError("获取待上传人员信息发送异常:" + ex.Message, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteError("获取未上传人员信息发送异常:" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Handles queued delete actions. Each entry's Data holds a UserModel in JSON form. The
        /// user is forced to Logout so BindHouse takes its unbind branch, and the queue entry is
        /// marked done only when that call succeeds. Failed entries stay in the queue and are
        /// retried on every pass.
        /// </summary>
        private void UploadDeletedUserInfo()
        {
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var uploadService = ObjectFactory.GetService<tordenia.os.Pub.Upload.UploadService>();

            try
            {
                List<UploadModel> unloadList = uploadService.GetUnuploadUserListByAction((byte)UploadAction.删除);
                foreach (UploadModel unload in unloadList)
                {
                    if (Status == CommunicatorStatus.Stop) break;

                    try
                    {
                        // An entry with empty Data carries nothing that identifies the person, so
                        // it is marked done and logged to both the root logger and LogListView as
                        // ignored.
                        if (string.IsNullOrEmpty(unload.Data))
                        {
                            uploadService.UpdateUploadSuccess(unload);
                            Logger.GetRoot().Warn(string.Format("删除的Data为空【TableName={0},PK={1},PKV={2}】，忽略！",
                                unload.TableName, unload.PK, unload.PKV));
                            LogListView.Warn(LogType.LogTypeUpload, string.Format("删除的Data为空【TableName={0},PK={1},PKV={2}】，忽略！",
                                unload.TableName, unload.PK, unload.PKV));
                            continue;
                        }

                        UserModel userInfo = ObjectFactory.JsonDeserialize<UserModel>(unload.Data);

                        // Only the local copy is changed. The status forces the unbind path in
                        // BindHouse no matter what status the user had when it was queued.
                        userInfo.Status = (byte)UserStatus.Logout;
                        if (BindHouse(userInfo, ralraviaService))
                        {
                            //标识为删除状态并上传门禁权限
                            uploadService.UpdateUploadSuccess(unload);
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteError("上传已删除的持卡人信息时出现错误:" + ex.Message, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteError("获取待上传的已删除持卡人信息时出现错误:" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes up to 10 new guests. Each guest needs a visit order whose visited user exists and
        /// has a room. The guest is sent through UpdatePerson and then bound to the host's house.
        /// Only after the binding succeeds is the guest marked Uploaded, its PersonCode saved, and
        /// its card number reset to upload status 0 in both the access and gate card tables.
        /// </summary>
        private void UploadGuestInfo()
        {
            var guestService = ObjectFactory.GetService<GuestService>();
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var userService = ObjectFactory.GetService<UserService>();
            AcssCardService acssCardService = ObjectFactory.GetService<AcssCardService>();
            GateCardService gateCardService = ObjectFactory.GetService<GateCardService>();

            // This query sits outside any try. If it throws, the exception reaches
            // PersonUpdateProc, which logs it and skips UploadDeletedUserInfo for that pass.
            List<GuestInfoModel> guestList = guestService.GetNewGuestInfoByNum(10);
            foreach (GuestInfoModel guestInfo in guestList)
            {
                if (Status == CommunicatorStatus.Stop) break;

                try
                {
                    // Both a non-zero ErrCode and a missing order leave the guest pending, so it
                    // is checked again on the next pass.
                    ResResult res = guestService.GetGuestOrderByGuestID(guestInfo.AutoID);
                    if (res.ErrCode != 0)
                    {
                        WriteError(string.Format("添加/更新访客基本信息失败:{0}:无法获取访客登记信息", guestInfo.UserName), null);
                        continue;
                    }
                    if (res.Data2 == null)
                    {
                        WriteError(string.Format("添加/更新访客基本信息失败:{0}:访客登记信息不存在", guestInfo.UserName), null);
                        continue;
                    }

                    GuestOrderModel guestOrderInfo = res.Data2 as GuestOrderModel;
                    //受访人
                    UserModel guestUserInfo = userService.GetUser(guestOrderInfo.GuestedUserID);
                    // A host who no longer exists causes the guest to be marked Uploaded, so it is
                    // dropped for good. A host who exists but has no room leaves the guest pending
                    // instead.
                    if (guestUserInfo == null)
                    {
                        WriteError(string.Format("添加/更新访客基本信息失败:{0}:受访人不存在，忽略！",
                            guestInfo.UserName), null);
                        guestService.UpdateGuestInfoUploadStatus(guestInfo.AutoID, (byte)UploadStatus.Uploaded);
                        continue;
                    }
                    if (guestUserInfo.RoomID <= 0)
                    {
                        WriteError(string.Format("添加/更新访客基本信息失败:{0}:受访人【{1}】未绑定房间",
                            guestInfo.UserName, guestUserInfo.FstName), null);
                        continue;
                    }

                    //添加访客人员信息
                    PersonData data = PersonData.From(guestInfo);
                    // The guest's AutoID is the key, just as a user's AutoID is the key in
                    // UploadUserInfo.
                    JsonRpcResponse<PersonUpdateResult> response = ralraviaService.UpdatePerson(guestInfo.AutoID.ToString(), data);
                    if (response.Result != null)
                    {
                        // Success from UpdatePerson alone is not enough; the guest also has to be
                        // bound to the host's house before any local state changes.
                        if (BindHouse(guestInfo, guestUserInfo, ralraviaService))
                        {
                            WriteInfo(string.Format("添加/更新访客基本信息成功.personCode:{0},peopleName:{1}",
                                    response.Result.PersonCode, guestInfo.UserName));
                            guestService.UpdateGuestInfoUploadStatus(guestInfo.AutoID, (byte)UploadStatus.Uploaded);
                            guestService.UpdateGuestInfoPersonCode(guestInfo.AutoID, response.Result.PersonCode);

                            //设置卡重发标志
                            acssCardService.UpdateCardInfoUploadStatus(guestInfo.CardNo, 0);
                            // The guest's CardNo is reset in both card tables without first
                            // checking that a card exists, unlike UploadUserInfo, which looks each
                            // card up first.
                            gateCardService.UpdateCardInfoUploadStatus(guestInfo.CardNo, 0);
                        }
                        else
                        {
                            WriteError(string.Format("添加/更新访客基本信息失败.{0},message:无法绑定访客的人屋关系", guestInfo.UserName), null);
                        }
                    }
                    else
                    {
                        // Handles error code -20008 the same way as for users: with
                        // IgnoreIDCardNoError set, the guest is marked Uploaded and not sent
                        // again.
                        if (response.Error.code == -20008 && RalraViaConfig.IgnoreIDCardNoError)
                        {
                            guestService.UpdateGuestInfoUploadStatus(guestInfo.AutoID, (byte)UploadStatus.Uploaded);
                            WriteWarning("添加/更新访客基本信息时身份证号码验证错误，当前信息不再上传。");
                        }
                        else
                        {
                            WriteError(string.Format("添加/更新访客基本信息失败.code:{0},message:{1},peopleName:{2}",
                                response.Error.code, response.Error.message, guestInfo.UserName), null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("添加/更新访客基本信息异常." + ex.Message, ex);
                    
                }
            }
        }

        /// <summary>
        /// Sends a single BindingHouseData keyed by the user's credential type and number. For
        /// paused or logged-out users the House list stays empty, and the action is logged as an
        /// unbind. Other users get one entry built from their room's village, building and house
        /// codes. The method returns true when Result is "success", and also on error code -20012,
        /// which is logged but still counted as done, so callers stop retrying. Other errors and
        /// any exception return false.
        /// </summary>
        private bool BindHouse(UserModel userInfo, RalraViaService uploadAgboxService)
        {
            // A null service argument is replaced with one from ObjectFactory, so callers may pass
            // null.
            if (uploadAgboxService == null)
            {
                uploadAgboxService = ObjectFactory.GetService<RalraViaService>();
            }
            bool uploaded = false;
            var roomService = ObjectFactory.GetService<RoomService>();
            // actionName is set before the try, so the catch at the end can name the action even
            // when an exception happens early.
            string actionName = "绑定";
            try
            {
                string userName = null;
                RalraVia.BindingHouseData data = new RalraVia.BindingHouseData();
                data.CredentialType = PersonData.ConvertCredentialTypeToRalravia(userInfo.IdentityTypeID);
                data.CredentialNo = userInfo.IdentityNo;
                data.House = new List<BindingHouseInfo>();
                if (userInfo.Status == (byte)UserStatus.Pause
                    || userInfo.Status == (byte)UserStatus.Logout)
                {
                    actionName = "解绑";
                    userName = userInfo.FstName;
                }
                else
                {
                    // Validates the room again here because UploadDeletedUserInfo and the paused
                    // path reach BindHouse without passing through the room check in
                    // UploadUserInfo.
                    if (userInfo.RoomID <= 0)
                    {
                        WriteError(string.Format("无法绑定人员的人屋关系:{0}未绑定房间", userInfo.FstName), null);
                        return false;
                    }
                    RoomModel roomInfo = roomService.GetRoomInfo(userInfo.RoomID);
                    if (roomInfo == null)
                    {
                        WriteError(string.Format("无法绑定人员的人屋关系:{0}绑定的房间不存在", userInfo.FstName), null);
                        return false;
                    }

                    BindingHouseInfo house = new BindingHouseInfo();
                    house.VillageCode = roomInfo.UptownCode;
                    house.BuildingCode = roomInfo.BuildingCode;
                    house.HouseCode = roomInfo.Code;
                    // Residents are sent with a null relation code, while the guest overload sends
                    // "4".
                    house.HouseRelCode = null;
                    house.Target = null;
                    data.House.Add(house);

                    // userName is used only in log messages; for a binding it takes the form
                    // "name=>houseCode".
                    userName = string.Format("{0}=>{1}", userInfo.FstName, house.HouseCode);
                }

                var response = uploadAgboxService.BindingHouse(data);
                if (response.Result != "success")
                {
                    if (response.Error.code == -20012)
                    {
                        WriteError(string.Format("人员未注册，不需要{0}人员的人屋关系:{1}。", actionName, userName), null);
                        // Counting -20012 as done lets UploadUserInfo and UploadDeletedUserInfo
                        // mark the row finished instead of retrying it on every pass.
                        uploaded = true;
                    }
                    else
                    {
                        WriteError(string.Format("{0}人员的人屋关系失败:{1},code:{2},message:{3}", actionName, userName,
                            response.Error.code, response.Error.message), null);
                    }
                }
                else
                {
                    WriteInfo(string.Format("{0}人员的人屋关系成功:{1}", actionName, userName));
                    uploaded = true;
                }
            }
            catch (Exception ex)
            {
                WriteError(string.Format("{0}人员的人屋关系出现错误:{1}", actionName, ex.Message), ex);
            }

            return uploaded;
        }

        /// <summary>
        /// Builds the same request as the user overload, but keyed by the guest's credential. The
        /// guest is unbound when the host is paused or logged out, or when CallBackState is 1.
        /// Otherwise the guest is bound to the host's house. The return rules match the user
        /// overload: true on "success" or on error code -20012, false otherwise.
        /// </summary>
        private bool BindHouse(GuestInfoModel guestInfo, UserModel guestedUser, RalraViaService uploadAgboxService)
        {
            if (uploadAgboxService == null)
            {
                uploadAgboxService = ObjectFactory.GetService<RalraViaService>();
            }
            bool uploaded = false;
            var roomService = ObjectFactory.GetService<RoomService>();
            try
            {
                //绑定访客和房屋的关系
                string actionName = "绑定";
                string userName = null;
                RalraVia.BindingHouseData data = new RalraVia.BindingHouseData();
                data.CredentialType = PersonData.ConvertCredentialTypeToRalravia(guestInfo.IdentityType);
                data.CredentialNo = guestInfo.IdentityNo;
                data.House = new List<BindingHouseInfo>();
                // CallBackState 1 on the guest triggers an unbind even when the host is still
                // active.
                if (guestedUser.Status == (byte)UserStatus.Pause
                    || guestedUser.Status == (byte)UserStatus.Logout
                    || guestInfo.CallBackState == 1)
                {
                    actionName = "解绑";
                    userName = guestInfo.UserName;
                }
                else
                {
                    if (guestedUser.RoomID <= 0)
                    {
                        WriteError(string.Format("无法绑定访客的人屋关系:访客={0}:受访人[{1}]未绑定房间",
                            guestInfo.UserName, guestedUser.FstName), null);
                        return false;
                    }
                    RoomModel roomInfo = roomService.GetRoomInfo(guestedUser.RoomID);
                    if (roomInfo == null)
                    {
                        WriteError(string.Format("无法绑定访客的人屋关系:访客={0}:受访人[{1}]绑定的房间不存在",
                            guestInfo.UserName, guestedUser.FstName), null);
                        return false;
                    }

                    BindingHouseInfo house = new BindingHouseInfo();
                    house.VillageCode = roomInfo.UptownCode;
                    house.BuildingCode = roomInfo.BuildingCode;
                    house.HouseCode = roomInfo.Code;
                    house.HouseRelCode = "4";//4=访客
                    house.Target = null;
                    data.House.Add(house);

                    // For logging only; the format is "guest=>host=>houseCode".
                    userName = string.Format("{0}=>{1}=>{2}", guestInfo.UserName, guestedUser.FstName, house.HouseCode);
                }

                var response = uploadAgboxService.BindingHouse(data);
                if (response.Result != "success")
                {
                    if (response.Error.code == -20012)
                    {
                        WriteError(string.Format("人员未注册，不需要{0}访客的人屋关系:{1}。", actionName, userName), null);
                        uploaded = true;
                    }
                    else
                    {
                        WriteError(string.Format("{0}访客的人屋关系失败:{1},code:{2},message:{3}", actionName, userName,
                            response.Error.code, response.Error.message), null);
                    }
                }
                else
                {
                    WriteInfo(string.Format("{0}访客的人屋关系成功:{1}", actionName, userName));
                    uploaded = true;
                }
            }
            catch (Exception ex)
            {
                WriteError("绑定访客的人屋关系出现错误:" + ex.Message, ex);
            }

            return uploaded;
        }

        /// <summary>
        /// Uploads first and then sleeps UploadInterval in 200 ms steps. Each pass goes through
        /// UploadPubCardInfo, which fetches its own services and handles at most 10 cards.
        /// </summary>
        private void CardUpdateProc()
        {
            int sleepTotal = 0;
            int interval = RalraViaConfig.UploadInterval;
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var gateCardService = ObjectFactory.GetService<GateCardService>();
            var parkCardService = ObjectFactory.GetService<ParkCardService>();

            while (Status != CommunicatorStatus.Stop)
            {
                try
                {
                    UploadPubCardInfo();
                }
                catch (Exception ex)
                {
                    WriteError("添加/更新卡信息时发生异常:" + ex.Message, ex);
                }

                sleepTotal = 0;
                while (Status != CommunicatorStatus.Stop && sleepTotal < interval)
                {
                    sleepTotal += 200;
                    Thread.Sleep(200);
                }
            }
        }

        /// <summary>
        /// Maps a local card material ID to a remote card type code. 1 gives 1; 3, 4, 6, 7, 8, 9
        /// and 49 give 2; 57 gives 3. Any other value, including 0, 2 and 5, falls through to the
        /// initial 990. For example, material 4 returns 2 and material 5 returns 990.
        /// </summary>
        public static int ConvertCardTypeCode(int cardMaterialID)
        {
            int tCardType = 990;
            switch (cardMaterialID)
            {
                case 1: //MW（射频IC/智能）
                    tCardType = 1;
                    break;
                case 3: //SR176（射频IC/感应）
                case 4: //Hitag2（射频IC/感应）
                case 6: //ULTRALIGHT（射频IC/感应）
                case 7: //JCOP（射频IC/智能）
                case 8: //AT24C02（射频IC/感应 ）
                case 9: //AT88SC1604（射频IC/智能）
                case 49: //19℃
                    tCardType = 2;
                    break;
                case 57: //外置密码键盘
                    tCardType = 3;
                    break;
            }

            return tCardType;
        }

        /// <summary>
        /// Pushes up to 10 cards with upload status 0 from CardService. The card number sent is
        /// CardCode, and the type comes from ConvertCardTypeCode. Enabled is true only for
        /// CardStatus.Valid. On "success" the card is set to status 1; on failure it stays pending
        /// for the next pass. A per-card catch keeps one bad card from stopping the batch.
        /// </summary>
        private void UploadPubCardInfo()
        {
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var cardService = ObjectFactory.GetService<CardService>();
            var userService = ObjectFactory.GetService<UserService>();

            var codition = new CardConditionModel
            {
                UploadStatus = 0,
                TopCount = 10
            };
            var list = cardService.GetCardList(codition);
            foreach (CardModel cardInfo in list)
            {
                if (Status == CommunicatorStatus.Stop) break;
                try
                {
                    UserModel userInfo = userService.GetUser(cardInfo.UserNo);
                    var updateCard = new RalraVia.Card.CardUpdateData
                    {
                        CardNo = cardInfo.CardCode,
                        TypeCode = ConvertCardTypeCode(cardInfo.CardMaterialID)
                    };
                    //没有绑定人员设置为Pacs通用二代证
                    if (userInfo != null)
                    {
                        // IdentityTypeID 0 means the user has no credential type, and it is sent
                        // as 990. Other IDs go through PersonData.ConvertCredentialTypeToRalravia.
                        updateCard.CredentialType = userInfo.IdentityTypeID == 0 ? 990 : (int)(PersonData.ConvertCredentialTypeToRalravia(userInfo.IdentityTypeID));
                        // When the owner has no IdentityNo, the card number is sent as the
                        // credential number, even if a credential type is set. UploadAcssCardInfo
                        // and UploadGateCardInfo instead choose the fallback by IdentityTypeID 0.
                        if(!string.IsNullOrEmpty(userInfo.IdentityNo))
                        {
                            updateCard.CredentialNo = userInfo.IdentityNo;
                        }
                        else
                        {
                            updateCard.CredentialNo = updateCard.CardNo;
                        }
                        // PersonCode is the value that UploadUserInfo saved after a successful
                        // UpdatePerson; it may be empty for users not yet uploaded.
                        updateCard.PersonCode = userInfo.PersonCode;
                    }
                    else
                    {
                        updateCard.CredentialType = 990;
                        updateCard.CredentialNo = updateCard.CardNo;
                    }
                    updateCard.Note = "门禁卡更新";
                    // Starts as disabled, so any status other than CardStatus.Valid is sent as a
                    // disabled card.
                    updateCard.Enabled = false;
                    if (cardInfo.Status == (byte) CardStatus.Valid)
                    {
                        updateCard.Enabled = true;
                    }
                    var response = ralraviaService.UpdateCard(updateCard.CardNo, updateCard);
                    if (response.Result == "success")
                    {
                        // The status update is keyed by updateCard.CardNo, which holds CardCode,
                        // the same value that was sent as the card number.
                        cardService.UpdateCardInfoUploadStatus(updateCard.CardNo, 1);
                        WriteInfo(string.Format("添加/更新门禁卡信息成功.cardNo:{0},UserNo:{1}",
                            updateCard.CardNo, cardInfo.UserNo));
                    }
                    else
                    {
                        WriteError(
                            string.Format("添加/更新门禁卡信息失败.cardNo:{0},code:{1},message:{2},UserNo:{3}",
                                          updateCard.CardNo,
                                          response.Error.code, response.Error.message, cardInfo.UserNo),
                            null);
                    }
                }
                catch (Exception ex)
                {
                    WriteError("获取待上传的门禁卡信息发生异常:" + ex.Message, ex);
                }
            }
        }

        //上传门禁卡
        private void UploadAcssCardInfo()
        {
            // Access-card version of the card upload. It uses the same field mapping as
            // UploadPubCardInfo, except that the card number is AcssCardModel.CardNo, TypeCode is
            // fixed at 1, and the note reads 门禁卡更新. Success sets the card to status 1 in
            // AcssCardService.
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var cardService = ObjectFactory.GetService<AcssCardService>();
            var userService = ObjectFactory.GetService<UserService>();

            var codition = new AcssCardConditionModel
            {
                UploadStatus = 0,
                TopCount = 10
            };
            var list = cardService.GetCardList(codition);
            foreach (AcssCardModel cardInfo in list)
            {
                if (Status == CommunicatorStatus.Stop) break;
                try
                {
                    UserModel userInfo = userService.GetUser(cardInfo.UserNo);
                    var updateCard = new RalraVia.Card.CardUpdateData
                    {
                        CardNo = cardInfo.CardNo,
                        TypeCode = 1
                    };
                    //没有绑定人员设置为Pacs通用二代证
                    if (userInfo != null)
                    {
                        updateCard.CredentialType = userInfo.IdentityTypeID == 0 ? 990 : (int)(PersonData.ConvertCredentialTypeToRalravia(userInfo.IdentityTypeID));
                        // For an owner with IdentityTypeID 0, the card number becomes the
                        // credential number whatever IdentityNo holds. For any other type,
                        // IdentityNo is sent as it is, even when it is empty.
                        updateCard.CredentialNo = userInfo.IdentityTypeID == 0 ? updateCard.CardNo : userInfo.IdentityNo;
                        updateCard.PersonCode = userInfo.PersonCode;
                    }
                    else
                    {
                        updateCard.CredentialType = 990;
                        updateCard.CredentialNo = updateCard.CardNo;
                    }
                    updateCard.Note = "门禁卡更新";
                    updateCard.Enabled = false;
                    if (cardInfo.Status == (byte)CardStatus.Valid)
                    {
                        updateCard.Enabled = true;
                    }
                    var response = ralraviaService.UpdateCard(cardInfo.CardNo, updateCard);
                    if (response.Result == "success")
                    {
                        cardService.UpdateCardInfoUploadStatus(cardInfo.CardNo, 1);
                        WriteInfo(string.Format("添加/更新门禁卡信息成功.cardNo:{0},UserNo:{1}",
                            cardInfo.CardNo, cardInfo.UserNo));
                    }
                    else
                    {
                        WriteError(
                            string.Format("添加/更新门禁卡信息失败.cardNo:{0},code:{1},message:{2},UserNo:{3}",
                                          cardInfo.CardNo,
                                          response.Error.code, response.Error.message, cardInfo.UserNo),
                            null);
                    }
                }
                catch (Exception ex)
                {
                    WriteError("获取待上传的门禁卡信息发生异常:" + ex.Message, ex);
                }
            }
        }

        //上传通道卡
        private void UploadGateCardInfo()
        {
            // Gate-card version of the card upload, identical to UploadAcssCardInfo except that it
            // reads and updates GateCardService and uses the note 通道卡更新.
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var cardService = ObjectFactory.GetService<GateCardService>();
            var userService = ObjectFactory.GetService<UserService>();

            var codition = new GateCardConditionModel
            {
                UploadStatus = 0,
                TopCount = 10
            };
            var list = cardService.GetCardList(codition);
            foreach (GateCardModel cardInfo in list)
            {
                if (Status == CommunicatorStatus.Stop) break;
                try
                {
                    UserModel userInfo = userService.GetUser(cardInfo.UserNo);
                    var updateCard = new RalraVia.Card.CardUpdateData
                    {
                        CardNo = cardInfo.CardNo,
                        TypeCode = 1
                    };
                    //没有绑定人员设置为Pacs通用二代证
                    if (userInfo != null)
                    {
                        updateCard.CredentialType = userInfo.IdentityTypeID == 0 ? 990 : (int)(PersonData.ConvertCredentialTypeToRalravia(userInfo.IdentityTypeID));
                        updateCard.CredentialNo = userInfo.IdentityTypeID == 0 ? updateCard.CardNo : userInfo.IdentityNo;
                        updateCard.PersonCode = userInfo.PersonCode;
                    }
                    else
                    {
                        updateCard.CredentialType = 990;
                        updateCard.CredentialNo = updateCard.CardNo;
                    }
                    updateCard.Note = "通道卡更新";
                    updateCard.Enabled = false;
                    if (cardInfo.Status == (byte)CardStatus.Valid)
                    {
                        updateCard.Enabled = true;
                    }
                    var response = ralraviaService.UpdateCard(cardInfo.CardNo, updateCard);
                    if (response.Result == "success")
                    {
                        cardService.UpdateCardInfoUploadStatus(cardInfo.CardNo, 1);
                        WriteInfo(string.Format("添加/更新通道卡信息成功.cardNo:{0},UserNo:{1}",
                            cardInfo.CardNo, cardInfo.UserNo));
                    }
                    else
                    {
                        WriteError(
                            string.Format("添加/更新通道卡信息失败.cardNo:{0},code:{1},message:{2},UserNo:{3}",
                                          cardInfo.CardNo,
                                          response.Error.code, response.Error.message, cardInfo.UserNo),
                            null);
                    }
                }
                catch (Exception ex)
                {
                    WriteError("获取待上传的通道卡信息发生异常:" + ex.Message, ex);
                }
            }
        }

        //出入口控制心跳设备线程
        private void EntranceUpdateHeartProc()
        {
            // Sends entrance heartbeats every HeartbeatInterval: one per door, by MonDeviceNo,
            // when SyncAcss is set; two per gate controller when SyncGate is set; and one per
            // video controller with no flag check. Each device has its own try, so one failure is
            // logged and the rest continue. This loop sends before it sleeps.
            int sleepTotal = 0;
            int interval = RalraViaConfig.HeartbeatInterval;
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var videoService = ObjectFactory.GetService<VideoCtrlService>();
            var gateService = ObjectFactory.GetService<GateControllerService>();
            var acssService = ObjectFactory.GetService<DoorService>();
            while (Status != CommunicatorStatus.Stop)
            {
                try
                {
                    //门禁设备心跳
                    if (RalraViaConfig.SyncAcss)
                    {
                        // An empty or null door list sends nothing; the list is read again on
                        // every pass, so newly added doors are included automatically.
                        List<DoorModel> acssArray = acssService.GetDoorList();
                        if(acssArray != null && acssArray.Count > 0)
                        {
                            foreach (DoorModel doorInfo in acssArray)
                            {
                                if (Status == CommunicatorStatus.Stop) break;

                                try
                                {
                                    var updateData = new RalraVia.Entrance.EntranceUpdateHeartData();
                                    updateData.deviceId = doorInfo.MonDeviceNo;
                                    updateData.gis = null;
                                    var response = ralraviaService.UpdateHeart_Entrance(updateData);
                                    if (response.Result != "success")
                                    {
                                        WriteError(string.Format("出入口控制门禁读头心跳信息失败.code:{0},message:{1}",
                                            response.Error.code, response.Error.message), null);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    WriteError("出入口控制门禁读头心跳信息失败:" + ex.Message, ex);
                                }
                            }
                        }
                    }

                    //闸机设备心跳
                    if (RalraViaConfig.SyncGate)
                    {
                        List<GateControllerModel> gateArray = gateService.GetControllerList();
                        if (gateArray != null && gateArray.Count > 0)
                        {
                            foreach (GateControllerModel controllerInfo in gateArray)
                            {
                                if (Status == CommunicatorStatus.Stop) break;

                                try
                                {
                                    var updateData = new RalraVia.Entrance.EntranceUpdateHeartData();
                                    // Gate heartbeats use a built ID rather than a stored device
                                    // number. Controller 7 gives "5_7_1" for the entrance side
                                    // here and "5_7_2" for the exit side below. Both are sent
                                    // inside one try, so an exception on the entrance side skips
                                    // the exit side for that controller.
                                    updateData.deviceId = string.Format("5_{0}_{1}", controllerInfo.ControllerNo, 1);
                                    updateData.gis = null;
                                    var response = ralraviaService.UpdateHeart_Entrance(updateData);
                                    if (response.Result != "success")
                                    {
                                        WriteError(string.Format("出入口控制通道入口设备心跳信息失败.code:{0},message:{1},deviceId:{2}",
                                            response.Error.code, response.Error.message, updateData.deviceId), null);
                                    }
                                    updateData = new RalraVia.Entrance.EntranceUpdateHeartData();
                                    updateData.deviceId = string.Format("5_{0}_{1}", controllerInfo.ControllerNo, 2);
                                    updateData.gis = null;
                                    var exitResponse = ralraviaService.UpdateHeart_Entrance(updateData);
                                    if (exitResponse.Result != "success")
                                    {
                                        WriteError(string.Format("出入口控制通道出口设备心跳信息失败.code:{0},message:{1},deviceId:{2}",
                                            exitResponse.Error.code, exitResponse.Error.message, updateData.deviceId), null);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    WriteError("出入口控制通道出入口心跳信息失败:" + ex.Message, ex);
                                }
                            }
                        }
                    }

                    //人脸设备心跳
                    var videoCtrlArray = videoService.GetVideoCtrlList();
                    // Video controllers are reported by ControllerNo, whereas doors use
                    // MonDeviceNo. UploadFaceIO uses the same ControllerNo as the event deviceId.
                    if (videoCtrlArray != null && videoCtrlArray.Count > 0)
                    {
                        foreach (VideoCtrlModel videoCtrlInfo in videoCtrlArray)
                        {
                            if (Status == CommunicatorStatus.Stop) break;

                            try
                            {
                                var updateData = new RalraVia.Entrance.EntranceUpdateHeartData();
                                updateData.deviceId = videoCtrlInfo.ControllerNo;
                                updateData.gis = null;
                                var response = ralraviaService.UpdateHeart_Entrance(updateData);
                                if (response.Result != "success")
                                {
                                    WriteError(string.Format("出入口控制人脸设备心跳信息失败.code:{0},message:{1}",
                                        response.Error.code, response.Error.message), null);
                                }
                            }
                            catch (Exception ex)
                            {
                                WriteError("出入口控制人脸设备心跳信息失败:" + ex.Message, ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("出入口控制更新设备心跳信息失败:" + ex.Message, ex);
                }

                // The heartbeat wait counts in 200 ms steps, so the real period is
                // HeartbeatInterval plus the time the sends took.
                sleepTotal = 0;
                while (Status != CommunicatorStatus.Stop && sleepTotal < interval)
                {
                    sleepTotal += 200;
                    Thread.Sleep(200);
                }
            }
        }

        //出入口控制添加事件线程
        private void EntranceAddEventProc()
        {
            // Every UploadInterval, uploads access card records and then face records when
            // SyncAcss is set, and gate records when SyncGate is set. An exception that escapes
            // UploadAcssCardIO or UploadFaceIO, for example from their queries, skips the
            // remaining uploads for that pass.
            int sleepTotal = 0;
            int interval = RalraViaConfig.UploadInterval;
            while (Status != CommunicatorStatus.Stop)
            {
                try
                {
                    if (RalraViaConfig.SyncAcss)
                    {
                        //门禁刷卡记录
                        UploadAcssCardIO();

                        //人脸刷卡记录
                        UploadFaceIO();
                    }

                    //通道闸进出记录
                    if (RalraViaConfig.SyncGate)
                        UploadGateIO();
                }
                catch (Exception ex)
                {
                    WriteError("出入口控制添加事件异常:" + ex.Message, ex);
                }

                sleepTotal = 0;
                while (Status != CommunicatorStatus.Stop && sleepTotal < interval)
                {
                    sleepTotal += 200;
                    Thread.Sleep(200);
                }
            }
        }

        //上传通道闸进出记录
        private void UploadGateIO()
        {
            // Uploads up to 10 gate records that have not been uploaded. Credential fields come
            // from the matching user or guest; when neither is found they fall back to 990 with
            // the record's UserNo. The person type starts as "1" and is replaced by the user's or
            // guest's EntrancePersonType. On a non-null Result the record is marked uploaded by
            // AutoID.
            var cardService = ObjectFactory.GetService<GateCardService>();
            var guestService = ObjectFactory.GetService<GuestService>();
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var userService = ObjectFactory.GetService<UserService>();

            List<ResultData> inoutList = cardService.GetUnuploadIORecord(10).List;
            if (inoutList == null || inoutList.Count == 0) return;

            foreach (ResultData item in inoutList)
            {
                if (Status == CommunicatorStatus.Stop) break;
                string entrancePersonType = "1";
                GuestInfoModel guestInfo = null;
                var model = item as GateIORecordModel;
                // Items that are not GateIORecordModel are skipped without being marked.
                if (model == null) continue;
                try
                {
                    UserModel userInfo = userService.GetUser(model.UserNo);
                    // The guest lookup runs only when no user matched and UserNo is non-empty.
                    // UserNo is parsed as a long, so a non-numeric value throws inside the inner
                    // try and is only logged as a warning; the record still uploads under the 990
                    // fallback.
                    if (userInfo == null && !string.IsNullOrEmpty(model.UserNo))
                    {
                        try
                        {
                            var guestResult = guestService.GetGuestInfo(long.Parse(model.UserNo));
                            if (guestResult.Data2 != null)
                            {
                                guestInfo = guestResult.Data2 as GuestInfoModel;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Warn(string.Format("上传通道闸进出记录[{0}]：获取访客信息时出现错误：",
                                    model.AutoID), ex);
                        }
                    }

                    var addEvent = new RalraVia.Entrance.EntranceAddEventData();
                    addEvent.deviceId = model.MonDeviceNo;
                    // The channel is always 1 here; the in or out direction is carried only in
                    // eventCode and note through GetUploadIONote.
                    addEvent.channel = 1;   //进出口编号
                    if (userInfo != null)
                    {
                        addEvent.certifiedType = userInfo.IdentityTypeID == 0 ? 990 :
                            (int)(PersonData.ConvertCredentialTypeToRalravia(userInfo.IdentityTypeID));
                        addEvent.certifiedNo = userInfo.IdentityTypeID == 0 ? model.UserNo : userInfo.IdentityNo;
                        if(!string.IsNullOrEmpty(userInfo.EntrancePersonType))
                        {
                            entrancePersonType = userInfo.EntrancePersonType;
                        }
                    }
                    else if (guestInfo != null)
                    {
                        addEvent.certifiedType = guestInfo.IdentityType == 0 ? 990 :
                            (int)(PersonData.ConvertCredentialTypeToRalravia(guestInfo.IdentityType));
                        addEvent.certifiedNo = guestInfo.IdentityType == 0 ? model.UserNo : guestInfo.IdentityNo;
                        // A guest's EntrancePersonType is taken even when it is empty;
                        // GetUploadIONote then applies its visitor fallback, giving eventCode 51
                        // or 52.
                        entrancePersonType = guestInfo.EntrancePersonType;
                    }
                    else
                    {
                        addEvent.certifiedType = 990;
                        addEvent.certifiedNo = model.UserNo;
                    }
                    // certifiedTypeCode is 1 for gate and card records. Face records use 2, and
                    // card records that carry a photo use 12.
                    addEvent.certifiedTypeCode = 1;
                    addEvent.name = model.FstName;
                    addEvent.phone = model.Mobile;
                    addEvent.triggerTime = model.IODateTime.ToString("yyyy-MM-dd HH:mm:ss");
                    addEvent.cardId = model.CardID;
                    addEvent.visit = "";
                    addEvent.houseCode = "";
                    // Gate records have no match score of their own, so a fixed 88 is sent; face
                    // records send their stored Similarity.
                    addEvent.similarity = 88;
                    // InOutFlag "1" becomes 1 and any other value, including null, becomes 2, so
                    // GetUploadIONote only ever sees 1 or 2 from gate records.
                    GetUploadIONote(addEvent, entrancePersonType, model.InOutFlag == "1" ? 1 : 2);

                    // Gate records send no image, so null is passed as the second argument.
                    var response = ralraviaService.AddEvent_Entrance(addEvent, null);
                    if (response.Result == null)
                    {
                        WriteError(
                            string.Format("出入口控制添加事件(通道闸)失败.ID:{0},code:{1},message:{2} ",
                                          model.AutoID,
                                          response.Error.code, response.Error.message), null);
                    }
                    else
                    {
                        cardService.UpdateGat2IORecordUploaded(model.AutoID);
                        WriteInfo("出入口控制添加事件(通道闸)成功");
                    }
                }
                catch (Exception ex)
                {
                    WriteError(
                        string.Format("出入口控制添加事件(通道闸)失败.certifiedNo:{0},name:{1}", model.IdentityNo, model.FstName),
                        ex);
                }
            }
        }

        /// <summary>
        /// Fills note and eventCode on an entrance event from the person type and direction; ioFlag
        /// 1 counts as in and anything else as out. Types "1" and "5" get fixed texts. Other types
        /// go through the imported code tables and use the matching event name when exactly one or
        /// two names match, the first for in and the second for out. eventCode is the person type
        /// times 10 plus ioFlag: type "3" entering gives 31, and type "1" leaving gives 12.
        /// </summary>
        private void GetUploadIONote(RalraVia.Entrance.EntranceAddEventData model, string personType, int ioFlag)
        {
            var sysService = ObjectFactory.GetService<SysTypeService>();

            //通过住户类型设置通知消息
            if (!string.IsNullOrEmpty(personType))
            {
                switch (personType)
                {
                    case "1": //住户
                        model.note = ioFlag == 1 ? "住户人员进" : "住户人员出";
                        break;
                    case "5": //访客
                        model.note = ioFlag == 1 ? "访客人员进" : "访客人员出";
                        break;
                    default:
                        // Other person types are looked up in the imported platform code table
                        // "ralravia_entr_PersonType" by their platform code. The type's name is then
                        // used to find event codes whose names contain it.
                        SysTypeModel entrPersonType =
                            sysService.GetSysTypeByOtherItemID("ralravia_entr_PersonType", personType);
                        if (entrPersonType != null)
                        {
                            var listEventCode = sysService.GetSysTypeListByLikeName("ralravia_entr_EventCode",
                                                                                     entrPersonType.ItemName);
                            // With exactly one matching event name, that name is used in both
                            // directions. With two, the list order decides which name means in and
                            // which means out.
                            if (listEventCode != null && listEventCode.Count == 1)
                            {
                                model.note = listEventCode[0].ItemName;
                            }
                            else if (listEventCode != null && listEventCode.Count == 2)
                            {
                                model.note = ioFlag == 1 ? listEventCode[0].ItemName : listEventCode[1].ItemName;
                            }
                        }
                        break;
                }

                // A non-numeric person type makes int.Parse throw here. The caller's per-record
                // catch logs it, and the record stays pending.
                model.eventCode = int.Parse(personType) * 10 + ioFlag;
            }

            // Also reached when personType is empty or no table name gave a note. The record is
            // then reported as a visitor with eventCode 50 plus ioFlag, so 51 for in and 52 for
            // out. If three or more names matched, the note stays empty and this fallback
            // overwrites the eventCode computed above.
            if (string.IsNullOrEmpty(model.note))
            {
                //人员类型都不符合时
                model.note = ioFlag == 1 ? "访客人员进" : "访客人员出";
                model.eventCode = 50 + ioFlag;
            }
        }

        //上传Face_VIORecord表数据
        private void UploadFaceIO()
        {
            // Uploads up to 10 face-recognition records with UploadStatus 0. Unlike the gate and
            // card uploads, the guest lookup runs even when UserNo is empty, and a record that
            // matches neither a user nor a guest is treated as visitor type "5". certifiedTypeCode
            // is 2, similarity is the record's own value, and CapturedImg is sent as the image.
            // Success is recorded with UpdateUpload_Pub_VIORecord.
            var cardService = ObjectFactory.GetService<AcssCardService>();
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var guestService = ObjectFactory.GetService<GuestService>();
            var userService = ObjectFactory.GetService<UserService>();

            VIORecordConditionModel condition = new VIORecordConditionModel();
            condition.UploadStatus = 0;
            condition.TopCount = 10;
            // An empty config value sends -1 as IgnoreFaceContrast. Any other value must be an
            // integer.
            var ignoreFaceContrast = Config.Get("RALRAVIA.sync.acss.face.iorecord.contrast.ignore");
            if(string.IsNullOrEmpty(ignoreFaceContrast))
            {
                condition.IgnoreFaceContrast = -1;
            }
            else
            {
                // A non-integer config value throws here, outside the per-record loop, so no face
                // records upload. The exception reaches EntranceAddEventProc, and gate records are
                // also skipped for that pass.
                condition.IgnoreFaceContrast = int.Parse(ignoreFaceContrast);
            }
            List<ResultData> inoutList = cardService.GetVIORecordList(condition).List;
            if (inoutList == null || inoutList.Count == 0) return;

            foreach (ResultData item in inoutList)
            {
                if (Status == CommunicatorStatus.Stop) break;

                string entrancePersonType = "1";
                GuestInfoModel guestInfo = null;
                var model = item as VIORecordModel;
                if (model == null) continue;
                try
                {
                    UserModel userInfo = userService.GetUser(model.UserNo);

                    // An empty or non-numeric UserNo makes long.Parse throw inside the inner try;
                    // this is logged as a warning, and the record continues on the visitor path.
                    if (userInfo == null)
                    {
                        try
                        {
                            var guestResult = guestService.GetGuestInfo(long.Parse(model.UserNo));
                            if (guestResult.Data2 != null)
                            {
                                guestInfo = guestResult.Data2 as GuestInfoModel;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Warn(string.Format("上传门禁人脸进出记录[{0}]：获取访客信息时出现错误：",
                                                                model.AutoID), ex);
                        }
                    }

                    var addEvent = new RalraVia.Entrance.EntranceAddEventData();
                    addEvent.deviceId = model.ControllerNo;
                    addEvent.channel = 1;
                    if (userInfo != null)
                    {
                        addEvent.certifiedType = userInfo.IdentityTypeID == 0 ? 990 :
                            (int)(PersonData.ConvertCredentialTypeToRalravia(userInfo.IdentityTypeID));
                        addEvent.certifiedNo = userInfo.IdentityTypeID == 0 ? model.UserNo : userInfo.IdentityNo;
                        if (!string.IsNullOrEmpty(userInfo.EntrancePersonType))
                        {
                            entrancePersonType = userInfo.EntrancePersonType;
                        }
                    }
                    else if (guestInfo != null)
                    {
                        addEvent.certifiedType = guestInfo.IdentityType == 0 ? 990 :
                            (int)(PersonData.ConvertCredentialTypeToRalravia(guestInfo.IdentityType));
                        addEvent.certifiedNo = guestInfo.IdentityType == 0 ? model.UserNo : guestInfo.IdentityNo;
                        entrancePersonType = guestInfo.EntrancePersonType;
                    }
                    else
                    {
                        addEvent.certifiedType = 990;
                        addEvent.certifiedNo = model.UserNo;
                        // Records with no matching person are sent as visitors here, whereas gate
                        // and card records keep the default resident type "1".
                        entrancePersonType = "5";
                    }
                    addEvent.certifiedTypeCode = 2;
                    addEvent.name = model.UserName;
                    addEvent.phone = model.Mobile;
                    addEvent.triggerTime = model.IOTime.ToString("yyyy-MM-dd HH:mm:ss");
                    addEvent.cardId = model.CardID;
                    addEvent.visit = "";
                    addEvent.houseCode = "";
                    addEvent.similarity = model.Similarity;

                    // IoFlag is passed as stored, so eventCode is built from that raw value. A
                    // value other than 1 or 2 still gives the "out" note text but an eventCode
                    // ending in that value.
                    GetUploadIONote(addEvent, entrancePersonType, model.IoFlag);

                    // Associate header photo
                    addEvent.eventPic = String.Format("pic_{0}_{1}_{2}", addEvent.deviceId,
                        model.IOTime.ToString("yyyyMMddHHmmssfff"), addEvent.eventCode);

                    var response = ralraviaService.AddEvent_Entrance(addEvent, model.CapturedImg);
                    if (response.Result == null)
                    {
                        WriteError(
                            string.Format("出入口控制添加事件(人脸)失败.ID: {0},code:{1},message{2}",
                                          model.AutoID,
                                          response.Error.code, response.Error.message), null);
                    }
                    else
                    {
                        cardService.UpdateUpload_Pub_VIORecord(model.AutoID);
                        WriteInfo("出入口控制添加事件(人脸)成功");
                    }
                }
                catch (Exception ex)
                {
                    WriteError(
                        string.Format("出入口控制添加事件(人脸)失败.certifiedNo:{0},name:{1}", model.IdentityNo, model.UserName),
                        ex);
                }
            }
        }

        //上传Access_IORecord表数据
        private void UploadAcssCardIO()
        {
            // Uploads up to 10 access card swipe records with UploadStatus 0, with the OpenModeID
            // filter set to -1 and the set of open modes narrowed by config. When a record carries
            // a Photo, an eventPic is named and certifiedTypeCode changes from 1 to 12. Success
            // marks the record Uploaded by SeqNo.
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var cardService = ObjectFactory.GetService<AcssCardService>();
            var guestService = ObjectFactory.GetService<GuestService>();
            var userService = ObjectFactory.GetService<UserService>();

            var condition = new IORecordConditionModel();
            condition.OpenModeID = -1;
            condition.TopCount = 10;
            condition.UploadStatus = 0;
            // An include list from ...openmodes takes priority; the exclude list from
            // ...openmode.ignore is used only when the include list is empty, so setting both
            // applies only the include list.
            if (!string.IsNullOrEmpty(Config.Get("RALRAVIA.sync.acss.card.iorecord.openmodes")))
            {
                condition.OpenModeIDs = Config.Get("RALRAVIA.sync.acss.card.iorecord.openmodes");
            }
            else if (!string.IsNullOrEmpty(Config.Get("RALRAVIA.sync.acss.card.iorecord.openmode.ignore")))
            {
                condition.IgnoredOpenModeIDs = Config.Get("RALRAVIA.sync.acss.card.iorecord.openmode.ignore");
            }
            condition.NoOrderBy = true;
            List<IORecordModel> inoutList = cardService.GetIORecordList(condition);
            if (inoutList == null || inoutList.Count == 0) return;

            foreach (var model in inoutList)
            {
                if (Status == CommunicatorStatus.Stop) break;

                // The person type defaults to resident "1", and a record with no matching person
                // keeps that default, unlike UploadFaceIO, which switches to visitor "5".
                string entrancePersonType = "1";
                GuestInfoModel guestInfo = null;
                if (model == null) continue;
                try
                {
                    UserModel userInfo = userService.GetUser(model.UserNo);
                    if (userInfo == null && !string.IsNullOrEmpty(model.UserNo))
                    {
                        try
                        {
                            var guestResult = guestService.GetGuestInfo(long.Parse(model.UserNo));
                            if (guestResult.Data2 != null)
                            {
                                guestInfo = guestResult.Data2 as GuestInfoModel;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Warn(string.Format("上传门禁刷卡记录[{0}]：获取访客信息时出现错误：",
                                    model.SeqNo), ex);
                        }
                    }
                    var ip = model.MonDeviceNo;
                    var addEvent = new RalraVia.Entrance.EntranceAddEventData();
                    addEvent.deviceId = ip;
                    addEvent.channel = 1;   //进出口编号
                    if (userInfo != null)
                    {
                        addEvent.certifiedType = userInfo.IdentityTypeID == 0 ? 990 :
                            (int)(PersonData.ConvertCredentialTypeToRalravia(userInfo.IdentityTypeID));
                        addEvent.certifiedNo = userInfo.IdentityTypeID == 0 ? model.UserNo : userInfo.IdentityNo;
                        if (!string.IsNullOrEmpty(userInfo.EntrancePersonType))
                        {
                            entrancePersonType = userInfo.EntrancePersonType;
                        }
                    }
                    else if (guestInfo != null)
                    {
                        addEvent.certifiedType = guestInfo.IdentityType == 0 ? 990 :
                            (int)(PersonData.ConvertCredentialTypeToRalravia(guestInfo.IdentityType));
                        addEvent.certifiedNo = guestInfo.IdentityType == 0 ? model.UserNo : guestInfo.IdentityNo;
                        entrancePersonType = guestInfo.EntrancePersonType;
                    }
                    else
                    {
                        addEvent.certifiedType = 990;
                        addEvent.certifiedNo = model.UserNo;
                    }
                    addEvent.certifiedTypeCode = 1;
                    addEvent.name = model.UserName;
                    addEvent.triggerTime = model.IOTime.ToString("yyyy-MM-dd HH:mm:ss");
                    addEvent.cardId = model.CardID;
                    // IOFlag is passed as stored, so the direction text and eventCode follow
                    // GetUploadIONote's rules for that raw value.
                    GetUploadIONote(addEvent, entrancePersonType, model.IOFlag);

                    // Associate header photo
                    if (!string.IsNullOrEmpty(model.Photo))
                    {
                        // eventPic uses the same naming as face events and is set only when a
                        // photo exists; without a photo, an empty Photo is passed to
                        // AddEvent_Entrance and no picture name is set.
                        addEvent.eventPic = String.Format("pic_{0}_{1}_{2}", addEvent.deviceId,
                            model.IOTime.ToString("yyyyMMddHHmmssfff"), addEvent.eventCode);
                        addEvent.certifiedTypeCode = 12;
                    }

                    var response = ralraviaService.AddEvent_Entrance(addEvent, model.Photo);
                    if (response.Result == null)
                    {
                        WriteError(
                            string.Format("出入口控制添加事件(门禁卡)失败,SeqNo:{0},code:{1},message:{2}",
                                          model.SeqNo,
                                          response.Error.code, response.Error.message), null);
                    }
                    else
                    {
                        // Success is keyed by SeqNo here, while gate and face records are keyed by
                        // AutoID.
                        cardService.UpdateUploadStatus(model.SeqNo, (byte)UploadStatus.Uploaded);
                        WriteInfo(string.Format("出入口控制添加事件(门禁卡)成功,SeqNo:{0}",model.SeqNo));
                    }
                }
                catch (Exception ex)
                {
                    WriteError(
                        string.Format("出入口控制添加事件(门禁卡)失败.certifiedNo:{0},name:{1}", model.IdentityNo, model.UserName),
                        ex);
                }
            }
        }

        //停车场变更车辆牌照线程
        private void CarUpdatePlateProc()
        {
            // Every UploadInterval, uploads up to 10 cars with UploadStatus 0. The car's CardNo
            // leads to a card and then to its owner, who supplies the credential; without an
            // owner, 990 is sent with the CarId as credential number. Plate type and car type are
            // fixed at 1, and Enable is always true. Success sets the car's upload status to 1.
            // The upload happens first and the sleep after it.
            int sleepTotal = 0;
            int interval = RalraViaConfig.UploadInterval;
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var carService = ObjectFactory.GetService<CarService>();
            var userService = ObjectFactory.GetService<UserService>();
            var cardService = ObjectFactory.GetService<CardService>();
            while (Status != CommunicatorStatus.Stop)
            {
                try
                {
                    var carList = carService.GetCarList(new CarConditionModel
                    {
                        UploadStatus = 0,
                        TopCount = 10
                    });
                    if (carList != null && carList.Count > 0)
                    {
                        WriteInfo(string.Format("正在添加/更新车辆信息......[{0}]", carList.Count));
                    }

                    foreach (CarModel carInfo in carList)
                    {
                        if (Status == CommunicatorStatus.Stop) break;

                        try
                        {
                            // When no card is found, userInfo stays null, and the car is sent with
                            // the 990 fallback rather than being skipped.
                            var cardInfo = cardService.GetCard(carInfo.CardNo);
                            var userInfo = cardInfo == null ? null : userService.GetUser(cardInfo.UserNo);
                            var data = new RalraVia.Car.CarUpdatePlateData();
                            data.PlateNo = carInfo.LicensePlate;
                            data.PlateTypeCode = 1;
                            data.CarTypeCode = 1;
                            // Unlike the card uploads, an owner whose IdentityTypeID is 0 is still
                            // passed through ConvertCredentialTypeToRalravia instead of being
                            // mapped to 990.
                            data.CredentialType = userInfo == null ? 990 : (int)(PersonData.ConvertCredentialTypeToRalravia(userInfo.IdentityTypeID));
                            data.CredentialNo = userInfo == null ? carInfo.CarId.ToString() : userInfo.IdentityNo;
                            data.Set = null;
                            data.Enable = true;
                            var response = ralraviaService.UpdatePlate(data);
                            if (response.Result == "success")
                            {
                                carService.UpdatCarUploadStatus(carInfo.CarId, 1);
                                WriteInfo(string.Format("车辆信息上传成功.carId:{0},LicensePlate:{1}",
                                    carInfo.CarId, carInfo.LicensePlate));
                            }
                            else
                            {
                                WriteError(string.Format("车辆信息上传失败.carId:{0},LicensePlate:{1},code:{2},message:{3}",
                                    carInfo.CarId, carInfo.LicensePlate, response.Error.code, response.Error.message), null);
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteError("获取待上传车辆信息发送异常:" + ex.Message, ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("添加/更新车辆信息失败:" + ex.Message, ex);
                }

                sleepTotal = 0;
                while (Status != CommunicatorStatus.Stop && sleepTotal < interval)
                {
                    sleepTotal += 200;
                    Thread.Sleep(200);
                }
            }
        }

        //停车场心跳设备线程
        private void ParkingUpdateHeartProc()
        {
            // Every HeartbeatInterval, sends one heartbeat for each parking controller whose
            // in/out flag is 1, 2 or 3. Each heartbeat carries the configured park name and the
            // same stall totals, which are read once per pass. A failed send is logged per
            // controller, while a failure fetching the controllers or the stall info skips the
            // whole pass.
            int sleepTotal = 0;
            int interval = RalraViaConfig.HeartbeatInterval;
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            while (Status != CommunicatorStatus.Stop)
            {
                try
                {
                    var controllerService = ObjectFactory.GetService<ControllerService>();
                    var controllerCondition =
                        new ControllerConditionModel
                            {
                                ContainsInOutFlag = "1,2,3"
                            };
                    var controllerList = controllerService.GetControllerList(controllerCondition);
                    var areaService = ObjectFactory.GetService<AreaService>();
                    // Stall totals are read once before the controller loop, so all heartbeats in
                    // one pass report the same total and free counts, even if cars move during the
                    // pass.
                    var stallInfo = areaService.GetRealtimeStallInfo();

                    foreach (ControllerModel controllerInfo in controllerList)
                    {
                        if (Status == CommunicatorStatus.Stop) break;

                        try
                        {
                            var updateData = new RalraVia.Parking.ParkingUpdateHeartData();
                            updateData.deviceId = controllerInfo.ControllerNo;
                            updateData.name = RalraViaConfig.ParkName;
                            updateData.note = "停车场设备更新心跳信息";
                            updateData.totalSpace = stallInfo.Total;
                            updateData.leftSpace = stallInfo.Available;
                            updateData.gis = null;
                            var response = ralraviaService.UpdateHeart_Parking(updateData);
                            if (response.Result != "success")
                            {
                                WriteError(string.Format("停车场设备更新心跳信息失败.code:{0},message:{1},deviceId:{2}",
                                    response.Error.code, response.Error.message, controllerInfo.ControllerNo), null);
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteError(string.Format("停车场更新心跳信息失败.deviceId:{0}", controllerInfo.ControllerNo), ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("停车场更新心跳信息失败:" + ex.Message, ex);
                }

                sleepTotal = 0;
                while (Status != CommunicatorStatus.Stop && sleepTotal < interval)
                {
                    sleepTotal += 200;
                    Thread.Sleep(200);
                }
            }
        }

        //停车场添加事件线程
        private void ParkingAddEventProc()
        {
            // Every UploadInterval, uploads car entries and then car exits. An exception escaping
            // UploadCarIn, for example from its query, skips UploadCarOut for that pass.
            int sleepTotal = 0;
            int interval = RalraViaConfig.UploadInterval;
            while (Status != CommunicatorStatus.Stop)
            {
                try
                {
                    UploadCarIn();

                    UploadCarOut();
                }
                catch (Exception ex)
                {
                    WriteError("停车场添加事件失败:" + ex.Message, ex);
                }

                sleepTotal = 0;
                while (Status != CommunicatorStatus.Stop && sleepTotal < interval)
                {
                    sleepTotal += 200;
                    Thread.Sleep(200);
                }
            }
        }

        /// <summary>
        /// Uploads up to 10 car exits from the last five days that have not been uploaded. The exit
        /// detail, found through CardInOutID, supplies the controller number and photo paths, and
        /// photos are attached only when their files exist. eventCode is 2 when a card is
        /// registered for the plate and 26 otherwise. The record is marked Uploaded either after a
        /// successful send or, with nothing sent, when there is no detail or the detail has no
        /// OutControllerNo.
        /// </summary>
        private void UploadCarOut()
        {
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var carService = ObjectFactory.GetService<CarService>();
            var cardService = ObjectFactory.GetService<ParkCardService>();
            var now = DateTime.Now;
            // The window covers five days back from now, so exits older than that are never picked
            // up by this query.
            var carOutList = carService.GetCarOutList(new CarOutConditionModel
            {
                TopCount = 10,
                Uploaded = 0,
                OutDateStart = now.AddDays(-5),
                OutDateEnd = now,
            });
            if(carOutList.Count > 0) WriteInfo(string.Format("停车场车辆出场事件上传..., 总数:{0}", carOutList.Count));

            // failedCarList starts as a copy of the batch and loses every record that gets marked,
            // so its count in the final log is the number of records still pending after this
            // pass.
            var failedCarList = new List<CarOutModel>(carOutList);
            foreach (CarOutModel carOutInfo in carOutList)
            {
                if (Status == CommunicatorStatus.Stop) break;

                try
                {
                    var cardInfo = cardService.GetCardByID(carOutInfo.LicensePlate, IDType.License);
                    var detailIn = ObjectFactory.GetService<CarService>().GetCarOutDetail
                        (Convert.ToInt64(carOutInfo.CardInOutID), 1);

                    var data = new RalraVia.Parking.ParkingAddEventData();
                    // When there is no detail, the exit record's own outControllerNo is used, but
                    // such a record is then marked without being sent.
                    data.deviceId = detailIn != null ? detailIn.OutControllerNo : carOutInfo.outControllerNo;
                    data.plateNo = carOutInfo.LicensePlate;
                    data.plateCode = 1;
                    data.plateColor = "蓝";
                    data.carType = 1;
                    // LeaveDateTime is used when present; otherwise OutDate is used.
                    data.triggerTime = !carOutInfo.LeaveDateTime.HasValue
                                           ? carOutInfo.OutDate.ToString("yyyy-MM-dd HH:mm:ss")
                                           : carOutInfo.LeaveDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    data.eventCode = cardInfo != null ? 2 : 26;
                    data.accessType = 2;
                    data.channel = 1;    //进出口编号
                    data.entranceCode = "1";//道闸编号
                    if (detailIn != null)
                    {
                        WriteInfo(string.Format("出场图片.licensePlate:{0},OutPhoto:{1}", carOutInfo.LicensePlate, detailIn.OutPhoto));
                        if (File.Exists(detailIn.OutPhoto))
                        {
                            data.EventPic = detailIn.OutPhoto;
                        }
                        else
                        {
                            WriteInfo(string.Format("停车场车辆出场添加事件,出场图片不存在.licensePlate:{0},file:{1}",
                                carOutInfo.LicensePlate, detailIn.OutPhoto));
                        }
                        if (File.Exists(detailIn.OutPlatePhoto))
                        {
                            data.PlatePic = detailIn.OutPlatePhoto;
                        }
                        else
                        {
                            WriteInfo(string.Format("停车场车辆出场添加事件,车牌图片不存在.licensePlate:{0},file:{1}",
                                carOutInfo.LicensePlate, detailIn.OutPlatePhoto));
                        }
                    }
                    else
                    {
                        WriteInfo(string.Format("停车场车辆出场添加事件, 无出场明细记录.licensePlate:{0}", carOutInfo.LicensePlate));
                    }

                    // Only records whose exit detail has a controller number are sent; all other
                    // records are marked Uploaded below without being sent, so they are not
                    // retried.
                    if (detailIn != null && !string.IsNullOrEmpty(detailIn.OutControllerNo))
                    {
                        var response = ralraviaService.AddEvent_Parking(data);
                        if (response.Result != "success")
                        {
                            WriteError(string.Format("停车场车辆出场添加事件失败.code:{0},message:{1},licensePlate:{2}",
                                response.Error.code, response.Error.message, carOutInfo.LicensePlate), null);
                        }
                        else
                        {
                            carService.UpdateCarOutDataUploadStatus(carOutInfo.OutSeqNo, CarInOutUploadStatus.Uploaded);
                            WriteInfo(string.Format("停车场车辆出场添加事件成功.licensePlate:{0}", carOutInfo.LicensePlate));
                            failedCarList.Remove(carOutInfo);
                        }
                    }
                    else
                    {
                        carService.UpdateCarOutDataUploadStatus(carOutInfo.OutSeqNo, CarInOutUploadStatus.Uploaded);
                        WriteInfo(string.Format("停车场车辆出场添加事件, OutControllerNo为空.licensePlate:{0}", carOutInfo.LicensePlate));
                        failedCarList.Remove(carOutInfo);
                    }
                }
                catch (Exception ex)
                {
                    WriteError(string.Format("停车场车辆出场添加事件失败.LicensePlate:{0}", carOutInfo.LicensePlate), ex);
                }
            }
            if (carOutList.Count > 0) 
                WriteInfo(string.Format("停车场车辆出场事件上传, 总数:{0}, 失败:{1}", carOutList.Count, failedCarList.Count));
        }

        /// <summary>
        /// Uploads up to 10 car entries from the last five days with SendFlag 0. It follows
        /// UploadCarOut, except that it reads the entry detail with flag 0, uses InDate as the
        /// trigger time, sets accessType 1, and uses eventCode 1 with a card or 25 without.
        /// Processed records get SendFlag true through UpdateCarInSendFlag.
        /// </summary>
        private void UploadCarIn()
        {
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var carService = ObjectFactory.GetService<CarService>();
            var cardService = ObjectFactory.GetService<ParkCardService>();
            var now = DateTime.Now;
            var carList = carService.GetCurrCarInList(new CarInConditionModel
                {
                    TopCount = 10,
                    SendFlag = 0,
                    InDateStart = now.AddDays(-5),
                    InDateEnd = now,
                });
            if(carList.Count > 0) WriteInfo(string.Format("停车场车辆进场事件上传..., 总数:{0}", carList.Count));

            // Works the same as in UploadCarOut: the final failure count is the number of entries
            // not marked during this pass.
            var failedCarList = new List<CarInModel>(carList);
            foreach (CarInModel carInInfo in carList)
            {
                if (Status == CommunicatorStatus.Stop) break;

                try
                {
                    var cardInfo = cardService.GetCardByID(carInInfo.LicensePlate, IDType.License);
                    // Convert.ToInt64 throws on a CardInID that cannot be converted; the
                    // per-record catch logs it, and the entry stays pending.
                    var cardInID = Convert.ToInt64(carInInfo.CardInID);
                    var detailIn = ObjectFactory.GetService<CarService>().GetCarInDetail(cardInID, 0);

                    var data = new RalraVia.Parking.ParkingAddEventData();
                    data.deviceId = detailIn != null ? detailIn.InControllerNo : carInInfo.InControllerNo;
                    data.plateNo = carInInfo.LicensePlate;
                    data.plateCode = 1;
                    data.plateColor = "蓝";
                    data.carType = 1;
                    data.triggerTime = carInInfo.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                    data.eventCode = cardInfo != null ? 1 : 25; //进场无通行卡对应25
                    data.accessType = 1;
                    data.channel = 1; //进出口编号
                    data.entranceCode = "1"; //道闸编号
                    
                    if (detailIn != null)
                    {
                        WriteInfo(string.Format("停车场车辆进场图片.licensePlate:{0},InPhoto:{1}", carInInfo.LicensePlate, detailIn.InPhoto));
                        if (File.Exists(detailIn.InPhoto))
                        {
                            data.EventPic = detailIn.InPhoto;
                        }
                        else
                        {
                            WriteInfo(string.Format("停车场车辆进场添加事件,图片不存在.licensePlate:{0},file:{1}",
                                carInInfo.LicensePlate, detailIn.InPhoto));
                        }
                        if (File.Exists(detailIn.InPlatePhoto))
                        {
                            data.PlatePic = detailIn.InPlatePhoto;
                        }
                        else
                        {
                            WriteInfo(string.Format("停车场车辆进场添加事件,车牌图片不存在.licensePlate:{0},file:{1}",
                                carInInfo.LicensePlate, detailIn.InPlatePhoto));
                        }
                    }
                    else
                    {
                        WriteInfo(string.Format("停车场车辆进场添加事件, 无进场明细记录.licensePlate:{0}", carInInfo.LicensePlate));
                    }

                    // As with exits, an entry with no detail or no InControllerNo is flagged as
                    // sent without any call, so it is not retried.
                    if (detailIn != null && !string.IsNullOrEmpty(detailIn.InControllerNo))
                    {
                        var response = ralraviaService.AddEvent_Parking(data);
                        if (response.Result != "success")
                        {
                            WriteError(string.Format("停车场车辆进场添加事件失败。code:{0},message:{1},LicensePlate:{2}",
                                response.Error.code, response.Error.message, carInInfo.LicensePlate), null);
                        }
                        else
                        {
                            carService.UpdateCarInSendFlag(cardInID, true);
                            WriteInfo(string.Format("停车场车辆进场添加事件成功.licensePlate:{0}", carInInfo.LicensePlate));
                            failedCarList.Remove(carInInfo);
                        }
                    }
                    else
                    {
                        carService.UpdateCarInSendFlag(cardInID, true);
                        WriteInfo(string.Format("停车场车辆进场添加事件, InControllerNo为空.licensePlate:{0}", carInInfo.LicensePlate));
                        failedCarList.Remove(carInInfo);
                    }
                }
                catch (Exception ex)
                {
                    WriteError(
                        string.Format("停车场车辆进场添加事件失败.LicensePlate:{0}", carInInfo.LicensePlate),
                        ex);
                }
            }
            if (carList.Count > 0) 
                WriteInfo(string.Format("停车场车辆进场事件上传, 总数:{0}, 失败:{1}", carList.Count, failedCarList.Count));

        }

        //人脸抓拍更新心跳
        private void SnapUpdateHeartProc()
        {
            // Every HeartbeatInterval, sends one snapshot heartbeat for each video controller, by
            // ControllerNo, and logs each success. There is no per-device try, so an exception
            // ends the remaining controllers for that pass.
            int sleepTotal = 0;
            int interval = RalraViaConfig.HeartbeatInterval;
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var controllerService = ObjectFactory.GetService<VideoCtrlService>();

            while (Status != CommunicatorStatus.Stop)
            {
                try
                {
                    var controllerList = controllerService.GetVideoCtrlList();
                    if (controllerList != null)
                    {
                        foreach (VideoCtrlModel controllerInfo in controllerList)
                        {
                            if (Status == CommunicatorStatus.Stop) break;

                            var data = new RalraVia.Snap.SnapUpdateHeartData();
                            data.DeviceId = controllerInfo.ControllerNo;
                            data.Gis = null;
                            var response = ralraviaService.UpdateHeart_Snap(data);
                            if (response.Result != "success")
                            {
                                WriteError(string.Format("自动抓拍更新心跳信息失败.code:{0},message:{1}",
                                    response.Error.code, response.Error.message), null);
                            }
                            else
                            {
                                WriteInfo(string.Format("自动抓拍更新心跳信息成功:{0}", controllerInfo.ControllerNo));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("自动抓拍更新心跳信息失败:" + ex.Message, ex);
                }

                //睡眠等待下次发送
                sleepTotal = 0;
                while (Status != CommunicatorStatus.Stop && sleepTotal < interval)
                {
                    sleepTotal += 200;
                    Thread.Sleep(200);
                }
            }
        }

        //人脸抓拍添加事件
        private void SnapAddEventProc()
        {
            // Sleeps first and then uploads, so the first snapshot batch goes out one
            // UploadInterval after start.
            int sleepTotal = 0;
            int interval = RalraViaConfig.UploadInterval;

            while (Status != CommunicatorStatus.Stop)
            {
                sleepTotal = 0;
                while (Status != CommunicatorStatus.Stop && sleepTotal < interval)
                {
                    sleepTotal += 200;
                    Thread.Sleep(200);
                }

                try
                {
                    UploadFaceSnap();
                }
                catch (Exception ex)
                {
                    WriteError("人脸抓拍添加事件失败:" + ex.Message, ex);
                }
            }
        }

        //上传Face_VIORecord表人脸抓拍数据
        private void UploadFaceSnap()
        {
            // Uploads up to 10 face records with SnapUploadStatus 0, filtered by the snapshot
            // contrast config key. The record's PersonCode is sent as both personCode and
            // prepersonId. similarity falls back to 99 when it is null, and CapturedImg goes out
            // with an eventPic name starting with snapPic_. Success sets SnapUploadStatus to 1 by
            // AutoID.
            var cardService = ObjectFactory.GetService<AcssCardService>();
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var guestService = ObjectFactory.GetService<GuestService>();
            var userService = ObjectFactory.GetService<UserService>();

            VIORecordConditionModel condition = new VIORecordConditionModel();
            condition.SnapUploadStatus = 0;
            condition.TopCount = 10;
            // This key is separate from the one used by UploadFaceIO, so face-event uploads and
            // snapshot uploads can filter differently. An empty value sends -1, and a non-integer
            // value throws before any record is read.
            var ignoreFaceContrast = Config.Get("RALRAVIA.sync.snap.face.iorecord.contrast.ignore");
            if (string.IsNullOrEmpty(ignoreFaceContrast))
            {
                condition.IgnoreFaceContrast = -1;
            }
            else
            {
                condition.IgnoreFaceContrast = int.Parse(ignoreFaceContrast);
            }

            List<ResultData> snapList = cardService.GetVIORecordList(condition).List;
            foreach (ResultData item in snapList)
            {
                var model = (VIORecordModel) item;
                if (Status == CommunicatorStatus.Stop) break;

                try
                {
                    string entrancePersonType = "1";
                    GuestInfoModel guestInfo = null;

                    var userInfo = userService.GetUser(model.UserNo);
                    if (userInfo == null)
                    {
                        try
                        {
                            var guestResult = guestService.GetGuestInfo(long.Parse(model.UserNo));
                            if (guestResult.Data2 != null)
                            {
                                guestInfo = guestResult.Data2 as GuestInfoModel;
                                // A guest's EntrancePersonType is used even when it is empty;
                                // GetUploadSnapNote then falls back to the visitor note with
                                // eventCode 5.
                                entrancePersonType = guestInfo.EntrancePersonType;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Warn(string.Format("上传人脸抓拍记录[{0}]：获取访客信息时出现错误：",
                                                                model.AutoID), ex);
                        }
                    }
                    else if (!string.IsNullOrEmpty(userInfo.EntrancePersonType))
                    {
                        entrancePersonType = userInfo.EntrancePersonType;
                    }

                    var data = new RalraVia.Snap.SnapAddEventData();
                    data.deviceId = model.ControllerNo;
                    data.channel = 0;
                    data.feature = "";  //特征描述.车辆的属性标签值描述
                    data.notify = false; //是否需要告警.此字段为true表示此卡口（此摄像机）要触发报警动作
                    data.personCode = model.PersonCode; //人员编码.国家二代居民身份证号，字母统一转换为大写
                    data.prepersonId = model.PersonCode;//疑似人员编码
                    data.scene = false; //场景图片是否上传.此字段为true表示此传输过程中需要上传场景图片
                    data.scenePic = "";
                    data.similarity = model.Similarity.HasValue ? model.Similarity.Value : 99;
                    data.triggerTime = model.IOTime.ToString("yyyy-MM-dd HH:mm:ss");
                    
                    // The note and eventCode are set before eventPic because the picture name
                    // includes eventCode.
                    GetUploadSnapNote(data, entrancePersonType, model.IoFlag);

                    // Associate header photo
                    data.eventPic = String.Format("snapPic_{0}_{1}_{2}", data.deviceId,
                        model.IOTime.ToString("yyyyMMddHHmmssfff"), data.eventCode);

                    var response= ralraviaService.AddEvent_Snap(data, model.CapturedImg);
                    if (response.Result == null)
                    {
                        WriteError(
                            string.Format("添加人脸抓拍事件失败.ID: {0},code:{1},message{2}",
                                          model.AutoID.ToString(),
                                          response.Error.code, response.Error.message), null);
                    }
                    else
                    {
                        cardService.UpdateSnapVIOUploadStatus(model.AutoID, 1);
                        WriteInfo("添加人脸抓拍事件成功");
                    }
                }
                catch (Exception ex)
                {
                    WriteError(string.Format("添加人脸抓拍事件失败.deviceId:{0},triggerTime:{1},prepersonId:{1}",
                        model.ControllerNo, model.IOTime.ToString("yyyy-MM-dd HH:mm:ss")), ex);
                }
            }
        }

        /// <summary>
        /// Snapshot event codes are the person type itself rather than type times 10 plus
        /// direction: "1" gives 1 and "5" gives 5. Other types are looked up in
        /// "ralravia_SnapTypeCode" by OtherItemID, and the row's name plus 进 or 出 becomes the note.
        /// An empty type or a missing row falls back to visitor with eventCode 5.
        /// </summary>
        private void GetUploadSnapNote(RalraVia.Snap.SnapAddEventData model, string personType, int ioFlag)
        {
            var sysService = ObjectFactory.GetService<SysTypeService>();

            //通过住户类型设置通知消息
            if (!string.IsNullOrEmpty(personType))
            {
                switch (personType)
                {
                    case "1": //住户
                        model.eventCode = 1;
                        model.note = ioFlag == 1 ? "住户人员进" : "住户人员出";
                        break;
                    case "5": //访客
                        model.eventCode = 5;
                        model.note = ioFlag == 1 ? "访客人员进" : "访客人员出";
                        break;
                    default:
                        SysTypeModel eventType =
                            sysService.GetSysTypeByOtherItemID("ralravia_SnapTypeCode", personType);
                        if (eventType != null)
                        {
                            // The row was found by an OtherItemID equal to personType, so the
                            // parsed eventCode equals the numeric person type; for example, "3"
                            // gives 3.
                            model.eventCode = int.Parse(eventType.OtherItemID);
                            model.note = string.Format("{0}{1}", eventType.ItemName,
                                ioFlag == 1 ? "进" : "出");
                        }
                        break;
                }
            }
            if (string.IsNullOrEmpty(model.note))
            {
                //人员类型都不符合时
                model.note = ioFlag == 1 ? "访客人员进" : "访客人员出";
                model.eventCode = 5;
            }
        }

        //获取可用的人脸识别设备列表
        private void SnapGetDeviceListProc()
        {
            // Every HeartbeatInterval, fetches the remote snapshot device list and writes it as
            // JSON to the root logger only. It sleeps before the first fetch, and nothing is
            // stored locally.
            int sleepTotal = 0;
            int interval = RalraViaConfig.HeartbeatInterval;
            var cardService = ObjectFactory.GetService<AcssCardService>();
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();

            while (Status != CommunicatorStatus.Stop)
            {
                sleepTotal = 0;
                while (Status != CommunicatorStatus.Stop && sleepTotal < interval)
                {
                    sleepTotal += 200;
                    Thread.Sleep(200);
                }

                try
                {
                    WriteInfo("正在获取人脸抓拍设备列表...");
                    var response = ralraviaService.GetDeviceList_Snap();
                    if (response.Result == null)
                    {
                        WriteError(string.Format("获取人脸抓拍设备列表失败.code:{0},message{1}", response.Error.code, response.Error.message), null);
                    }
                    else
                    {
                        WriteInfo(string.Format("获取人脸抓拍设备列表成功"));
                        Logger.GetRoot().Info(string.Format("人脸抓拍设备列表:{0}", 
                            JsonConvert.SerializeObject(response.Result)));
                    }
                }
                catch (Exception ex)
                {
                    WriteError("获取人脸抓拍设备列表失败:" + ex.Message, ex);
                }
            }
        }

        //紧急报警心跳设备线程
        private void AlarmUpdateHeartProc()
        {
            // Every HeartbeatInterval, sends alarm heartbeats for doors by MonDeviceNo whatever
            // the Sync flags are, for video controllers by MonDeviceNo when SyncFace is set, and
            // for gate controllers twice, by InMonDeviceNo and by OutMonDeviceNo, when SyncGate is
            // set. Each group has its own try, so a failure in one group does not skip the others,
            // but inside a group the first exception ends that group's pass.
            int sleepTotal = 0;
            int interval = RalraViaConfig.HeartbeatInterval;
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var doorService = ObjectFactory.GetService<DoorService>();
            var videoService = ObjectFactory.GetService<VideoCtrlService>();
            var gateService = ObjectFactory.GetService<GateControllerService>();
            while (Status != CommunicatorStatus.Stop)
            {
                try
                {
                    //门禁设备心跳
                    var doorList = doorService.GetDoorList();
                    foreach (DoorModel doorInfo in doorList)
                    {
                        if (Status == CommunicatorStatus.Stop) break;
                        var data = new RalraVia.Alarm.AlarmUpdateHeartData();
                        data.DeviceId = doorInfo.MonDeviceNo;
                        var response = ralraviaService.UpdateHeart_Alarm(data);
                        if (response.Result != "success")
                        {
                            WriteError(string.Format("紧急报警更新门点心跳失败:{0},code:{1},message:{2}", doorInfo.MonDeviceNo,
                                response.Error.code, response.Error.message), null);
                        }
                        else
                        {
                            WriteInfo(string.Format("紧急报警更新门点心跳成功:{0}", doorInfo.MonDeviceNo));
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError("紧急报警更新门点心跳时出现错误。", ex);
                }

                if (RalraViaConfig.SyncFace)
                {
                    //人脸识别设备心跳
                    try
                    {
                        var controllerList = videoService.GetVideoCtrlList();
                        foreach (VideoCtrlModel controllerInfo in controllerList)
                        {
                            if (Status == CommunicatorStatus.Stop) break;
                            var data = new RalraVia.Alarm.AlarmUpdateHeartData();
                            data.DeviceId = controllerInfo.MonDeviceNo;
                            var response = ralraviaService.UpdateHeart_Alarm(data);
                            if (response.Result != "success")
                            {
                                WriteError(string.Format("紧急报警更新人脸识别心跳失败:{0},code:{1},message:{2}",
                                    controllerInfo.MonDeviceNo,
                                    response.Error.code, response.Error.message), null);
                            }
                            else
                            {
                                WriteInfo(string.Format("紧急报警更新人脸识别心跳成功:{0}", controllerInfo.MonDeviceNo));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteError("紧急报警更新人脸识别心跳时出现错误。", ex);
                    }
                }

                if (RalraViaConfig.SyncGate)
                {
                    //通道闸设备心跳
                    try
                    {
                        var controllerList = gateService.GetControllerList();
                        foreach (GateControllerModel controllerInfo in controllerList)
                        {
                            if (Status == CommunicatorStatus.Stop) break;
                            var data = new RalraVia.Alarm.AlarmUpdateHeartData();
                            // Alarm heartbeats use the controller's stored in and out device
                            // numbers, while the entrance heartbeat builds "5_No_1" and "5_No_2"
                            // IDs for the same gates.
                            data.DeviceId = controllerInfo.InMonDeviceNo;
                            var response = ralraviaService.UpdateHeart_Alarm(data);
                            if (response.Result != "success")
                            {
                                WriteError(string.Format("紧急报警更新通道闸心跳失败:{0},code:{1},message:{2}",
                                    controllerInfo.InMonDeviceNo,
                                    response.Error.code, response.Error.message), null);
                            }
                            else
                            {
                                WriteInfo(string.Format("紧急报警更新通道闸心跳成功:{0}", controllerInfo.InMonDeviceNo));
                            }

                            // The same data object is reused, and only DeviceId changes for the
                            // exit-side heartbeat.
                            data.DeviceId = controllerInfo.OutMonDeviceNo;
                            response = ralraviaService.UpdateHeart_Alarm(data);
                            if (response.Result != "success")
                            {
                                WriteError(string.Format("紧急报警更新通道闸心跳失败:{0},code:{1},message:{2}",
                                    controllerInfo.OutMonDeviceNo,
                                    response.Error.code, response.Error.message), null);
                            }
                            else
                            {
                                WriteInfo(string.Format("紧急报警更新通道闸心跳成功:{0}", controllerInfo.OutMonDeviceNo));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteError("紧急报警更新通道闸心跳时出现错误。", ex);
                    }
                }

                sleepTotal = 0;
                while (Status != CommunicatorStatus.Stop && sleepTotal < interval)
                {
                    sleepTotal += 200;
                    Thread.Sleep(200);
                }
            }
        }
        //紧急报警添加事件线程
        private void AlarmAddEventProc()
        {
            // Each pass uploads up to 10 pending alarm records from each enabled source: access
            // records when SyncAcss is set, face records when SyncFace is set, and gate records
            // when SyncGate is set. Each source has its own try. Successful records are set to
            // upload status 1 and failed ones stay pending.
            int sleepTotal = 0;
            int interval = RalraViaConfig.UploadInterval;
            var ralraviaService = ObjectFactory.GetService<RalraViaService>();
            var cardService = ObjectFactory.GetService<AcssCardService>();
            var gateService = ObjectFactory.GetService<GateCardService>();
            while (Status != CommunicatorStatus.Stop)
            {
                if (RalraViaConfig.SyncAcss)
                {
                    try
                    {
                        var iorecordList = cardService.GetRealtimeAlarmIORecordList(10);
                        foreach (var iorecordInfo in iorecordList)
                        {
                            if (Status == CommunicatorStatus.Stop) break;
                            // AlarmAddEventData.From returns null for records it turns into no
                            // event; such records are set to status 2 with a warning, so they
                            // leave the pending set without being sent.
                            var eventData = RalraVia.Alarm.AlarmAddEventData.From(iorecordInfo);
                            if (eventData == null)
                            {
                                //当报警状态未改变时，把其状态改为无效
                                Logger.GetRoot().Warn(string.Format("当报警状态未改变时，把其状态改为无效:{0},{1},new={2},old={3}",
                                    iorecordInfo.SeqNo, iorecordInfo.MonDeviceNo,
                                    iorecordInfo.OpenMode, iorecordInfo.OldOpenMode));
                                // Status 2 sets these records apart from successful uploads, which
                                // get 1; both values take the record out of the pending query.
                                cardService.UpdateAlarmIOUploadStatus(iorecordInfo.SeqNo, 2);
                                continue;
                            }

                            var response = ralraviaService.AddEvent_Alarm(eventData);
                            if (response.Result != "success")
                            {
                                WriteError(string.Format("上传门禁出入报警事件失败:{0},code:{1},message:{2}", 
                                    iorecordInfo.MonDeviceNo,
                                    response.Error.code, response.Error.message), null);
                            }
                            else
                            {
                                cardService.UpdateAlarmIOUploadStatus(iorecordInfo.SeqNo, 1);
                                WriteInfo(string.Format("上传门禁出入报警事件成功:{0},{1}",iorecordInfo.SeqNo, iorecordInfo.MonDeviceNo));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteError("上传门禁出入报警事件时出现错误。" + ex.Message, ex);
                    }
                }

                if (RalraViaConfig.SyncFace)
                {
                    try
                    {
                        var iorecordList = cardService.GetUnuploadAlarmVIORecordList(10);
                        foreach (var iorecordInfo in iorecordList)
                        {
                            if (Status == CommunicatorStatus.Stop) break;
                            // Face alarm records are converted and sent the same way; success is
                            // recorded by AutoID through UpdateAlarmVIOUploadStatus.
                            var eventData = RalraVia.Alarm.AlarmAddEventData.From(iorecordInfo);
                            var response = ralraviaService.AddEvent_Alarm(eventData);
                            if (response.Result != "success")
                            {
                                WriteError(string.Format("上传人脸识别报警事件失败:{0},code:{1},message:{2}",
                                    iorecordInfo.ControllerNo,
                                    response.Error.code, response.Error.message), null);
                            }
                            else
                            {
                                cardService.UpdateAlarmVIOUploadStatus(iorecordInfo.AutoID, 1);
                                WriteInfo(string.Format("上传门禁出入报警事件成功:{0},{1}", iorecordInfo.AutoID, iorecordInfo.ControllerNo));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteError("上传人脸识别报警事件时出现错误。", ex);
                    }
                }

                if (RalraViaConfig.SyncGate)
                {
                    try
                    {
                        var iorecordList = gateService.GetRealtimeAlarmIORecordList(10);
                        foreach (var iorecordInfo in iorecordList)
                        {
                            if (Status == CommunicatorStatus.Stop) break;
                            var eventData = RalraVia.Alarm.AlarmAddEventData.From(iorecordInfo);
                            if (eventData == null)
                            {
                                //当报警状态未改变时，把其状态改为无效
                                Logger.GetRoot().Warn(string.Format("当报警状态未改变时，把其状态改为无效:{0},{1},new={2},old={3}",
                                    iorecordInfo.AutoID, iorecordInfo.MonDeviceNo,
                                    iorecordInfo.OpenMode, iorecordInfo.OldOpenMode));
                                // Gate records use AutoID as their key, where access records use
                                // SeqNo.
                                gateService.UpdateAlarmIOUploadStatus(iorecordInfo.AutoID, 2);
                                continue;
                            }

                            var response = ralraviaService.AddEvent_Alarm(eventData);
                            if (response.Result != "success")
                            {
                                WriteError(string.Format("上传通道出入报警事件失败:{0},code:{1},message:{2}",
                                    iorecordInfo.MonDeviceNo,
                                    response.Error.code, response.Error.message), null);
                            }
                            else
                            {
                                gateService.UpdateAlarmIOUploadStatus(iorecordInfo.AutoID, 1);
                                WriteInfo(string.Format("上传通道出入报警事件成功:{0},{1}", iorecordInfo.AutoID, iorecordInfo.MonDeviceNo));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteError("上传通道出入报警事件时出现错误。" + ex.Message, ex);
                    }
                }

                sleepTotal = 0;
                while (Status != CommunicatorStatus.Stop && sleepTotal < interval)
                {
                    sleepTotal += 200;
                    Thread.Sleep(200);
                }
            }
        }
        /// <summary>
        /// Looks up a local ID in "ralravia_CredentialType" and returns that row's OtherItemID. It
        /// returns null when no row matches or when any exception occurs.
        /// </summary>
        private string GetOtherCredentialTypeCode(string localID)
        {
            try
            {
                var sysTypeServ = ObjectFactory.GetService<SysTypeService>();
                var localItem = sysTypeServ.GetModelByID("ralravia_CredentialType", localID);
                return localItem == null ? null : localItem.OtherItemID;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup as GetOtherCredentialTypeCode, against "ralravia_CardTypeCode".
        /// </summary>
        private string GetOtherCardTypeCode(string localID)
        {
            try
            {
                var sysTypeServ = ObjectFactory.GetService<SysTypeService>();
                var localItem = sysTypeServ.GetModelByID("ralravia_CardTypeCode", localID);
                return localItem == null ? null : localItem.OtherItemID;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reduces a colour description to 蓝, 绿, 黄, 黑, 白 or 其他, testing the colours in that order,
        /// and then returns the key of the first plate-type entry whose name contains that word.
        /// For example, "黄绿" contains 绿, which is tested before 黄, so it becomes 绿. A null colour
        /// throws inside the try and returns null.
        /// </summary>
        private string GetOtherPlateTypeCode(string color)
        {
            try
            {
                if (color.Contains("蓝"))
                {
                    color = "蓝";
                }
                else if (color.Contains("绿"))
                {
                    color = "绿";
                }
                else if (color.Contains("黄"))
                {
                    color = "黄";
                }
                else if (color.Contains("黑"))
                {
                    color = "黑";
                }
                else if (color.Contains("白"))
                {
                    color = "白";
                }
                else
                {
                    color = "其他";
                }
                var sysTypeServ = ObjectFactory.GetService<SysTypeService>();
                // The entries are scanned in the order the dictionary enumerates them, and the
                // first name containing the colour word wins. If none contains it, the method
                // returns null.
                var dic = sysTypeServ.GetDictByType("ralravia_PlateTypeCode", 1);
                foreach (var item in dic)
                {
                    if (item.Value.Contains(color))
                    {
                        return item.Key;
                    }
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the key of the first "ralravia_alarm_EventCode" entry whose name contains type,
        /// or null when nothing matches or the lookup fails.
        /// </summary>
        private string GetOtherEventCodeAlarm(string type)
        {
            try
            {
                var sysTypeServ = ObjectFactory.GetService<SysTypeService>();
                var dic = sysTypeServ.GetDictByType("ralravia_alarm_EventCode", 1);
                foreach (var item in dic)
                {
                    if (item.Value.Contains(type))
                    {
                        return item.Key;
                    }
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Turns io into 进 if it contains 进 and into 出 otherwise, then returns the key of the first
        /// "ralravia_park_EventCode" entry whose name contains both the car type and that direction
        /// word.
        /// </summary>
        private string ParkingGetOtherEventCode(string cartype, string io)
        {
            try
            {
                var sysTypeServ = ObjectFactory.GetService<SysTypeService>();
                var dic = sysTypeServ.GetDictByType("ralravia_park_EventCode", 1);
                io = io.Contains("进") ? "进" : "出";
                foreach (var item in dic)
                {
                    if (item.Value.Contains(cartype) && item.Value.Contains(io))
                    {
                        return item.Key;
                    }
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the key of the first "ralravia_SnapTypeCode" entry whose name contains type, or
        /// null when nothing matches or any exception occurs.
        /// </summary>
        private string GetOtherSnapTypeCode(string type)
        {
            try
            {
                var sysTypeServ = ObjectFactory.GetService<SysTypeService>();
                var dic = sysTypeServ.GetDictByType("ralravia_SnapTypeCode", 1);
                foreach (var item in dic)
                {
                    if (item.Value.Contains(type))
                    {
                        return item.Key;
                    }
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same rule as ParkingGetOtherEventCode, applied to "ralravia_entr_EventCode" with a
        /// person type instead of a car type.
        /// </summary>
        private string GetOtherEventCodeEntrance(string personType, string io)
        {
            try
            {
                var sysTypeServ = ObjectFactory.GetService<SysTypeService>();
                var dic = sysTypeServ.GetDictByType("ralravia_entr_EventCode", 1);
                io = io.Contains("进") ? "进" : "出";
                foreach (var item in dic)
                {
                    if (item.Value.Contains(personType) && item.Value.Contains(io))
                    {
                        return item.Key;
                    }
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes to both the root logger and the on-screen LogListView under LogTypeRalravia. A
        /// null message becomes empty. An empty or whitespace message with no exception is dropped,
        /// but an exception with an empty message is still logged.
        /// </summary>
        private void WriteError(string str, Exception ex = null)
        {
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null)
            {
                return;
            }
            else if (ex == null)
            {
                Logger.GetRoot().Error(str);
                LogListView.Error(LogType.LogTypeRalravia, str);
            }
            else
            {
                Logger.GetRoot().Error(str, ex);
                LogListView.Error(LogType.LogTypeRalravia, str, ex);
            }
        }

        /// <summary>
        /// Blank or whitespace messages are dropped; all others go to both the root logger and
        /// LogListView under LogTypeRalravia.
        /// </summary>
        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
            }
            else
            {
                Logger.GetRoot().Info(str);
                LogListView.Info(LogType.LogTypeRalravia, str);
            }
        }

        /// <summary>
        /// Follows the same blank-message rule as WriteInfo and logs at warning level to both the
        /// root logger and LogListView.
        /// </summary>
        private void WriteWarning(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
            }
            else
            {
                Logger.GetRoot().Warn(str);
                LogListView.Warn(LogType.LogTypeRalravia, str);
            }
        }
    }
}
