/*
 * Extends the default communicator so it uploads alarm records (command 0xF10001), handles their
 * acknowledgements (0xF10002) and uses PackageParserRenmera. StartProcess starts a thread that
 * refreshes monitored device info about every ten seconds. It then resets records left in Sending
 * back to Unsend and starts a loop that fetches unsent alarm packages, marks them Sending and
 * sends them. Server replies and send failures move those same records to Sended or Unsend through
 * StatusService, so each record cycles Unsend, Sending, then Sended or back to Unsend. Both
 * threads stop only by polling Status.
 */
using tordenia.os.Common;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Park.BerthStatus;
using tordenia.os.Park.DeviceStatus;
using tordenia.os.Park.Status;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Threading;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 通讯器
    /// </summary>
    public class ClientCommunicatorRenmera : ClientCommunicatorDefault
    {
        #region 构造方法

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="ip">主机IP地址</param>
        /// <param name="port">端口</param>
        public ClientCommunicatorRenmera(string ip, int port)
            : base(ip, port)
        {
        }

        #endregion

        #region 重载方法

        /// <summary>
        /// 当向服务器发送数据时处理发送失败的情况。
        /// </summary>
        /// <param name="packages">数据包列表</param>
        protected override void DoSendFailure(List<Package> packages)
        {
            // Only the first package's CommandID decides the handling, so a batch is treated as a
            // single kind; an empty list makes packages[0] throw ArgumentOutOfRangeException.
            base.DoSendFailure(packages);
            // 不同业务数据专门处理
            var pkg = packages[0];
            // 告警数据上传请求
            if (pkg.CommandID == 0xF10001)
            {
                // A failed reset is only logged, so those records stay Sending and are not picked
                // up again until InitData runs at the next start.
                try
                {
                    // 更新车辆告警记录传送状态
                    StatusService statusService = ObjectFactory.GetService<StatusService>();
                    Logger.GetRoot().Info(string.Format("正在更新告警记录传送状态[未上传]......[{0}]", packages.Count));
                    statusService.UpdateSendStatus(packages, DataSendStatus.Unsend);
                    Logger.GetRoot().Info(string.Format("更新告警记录传送状态[未上传]完成。[{0}]", packages.Count));
                }
                catch (Exception error)
                {
                    Logger.GetRoot().Error(string.Format("更新告警记录传送状态[未上传]时发生错误。[{0}]", packages.Count), error);
                }
            }
        }

        /// <summary>
        /// 当收到服务器端应答包时进行的处理
        /// </summary>
        /// <param name="reqPackage">向服务器发送的上行数据包</param>
        /// <param name="resPackage">由服务器发送至客户端的应答包</param>
        protected override void DoServerResponse(Package reqPackage, ServerResPackage resPackage)
        {
            // 根据命令类型进行处理
            int commandID = resPackage.CommandID;
            // Responses with any other command ID are ignored here.
            if (commandID == 0xF10002)
            {
                DoServerResponseAlarmDataUpload(reqPackage, resPackage); // 告警数据上传应答
                return;
            }
        }

        /// <summary>
        /// 告警记录应答数据。
        /// </summary>
        /// <param name="request">上传数据记录。</param>
        /// <param name="response">应答数据。</param>
        private void DoServerResponseAlarmDataUpload(Package request, ServerResPackage response)
        {
            try
            {
                StatusService statusService = ObjectFactory.GetService<StatusService>();
                Logger.GetRoot().Info(string.Format("正在更新告警记录传送状态[{0}]......[{1}]", response.Status == ServerConfig.PackageConfig.SuccessFlag ? "已上传" : "未上传", request.Version));
                // The request must be an AlarmUploadReqPackage; any status other than SuccessFlag
                // counts as Unsend, so that record is offered again on a later upload pass.
                AlarmUploadReqPackage req = (AlarmUploadReqPackage)request;
                DataSendStatus sds = response.Status == ServerConfig.PackageConfig.SuccessFlag ? DataSendStatus.Sended : DataSendStatus.Unsend;
                statusService.UpdateSendStatus(req, sds);
                Logger.GetRoot().Info(string.Format("更新告警记录传送状态[{0}]完成。[{1}]", response.Status == ServerConfig.PackageConfig.SuccessFlag ? "已上传" : "未上传", request.Version));
            }
            catch (Exception error)
            {
                Logger.GetRoot().Error(string.Format("更新告警记录传送状态[{0}]时发生错误。", response.Status == ServerConfig.PackageConfig.SuccessFlag ? "已上传" : "未上传"), error);

            }
        }


        /// <summary>
        /// 启动处理。
        /// </summary>
        protected override void StartProcess()
        {
            // One variable serves both threads; no reference is kept, and each thread ends only by
            // watching Status.
            Thread mthread = null;

            // 启动更新监视设备信息的线程
            Logger.GetRoot().Info("启动了更新监控设备信息的线程。");
            mthread = new Thread(UpdateMonDeviceInfos);
            mthread.Start();

            // 初始化数据。
            InitData();

            // 启动上传实时数据的线程
            Logger.GetRoot().Info("启动了上传实时存在的记录的线程。");
            // InitData runs before the upload thread starts, so records stuck in Sending from an
            // earlier run are back in Unsend before the first fetch.
            mthread = new Thread(Upload);
            mthread.Start();

            // 基类方法
            base.StartProcess();
        }

        /// <summary>
        /// 初始化数据，把传送状态为[上传中]的改为[未上传]。
        /// </summary>
        private void InitData()
        {
            // 设备状态记录
            try
            {
                Logger.GetRoot().Debug("正在把设备状态记录中传送状态为[上传中]的改为[未上传]......");
                DeviceStatusService deviceStatusService = ObjectFactory.GetService<DeviceStatusService>();
                // ResetSendStatus returns the number of records changed, which is only logged.
                int result = deviceStatusService.ResetSendStatus();
                Logger.GetRoot().Debug(string.Format("把设备状态记录中传送状态为[上传中]的改为[未上传]。[{0}]", result));
            }
            catch (Exception error)
            {
                Logger.GetRoot().Error("把设备状态记录中传送状态为[上传中]的改为[未上传]时发生错误。", error);
            }
            // 车位状态记录
            try
            {
                Logger.GetRoot().Debug("正在把车位状态记录中传送状态为[上传中]的改为[未上传]......");
                ParkLotStatusService parkLotStatusService = ObjectFactory.GetService<ParkLotStatusService>();
                int result = parkLotStatusService.ResetSendStatus();
                Logger.GetRoot().Debug(string.Format("把车位状态记录中传送状态为[上传中]的改为[未上传]。[{0}]", result));
            }
            catch (Exception error)
            {
                Logger.GetRoot().Error("把车位状态记录中传送状态为[上传中]的改为[未上传]时发生错误。", error);
            }
        }

        /// <summary>
        /// 上传数据到服务器。
        /// </summary>
        private void Upload()
        {
            // The loop runs only while Status is Running and polls every 100 ms; any other status
            // ends it, whereas the device thread keeps going until Stopped.
            while (this.Status == CommunicatorStatus.Running)
            {
                UploadAlarmData();
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// 上传告警记录数据到服务器。
        /// </summary>
        private void UploadAlarmData()
        {
            // Fetch, mark and send each have their own try block; a failure in fetch or mark
            // returns early, so no package is sent unless it was first marked Sending.
            List<Package> packages = null;
            StatusService statusService = null;
            try
            {
                statusService = ObjectFactory.GetService<StatusService>();
                Logger.GetRoot().Debug("正在获取未上传的告警记录......");
                packages = statusService.GetUploadAlarmData();
                Logger.GetRoot().Debug(string.Format("获取未上传的告警记录[{0}]。", packages == null ? 0 : packages.Count));
            }
            catch (Exception error)
            {
                Logger.GetRoot().Error("获取未上传的告警记录时发生错误。", error);
                return;
            }
            // 更新传送状态为[上传中]
            try
            {
                if (packages != null && packages.Count > 0)
                {
                    Logger.GetRoot().Info("正在更新告警记录传送状态[上传中]......");
                    statusService.UpdateSendStatus(packages, DataSendStatus.Sending);
                    Logger.GetRoot().Info("更新告警记录传送状态[上传中]完成。");
                }
            }
            catch (Exception error)
            {
                Logger.GetRoot().Error("更新告警记录传送状态[上传中]时发生错误。", error);
                return;
            }
            // 上传数据到服务器
            try
            {
                if (packages != null && packages.Count > 0)
                {
                    Logger.GetRoot().Info("正在上传告警记录......");
                    // If Send throws, the error is only logged and the records stay marked Sending
                    // in this method.
                    this.Send(packages, ServerConfig.MaxUpload);
                    Logger.GetRoot().Info("上传告警记录完成。");
                }
            }
            catch (Exception error)
            {
                Logger.GetRoot().Error("上传告警记录时发生错误。", error);
            }
        }

        /// <summary>
        /// 线程方法，更新监控设备的信息。
        /// </summary>
        private void UpdateMonDeviceInfos()
        {
            // isFirst skips the wait on the first pass, so device info updates at once. Later
            // passes wait centry ms in 100 ms steps: counter goes 0, 100 … 10000 over 100 sleeps,
            // so a stop request is noticed within about 100 ms.
            bool isFirst = true;
            int centry = 10000;
            int counter = 0;
            DeviceStatusService deviceStatusService = ObjectFactory.GetService<DeviceStatusService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!isFirst && this.Status != CommunicatorStatus.Stopped && counter < centry)
                {
                    Thread.Sleep(100);
                    counter += 100;
                }
                // 线程被停止了。
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    return;
                }
                // The counter and flag are reset only after the stop check, so every later pass
                // waits the full ten seconds before updating.
                counter = 0;
                isFirst = false;
                // 执行设备状态更新
                try
                {
                    // An exception here is logged and the loop keeps running, so one failed update
                    // does not end the thread.
                    int result = deviceStatusService.UpdateMonDeviceInfos();
                    Logger.GetRoot().Info(string.Format("更新监控设备信息完成[{0}]。", result));
                }
                catch (Exception error)
                {
                    Logger.GetRoot().Error("更新监控设备信息时出现错误。", error);
                }
            }
        }

        /// <summary>
        /// 获取包解析器
        /// </summary>
        /// <returns>包解析器</returns>
        public override PackageParser GetPackageParser()
        {
            // A new parser is returned on every call.
            return new PackageParserRenmera();
        }

        #endregion
    }
}
