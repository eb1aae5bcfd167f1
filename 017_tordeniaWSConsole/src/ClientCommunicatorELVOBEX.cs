/*
 * Uploads vehicle entry records, exit records and the latest ledger records to the ELVOBEX
 * service. InitHandler sets the base class's upload intervals from ELVOBEXConfig and attaches
 * three handlers to its upload events; each handler casts e.Request to its own record type and
 * leaves the outcome in e.Response. The entry and exit handlers follow the same chain: check the
 * controller number and image file, resolve the controller and then its workstation, load the
 * ledger by BizSn, look up whether the gate was opened by hand, then build an ELVOBEXParkInOut and
 * upload it. Any failed step sets code 300 when the record is skipped, or 500 with a logged
 * exception when a lookup throws, and returns at once. Close stops the access-token manager before
 * closing the base.
 */
using System;
using tordenia.os.Util;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Park.WorkStation;
using tordenia.os.Park.Controller;
using tordenia.os.Park.AbnormalData;
using tordenia.os.Park.Ledger;
using tordenia.os.Custom.ELVOBEX;
using System.Timers;
using System.IO;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Sends entry, exit and ledger records to the ELVOBEX platform through the base class's
    /// upload timers and handlers.
    /// </summary>
    public class ClientCommunicatorELVOBEX : ClientSyncCommunicator
    {
        private static string _ipAddress = HttpHelper.GetLocalHostAddress();

        public ClientCommunicatorELVOBEX(string ip, int port)
            : base(ip, port)
        {
        }
        /// <summary>
        /// Entry and exit uploads share the park in/out interval, while ledger uploads run on the
        /// car-info interval. The CheckHZuIdOnUploadParkingLeave setting is cleared before the
        /// handlers are attached. Handlers are added with +=, so each call to this method
        /// subscribes them once more.
        /// </summary>
        protected override void InitHandler()
        {
            CheckHZuIdOnUploadParkingLeave = false;

            UploadLedgerLasterInterval = ELVOBEXConfig.UploadCarInfoInterval;
            UploadParkingEnterInterval = ELVOBEXConfig.UploadParkInOutInterval;
            UploadParkingLeaveInterval = ELVOBEXConfig.UploadParkInOutInterval;

            UploadLedgerLasterHandler += UploadLedgerLaster;
            UploadCarInDataHandler += UploadParkIn;
            UploadCarOutDataHandler += UploadParkingLeave;
        }
        /// <summary>
        /// The request is cast directly, so a request that is not an HstParkEnterModel throws
        /// InvalidCastException. Cheap field checks run first, and the service lookups follow in a
        /// fixed order, because each later step needs the result of the one before it.
        /// </summary>
        protected void UploadParkIn(object sender, ClientSyncCommunicatorEventArgs e)
        {
            HstParkEnterModel parkEnter = (HstParkEnterModel)e.Request;

            // This service is resolved up front but is only used in the manual-open check near the
            // end.
            AbnormalDataService abnormalDataService = ObjectFactory.GetService<AbnormalDataService>();

            WorkStationModel workStation = null;
            LedgerModel ledgerModel = null;
            bool manualOpen = false;

            if (string.IsNullOrEmpty(parkEnter.ControllerNo))
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("入场记录{0}的控制机编号为空不上传", parkEnter.BizSn));
                return;
            }
            if (string.IsNullOrEmpty(parkEnter.HZfile))
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("入场记录[{0}]的入场图片为空不上传", parkEnter.BizSn));
                return;
            }
            // The image path must exist on this machine's file system when the upload runs. A
            // moved or deleted image makes the record be skipped with code 300 rather than
            // failing.
            if (!File.Exists(parkEnter.HZfile))
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("入场记录{0}的入场图片不存在，不需要上传: {1}", parkEnter.BizSn, parkEnter.HZfile));
                return;
            }

            // The record only carries a controller number. The workstation used for the upload is
            // reached through that controller's WorkStationNo, so a missing controller, an empty
            // number or an unknown workstation each skip the record.
            try
            {
                ControllerService controllerService = ObjectFactory.GetService<ControllerService>();
                ControllerModel controller = controllerService.GetControllerByNo(parkEnter.ControllerNo);
                if (controller == null)
                {
                    e.Response = new ClientSyncCommunicatorResponse(300, string.Format("入场记录{0}的控制机{1}不存在不上传", parkEnter.BizSn, parkEnter.ControllerNo));
                    return;
                }

                if (string.IsNullOrEmpty(controller.WorkStationNo))
                {
                    e.Response = new ClientSyncCommunicatorResponse(300, string.Format("入场记录{0}的控制机{1}的工作站编号为空不上传", parkEnter.BizSn, parkEnter.ControllerNo));
                    return;
                }

                WorkStationService workstationService = ObjectFactory.GetService<WorkStationService>();
                workStation = workstationService.GetWorkStation(controller.WorkStationNo);
                if (workStation == null)
                {
                    e.Response = new ClientSyncCommunicatorResponse(300, string.Format("入场记录{0}的工作站{1}为空不上传", parkEnter.BizSn, controller.WorkStationNo));
                    return;
                }
            }
            catch (Exception ex)
            {
                e.Response = new ClientSyncCommunicatorResponse(500, string.Format("获取入场记录{0}的工作站信息时出现错误，请联系管理员。", parkEnter.BizSn));
                Logger.GetRoot().Error(e.Response.Msg, ex);
                return;
            }

            try
            {
                LedgerService ledgerService = ObjectFactory.GetService<LedgerService>();
                // The ledger is fetched with the same BizSn as the entry record, so the two must
                // share a serial number.
                ledgerModel = ledgerService.GetLedger(parkEnter.BizSn);
                if (ledgerModel == null)
                {
                    e.Response = new ClientSyncCommunicatorResponse(300, string.Format("入场记录{0}的车辆进出台账信息不存在不上传", parkEnter.BizSn));
                    return;
                }
            }
            catch (Exception ex)
            {
                e.Response = new ClientSyncCommunicatorResponse(500, string.Format("获取入场记录{0}的车辆进出台账信息时出现错误，请联系管理员。", parkEnter.BizSn));
                Logger.GetRoot().Error(e.Response.Msg, ex);
                return;
            }

            try
            {
                // manualOpen starts as false, but an exception here does not fall back to that
                // default. It aborts the upload with code 500.
                manualOpen = abnormalDataService.ExistManualOpen(parkEnter.BizSn);
            }
            catch (Exception ex)
            {
                e.Response = new ClientSyncCommunicatorResponse(500, string.Format("获取入场记录{0}是否手动开闸时出现错误，请联系管理员。", parkEnter.BizSn));
                Logger.GetRoot().Error(e.Response.Msg, ex);
                return;
            }

            // This line is reached only when every lookup succeeded, so workStation and
            // ledgerModel are both non-null.
            var parkModel = ELVOBEXParkInOut.From(workStation, parkEnter, ledgerModel, manualOpen);
            var service = ObjectFactory.GetService<ELVOBEXService>();
            var result = service.UploadParkInOut(parkModel);
            e.Response = ClientSyncCommunicatorResponse.From(result);
        }
        /// <summary>
        /// Mirrors UploadParkIn step for step for HstParkLeaveModel, down to the same codes and
        /// order. A change to one chain usually needs the same change in the other.
        /// </summary>
        protected void UploadParkingLeave(object sender, ClientSyncCommunicatorEventArgs e)
        {
            HstParkLeaveModel parkLeave = (HstParkLeaveModel)e.Request;

            AbnormalDataService abnormalDataService = ObjectFactory.GetService<AbnormalDataService>();

            WorkStationModel workStation = null;
            LedgerModel ledgerModel = null;
            bool manualOpen = false;

            if (string.IsNullOrEmpty(parkLeave.ControllerNo))
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("出场记录{0}的控制机编号为空不上传", parkLeave.BizSn));
                return;
            }
            if (string.IsNullOrEmpty(parkLeave.HZfile))
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("出场记录{0}的出场图片为空不上传", parkLeave.BizSn));
                return;
            }
            if (!File.Exists(parkLeave.HZfile))
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("出场记录{0}的出场图片不存在，不需要上传: {1}", parkLeave.BizSn, parkLeave.HZfile));
                return;
            }

            try
            {
                ControllerService controllerService = ObjectFactory.GetService<ControllerService>();
                ControllerModel controller = controllerService.GetControllerByNo(parkLeave.ControllerNo);
                if (controller == null)
                {
                    e.Response = new ClientSyncCommunicatorResponse(300, string.Format("出场记录{0}的控制机{1}不存在不上传", parkLeave.BizSn, parkLeave.ControllerNo));
                    return;
                }

                if (string.IsNullOrEmpty(controller.WorkStationNo))
                {
                    e.Response = new ClientSyncCommunicatorResponse(300, string.Format("出场记录{0}的控制机{1}的工作站编号为空不上传", parkLeave.BizSn, parkLeave.ControllerNo));
                    return;
                }

                WorkStationService workstationService = ObjectFactory.GetService<WorkStationService>();
                workStation = workstationService.GetWorkStation(controller.WorkStationNo);
                if (workStation == null)
                {
                    e.Response = new ClientSyncCommunicatorResponse(300, string.Format("出场记录{0}的工作站{1}为空不上传", parkLeave.BizSn, controller.WorkStationNo));
                    return;
                }
            }
            catch (Exception ex)
            {
                e.Response = new ClientSyncCommunicatorResponse(500, string.Format("获取出场记录{0}的工作站信息时出现错误，请联系管理员。", parkLeave.BizSn));
                Logger.GetRoot().Error(e.Response.Msg, ex);
                return;
            }

            try
            {
                LedgerService ledgerService = ObjectFactory.GetService<LedgerService>();
                ledgerModel = ledgerService.GetLedger(parkLeave.BizSn);
                if (ledgerModel == null)
                {
                    e.Response = new ClientSyncCommunicatorResponse(300, string.Format("出场记录{0}的车辆进出台账信息不存在不上传", parkLeave.BizSn));
                    return;
                }
            }
            catch (Exception ex)
            {
                e.Response = new ClientSyncCommunicatorResponse(500, string.Format("获取出场记录{0}的车辆进出台账信息时出现错误，请联系管理员。", parkLeave.BizSn));
                Logger.GetRoot().Error(e.Response.Msg, ex);
                return;
            }

            try
            {
                manualOpen = abnormalDataService.ExistManualOpen(parkLeave.BizSn);
            }
            catch (Exception ex)
            {
                e.Response = new ClientSyncCommunicatorResponse(500, string.Format("获取出场记录{0}是否手动开闸时出现错误，请联系管理员。", parkLeave.BizSn));
                Logger.GetRoot().Error(e.Response.Msg, ex);
                return;
            }

            // Same factory and upload call as the entry path. The leave model selects the exit
            // variant of ELVOBEXParkInOut.From.
            var parkModel = ELVOBEXParkInOut.From(workStation, parkLeave, ledgerModel, manualOpen);
            var service = ObjectFactory.GetService<ELVOBEXService>();
            var result = service.UploadParkInOut(parkModel);
            e.Response = ClientSyncCommunicatorResponse.From(result);
        }
        /// <summary>
        /// Nothing is validated and nothing is caught here. Exceptions from the conversion or from
        /// UploadCarInfo propagate to whatever raised the event.
        /// </summary>
        protected void UploadLedgerLaster(object sender, ClientSyncCommunicatorEventArgs e)
        {
            var ledgerLaster = (LedgerLasterModel)e.Request;
            var carInInfo = ELVOBEXLedgerLasterInfo.From(ledgerLaster);
            var service = ObjectFactory.GetService<ELVOBEXService>();
            var result = service.UploadCarInfo(carInInfo);
            // Error code 40004 is rewritten as code 0 with the original message kept. The response
            // built below therefore carries code 0 for that case instead of 40004.
            if (result.ErrCode == 40004)
            {
                result = new ResResult(0, result.ErrMsg);
            }
            e.Response = ClientSyncCommunicatorResponse.From(result);
        }
        public override void Close()
        {
            // The token manager is stopped before the base communicator shuts down.
            ELVOBEXAccessTokenManager.Stop();
            base.Close();
        }
    }
}
