/*
 * Serves the controller setup screen: it returns a controller for editing, saves edited
 * controllers, supplies lookup lists for the form's drop-downs, and sends commands to a physical
 * controller. Save binds the posted JSON into a ControllerDevice, copies it over the stored record
 * through Assign, turns an uploaded picture file into Base64, and resets DownloadStatus to 0.
 * DownloadParams later pushes settings to the device and sets DownloadStatus back to 1 only when
 * every step succeeds. Each device action first loads the controller by id through DeviceBase.Get.
 * The read-back path uses ParseArea and Combine to merge the device's replies into one JSON
 * object.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using PELVOTO.DeviceDeploy.Configuration;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.Entity;
using TordeNia.Web.Services;
using System.Net;
using System.Net.Sockets;
using PELVOTO.BLL;
using System.Drawing;
using System.IO;
using PELVOTO.Common;
using TordeNia.Web.Providers;
using TordeNia.Common.Extensions;
using System.Dynamic;
using Newtonsoft.Json;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.Common.Ajax;
using TordeNia.Web.Handlers;
using Result = TordeNia.Web.Result;

/*
  控制机  
 */
namespace PELVOTO.WebUI.Deploy.Forms
{
    /// <summary>
    /// Each public method returns a Result.ActionResult whose JSON body the form reads. The list
    /// methods return Key/Value pairs whose labels are translated through T.T.
    /// </summary>
    public class ControllerService :DefaultHandler
    {
        /// <summary>
        /// For an id above zero, loads the stored controller. For zero or a negative id, builds an
        /// unsaved one with the next default controller number and fixed default direction and lane
        /// type values, so the form opens with those preselected.
        /// </summary>
        public virtual Result.ActionResult Get(int id)
        {
            ControllerDevice device = null;
            if (id > 0)
            {
                device = DeviceBase.Get<ControllerDevice>(id);
            }
            else
            {
                device = new ControllerDevice();
                device.ControllerNo = device.GetDefaultNo();
                device.Direction = 9;
                device.VehicleLaneType = 11;
            }

            return new Result.JsonResult { Data = device };
        }

        public Result.ActionResult Delete(int id)
        {
            ControllerDevice device = DeviceBase.Get<ControllerDevice>(id);  
            return new Result.JsonResult { Data = true };
        }

        /// <summary>
        /// Binds the posted JSON to a new ControllerDevice. If a stored controller has this id, its
        /// fields are overwritten through Assign, so members that Assign does not copy keep their
        /// stored values. Otherwise the bound object itself becomes the new record, with the
        /// current operator as both creator and last modifier. The pid becomes the parent of the
        /// device's node, and the record's ID is returned.
        /// </summary>
        public Result.ActionResult Save(int id, int pid,int typeid, [Bind(Format = Format.Json)] dynamic json)
        {
            ModelBinder binder = new ModelBinder();
            ControllerDevice controller = binder.BindModel<ControllerDevice>(json);
            ControllerDevice device = DeviceBase.Get<ControllerDevice>(id);
            if (device != null)
            {
                Assign(controller, device);
                device.LMOperID = OperID;
            }
            else
            {
                controller.COperID = OperID;
                controller.LMOperID = OperID;
                device = controller;
            }
           
            try
            {
                // PicturePath is a site-relative path to a picture file. It is mapped to a disk
                // path, read fully into memory, and stored on the device as Base64.
                if (!string.IsNullOrEmpty(controller.PicturePath))
                {
                    string path = Context.Server.MapPath(controller.PicturePath);
                    FileStream fs = File.OpenRead(Context.Server.MapPath(controller.PicturePath));
                    byte[] bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, bytes.Length);
                    fs.Close();
                    // Image.FromStream throws when the bytes are not a readable image. A non-image
                    // file therefore ends in the catch below, and the save stops before anything
                    // is stored; the decoded image itself is not used.
                    using (MemoryStream ms = new MemoryStream(bytes))
                    using (Image img = Image.FromStream(ms))
                    {
                    }
                    // The file is deleted once its bytes are in memory. A failed delete is
                    // ignored, so the picture is still saved.
                    try
                    {
                        File.Delete(path);
                    }
                    catch
                    {

                    }

                    // Replaces whatever Picture value came from the posted JSON, whether through
                    // Assign or on the new bound object.
                    device.Picture = Convert.ToBase64String(bytes);
                }
            }
            catch (Exception ex)
            {
                // Any read or image error is logged and rethrown with its message appended, so the
                // caller sees the failure and device.Save is never reached.
                PELVOTO.Common.Log.Error("保存实景图片时出现错误：", ex);
                throw new Exception("保存实景图片时出现错误：" + ex.Message);
            }

          
            device.RealNode.PID = pid;
            // Resetting DownloadStatus to 0 marks the saved settings as not yet sent to the
            // device. DownloadParams sets it to 1 after a fully successful download.
            device.DownloadStatus = 0;
            device.Save();

