/*
 * Runs two background upload loops on top of ClientCommunicatorWebSocket that push parking maps to
 * a remote ParkService. StartProcess starts them only when the cat.enable setting is on. One loop
 * handles berth maps and the other navigation maps. Each runs once at start and then about every
 * five minutes until the communicator's Status becomes Stopped: it reads pending UploadModel rows
 * from the main database, loads each map, sends it with UpdateBerthMap under the area id from
 * cat.areaID, and marks the row uploaded only when the call returns ErrCode 0. Failures at any
 * step are logged to both Logger and LogListView and never end the loop.
 */
namespace tordenia.WSConsole
{
    using System;
    using System.Threading;
    using log4net;
    using tordenia.os.Util;
    using tordenia.os.Communicator.Communicate;
    using tordenia.os.Pub.Upload;

    /// <summary>
    /// WebSocket客户端通讯器
    /// </summary>
    public class ClientCommunicatorWebSocketDefault : ClientCommunicatorWebSocket
    {
        /// <summary>
        /// 初始化WebSocket延迟执行通讯器。
        /// </summary>
        /// <param name="serverUri">服务器Uri</param>
        public ClientCommunicatorWebSocketDefault(string serverUri)
            : base(serverUri)
        {
        }

        /// <summary>
        /// Starts no thread unless cat.enable is set; in both cases the method returns right away
        /// and leaves the loops to run by themselves.
        /// </summary>
        protected override void StartProcess()
        {
            Thread thread = null;

            //车安通3D地图上传线程启动
            string isCatEnable = Config.Get("cat.enable");
            // Only the exact strings "true" or "1" turn the threads on; the comparison is
            // case-sensitive, so a value such as "True" starts nothing.
            if ("true".Equals(isCatEnable) || "1".Equals(isCatEnable))
            {
                // The thread variable is reused for the second loop and neither Thread is stored,
                // so the loops can be stopped only through Status.
                thread = new Thread(UpdatePlsMapToCat);
                // Background threads do not keep the process alive at exit; an orderly stop comes
                // from the Stopped checks inside each loop.
                thread.IsBackground = true;
                thread.Start();

                //车安通导航3D地图上传线程启动
                thread = new Thread(UpdatePlsNavMapToCat);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// 定时更新车位地图到车安通。
        /// </summary>
        private void UpdatePlsMapToCat()
        {
            bool firstTime = true;
            // 300 * 1000 = 300000 ms, which is five minutes, waited in 200 ms steps (1500 sleeps),
            // so a stop is noticed within about 200 ms instead of after the full wait.
            int sleepTime = 300 * 1000;
            int totalTime = 0;

            while (Status != CommunicatorStatus.Stopped)
            {
                // firstTime skips the wait on the first pass, so the first upload runs as soon as
                // the thread starts; totalTime is reset to 0 after each wait.
                while (!firstTime && Status != CommunicatorStatus.Stopped && totalTime < sleepTime)
                {
                    Thread.Sleep(200);
                    totalTime += 200;
                }
                // Checked again because the wait loop above also ends when Status becomes Stopped.
                if(Status == CommunicatorStatus.Stopped)
                {
                    break;
                }

                totalTime = 0;
                firstTime = false;

                //读取所有未上传的车位地图
                System.Collections.Generic.List<UploadModel> uploadModelList = null;
                var uploadService = ObjectFactory.GetService<UploadService>();
                uploadService.DBType = DBType.Main;//必须获取主库的数据
                try
                {
                    uploadModelList = uploadService.GetUnuploadPlsMapList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取所有未上传的车位地图列表时出现错误。", ex);
                    LogListView.Error(LogType.数据同步模块, "获取所有未上传的车位地图列表时出现错误：" + ex.Message);
                }

                // A failed fetch leaves the list null and is handled like an empty list: the loop
                // goes back to waiting, and since firstTime is already false, the next attempt
                // comes five minutes later.
                if (uploadModelList == null || uploadModelList.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在更新车位地图到车安通[{0}]......", uploadModelList.Count));
                LogListView.Info(LogType.数据同步模块, string.Format("正在更新车位地图到车安通[{0}]......", uploadModelList.Count));
                // result lives outside the item loop and is replaced after each call; the catch
                // below sets its ErrCode to 1, so a call that threw is never marked as uploaded.
                ResResult result = new ResResult();
                // uploadCache is rebuilt on every pass. If two rows share a PKV, for example two
                // rows for map 7, only the first is sent and marked, and the second is skipped and
                // left unmarked in this pass.
                System.Collections.Generic.HashSet<string> uploadCache = new System.Collections.Generic.HashSet<string>();
                os.Park.Berth.BerthService berthService = ObjectFactory.GetService<os.Park.Berth.BerthService>();
                foreach (var item in uploadModelList)
                {
                    // Stopping in the middle of the list ends the pass with the remaining rows
                    // unmarked; the completion message is still logged, and then the outer loop
                    // exits.
                    if (Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    if (uploadCache.Contains(item.PKV))
                    {
                        Logger.GetRoot().Debug("已上传的地图：" + item.PKV);
                        continue;
                    }
                    uploadCache.Add(item.PKV);

                    //读取（车位地图）地图信息
                    os.Park.Berth.BerthMapInfo berthMapInfo = null;
                    try
                    {
                        // PKV must parse as an int. A non-numeric value throws, is logged by the
                        // catch, and the row is skipped the same way as a missing map.
                        berthMapInfo = berthService.GetBerthMapInfo(int.Parse(item.PKV));
                        if (berthMapInfo == null)
                        {
                            Logger.GetRoot().Error(string.Format("车位地图【{0}】不存在", item.PKV));
                            LogListView.Error(LogType.数据同步模块, string.Format("车位地图【{0}】不存在", item.PKV));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("获取车位地图【{0}】时出现错误: {1}", item.PKV, ex.Message));
                        LogListView.Error(LogType.数据同步模块, string.Format("获取车位地图【{0}】时出现错误: {1}", item.PKV, ex.Message));
                    }
                    if (berthMapInfo == null)
                    {
                        continue;
                    }

                    //车位地图上传到车安通
                    try
                    {
                        var service = ObjectFactory.GetCatWebService<os.CATone.ParkService>("BasicHttpBinding_CAToneParkService");
                        // cat.areaID is parsed inside the try, so an unusable value makes every
                        // item fail as an upload error, and no row is marked.
                        result = service.UpdateBerthMap(int.Parse(Config.Get("cat.areaID")), berthMapInfo.MapNo, berthMapInfo.MapName, berthMapInfo.ImgData);
                        if (result.ErrCode != 0)
                        {
                            Logger.GetRoot().Error(string.Format("更新车位地图【{0}】到车安通失败: {1}", berthMapInfo.MapNo, result.ErrMsg));
                            LogListView.Error(LogType.数据同步模块, string.Format("更新车位地图【{0}】到车安通失败: {1}", berthMapInfo.MapNo, result.ErrMsg));
                        }
                    }
                    catch (Exception ex)
                    {
                        result.ErrCode = 1;
                        Logger.GetRoot().Error(string.Format("更新车位地图【{0}】到车安通失败: {1}", berthMapInfo.MapNo, ex.Message));
                        LogListView.Error(LogType.数据同步模块, string.Format("更新车位地图【{0}】到车安通失败: {1}", berthMapInfo.MapNo, ex.Message));
                    }

                    //更新上传状态
                    if (result.ErrCode == 0)
                    {
                        try
                        {
                            // Reached only after ErrCode 0. A return value of 0 from
                            // UpdateUploadSuccess is only logged as a warning, and the loop moves
                            // on to the next row.
                            int retval = uploadService.UpdateUploadSuccess(item);
                            if (retval == 0)
                            {
                                Logger.GetRoot().Warn(string.Format("更新上传记录【{0}】状态失败。", item.AutoId));
                                LogListView.Warn(LogType.数据同步模块, string.Format("更新上传记录【{0}】状态失败。", item.AutoId));
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Error(string.Format("更新上传记录【{0}】状态失败：{1}", item.AutoId, ex.Message));
                            LogListView.Error(LogType.数据同步模块, string.Format("更新上传记录【{0}】状态失败：{1}", item.AutoId, ex.Message));
                        }
                    }
                }
                Logger.GetRoot().Info(string.Format("更新车位地图到车安通完成。"));
                LogListView.Info(LogType.数据同步模块, string.Format("更新车位地图到车安通完成。"));
            }

            // Reached only once Status is Stopped, through the outer condition or one of the
            // breaks.
            Logger.GetRoot().Debug("退出线程UpdatePlsMapToCat。");
        }

        /// <summary>
        /// 定时更新导航地图到车安通。
        /// </summary>
        private void UpdatePlsNavMapToCat()
        {
            // Uses the same timing, duplicate and marking rules as UpdatePlsMapToCat. The
            // differences are that rows come from GetUnuploadPlsNavMapList, PKV is passed as a
            // string without parsing, and maps are loaded through NetMapObjectService.
            bool firstTime = true;
            int sleepTime = 300 * 1000;
            int totalTime = 0;

            while (Status != CommunicatorStatus.Stopped)
            {
                while (!firstTime && Status != CommunicatorStatus.Stopped && totalTime < sleepTime)
                {
                    Thread.Sleep(200);
                    totalTime += 200;
                }
                if (Status == CommunicatorStatus.Stopped)
                {
                    break;
                }

                totalTime = 0;
                firstTime = false;

                //读取所有未上传的导航地图
                System.Collections.Generic.List<UploadModel> uploadModelList = null;
                var uploadService = ObjectFactory.GetService<UploadService>();
                uploadService.DBType = DBType.Main;//必须获取主库的数据
                try
                {
                    uploadModelList = uploadService.GetUnuploadPlsNavMapList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取所有未上传的导航地图列表时出现错误。", ex);
                    LogListView.Error(LogType.数据同步模块, "获取所有未上传的导航地图列表时出现错误：" + ex.Message);
                }

                if (uploadModelList == null || uploadModelList.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在更新导航地图到车安通[{0}]......", uploadModelList.Count));
                LogListView.Info(LogType.数据同步模块, string.Format("正在更新导航地图到车安通[{0}]......", uploadModelList.Count));
                ResResult result = new ResResult();
                System.Collections.Generic.HashSet<string> uploadCache = new System.Collections.Generic.HashSet<string>();
                os.Park.NetMapObject.NetMapObjectService netMapObjectService = ObjectFactory.GetService<os.Park.NetMapObject.NetMapObjectService>();
                foreach (var item in uploadModelList)
                {
                    if (Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    if (uploadCache.Contains(item.PKV))
                    {
                        Logger.GetRoot().Debug("已上传的地图：" + item.PKV);
                        continue;
                    }
                    uploadCache.Add(item.PKV);

                    //读取导航地图信息
                    os.Park.NetMapObject.NetMapObjectModel netMapInfo = null;
                    try
                    {
                        var res = netMapObjectService.GetNetMapObject(item.PKV);
                        // A null res or Data2 is logged as not found. The cast that follows then
                        // either throws into the catch (null res) or leaves netMapInfo null, and
                        // in both cases the row is skipped.
                        if (res == null || res.Data2 == null)
                        {
                            Logger.GetRoot().Error(string.Format("导航地图【{0}】不存在", item.PKV));
                            LogListView.Error(LogType.数据同步模块, string.Format("导航地图【{0}】不存在", item.PKV));
                        }
                        netMapInfo = res.Data2 as os.Park.NetMapObject.NetMapObjectModel;
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("获取导航地图【{0}】时出现错误: {1}", item.PKV, ex.Message));
                        LogListView.Error(LogType.数据同步模块, string.Format("获取导航地图【{0}】时出现错误: {1}", item.PKV, ex.Message));
                    }
                    if (netMapInfo == null)
                    {
                        continue;
                    }

                    //导航地图上传到车安通
                    try
                    {
                        var service = ObjectFactory.GetCatWebService<os.CATone.ParkService>("BasicHttpBinding_CAToneParkService");
                        // Sent through the same UpdateBerthMap call as berth maps, with
                        // netMapInfo.No as the map number and the same cat.areaID.
                        result = service.UpdateBerthMap(int.Parse(Config.Get("cat.areaID")), netMapInfo.No, netMapInfo.MapName, netMapInfo.ImgData);
                        if (result.ErrCode != 0)
                        {
                            Logger.GetRoot().Error(string.Format("更新导航地图【{0}】到车安通失败: {1}", netMapInfo.MapNo, result.ErrMsg));
                            LogListView.Error(LogType.数据同步模块, string.Format("更新导航地图【{0}】到车安通失败: {1}", netMapInfo.MapNo, result.ErrMsg));
                        }
                    }
                    catch (Exception ex)
                    {
                        result.ErrCode = 1;
                        Logger.GetRoot().Error(string.Format("更新导航地图【{0}】到车安通失败: {1}", netMapInfo.MapNo, ex.Message));
                        LogListView.Error(LogType.数据同步模块, string.Format("更新导航地图【{0}】到车安通失败: {1}", netMapInfo.MapNo, ex.Message));
                    }

                    //更新上传状态
                    if (result.ErrCode == 0)
                    {
                        try
                        {
                            int retval = uploadService.UpdateUploadSuccess(item);
                            if (retval == 0)
                            {
                                Logger.GetRoot().Warn(string.Format("更新上传记录【{0}】状态失败。", item.AutoId));
                                LogListView.Warn(LogType.数据同步模块, string.Format("更新上传记录【{0}】状态失败。", item.AutoId));
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Error(string.Format("更新上传记录【{0}】状态失败：{1}", item.AutoId, ex.Message));
                            LogListView.Error(LogType.数据同步模块, string.Format("更新上传记录【{0}】状态失败：{1}", item.AutoId, ex.Message));
                        }
                    }
                }
                Logger.GetRoot().Info(string.Format("更新导航地图到车安通完成。"));
                LogListView.Info(LogType.数据同步模块, string.Format("更新导航地图到车安通完成。"));
            }

            Logger.GetRoot().Debug("退出线程UpdatePlsNavMapToCat。");
        }
    }
}
