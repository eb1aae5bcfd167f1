/*
 * Runs two polling loops that re-upload parking entry and exit records whose earlier upload
 * failed. StartProcess starts one thread for entries and one for exits, then hands on to the base
 * process. Each thread registers its name in RunningProcesses and fetches the failed records from
 * CarService. It sends each record through UploadService.UploadParkInOut, logs the outcome, then
 * waits QuarelixConfig.UploadParkInOutInterval seconds; both loops stop once Status becomes Close.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Threading;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Custom;
using tordenia.os.Custom.Quarelix;
using tordenia.os.Park.Car;
using tordenia.os.Park.Order;
using tordenia.os.Park.Status;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;

namespace tordenia.WSConsole
{
    public class ClientCommunicatorQuarelix : ClientCommunicatorDefault
    {
        public ClientCommunicatorQuarelix(string ip, int port) : base(ip, port)
        {
        }

        /// <summary>
        /// Left empty, so responses from the server trigger no action for this communicator.
        /// </summary>
        protected override void DoServerResponse(Package reqPackage, ServerResPackage resPackage)
        {

        }

        protected override void StartProcess()
        {
            // Both threads are foreground threads that run until Status becomes Close; the single
            // variable is reused only to start them.
            Thread thread = null;

            //出入场记录上传线程
            thread = new Thread(UploadParkCarIn);
            thread.Start();
            thread = new Thread(UploadParkCarOut);
            thread.Start();
            base.StartProcess();
        }

        /// <summary>
        /// 上传入场记录线程
        /// </summary>
        private void UploadParkCarIn()
        {
            // The name stays in RunningProcesses from here until the loop exits, where it is
            // removed.
            RunningProcesses.Add("UploadParkCarIn");

            // needSleep starts true so the first pass skips the wait and uploads at once; after it
            // is cleared, every later pass waits a full interval.
            bool needSleep = true;
            int uploadIntervalMillsecond = QuarelixConfig.UploadParkInOutInterval * 1000;
            int tmpSpanMillsecond = 0;
            CarService carService = ObjectFactory.GetService<CarService>();
            UploadService uploadService = ObjectFactory.GetService<UploadService>();

            while (this.Status != CommunicatorStatus.Close)
            {
                // Sleeps in 200 ms steps so a Close is noticed within about 200 ms; e.g. an
                // interval of 60 s takes 300 steps.
                while (!needSleep && this.Status != CommunicatorStatus.Close && tmpSpanMillsecond < uploadIntervalMillsecond)
                {
                    Thread.Sleep(200);
                    tmpSpanMillsecond += 200;
                }
                // Checked again after the wait so no fetch or upload begins once the communicator
                // is closing.
                if (this.Status == CommunicatorStatus.Close)
                {
                    break;
                }

                tmpSpanMillsecond = 0;
                needSleep = false;
                List<CarInDetailModel> carInList = null;
                // A failed query is logged and leaves the list null, which the check below treats
                // like an empty result, sending the loop back to waiting.
                try
                {
                    carInList = carService.GetFailedUploadCurrCarInDetails();
                }
                catch (Exception err)
                {
                    Logger.GetRoot().Error("获取停车场入场记录时出现错误。", err);
                    this.LogListView.Error(LogType.平台检查, "获取停车场入场记录时出现错误。");
                }
                if (null == carInList || carInList.Count == 0)
                {
                    continue;
                }

                foreach (CarInDetailModel model in carInList)
                {
                    Logger.GetRoot().Info(string.Format("正在上传停车场入场记录数[AutoID={0}]......", model.AutoID));
                    this.LogListView.Info(LogType.平台检查, string.Format("正在上传停车场入场记录数[AutoID={0}]......", model.AutoID));
                    ResResult res = null;
                    // Exceptions are turned into a ResResult with ErrCode 1, so one bad record is
                    // logged and the rest of the batch still uploads.
                    try
                    {
                        // The second argument is 1 here and 2 in UploadParkCarOut; it is the only
                        // difference between the two upload calls.
                        res = uploadService.UploadParkInOut(model.AutoID, 1);
                    }
                    catch (Exception err)
                    {
                        res = new ResResult(1, err.Message);
                    }
                    // Failures are only logged; this loop does not retry a record until it shows
                    // up again in a later fetch.
                    if (res.ErrCode == 0)
                    {
                        Logger.GetRoot().Info(string.Format("停车场入场记录[AutoID={0}]上传成功。", model.AutoID));
                        this.LogListView.Info(LogType.平台检查, string.Format("停车场入场记录[AutoID={0}]上传成功。", model.AutoID));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("停车场入场记录[AutoID={0}]上传失败：{1}", model.AutoID, res.ErrMsg));
                        this.LogListView.Error(LogType.平台检查, string.Format("停车场入场记录[AutoID={0}]上传失败：{1}", model.AutoID, res.ErrMsg));
                    }
                }
            }

            Logger.GetRoot().Debug("退出线程UploadParkCarIn。");
            RunningProcesses.Remove("UploadParkCarIn");
        }

        private void UploadParkCarOut()
        {
            // Same structure and timing as UploadParkCarIn, but fetches exit records and uploads
            // them with the second argument 2.
            RunningProcesses.Add("UploadParkCarOut");

            bool needSleep = true;
            int uploadIntervalMillsecond = QuarelixConfig.UploadParkInOutInterval * 1000;
            int tmpSpanMillsecond = 0;
            CarService carService = ObjectFactory.GetService<CarService>();
            UploadService uploadService = ObjectFactory.GetService<UploadService>();

            while (this.Status != CommunicatorStatus.Close)
            {
                while (!needSleep && this.Status != CommunicatorStatus.Close && tmpSpanMillsecond < uploadIntervalMillsecond)
                {
                    Thread.Sleep(200);
                    tmpSpanMillsecond += 200;
                }
                if (this.Status == CommunicatorStatus.Close)
                {
                    break;
                }

                tmpSpanMillsecond = 0;
                needSleep = false;
                List<CarOutDetailModel> carInList = null;
                try
                {
                    carInList = carService.GetFailedUploadCarOutDetails();
                }
                catch (Exception err)
                {
                    Logger.GetRoot().Error("获取停车场出场记录时出现错误。", err);
                    this.LogListView.Error(LogType.平台检查, "获取停车场出场记录时出现错误。");
                }
                if (null == carInList || carInList.Count == 0)
                {
                    continue;
                }

                foreach (CarOutDetailModel model in carInList)
                {
                    Logger.GetRoot().Info(string.Format("正在上传停车场出场记录[AutoID={0}]......", model.AutoID));
                    this.LogListView.Info(LogType.平台检查, string.Format("正在上传停车场出场记录[AutoID={0}]......", model.AutoID));
                    ResResult res = null;
                    try
                    {
                        res = uploadService.UploadParkInOut(model.AutoID, 2);
                    }
                    catch (Exception err)
                    {
                        res = new ResResult(1, err.Message);
                    }
                    if (res.ErrCode == 0)
                    {
                        Logger.GetRoot().Info(string.Format("停车场出场记录[AutoID={0}]上传成功。", model.AutoID));
                        this.LogListView.Info(LogType.平台检查, string.Format("停车场出场记录[AutoID={0}]上传成功。", model.AutoID));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("停车场出场记录[AutoID={0}]上传失败：{1}", model.AutoID, res.ErrMsg));
                        this.LogListView.Error(LogType.平台检查, string.Format("停车场出场记录[AutoID={0}]上传失败：{1}", model.AutoID, res.ErrMsg));
                    }
                }
            }

            Logger.GetRoot().Debug("退出线程UploadParkCarOut。");
            RunningProcesses.Remove("UploadParkCarOut");
        }
    }
}