            return new Result.JsonResult { Data = device.ID };
        }

        /// <summary>
        /// Copies the form-editable settings from the bound object onto the stored one, field by
        /// field. Fields not listed here, such as ControllerNo and COperID, keep their stored
        /// values. A new editable field must be added here, or updates will silently keep its old
        /// value.
        /// </summary>
        private void Assign(ControllerDevice from, ControllerDevice to)
        {
            to.FullName = from.FullName;
            to.Address = from.Address;
            to.LocalAddr = from.LocalAddr;
            to.IsCharge = from.IsCharge;
            to.HasCardDevice = from.HasCardDevice;
            to.BelongAreaID = from.BelongAreaID;

            to.CtrlDevice1 = from.CtrlDevice1;
            to.CtrlDevice2 = from.CtrlDevice2;
            to.CtrlDevice3 = from.CtrlDevice3;
            to.CtrlDevice4 = from.CtrlDevice4;
            to.CtrlIOType = from.CtrlIOType;
            to.MonthConfirm = from.MonthConfirm;
            to.InOutFlag = from.InOutFlag;
            to.FromAreaID = from.FromAreaID;
            to.ToAreaID = from.ToAreaID;
            to.CaptureMode = from.CaptureMode;
            to.DisplayAddr = from.DisplayAddr;
            to.LEDInfo = from.LEDInfo;
            to.MonthNeedPsw = from.MonthNeedPsw;

            to.IsGroundDetect = from.IsGroundDetect;
            to.ReaderType = from.ReaderType;
            to.DisplaySeqNo = from.DisplaySeqNo;
            to.CtrlCounterType = from.CtrlCounterType;
            to.MCPhotoPerson = from.MCPhotoPerson;
            to.MCPhotoCar = from.MCPhotoCar;
            to.HourConfirm = from.HourConfirm;
            to.InputPlate = from.InputPlate;
            to.HourOnController = from.HourOnController;
            to.IsQuickPass = from.IsQuickPass;
            to.Suspend = from.Suspend;
            to.Booking = from.Booking;
            to.ReversibleLanes = from.ReversibleLanes;
            to.MonthInCompareDB = from.MonthInCompareDB;
            to.MonthOutCompareIn = from.MonthOutCompareIn;
            to.MonthOutCompareDB = from.MonthOutCompareDB;
            to.HourOutCompareIn = from.HourOutCompareIn;
            to.NotAllowedInNoMessage = from.NotAllowedInNoMessage;
            to.NeedEditPlate = from.NeedEditPlate;

            to.Unmanned = from.Unmanned;
            to.UnmannedScanOut = from.UnmannedScanOut;
            to.UnmannedFastOut = from.UnmannedFastOut;

            to.QRpay = from.QRpay;
            to.QRpayBaudrate = from.QRpayBaudrate;
            to.QRpayCom = from.QRpayCom;

            to.ShareControllerNo = from.ShareControllerNo;
            to.VisitorChargeId = from.VisitorChargeId;


            to.ChargeId = from.ChargeId;
            to.Remark = from.Remark;
            to.UserRFIDReader = from.UserRFIDReader;
            to.RFIDReaderIP = from.RFIDReaderIP;
            to.RFIDReaderPort = from.RFIDReaderPort;
            to.UseFaceRecognition = from.UseFaceRecognition;
            to.FaceRecognitionHint = from.FaceRecognitionHint;
            to.FaceRecognitionIP = from.FaceRecognitionIP;
            to.FaceRecognitionPort = from.FaceRecognitionPort;
            to.FaceRecognitionSN = from.FaceRecognitionSN;
            to.FaceRecognitionUserName = from.FaceRecognitionUserName;
            to.FaceRecognitionPwd = from.FaceRecognitionPwd;
            to.FaceRecognitionNotInCode = from.FaceRecognitionNotInCode;
            to.FaceRecognitionNotInPositive = from.FaceRecognitionNotInPositive;
            to.FaceRecognitionCheckTemperature = from.FaceRecognitionCheckTemperature;
            to.FaceRecognitionTemperature = from.FaceRecognitionTemperature;

            to.FaceRecognitionUseNucleic = from.FaceRecognitionUseNucleic;
            to.FaceRecognitionNucleicTime = from.FaceRecognitionNucleicTime;
            to.ThirdDg = from.ThirdDg;
            to.BookingConfirm = from.BookingConfirm;
            to.MonthIteration = from.MonthIteration;

            to.OnlyJS = from.OnlyJS;
            to.SoundType = from.SoundType;
            to.SecondDg = from.SecondDg;
            to.AutoClose = from.AutoClose;
            to.InGreenOnly = from.InGreenOnly;
            to.AutoCloseTime = from.AutoCloseTime;
            to.Color = from.Color;
            to.LicensePlateBegin = from.LicensePlateBegin;

            to.LinkGate = from.LinkGate;
            to.GateAddress = from.GateAddress;
            to.Infrared = from.Infrared;
            to.InductionStop = from.InductionStop;
            to.Remembrance = from.Remembrance;
            to.KeepShort = from.KeepShort;
            to.Upload = from.Upload;
            // GateLinkType can be null on the bound object; null is stored as 0, which is the
            // blank entry in GetGateLinkTypes.
            to.GateLinkType = from.GateLinkType ?? 0;
            to.GateIP = from.GateIP;
            to.RechargeChannel = from.RechargeChannel;
            to.CtrlGroupID = from.CtrlGroupID;
            to.ETCUse = from.ETCUse;
            to.ETCIp = from.ETCIp;
            to.ETCPort = from.ETCPort;
            to.ETCPayType = from.ETCPayType;
            to.TryOut = from.TryOut;
            to.CmdOpen = from.CmdOpen;
            to.IsMonitored = from.IsMonitored;
            to.MCInputPlate = from.MCInputPlate;

            to.CtrlLat = from.CtrlLat;
            to.CtrlLng = from.CtrlLng;
            to.CtrlRoadName = from.CtrlRoadName;

            to.Direction = from.Direction;
            // Picture is copied here, but Save replaces it afterwards when a picture file path was
            // posted.
            to.Picture = from.Picture;
            to.VehicleLaneType = from.VehicleLaneType;
            to.InstallAddress = from.InstallAddress;
        }

