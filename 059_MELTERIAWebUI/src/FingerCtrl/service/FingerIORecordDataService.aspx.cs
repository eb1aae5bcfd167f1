/*
 * Service page that dispatches by the "method" request value, through reflection, to operations
 * run against a set of finger controllers. Each operation validates and collects the target
 * controllers, asks PrepareStartTask to start a named task, then hands RunTask a per-controller
 * callback that talks to the device through FingerHandler. A validation or start failure ends the
 * request with the message encoded as JSON. Uploading reads a controller's records, stores them in
 * one batch and only then clears them on the device, while clearing alone skips the read.
 */
using System;

using System.Collections.Generic;



using TordeNia.CardSystem.Function;


using MELTERIA.Entity;
using TordeNia.CardSystem.Function.Utils;
using MELTERIA.BLL;
using MELTERIA.WebUI.FingerCtrl.Core;
using MELTERIA.WebUI.FingerCtrl.service.dto;
using System.Web.UI;
using System.Reflection;


namespace MELTERIA.WebUI.FingerCtrl.service
{
    public partial class FingerIORecordDataService : DataServicePage
    {
        MELTERIA.BLL.Pub_FingerEnroll fingerEnrollBLL = new MELTERIA.BLL.Pub_FingerEnroll();
        MELTERIA.BLL.Pub_FingerCtrl fingerCtrlBLL = new MELTERIA.BLL.Pub_FingerCtrl();
        MELTERIA.BLL.Pub_FIORecord fIORecordBLL = new MELTERIA.BLL.Pub_FIORecord();
        protected void Page_Load(object sender, EventArgs e)
        {
            String method = Request["method"];
            Type t = this.GetType();
            // No catch surrounds Invoke here, so an exception from the called method propagates
            // out of the page.
            System.Reflection.MethodInfo m = t.GetMethod(method);
            if (m == null)
                throw new Exception("method is null");
            m.Invoke(this, null);
        }


        /// <summary>
        /// 上传通行记录
        /// </summary>
        public void UploadIORecords()
        {
            string moduleType = UBB.SafeCode(Request["moduleType"]);
            MessageData message = new MessageData();
            // Problems come back through message.isError rather than as an exception, so the flag
            // is checked before any device is touched.
            List<MELTERIA.Entity.Pub_FingerCtrl> ctrlList = ValidAndGetCtrlList(message);
            if (message.isError)
            {
                Response.Write(Utils.JSON.Encode(message));
                return;
            }

            string taskName = "上传通行记录";
            // On false the reason is already in message, which is returned as is.
            bool startRet = PrepareStartTask(ctrlList, taskName, message);
            if (startRet == false)
            {
                Response.Write(Utils.JSON.Encode(message));
                return;
            }

            RunTask(ctrlList, taskName,
                (ctrl) =>
                {
                    IORecordRespDto retResp = new IORecordRespDto();
                    var handler = new FingerHandler(ctrl.MachineSN);
                    // Only the exact type string "I代" uses the plain handler calls; every other
                    // value goes through the GY variants that take the controller entity.
                    if (ctrl.FingerCtrlType == "I代")
                    {
                        retResp = handler.GetIORecords();
                    }
                    else
                    {
                        retResp = handler.GYGetIORecordsProc(ctrl);
                    }

                    List<MELTERIA.Entity.Pub_FIORecord> fIORecordList = new List<MELTERIA.Entity.Pub_FIORecord>();
                    if (retResp.record != null)
                    {
                        foreach (var item in retResp.record)
                        {
                            // Each record is stamped with the time it is built as its collection
                            // time, and DoorNo is always 1.
                            DateTime currTime = DateTime.Now;
                            // EnrollNo is left-padded to eight digits, e.g. enroll id 123 becomes
                            // "00000123".
                            fIORecordList.Add(new MELTERIA.Entity.Pub_FIORecord()
                            {
                                CollectDateTime = currTime,
                                ControllerNo = ctrl.ControllerNo,
                                DoorNo = 1,
                                EnrollNo = item.enrollid.ToString().PadLeft(8, '0'),
                                IODateTime = item.time,
                                Mode = item.mode,
                                ModuleType = moduleType
                            });
                        }
                    }
                    // The device log is cleared only after a non-empty batch was inserted with a
                    // positive result, so records that were not stored stay on the device for the
                    // next upload.
                    if (fIORecordList.Count > 0)
                    {
                        int insertRes = fIORecordBLL.FastBatchAdd(fIORecordList);
                        if (insertRes > 0)
                        {
                            if (ctrl.FingerCtrlType == "I代")
                            {
                                handler.CleanLog();
                            }
                            else
                            {
                                handler.GYCleanLogProc(ctrl);
                            }
                        }
                    }
                    return retResp;
                }
                );

            // Success is reported once RunTask returns; per-controller results go back to RunTask
            // through the callback, not into this message.
            message.isError = false;
            Response.Write(Utils.JSON.Encode(message));
        }

        /// <summary>
        /// 清空通行记录
        /// </summary>
        public void ClearIORecords()
        {
            MessageData message = new MessageData();
            List<MELTERIA.Entity.Pub_FingerCtrl> ctrlList = ValidAndGetCtrlList(message);
            if (message.isError)
            {
                Response.Write(Utils.JSON.Encode(message));
                return;
            }
            string taskName = "清空通行记录";
            bool startRet = PrepareStartTask(ctrlList, taskName, message);
            if (startRet == false)
            {
                Response.Write(Utils.JSON.Encode(message));
                return;
            }
            RunTask(ctrlList, taskName,
                (ctrl) =>
                {
                    // Clearing needs no read first; the handler's result is returned to RunTask
                    // directly.
                    FingerHandler handler = new FingerHandler(ctrl.MachineSN);
                    return
                        ctrl.FingerCtrlType == "I代"
                        ? handler.CleanLog()
                        : handler.GYCleanLogProc(ctrl);
                }
            );

            message.isError = false;
            Response.Write(Utils.JSON.Encode(message));
        }
    }
}
