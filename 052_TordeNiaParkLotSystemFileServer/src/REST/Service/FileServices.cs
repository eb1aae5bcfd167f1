/*
 * Takes snapshots from parking cameras and stores images, turns stored file paths into web URLs,
 * and queues parking-space and group status changes. It also drives arrow guide screens, booking
 * screens and space indicator lights. GetSnap picks a camera SDK by the DeviceType setting, and
 * the SDK hands image bytes back through SaveImg, which goes through UploadImg.
 * ParkLotStatusUpdate feeds _parkLotStatusUpdateQueue and _snapQueue and holds leave events in the
 * static _delayOutList. DoWorkForDelayOut and DoWorkForUpdateSnap are meant to be called
 * repeatedly from background work to drain that shared state. IsClosed stops new status updates
 * and ends delayed-leave processing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.FileServer.REST.Interface;
using TordeNia.ParkLotSystem.FileServer.REST.Model;
using TordeNia.ParkLotSystem.FileServer.ViewModels;
using TordeNia.ParkLotSystem.Server;
using TordeNia.ParkLotSystem.Server.SDK;
using TordeNia.ParkLotSystem.Server.SDK.HX;
using TordeNia.ParkLotSystem.Server.SDK.ZhenShi;
using TordeNia.ParkLotSystem.Server.Services;
using TordeNia.ParkLotSystem.Server.Models;
using Newtonsoft.Json;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.BLL;
using System.Collections;
using TordeNia.CardSystem.Server.Packages;
using System.Threading;

namespace TordeNia.ParkLotSystem.FileServer.REST.Service
{
    public partial class FileServices : IFileServices
    {
        /// <summary>
        /// 从web.config中获取图片的根目wwwrooturl录的url路径。
        /// </summary>
        public string ImgIISPath
        {
            get
            {
                // IsNullOrWhiteSpace is the cache test, so a blank configured value is read from
                // configuration again on every call instead of being kept.
                if (string.IsNullOrWhiteSpace(_imgIISPath))
                {
                    _imgIISPath = System.Configuration.ConfigurationManager.AppSettings["ImgIISPath"].ToString();
                }
                return _imgIISPath;
            }
        }

        /// <summary>
        /// 从web.config中获取图片的根目录的路径。
        /// </summary>
        public string UploadPathGet
        {
            get
            {
                // This root is the prefix that ParkLotStatusUpdate and UpdateParkLotGroupStatus
                // replace with ImgIISPath when they build image URLs.
                if (string.IsNullOrWhiteSpace(_uploadPath))
                {
                    _uploadPath = System.Configuration.ConfigurationManager.AppSettings["UploadPath"].ToString();
                }
                return _uploadPath;
            }
        }

        /// <summary>
        /// 抓拍图片的目录。
        /// </summary>
        public string SnapImgDirc
        {
            get
            {
                if (string.IsNullOrEmpty(_snapImgDirc))
                {
                    _snapImgDirc = System.Configuration.ConfigurationManager.AppSettings["UploadImgDirc"];
                    // When UploadImgDirc is missing or empty, snapshots go to the relative
                    // directory "snap". That name passes IsRelativeSubPath in UploadImg.
                    if (string.IsNullOrEmpty(_snapImgDirc))
                    {
                        _snapImgDirc = "snap";
                    }
                }
                return _snapImgDirc;
            }
        }

        /// <summary>
        /// 加载配置和状态信息。
        /// </summary>
        public void Load()
        { 
        }

        /// <summary>
        /// 手动抓拍并上传图片到FileServer(即.net服务端)，执行步骤 - 1
        /// </summary>
        /// <param name="ParkLotNo">车位编号</param>
        /// <returns>JSON字符串</returns>
        public ResUploadImgModel GetSnap(string ParkLotNo)
        {
            Log.Info(string.Format("请求开始:{0}", ParkLotNo));
            // The response starts as a failure carrying the translated system-error text. Only a
            // branch that actually gets an image path sets ResStatus to 1, and it leaves the
            // description unchanged.
            var res = new ResUploadImgModel();
            res.ResStatus = 0;
            res.ResStatusDesc = CommonFunction.GetTranslation("系统错误");

            try
            {
                if (!string.IsNullOrWhiteSpace(ParkLotNo))
                {
                    // DeviceType selects the camera SDK. "1" has an empty branch and any other
                    // value matches nothing, so both return the initial failure response.
                    if (System.Configuration.ConfigurationManager.AppSettings["DeviceType"].ToString() == "0")//大华
                    {
                        using (DFSnap df = new DFSnap(ParkLotNo))
                        {
                            // DFSnap always sets IsFinally, at the latest when its SnapWait timer
                            // fires, so the loop waits for it and sleeps between checks.
                            for (int i = 0; i < 20; )
                            {
                                // IsFinally is polled every 50 ms. ImgPath is copied from df
                                // before the using block disposes it.
                                if (df.IsFinally)
                                {
                                    res.ResStatus = 1;
                                    res.ImgPath = df.ImgPath;
                                    break;
                                }
                                Thread.Sleep(50);
                            }
                        }
                    }
                    else if (System.Configuration.ConfigurationManager.AppSettings["DeviceType"].ToString() == "1")//华夏
                    {
                    }
                    else if (System.Configuration.ConfigurationManager.AppSettings["DeviceType"].ToString() == "2")//HX华夏115相机H.264
                    {
                        using (HxSdkHanddler hx = new HxSdkHanddler())
                        {
                            // The callback must be set before the snap. The SDK passes the image
                            // bytes to SaveImg, and the path SaveImg returns is the one ManualSnap
                            // is expected to report.
                            hx.OnSaveImgCallback = SaveImg; //图片保存回调函数
                            hx.InitSdk(false);
                            res.ImgPath = hx.ManualSnap(ParkLotNo); //执行抓拍
                            hx.CloseSdk();  //关闭操作SDK
                            // An empty or null path from ManualSnap means the capture or the save
                            // failed, so ResStatus stays 0.
                            if (!string.IsNullOrEmpty(res.ImgPath))
                            {
                                res.ResStatus = 1; //状态代码给1表示成功
                            }
                        }
                    }
                    else if (System.Configuration.ConfigurationManager.AppSettings["DeviceType"].ToString() == "3")//珍视停车场相机
                    {
                        //珍视停车场相机手动抓拍
                        ZhenShiParkingHanddler ds = ZhenShiParkingHanddler.Instance();
                        ds.OnSaveImgCallback = SaveImg; //图片保存回调函数
                        ds.InitSdk(false);
                        ds.NeedSearchOnConnectSuccess = false;   //禁用登入后自动搜索图片以节省资源
                        res.ImgPath = ds.ManualSnap(ParkLotNo); //执行抓拍
                        ds.CloseSdk();  //当软件结束时，调用SDK释放资源
                        if (!string.IsNullOrEmpty(res.ImgPath))
                        {
                            res.ResStatus = 1; //状态代码给1表示成功
                        }
                    }
                }
                else
                {
                    res.ResStatusDesc = CommonFunction.GetTranslation("车位号为空");
                }
            }
            catch (Exception er)
            {
                // Exceptions are only logged. The caller gets the initial failure response with
                // the system-error description.
                Log.Error(string.Format("手动抓拍指定车位[{0}]的图片时出现错误。", ParkLotNo), er);
            }
            Log.Info(string.Format("请求结束:{0}", JsonConvert.SerializeObject(res)));

            return res;
        }

        /// <summary>
        /// Used as the image-save callback for the camera SDKs. Bytes are stored under SnapImgDirc,
        /// and the result is the stored path, or whatever ImgPath holds when UploadImg failed,
        /// since UploadImg does not set it then.
        /// </summary>
        public string SaveImg(byte[] imgBuf)
        {
            var ret = UploadImg(imgBuf, SnapImgDirc);
            return ret.ImgPath;
        }

        /// <summary>
        /// 上传图片到FileServer(即.net服务端)，执行步骤 - 1
        /// </summary>
        /// <param name="ImgByte"> 图片流</param>
        /// <param name="SavePath">相对图片目录(如：2013/04/09)</param>
        /// <returns>JSON字符串</returns>
        public ResUploadImgModel UploadImg(byte[] ImgByte, string SavePath)
        {
            var res = new ResUploadImgModel();
            try
            {
                // A rooted or parent-escaping SavePath is rejected before any file is written. The
                // exception is caught below, so its message becomes ResStatusDesc.
                if (!IsRelativeSubPath(SavePath))
                {
                    throw new Exception(CommonFunction.GetTranslation("图片目录无效"));
                }
                // FileService.SaveImg decides the final file name and location and returns the
                // path that is reported back.
                res.ImgPath = FileService.SaveImg(ImgByte, SavePath);
                res.ResStatus = 1;
            }
            catch (Exception er)
            {
                // Failures come back as ResStatus left at its default and the exception text as
                // the description. This method does not set any other code.
                res.ResStatusDesc = er.Message;
                Log.Error(string.Format("保存图片[{0},{1}]时出现错误", ImgByte.Length, SavePath), er);
            }
            return res;
        }

        /// <summary>
        /// 判断相对图片目录是否位于图片根目录之内。
        /// </summary>
        private static bool IsRelativeSubPath(string path)
        {
            // An empty or null path counts as valid and means the image root itself.
            if (string.IsNullOrEmpty(path))
            {
                return true;
            }
            // A rooted path or any colon is refused. For example "C:x", "D:\a" and "\a" all return
            // false.
            if (System.IO.Path.IsPathRooted(path) || path.Contains(":"))
            {
                return false;
            }
            // The path is split on both separators, and a segment is refused if it contains ".."
            // and has nothing left once trailing dots and spaces are trimmed. For example
            // "2013/04/09" passes, "a/../b", "..." and ".. " fail, and "a..b" passes because
            // trimming leaves letters.
            return !path.Split('\\', '/').Any(p => p.Contains("..") && p.TrimEnd(' ', '.').Length == 0);
        }

        /// <summary>
        /// 更新车位状态（停/离车信息）
        /// </summary>
        /// <param name="entity">车位状态实体</param>
        /// <returns>服务已关闭时返回false，否则返回true。</returns>
        public bool ParkLotStatusUpdate(Entity.PLS_ParkLotStatus entity)
        {
            // After the service is closed, nothing is queued and the caller sees false. Every
            // other path returns true, including when an exception was logged.
            if (IsClosed)
            {
                return false;
            }
            try
            {
                // 人工写出场记录
                if (entity.LicensePlateNo == "HandSnap")
                {
                    //在添加设备时会调用添加图片功能，保存图片到数据库。
                    Entity.PLS_ParkLotStatus_Dev ss = new Entity.PLS_ParkLotStatus_Dev();
                    ss.DevNo = entity.ParkLotNo;
                    ss.Status = 1;
                    ss.ImgDataPath = entity.ImgDataPath;
                    _snapQueue.Enqueue(ss);
                }
                else
                {
                    // The time given to the status item is shifted by MainWindow.RelayWriteFix
                    // seconds. For example, with 5 it is five seconds after the request.
                    var now = DateTime.Now.AddSeconds(ViewModels.MainWindow.RelayWriteFix);
                    var item = new PLS_ParkLotStatusEx(entity, now);

                    if (!string.IsNullOrEmpty(item.ImgDataPath))
                    {
                        item.ImgUrl = item.ImgDataPath.Replace(UploadPathGet, ImgIISPath).Replace("\\", "/");
                    }

                    // The count is read outside the lock, so the logged queue length is only
                    // approximate.
                    Log.Debug(string.Format("车位状态进入更新队列(已有{0})：车位={1}，车牌={2}，状态={3}。",
                        _parkLotStatusUpdateQueue.Count, item.ParkLotNo, item.LicensePlateNo, item.Status));
                    // The queue is locked because other threads use it concurrently.
                    lock (_parkLotStatusUpdateQueue)
                    {
                        _parkLotStatusUpdateQueue.Enqueue(item);
                    }

                    try
                    {
                        // Removing first means any new event for a space cancels a pending delayed
                        // leave for it. It also means Add below never meets an existing key, so a
                        // repeated leave simply replaces the earlier one.
                        lock (_delayOutList)
                        {
                            _delayOutList.Remove(entity.ParkLotNo);

                            // Only status 0 is held back for delayed writing. Other statuses only
                            // clear a pending leave.
                            if (entity.Status == 0)
                            {
                                _delayOutList.Add(entity.ParkLotNo, item);
                            }
                        }
                    }
                    catch (Exception er)
                    {
                        Log.Error("出场业务处理出错:", er);
                    }
                }

            }
            catch (Exception er)
            {
                Log.Error("更新车位状态时出错:", er);
            }
            return true;

        }

        public bool UpdateParkLotGroupStatus(Entity.PLS_ParkLotGroupStatus entity)
        {
            try
            {
                // Same path-to-URL mapping as for single spaces. An empty ImgDataPath leaves
                // ImgUrl untouched.
                if (!string.IsNullOrEmpty(entity.ImgDataPath))
                {
                    entity.ImgUrl = entity.ImgDataPath.Replace(UploadPathGet, ImgIISPath).Replace("\\", "/");
                }

                // This enqueue is not wrapped in a lock, unlike the single-space queue above.
                _parkLotGroupStatusUpdateQueue.Enqueue(entity);
            }
            catch (Exception er)
            {
                Log.Error("更新车位分组状态时出现错误：", er);
            }
            // Returns true whether or not the enqueue threw.
            return true;
        }
        /// <summary>
        /// 发送更新车位引导屏（ArrowLed LedSerial）信息
        /// </summary>
        /// <param name="arrowAspect">箭头方向控制 0 向左箭头 1 向左上箭头 2 向上箭头 3 向右上箭头 4 向右箭头 </param>
        ///5 向右下箭头 6 向下箭头 7 向左下箭头，255 无箭头</param>
        /// <param name="ledname">引导屏名称</param>
        /// <param name="ledno">引导屏编号</param>
        /// <param name="arrowToLeft">箭头距离左侧位置</param>
        /// <param name="leftShow">箭头左侧信息</param>
        /// <param name="rightShow">箭头右侧信息</param>
        /// <returns></returns>
        public ResBaseModel UpdateLed(int arrowAspect, String ledname, String ledno, int arrowToLeft, String leftShow, String rightShow)
        {
            Log.Info(string.Format("请求开始:箭头方向控制：{0},引导屏名称:{1}，引导屏编号:{2},箭头距离左侧位置:{3},箭头左侧信息:{4},箭头右侧信息:{5}", arrowAspect, ledname, ledno, arrowToLeft, leftShow, rightShow));

            var res = new ResBaseModel();
            res.ResStatus = 0;
            try
            {
                //数据有效性检查
                if (string.IsNullOrEmpty(ledno) && string.IsNullOrEmpty(ledname))
                {
                    throw new Exception(CommonFunction.GetTranslation("显示屏名称和编号必须输入其中一个"));
                }

                // Valid directions are 0 to 7 plus 255 for no arrow. For example, 8 and -1 are
                // rejected and 255 is accepted.
                if (arrowAspect < 0 || (arrowAspect > 7 && arrowAspect != 255))
                {
                    throw new Exception(CommonFunction.GetTranslation("箭头方向控制参数无效"));
                }

                if (string.IsNullOrEmpty(leftShow))
                {
                    throw new Exception(CommonFunction.GetTranslation("箭头左侧信息为空"));
                }

                if (string.IsNullOrEmpty(rightShow))
                {
                    throw new Exception(CommonFunction.GetTranslation("箭头右侧信息为空"));
                }

                // The screen must already exist in the database, matched by number or name. Its
                // ConnectDevType and NodeNo are needed below to reach the controller.
                var ledInfo = BLL.PLS_LedInfo.Instance().GetModel(ledno, ledname);
                if (ledInfo != null)
                {
                    // The database row is updated before anything is sent. If the send then fails,
                    // the stored values already hold the new text and arrow.
                    var result = BLL.PLS_LedInfo.Instance().UpdateByLedNoOrLedName(arrowAspect, arrowToLeft, leftShow, rightShow, ledname, ledno);
                    if (!result)
                    {
                        throw new Exception(CommonFunction.GetTranslation("更新数据库出错"));
                    }
                }
                else
                {
                    throw new Exception(CommonFunction.GetTranslation("该LED不存在"));
                }

                var arrowLed = new ComArrowLed();
                arrowLed.LedName = ledname;
                arrowLed.LedNo = ledno;
                arrowLed.ArrowDirection = arrowAspect;
                arrowLed.ArrowToLeft = arrowToLeft;
                arrowLed.LeftShow = leftShow;
                arrowLed.RightShow = rightShow;
                arrowLed.ConnectDevType = ledInfo.ConnectDevType;
                arrowLed.ControllerNo = ledInfo.NodeNo;
                // Success is judged only by DownLoadFlag after SetDisplay. A false flag is turned
                // into a "send failed" error message.
                arrowLed.SetDisplay(true, null);
                if (arrowLed.DownLoadFlag)
                {
                    res.ResStatus = 1;
                }
                else
                {
                    throw new Exception(CommonFunction.GetTranslation("下发失败"));
                }
            }
            catch (Exception er)
            {
                Log.Error("发送led信息到车位引导系统出现的错误：", er);
                res.ResStatusDesc = er.Message;
            }

            return res;
        }
        #region 停车场箭头屏控制

        /// <summary>
        /// 系统所有车位引导屏。
        /// </summary>
        public static IList<LedBase> LedList
        {
            get
            {
                // The list is rebuilt whenever it is null or empty. If CreateLeds yields nothing,
                // every access tries again.
                if (_ledList == null || _ledList.Count < 1)
                {
                    _ledList = CreateLeds().ToList();
                }
                return _ledList;
            }
        }

        /// <summary>
        /// 系统所有箭头车位引导屏。
        /// </summary>
        public static IEnumerable<ArrowLed> ArrowLedList
        {
            get
            {
                if (_arrowLedList == null)
                {
                    var ledList = LedList;
                    if (ledList != null && ledList.Count > 0)
                    {
                        // OfType is a lazy view over the list instance captured here, filtered on
                        // each enumeration.
                        _arrowLedList = ledList.OfType<ArrowLed>();
                    }
                    // If LedList was empty on first access, an empty array is cached and kept, and
                    // later arrow screens are not picked up through this property.
                    if (_arrowLedList == null)
                    {
                        _arrowLedList = new ArrowLed[0];
                    }
                }
                return _arrowLedList;
            }
        }

        /// <summary>
        /// 在车位引导屏上显示剩余车位数。
        /// </summary>
        public ResBaseModel SetLedRemain(Entity.PLS_LedInfo ledInfo)
        {
            // Validation failures return status 0 straight away with a translated message, and
            // nothing is logged or sent.
            if (ledInfo == null)
            {
                return new ResBaseModel(0, CommonFunction.GetTranslation("参数为空"));
            }

            if (string.IsNullOrEmpty(ledInfo.LedNo) && string.IsNullOrEmpty(ledInfo.LedName))
            {
                return new ResBaseModel(0, CommonFunction.GetTranslation("车位引导屏名称和编号必须输入其中一个"));
            }

            if (ledInfo.ArrowAspect < 0
                || (ledInfo.ArrowAspect > 7
                    && ledInfo.ArrowAspect != 255))
            {
                return new ResBaseModel(0, CommonFunction.GetTranslation("箭头方向无效"));
            }

            // Color must be 0 to 3 and action 0 or 1. For example, color 4 or action 2 is
            // rejected.
            if (ledInfo.ArrowColor < 0 || 3 < ledInfo.ArrowColor)
            {
                return new ResBaseModel(0, CommonFunction.GetTranslation("字体颜色无效"));
            }

            if (ledInfo.ArrowAction < 0 || 1 < ledInfo.ArrowAction)
            {
                return new ResBaseModel(0, CommonFunction.GetTranslation("箭头行为无效"));
            }

            Log.Info(string.Format("在车位引导屏上显示剩余车位数:引导屏编号：{0},引导屏名称:{1}，箭头方向控制:{2},字体颜色:{3},箭头行为:{4},剩余车位数:{5}",
                ledInfo.LedNo, ledInfo.LedName, ledInfo.ArrowAspect, ledInfo.ArrowColor, ledInfo.ArrowAction, ledInfo.RemainCarNum));

            var res = new ResBaseModel();
            res.ResStatus = 0;

            try
            {
                // A screen is matched by number. The name is used only when the request has no
                // number, so a request with both uses the number alone.
                var arrowLed = ArrowLedList.FirstOrDefault(led => ledInfo.LedNo == led.No || (string.IsNullOrEmpty(ledInfo.LedNo) && ledInfo.LedName == led.Name));
                if (arrowLed == null)
                {
                    throw new Exception(CommonFunction.GetTranslation("车位引导屏不存在"));
                }

                // The values are written into the shared ArrowLed object held in LedList, so the
                // screen keeps them for later displays.
                arrowLed.ArrowDirection = ledInfo.ArrowAspect;
                arrowLed.ArrowColor = ledInfo.ArrowColor;
                arrowLed.ArrowAction = ledInfo.ArrowAction;
                arrowLed.Remain = ledInfo.RemainCarNum;

                // The display runs on a background thread. Its errors are only logged, and the
                // caller never learns whether the screen updated.
                var thStartLedShow = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        arrowLed.SetDisplay(true);
                    }
                    catch (Exception ex)
                    {
                        Log.Error("在车位引导屏上显示剩余车位数时出现错误：", ex);
                    }
                }));
                thStartLedShow.IsBackground = true;
                thStartLedShow.Start();

                // Status 1 here means the data passed validation and the screen was found, not
                // that the display succeeded.
                res.ResStatus = 1;
                res.ResStatusDesc = "数据检查通过";
            }
            catch (Exception er)
            {
                Log.Error("在车位引导屏上显示剩余车位数时出现错误：", er);
                res.ResStatusDesc = er.Message;
            }

            return res;
        }

        #endregion

        #region 停车场车位指示灯控制

        /// <summary>
        /// 设置车位指示灯状态。
        /// </summary>
        public ResBaseModel SetParkingLightStatus(Entity.PLS_ParkingLightInfo entity)
        {
            if (entity == null)
            {
                // Only 0 and 1 are accepted for LightStatus. The status values tested inside the
                // worker are cast from EnumLightStatus.
                return new ResBaseModel(0, "参数为空");
            }

            if (string.IsNullOrEmpty(entity.ParkingLightNo))
            {
                return new ResBaseModel(0, "车位指示灯编号为空");
            }

            if (entity.LightStatus != 0 && entity.LightStatus != 1)
            {
                return new ResBaseModel(0, "车位指示灯状态无效");
            }

            var res = new ResBaseModel();
            // Success is returned as soon as the worker thread starts. Lookup and device errors
            // inside it are only logged.
            res.ResStatus = 1;

            try
            {
                //通过线程，避免停车场反应慢而导致相机抓拍出问题（抓拍地址还未找到）。
                ThreadStart th = new ThreadStart(() =>
                {
                    try
                    {
                    //获取PLS_ParkingLightInfo实体
                    var parkingLightModel = new PLS_ParkingLightController().GetModel(entity.ParkingLightNo);
                    if (parkingLightModel == null)
                    {
                        Log.Error(string.Format("控制器中不存在编号为[{0}]的车位指示灯！", entity.ParkingLightNo));
                        return;
                    }

                    //获取PLS_ParkLotLedLightInfo实体
                    var parkingLightModelFix = DataLibrary.GetModelIfAlarm(parkingLightModel);
                    if (parkingLightModelFix == null)
                    {
                        Log.Error(string.Format("控制器中指示[{0}-{1}]灯已经有车占用！", parkingLightModel.ControllerNo, parkingLightModel.AddressNo));
                        return;
                    }

                    String nodeNo = parkingLightModelFix.ControllerNo;
                    String ledAddress = parkingLightModelFix.AddressNo;
                    if (!string.IsNullOrEmpty(ledAddress))
                    {
                        //如果关闭，则发指令，如果开启，则开启
                        if (entity.LightStatus == (int)EnumLightStatus.Off)
                        {
                            // ControllerNo and AddressNo are strings converted to numbers here. A
                            // non-numeric value throws and is caught by the worker's handler.
                            if (SetParkingLightColor(Convert.ToUInt16(parkingLightModelFix.ControllerNo), Convert.ToInt32(parkingLightModelFix.AddressNo), (int)EnumParkingLightColor.Off))
                            {
                                Log.Debug(string.Format("{0}, {1}, {2}// [服务器设置]停车场关闭车位指示灯{0} （车位：{1}）", DateTime.Now.ToString(), parkingLightModelFix.AddressNo, parkingLightModelFix.ControllerNo));
                            }
                        }
                        else
                        {
                            if (entity.LightStatus == (int)EnumLightStatus.Red)
                            {
                                // When Settings.HasALl is set, a command is also sent to the
                                // Settings.SetAl address on the same controller before the light's
                                // own address.
                                if (Settings.HasALl)
                                {
                                    if (SetParkingLightColor(Convert.ToUInt16(parkingLightModelFix.ControllerNo), Convert.ToInt32(Settings.SetAl), (int)EnumParkingLightColor.Red))
                                    {
                                        Log.Debug(string.Format("{0}, {1}, {2}// [服务器设置]停车场打开车位指示灯{0} （车位：{1}）", DateTime.Now.ToString(), parkingLightModelFix.AddressNo, parkingLightModelFix.ControllerNo));
                                    }
                                }
                                if (SetParkingLightColor(Convert.ToUInt16(nodeNo), Convert.ToInt32(ledAddress), (int)EnumParkingLightColor.Red))
                                {
                                    Log.Debug(string.Format("{0}, {1}, {2}// [服务器设置]停车场打开车位指示灯{0} （车位：{1}）", DateTime.Now.ToString(), parkingLightModelFix.AddressNo, parkingLightModelFix.ControllerNo));
                                }
                                else
                                {
                                    Log.Debug(string.Format("{0}, {1}, {2}//[服务器设置]停车场打开车位指示灯{0} （车位：{1}/设备连接失败）", parkingLightModelFix.ControllerNo, parkingLightModelFix.AddressNo, DateTime.Now.ToString()));
                                }
                            }
                            else if (entity.LightStatus == (int)EnumLightStatus.Green)
                            {
                                if (Settings.HasALl)
                                {
                                    //发停车场灯到all;
                                    if (SetParkingLightColor(Convert.ToUInt16(parkingLightModelFix.ControllerNo), Convert.ToInt32(Settings.SetAl), (int)EnumParkingLightColor.Red))
                                    {
                                        Log.Debug(string.Format("{0}, {1}, {2}// [服务器设置]停车场打开车位指示灯{0} （车位：{1}）", DateTime.Now.ToString(), parkingLightModelFix.AddressNo, parkingLightModelFix.ControllerNo));
                                    }
                                }

                                if (SetParkingLightColor(Convert.ToUInt16(nodeNo), Convert.ToInt32(ledAddress), (int)EnumParkingLightColor.Green))
                                {
                                    Log.Debug(string.Format("{0}, {1}, {2}//[服务器设置]停车场打开车位指示灯{0} （车位：{1}）", DateTime.Now.ToString(), parkingLightModelFix.AddressNo, parkingLightModelFix.ControllerNo));
                                }
                                else
                                {
                                    Log.Debug(string.Format("{0}, {1}, {2}//[服务器设置]停车场打开车位指示灯{0} （车位：{1}/设备连接失败）", parkingLightModelFix.ControllerNo, parkingLightModelFix.AddressNo, DateTime.Now.ToString()));
                                }
                            }
                        }
                    }
                    else
                    {
                        Log.Error(string.Format("控制器中的车位指示灯编号为空！"));
                    }
                    }
                    catch (Exception ex)
                    {
                        Log.Error("设置车位指示灯状态时出现错误：", ex);
                    }

                });
                Thread thStartLedShow = new Thread(th);
                thStartLedShow.IsBackground = true;
                thStartLedShow.Start();
            }
            catch (Exception er)
            {
                Log.Error("设置车位指示灯状态时出现错误：", er);
                res.ResStatus = 0;
                res.ResStatusDesc = er.Message;
            }

            return res;
        }

        /// <summary>
        /// 设置车位灯状态
        /// </summary>
        /// <param name="controllerAddress">控制器地址</param>
        /// <param name="lightAddress">指示灯物理地址</param>
        /// <param name="lightColor">灯状态(0:关灯，1:红灯，2:绿灯)</param>
        private bool SetParkingLightColor(ushort controllerAddress, int lightAddress, int lightColor)
        {
            // The controller address becomes the packet destination. Light address and color are
            // cast to byte, so only the low 8 bits are sent, for example 300 becomes 44.
            var req = new X500DReqPackage();
            req.DestAddr = controllerAddress;
            req.LightAddress = (byte)lightAddress;
            req.LightColor = (byte)lightColor;
            // SyncSend waits for the reply. A missing reply or a non-zero Status both count as
            // failure.
            X500DResPackage res = req.SyncSend<X500DResPackage>();
            return res != null && res.Status == 0;
        }

        #endregion

        #region 预约信息屏设置

        /// <summary>
        /// 设置预约信息屏的第一行和第二行信息，并刷新屏幕。
        /// </summary>
        /// <param name="ledNo">预约信息屏编号。</param>
        /// <param name="firstRowText">第一行文本。</param>
        /// <param name="secondRowText">第二行文本。</param>
        /// <returns></returns>
        public ResBaseModel SetBookingLed(string ledNo, string firstRowText, string secondRowText)
        {
            if (string.IsNullOrEmpty(ledNo))
            {
                return new ResBaseModel(0, "屏编号为空");
            }

            // Only BookingLed entries in LedList are searched, matched by exact number. The row
            // texts are not checked, so null or empty text is passed on.
            var ledInfo = LedList.OfType<BookingLed>().FirstOrDefault(p => p.No == ledNo);
            if (ledInfo == null)
            {
                return new ResBaseModel(0, "预约信息屏不存在");
            }

            var res = new ResBaseModel();
            res.ResStatus = 1;
            try
            {
                // The texts are stored on the shared screen object before the display attempt, so
                // they stay even when SyncDisplay fails.
                ledInfo.FirstRowText = firstRowText;
                ledInfo.SecondRowText = secondRowText;
                // Unlike the arrow screens, this display is synchronous, so the result reflects
                // whether the screen was refreshed.
                bool isOk = ledInfo.SyncDisplay();
                if (isOk)
                {
                    res.ResStatus = 1;
                    res.ResStatusDesc = "已刷新预约信息屏";
                }
                else
                {
                    res.ResStatus = 0;
                    res.ResStatusDesc = "无法刷新预约信息屏";
                }
            }
            catch (Exception er)
            {
                Log.Error("设置预约信息屏时出现错误：", er);
                res.ResStatus = 0;
                res.ResStatusDesc = er.Message;
            }

            return res;
        }

        #endregion

        /// <summary>
        /// 用于后台线程永久地进行延迟出的检查。
        /// </summary>
        public static void DoWorkForDelayOut()
        {
            if (IsClosed)
            {
                return;
            }

            try
            {
                // The whole pass holds the _delayOutList lock, so ParkLotStatusUpdate waits on it
                // and cannot add or cancel entries while leaves are written.
                lock (_delayOutList)
                {
                    // IsFinishedDelayOut is false while a pass runs and set back to true when it
                    // ends, including after an exception.
                    IsFinishedDelayOut = false;
                    var now = DateTime.Now;
                    Log.Info("待延迟出场数量," + _delayOutList.Count);

                    // Entries are copied to an array first because DoWorkForDelayOut(item) removes
                    // them from _delayOutList during the loop. Enumerating the collection itself
                    // while removing would fail.
                    PLS_ParkLotStatusEx[] items = new PLS_ParkLotStatusEx[_delayOutList.Count];
                    _delayOutList.Values.CopyTo(items, 0);
                    foreach (var item in items)
                    {
                        if (IsClosed)
                        {
                            Log.Info("关闭服务就不再更新延迟出记录。");
                            break;
                        }
                        else
                        {
                            // Entries not yet due are left for a later pass. For example, ExecDate
                            // 10:00:05 with now 10:00:03 is skipped and kept.
                            if (item.ExecDate > now)
                            {
                                continue;
                            }
                            DoWorkForDelayOut(item);
                        }
                    }
                    IsFinishedDelayOut = true;
                }
            }
            catch (Exception er)
            {
                IsFinishedDelayOut = true;
                Log.Error("更新延迟出记录时出现错误：", er);
            }
        }

        private static void DoWorkForDelayOut(PLS_ParkLotStatusEx item)
        {
            // With update type 0 the leave is written straight to the database, with no cache
            // check.
            if (Settings.ParkLotStatusUpdateType == 0)
            {
                BLL.PLS_ParkLotStatus.Instance().UpdateFixOut(item);
                Log.Info("延迟出场," + JsonConvert.SerializeObject(item));
            }
            else
            {
                // The per-space cache decides whether this leave is still current. When the lookup
                // gives no cache entry, the leave is written and a new cache is created.
                var cache = _parkLotStatusList[item.ParkLotNo] as PLS_ParkLotStatusCache;
                if (cache == null)
                {
                    BLL.PLS_ParkLotStatus.Instance().UpdateFixOut(item);
                    Log.Info("延迟出场," + JsonConvert.SerializeObject(item));

                    // An item with no InDate seeds the cache with the current time. The new cache
                    // starts as an empty space with status 0 and no plate.
                    cache = new PLS_ParkLotStatusCache(item.ParkLotNo, item.InDate ?? DateTime.Now);
                    cache.ParkLotStatusFix = new Entity.PLS_ParkLotStatus();
                    cache.ParkLotStatusFix.Status = 0;
                    cache.ParkLotStatusFix.LicensePlateNo = "";
                    _parkLotStatusList.Add(item.ParkLotNo, cache);
                }
                else
                {
                    lock (cache)
                    {
                        // The leave is written only if no later in/out time is cached. For
                        // example, cache 10:05 with InDate 10:00 is skipped. A null InDate
                        // compares as false, so InDate.Value below is only read when it has a
                        // value.
                        if (cache.LastInOutTime <= item.InDate)
                        {
                            BLL.PLS_ParkLotStatus.Instance().UpdateFixOut(item);
                            Log.Info("延迟出场," + JsonConvert.SerializeObject(item));

                            if (cache.ParkLotStatusFix == null)
                            {
                                cache.ParkLotStatusFix = new Entity.PLS_ParkLotStatus();
                            }
                            // The cache takes the leave's time and an empty state, so an older
                            // delayed leave for this space is refused afterwards.
                            cache.LastInOutTime = item.InDate.Value;
                            cache.ParkLotStatusFix.Status = 0;
                            cache.ParkLotStatusFix.LicensePlateNo = "";
                        }
                    }
                }
            }

            // The entry is removed whether or not the leave was written, so a skipped stale leave
            // is dropped rather than retried.
            _delayOutList.Remove(item.ParkLotNo);
        }

        /// <summary>
        /// 更新手动抓拍的图片。
        /// </summary>
        public static void DoWorkForUpdateSnap()
        {
            // Each call takes at most one queued snapshot record. Records pile up unless the
            // method is called repeatedly.
            lock (_lockForSnap)
            {
                IsFinishedUpdateSnap = false;

                if (_snapQueue.Count > 0)
                {
                    Entity.PLS_ParkLotStatus_Dev parkLotDev = _snapQueue.Dequeue();
                    try
                    {
                        // Records with no device number are dequeued and dropped without a
                        // database write.
                        if (parkLotDev != null && !string.IsNullOrWhiteSpace(parkLotDev.DevNo))
                        {
                            // The result flag is only logged, and a failed update is not put back
                            // on the queue.
                            bool updateFlag = BLL.PLS_ParkLotStatus_Dev.Instance().Update(parkLotDev);
                            Log.Info(updateFlag + ",手动更新数据:{0}" + JsonConvert.SerializeObject(parkLotDev));
                        }
                    }
                    catch (Exception er)
                    {
                        Log.Error("手动更新数据时出现错误", er);
                    }
                }

                // The flag returns to true even when the update threw, because the exception is
                // caught inside the lock.
                IsFinishedUpdateSnap = true;
            }
        }
    }
}