        /// <summary>
        /// Prepends an entry with value 0, labelled as outside the park, to the area rows.
        /// ParseArea maps the same id 0 to that same label.
        /// </summary>
        public Result.ActionResult GetAreas()
        {
            string sql = "select AreaNo,AreaID from Park_AreaParams";
            var data = this.Service.Query(sql);
            data = new[] { new { Key = T.T("场外"), Value = 0 } }.Concat(data);
            return new Result.JsonResult { Data = data };
        }

        /// <summary>
        /// Prepends a 0 entry labelled as a prompt to choose, so the list has a value meaning no
        /// group.
        /// </summary>
        public Result.ActionResult GetCtrlGroups()
        {
            string sql = "select GroupID,GroupName from Park_CtrlGroup";
            var data = this.Service.Query(sql);
            data = new[] { new { Key = T.T("请选择"), Value = 0 } }.Concat(data);
            return new Result.JsonResult { Data = data };
        }

        /// <summary>
        /// Returns vehicle type names and ids as queried, with no blank entry added.
        /// </summary>
        public Result.ActionResult GetVisitorChargeId()
        {
            string sql = "select CarTypeName,CarTypeID from park_cartype";
            var data = this.Service.Query(sql);
            return new Result.JsonResult { Data = data };
        }

        /// <summary>
        /// These lists come from SysTypeProvider under a fixed type name each. GetTypes below
        /// passes through whatever type name the caller sends.
        /// </summary>
        public Result.ActionResult GetCardTypes()
        {
            SysTypeProvider provider = new SysTypeProvider();
            var data = provider.GetSysTypes("CtrlCardType");
            return new Result.JsonResult { Data = data };
        }

        public Result.ActionResult GetCounterTypes()
        {
            SysTypeProvider provider = new SysTypeProvider();
            var data = provider.GetSysTypes("CtrlCounterType");
            return new Result.JsonResult{Data= data};
        }

        public Result.ActionResult GetDirections()
        {
            SysTypeProvider provider = new SysTypeProvider();
            var data = provider.GetSysTypes("ParkCtrlDirection");
            return new Result.JsonResult { Data = data };
        }

        public Result.ActionResult GetVehicleLaneTypes()
        {
            SysTypeProvider provider = new SysTypeProvider();
            var data = provider.GetSysTypes("VehicleLaneType");
            return new Result.JsonResult { Data = data };
        }

        /// <summary>
        /// Reads the parkDevice configuration section and keeps only devices whose ComIDs include
        /// the given id, as Key/Value pairs with translated names, behind a 0 entry meaning none.
        /// For example, with id 2, a device whose ComIDs contain 2 is listed and one without it is
        /// not.
        /// </summary>
        public Result.ActionResult GetComs(int id)
        {
            ParkDeviceSection section = ConfigurationManager.GetSection("parkDevice") as ParkDeviceSection;
            CommonElementCollection<DeviceElement> controllers = section.Devices;
            List<BaudElement> bauds = section.Bauds.ToList();
            Func<DeviceElement, object> convert = i => new { Key = i.ID, Value = T.T(i.Name) };
            var data = controllers.Where(i => i.ComIDs.Contains(id)).Select(i => (object)convert(i));
            data = new[] { new { Key = 0, Value = T.T("无") } }.Concat(data);
            return new Result.JsonResult { Data = data };
        }

        /// <summary>
        /// Returns the controller list straight from the business layer, without Key/Value
        /// conversion.
        /// </summary>
        public Result.ActionResult GetControllers()
        {
            var controllers = PELVOTO.BLL.Park_Controller.Instance().GetList();
            return new Result.JsonResult { Data = controllers };
        }

        /// <summary>
        /// Sound choices come from the same parkDevice section, keyed by each entry's Key with a
        /// translated name.
        /// </summary>
        public Result.ActionResult GetSoundTypes()
        {
            ParkDeviceSection section = ConfigurationManager.GetSection("parkDevice") as ParkDeviceSection;
            var data = section.Sounds.Select(i => new { Key = i.Key, Value = T.T(i.Name) });
            return new Result.JsonResult { Data =data};
        }

        /// <summary>
        /// Entrance is 1 and exit is 2.
        /// </summary>
        public Result.ActionResult GetFlags()
        {
            List<object> data = new List<object>();
            data.Add(new { Key = 1, Value = T.T("入口") });
            data.Add(new { Key = 2, Value = T.T("出口") });
            return new Result.JsonResult { Data = data };
        }

        /// <summary>
        /// 0 means the device deducts the fee and 1 means bank withholding.
        /// </summary>
        public Result.ActionResult GetETCPayType()
        {
            List<object> data = new List<object>();
            data.Add(new { Key = 0, Value = T.T("设备扣费") });
            data.Add(new { Key = 1, Value = T.T("银行代扣") });
            return new Result.JsonResult { Data = data };
        }

        public Result.ActionResult GetTypes(string type)
        {
            SysTypeProvider provider = new SysTypeProvider();
            var data = provider.GetSysTypes(type);
            return new Result.JsonResult { Data = data };
        }

        /// <summary>
        /// 1 reads cards under ground-loop control and 2 reads continuously.
        /// </summary>
        public Result.ActionResult GetReaderTypes()
        {
            List<object> data = new List<object>();
            data.Add(new { Key = 1, Value = T.T("地感控制") });
            data.Add(new { Key = 2, Value = T.T("连续读卡") });
            return new Result.JsonResult { Data = data };
        }

        /// <summary>
        /// Key 0 with an empty label is the blank choice, which a null GateLinkType is saved as in
        /// Assign.
        /// </summary>
        public Result.ActionResult GetGateLinkTypes()
        {
            List<object> data = new List<object>();
            data.Add(new { Key = 0, Value = "" });
            data.Add(new { Key = 1, Value = T.T("道闸485与协议转换器连接") });
            data.Add(new { Key = 2, Value = T.T("TCP通讯(变频)")});
            data.Add(new { Key = 3, Value = T.T("TCP通讯(直流)") });
            return new Result.JsonResult { Data = data };
        }

        /// <summary>
        /// Keys are the stored text itself rather than numbers. The last option joins both colours
        /// with a comma, and the empty key is the blank choice.
        /// </summary>
        public Result.ActionResult GetFaceRecognitionNotInCode()
        {
            List<object> data = new List<object>();
            data.Add(new { Key = "", Value = "" });
            data.Add(new { Key = "黄码", Value = T.T("黄码") });
            data.Add(new { Key = "红码", Value = T.T("红码") });
            data.Add(new { Key = "黄码,红码", Value = T.T("黄码,红码") });
            return new Result.JsonResult { Data = data };
        }

        /// <summary>
        /// Each key is the baud rate as a number, and 0 is the blank choice.
        /// </summary>
        public Result.ActionResult GetQRpayBaudrate()
        {
            List<object> data = new List<object>();
            data.Add(new { Key = 0, Value = T.T("") });
            data.Add(new { Key = 9600, Value = T.T("9600") });
            data.Add(new { Key = 14400, Value = T.T("14400") });
            data.Add(new { Key = 19200, Value = T.T("19200") });
            data.Add(new { Key = 38400, Value = T.T("38400") });
            data.Add(new { Key = 56000, Value = T.T("56000") });
            data.Add(new { Key = 57600, Value = T.T("57600") });
            data.Add(new { Key = 115200, Value = T.T("115200") });
            data.Add(new { Key = 128000, Value = T.T("128000") });
            data.Add(new { Key = 256000, Value = T.T("256000") });
            return new Result.JsonResult { Data = data };
        }

        #region 下传、设置

        /// <summary>
        /// Returns the controller's clock as yyyy-MM-dd HH:mm:ss. It returns the translated failure
        /// text when id is not positive, no controller has that id, or GetTime returns null.
        /// </summary>
        public Result.ActionResult ReadTime(int id)
        {
            string timeText = T.T("读时间失败");
            if (id > 0)
            {
                ControllerDevice controller = DeviceBase.Get<ControllerDevice>(id);
                if (controller != null)
                {
                    var time = controller.GetTime();
                    if (time != null)
                    {
                        timeText = time.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }
            }
            return new Result.JsonResult { Data = timeText };
        } 

        /// <summary>
        /// Sets the controller's clock to this server's local time and returns what SetTime
        /// reports. A non-positive or unknown id returns false.
        /// </summary>
        public Result.ActionResult WriteTime(int id)
        {
            bool isSet =false;
            if (id > 0)
            {
                ControllerDevice controller = DeviceBase.Get<ControllerDevice>(id);
                if (controller != null)
                {
                    isSet = controller.SetTime(DateTime.Now);
                }
            }
            return new Result.JsonResult { Data = isSet };
        }

        /// <summary>
        /// 工作站校时
        /// </summary>
        /// <param name="id">控制机id</param>
        /// <returns></returns>
        public Result.ActionResult SyncDatetime(int id)
        {
            bool isSent = false;
            if (id > 0)
            {
                ControllerDevice controller = DeviceBase.Get<ControllerDevice>(id);
                // Only a controller whose workstation IP parses as IPv4 gets the request. An
                // empty, unparsable or IPv6 address leaves isSent false.
                var ip = IPAddress.None;
                //工作站ip可能因为没有配置而为空字符串，则IPAddress.TryParse返回值为false。
                if (controller != null && IPAddress.TryParse(controller.Workstation.Ip, out ip) && ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    try
                    {
                        // The package's destination address is the last octet of the workstation
                        // IP, for example 25 for 192.168.1.25. Any exception while parsing or
                        // sending reports false instead of failing the request.
                        X5004ReqPackage package = new X5004ReqPackage();
                        package.DestAddr = ushort.Parse(controller.Workstation.Ip.Split('.')[3]);
                        package.Send(controller.Workstation.Ip,"3700","0");
                        isSent = true;
                    }
                    catch (Exception)
                    {
                        isSent = false;
                    }

                }
            }
            return new Result.JsonResult { Data = isSent };
        }

        /// <summary>
        /// 下传参数
        /// </summary>
        /// <returns></returns>
        public Result.ActionResult DownloadParams(int id)
        {
            string template = T.T("下传公钥{0},\r\n设置控制机参数{1},\r\n设置led显示{2},\r\n设置波特率{3}\r\n设置车场电话号码{4}\r\n");
            string resultText = T.T("下传参数失败");
            if (id > 0)
            {
                ControllerDevice controller = null;
                controller = DeviceBase.Get<ControllerDevice>(id);
                // An unknown id throws here instead of returning the failure text; a non-positive
                // id returns that text.
                if (controller == null) throw new Exception("控制机不存在");

                // Each step runs only if all earlier steps succeeded, because && short-circuits.
                // After the first failure, every later step is skipped and counted as failed. For
                // example, if SetLedInfo fails, the baud rate, language and phone number are never
                // sent.
                bool keyOk = controller.InitKey();
                bool paramOk = keyOk && controller.SetParam();
                bool ledOk = paramOk && controller.SetLedInfo();
                bool baudRateOk = ledOk && controller.SetBaudRate();
                bool languageOk = baudRateOk && controller.SetControllerLanguage();
                bool telOk = languageOk && controller.SetParkingTel();

                Func<bool, string> convert = i => i ? T.T("成功") : T.T("失败");
                // Only a complete download marks the controller as downloaded and saves it.
                // paramOk is true only when keyOk is.
                if (paramOk && ledOk && baudRateOk && languageOk && telOk)
                {
                    controller.DownloadStatus = 1;
                    controller.Save();
                }
                resultText = string.Format(template, convert(keyOk), convert(paramOk), convert(ledOk), convert(baudRateOk),convert(telOk));
            }
            return new Result.JsonResult { Data = resultText };
        }

        /// <summary>
        /// 下传分区及外场、内场标志
        /// </summary>
        /// <returns></returns>
        public Result.ActionResult DownloadFlagAndArea(int id)
        {
            string template = T.T("设置控制机所属分区{0},\r\n设置进出标志{1}");
            string resultText = T.T("设置进出标志失败");
            if (id > 0)
            {
                ControllerDevice controller = null;
                    controller = DeviceBase.Get<ControllerDevice>(id);
                    if (controller == null) throw new Exception("控制机不存在");

                // The in/out flag is sent only after the area was set, so a failed area reports
                // both as failed.
                bool areaOk = controller.SetArea();
                bool inOutFlagOk = areaOk && controller.SetInOutFlag();

                Func<bool, string> convert = i => i ? T.T("成功") : T.T("失败"); ;

                resultText = string.Format(template, convert(areaOk), convert(inOutFlagOk));
            }
            return new Result.JsonResult { Data = resultText };
        }

        /// <summary>
        /// Throws for an unknown id and returns false for a non-positive one. Otherwise it returns
        /// what the controller's SetServerAddress reports.
        /// </summary>
        public Result.ActionResult SetServerAddress(int id)
        {
            bool isSet = false;
            if (id > 0)
            {
                ControllerDevice controller = null;
                    controller = DeviceBase.Get<ControllerDevice>(id);
                    if (controller == null) throw new Exception("控制机不存在");
                isSet = controller.SetServerAddress();
            }
            return new Result.JsonResult { Data = isSet };
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns></returns>
        public Result.ActionResult InitController(int id)
        {
            // Same id handling as SetServerAddress; the result is whatever the controller's
            // InitController reports.
            bool isInitialized = false;
            if (id > 0)
            {
                ControllerDevice controller = null;
                    controller = DeviceBase.Get<ControllerDevice>(id);
                    if (controller == null) throw new Exception("控制机不存在");

                isInitialized = controller.InitController();
            }
            return new Result.JsonResult { Data = isInitialized };
        }

        /// <summary>
        /// 读取参数
        /// </summary>
        /// <returns></returns>
        public Result.ActionResult ReadParams(int id)
        {
            if (id > 0)
            {
                ControllerDevice controller = null;
                    controller = DeviceBase.Get<ControllerDevice>(id);
                    if (controller == null) throw new Exception("控制机不存在");

                // The reads are chained: the area is read only if the parameters came back, and
                // the in/out flag only if the area did. A null reply therefore stops all later
                // reads.
                var p1 = controller.GetParam();
                var p2 = p1 != null ? controller.GetArea() : null;
                var p3 = p2 != null ? controller.GetInOutFlag() : null;
                var dic1 = p1 != null ? p1.GetDisplayMetas() : null;
                var dic2 = p2 != null ? p2.GetDisplayMetas() : null;
                var dic3 = p3 != null ? p3.GetDisplayMetas() : null;

                // Each reply becomes a dynamic object whose members are the reply's fields, so the
                // replies can be merged as dictionaries below.
                var param = p1.ToExpando();
                var area = p2.ToExpando();
                var inOutFlag = p3.ToExpando();

                #region 解析区域ID
                if (p2 != null && area != null)
                {
                    IDictionary<string, object> areaDic = area as IDictionary<string, object>;
                    // The area reply holds area ids as boxed bytes. Each is replaced by its area
                    // number, or by the outside label for 0, so the form shows names. The (byte)
                    // cast only succeeds when the stored value really is a byte.
                    areaDic["Belong"] = ParseArea((byte)areaDic["Belong"]);
                    areaDic["From"] = ParseArea((byte)areaDic["From"]);
                    areaDic["To"] = ParseArea((byte)areaDic["To"]);
                }
                #endregion
                // Merged in the order parameters, area, flag. When two replies share a field name,
                // the earlier reply's value is kept.
                var parameters = Combine(param, area, inOutFlag);
                var dic = Combine(dic1, dic2, dic3);
                // The keys are copied to a list first, because assigning dic[key] while
                // enumerating dic.Keys would invalidate the enumerator.
                foreach (var key in dic.Keys.ToList())
                {
                    dic[key] = T.T((string)dic[key]);
                }

                // Because the reads are chained, a null p1 means all three replies are null, and
                // Data is false. Otherwise, the merged values and the translated labels are
                // returned together.
                return p1 == null && p2 == null && p3 == null ? new Result.JsonResult { Data = false } : new Result.JsonResult { Data = new { parameters = parameters, displayMetas = dic } };
            }
            else throw new Exception("控制机不存在");
        }

        /// <summary>
        /// 解析区域数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string ParseArea(int id)
        {
            // 0 means outside any area and returns the translated label without a query. Any other
            // id returns the AreaNo stored for it.
            if (id == 0)
            {
                return T.T("场外");//字符串翻译
            }
            return Service.GetSingle<string>("SELECT AreaNo FROM Park_AreaParams Where AreaID=" + id);
        }

        /// <summary>
        /// 合并字典
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private IDictionary<string, object> Combine(params object[] list)
        {
            // Arguments that are not string-keyed dictionaries, including null, are skipped. For a
            // key already seen, the first value wins; for example, merging {A:1} then {A:2, B:3}
            // gives {A:1, B:3}.
            IDictionary<string, object> dic = new Dictionary<string, object>();
            foreach (var e in list)
            {
                if (e is IDictionary<string, object>)
                {
                    var i = e as IDictionary<string, object>;
                    foreach (var item in i)
                    {
                        if (dic.ContainsKey(item.Key))
                        { }
                        else dic.Add(item.Key, item.Value);
                    }
                }
            }
            return dic;
        }

        #endregion

        #region 显示文本
        
        public Result.ActionResult GetDisplayMetas()
        {
            // Reads the Upload setting of the Parking system type, reading a null value as '0'.
            string sql = @"select isnull(ItemValue,'0')
                    from sys_infoset
                    where systype='Parking' and ItemName='Upload'";

            string c = Service.GetSingle<string>(sql);
            dynamic expand = new ExpandoObject();

            // TryParse leaves item at 0 when the text is null or not a number. A missing,
            // non-numeric, zero or negative setting therefore sets Upload to true, while a
            // positive setting leaves Upload absent from the object.
            int item; int.TryParse(c, out item);
            if (item <= 0) expand.Upload = true;
            return new Result.JsonResult { Data = expand };
        }

        #endregion
    }

}
