/*
 * Models a parking-lane controller as a data-contract entity with validated settings, and handles
 * both its storage and its configuration over the wire. SaveDevice validates the entity, copies
 * the workstation number and address from ancestor nodes, and registers or updates a monitoring
 * record. It then writes an optional sync_device row and saves through the repository;
 * DeleteDevice mirrors these steps for removal. The Set and Get methods each build a request
 * package addressed to Addr and send it synchronously, and most report success as a non-null
 * response. Several read-only properties query the system parameter rows on every access and feed
 * SetParam, while the workstation and SystemParameters objects are the only state cached between
 * calls.
 */
using TordeNia.CardSystem.Server.Communicate;
using TordeNia.CardSystem.Server.Dog;
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Configuration;
using System.Dynamic;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using PELVOTO.BLL;
using PELVOTO.Common;
using PELVOTO.DeviceDeploy.Configuration;
using PELVOTO.Custom.BLTaxReport;
using PELVOTO.DeviceDeploy.Repositories.Linq;
using System.Text;
using PELVOTO.Entity;
using PELVOTO.DeviceDeploy.Services;
using PELVOTO.Parameters;
using System.Web.Script.Serialization;

namespace PELVOTO.DeviceDeploy.Models
{
    /// <summary>
    /// Only members marked DataMember belong to the data contract, so the many lane flags without
    /// that attribute are left out of that serialized form.
    /// </summary>
    [DataContract]
    public class ControllerDevice : LowDevice
    {
        /// <summary>
        /// Filled by Workstation on first access when WorkStationNo is not blank, and never
        /// refreshed afterwards, so a later change to WorkStationNo does not change it.
        /// </summary>
        WorkstationDevice _workstation;
        /// <summary>
        /// Created once by SysParams and reused for the life of this instance.
        /// </summary>
        SystemParameters _sysParams;
        /// <summary>
        /// The name is the controller number, so the monitoring id built in SaveDevice and
        /// DeleteDevice follows ControllerNo.
        /// </summary>
        public override string Name { get { return ControllerNo; } }
        protected override string Prefix { get { return "CT"; } }
        public override string TypeName { get { return "控制机"; } }
        public override string AliasName
        {
            get
            {
                var r = FullName;
                return r;
            }
        }

        /// <summary>
        /// The pattern accepts 1 to 20 characters of any kind, whitespace included; SaveDevice
        /// checks uniqueness among controllers, but only for new devices.
        /// </summary>
        [Display(Name = "设备编号")]
        [Required]
        [DataMember]
        [RegularExpression("^[\\w\\W]{1,20}$", ErrorMessage = "不能为空,且最多20个字符")]
        public string ControllerNo { get; set; }

        [DataMember]
        public string WorkStationNo { get; set; }

        /// <summary>
        /// The pattern accepts 1 to 32 characters of any kind; AliasName returns this value.
        /// </summary>
        [RegularExpression("^[\\w\\W]{1,32}$", ErrorMessage = "不能为空,且最多32个字符")]
        [Display(Name = "设备名称")]
        [Required]
        [DataMember]
        public string FullName { get; set; }

        [DataMember]
        public short? CommType { get; set; }

        [DataMember]
        public string Channel { get; set; }

        /// <summary>
        /// Example: "7" matches [1-9], "99" matches [1-9][0-9], "199" matches 1\d{1,2}, "249"
        /// matches 2[0-4][0-9] and "254" matches 25[0-4], while "0" and "255" match nothing.
        /// SaveDevice overwrites this from the ancestor node when one exists.
        /// </summary>
        [Display(Name = "通讯地址")]
        [Required]
        [RegularExpression(@"^([1-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-4])$",
           ErrorMessage = "只能输入数字(1-254)")]
        [DataMember]
        public short? Address { get; set; }

        /// <summary>
        /// Only 1 to 15 pass the pattern; SaveDevice sets this to null when no ancestor node is
        /// found.
        /// </summary>
        [DataMember]
        [Required]
        [Display(Name = "终端地址")]
        [RegularExpression(@"^([1-9]|1[0-5])$",
           ErrorMessage = "只能输入数字,范围1-15")]
        public short? LocalAddr { get; set; }

        [DataMember]
        public short? CtrlGroupID { get; set; }

        [DataMember]
        public short? Location { get; set; }

        [DataMember]
        public string InAreaNo1 { get; set; }

        [DataMember]
        public string OutAreaNo1 { get; set; }

        [DataMember]
        public string InAreaNo2 { get; set; }

        [DataMember]
        public string OutAreaNo2 { get; set; }

        [DataMember]
        public string InAreaNo3 { get; set; }

        [DataMember]
        public string OutAreaNo3 { get; set; }

        [DataMember]
        public bool? IsSubParking { get; set; }

        [Display(Name = "是否收费")]
        public bool? IsCharge { get; set; }

        public bool? IsCounter { get; set; }

        public bool? HasImage { get; set; }

        [Display(Name = "卡机构")]
        public bool? HasCardDevice { get; set; }

        public int? CardDeviceType { get; set; }

        public bool? CheckCard { get; set; }

        [Display(Name = "月卡重复进出")]
        public bool? MonthIteration { get; set; }

        [Display(Name = "仅用做计数")]
        public bool? OnlyJS { get; set; }

        [Display(Name = "配有检测车辆地感")]
        public bool? SecondDg { get; set; }

        [Display(Name = "启用自动关闸")]
        public bool? AutoClose { get; set; }

        [Display(Name = "仅新能源汽车进场")]
        public bool? InGreenOnly { get; set; }

        [Display(Name = "只允许车牌开头的车辆")]
        public string LicensePlateBegin { get; set; }

        [Display(Name = "上限位持续XX秒后自动关闸")]
        public int? AutoCloseTime { get; set; }

        public int? CardCount { get; set; }

        public short? ControlType { get; set; }

        [Display(Name = "串口1")]
        public short? CtrlDevice1 { get; set; }

        public string LEDNo1 { get; set; }

        public short? BaudRate1 { get; set; }

        /// <summary>
        /// Always four entries in port order, with an unset port reported as 0; the array is
        /// rebuilt on each read, so writing into it does not change the CtrlDevice properties.
        /// </summary>
        public short[] CtrlDevices
        {
            get
            {
                return new short[] { CtrlDevice1 ?? 0, CtrlDevice2 ?? 0, CtrlDevice3 ?? 0, CtrlDevice4 ?? 0 };
            }
        }

        [Display(Name = "串口2")]
        public short? CtrlDevice2 { get; set; }

        public string LEDNo2 { get; set; }

        public short? BaudRate2 { get; set; }

        [Display(Name = "串口3")]
        public short? CtrlDevice3 { get; set; }

        public string LEDNo3 { get; set; }

        public short? BaudRate3 { get; set; }

        [Display(Name = "串口4")]
        public short? CtrlDevice4 { get; set; }

        public string LEDNo4 { get; set; }

        public short? BaudRate4 { get; set; }

        public int? POSNum { get; set; }

        public string BarCodeHead { get; set; }

        public short? CtrlVideoGroup { get; set; }

        public short? IOFlag { get; set; }

        public string InAreaNo { get; set; }

        public string OutAreaNo { get; set; }

        public string BelongAreaNo { get; set; }

        public bool? IsParallel { get; set; }

        [Display(Name = "是否数据上传")]
        public bool? Upload { get; set; }

        [Display(Name = "进出设置")]
        [DataMember]
        public short? CtrlIOType { get; set; }

        [DataMember]
        public short? InAreaID { get; set; }

        [DataMember]
        public short? OutAreaID { get; set; }

        [DataMember]
        [Display(Name = "所属区域")]
        public short? BelongAreaID { get; set; }

        [Display(Name = "月卡出场")]
        public short? MonthConfirm { get; set; }

        public bool? MonthPsw { get; set; }

        [Display(Name = "进出标志")]
        [DataMember]
        public short? InOutFlag { get; set; }

        [DataMember]
        [Display(Name = "从")]
        public short? FromAreaID { get; set; }

        [DataMember]
        [Display(Name = "到")]
        public short? ToAreaID { get; set; }

        public bool? MCInputPlate { get; set; }

        [Display(Name = "抓拍模式")]
        public short? CaptureMode { get; set; }

        /// <summary>
        /// The pattern limits only the text to one to five digits; the short type bounds the stored
        /// value.
        /// </summary>
        [Display(Name = "显示屏地址")]
        [RegularExpression(@"^\d{1,5}$",
         ErrorMessage = "只能输入数字,范围0-32767")]
        public short? DisplayAddr { get; set; }

        /// <summary>
        /// Empty text is allowed; SetLedInfo sends this value as it stands.
        /// </summary>
        [Display(Name = "LED屏信息")]
        [RegularExpression(@"^[\w\W]{0,53}$", ErrorMessage = "最多53个字符")]
        public string LEDInfo { get; set; }

        [Display(Name = "月卡车场输密码")]
        public bool? MonthNeedPsw { get; set; }

        public bool? PDetect { get; set; }

        public bool? ContinueRead { get; set; }

        /// <summary>
        /// Two-way view over ReaderType: it reads true only when ReaderType is 1, and writing maps
        /// true to 1 and false to 2, so a null ReaderType reads as false.
        /// </summary>
        [Display(Name = "是否地感读卡")]
        public bool IsGroundDetect
        {
            get { return ReaderType == 1; }
            set
            {
                ReaderType = (short)(value ? 1 : 2);
            }
        }

        [Display(Name = "读卡模式")]
        public short? ReaderType { get; set; }

        public bool? BasementCharge { get; set; }

        [Display(Name = "显示序号")]
        [RegularExpression(@"^\d{1,5}$",
         ErrorMessage = "只能输入数字,范围0-32767")]
        public short? DisplaySeqNo { get; set; }

        [Display(Name = "计数")]
        public short? CtrlCounterType { get; set; }

        [Display(Name = "月卡调人图片")]
        public bool? MCPhotoPerson { get; set; }

        [Display(Name = "月卡调车图片")]
        public bool? MCPhotoCar { get; set; }

        [Display(Name = "时租卡出场确认")]
        public bool? HourConfirm { get; set; }

        [Display(Name = "时租卡入场输入车牌")]
        public bool? InputPlate { get; set; }

        [Display(Name = "禁刷时租卡")]
        public bool? HourOnController { get; set; }

        [Display(Name = "快速通行模式")]
        public bool? IsQuickPass { get; set; }

        [Display(Name = "月卡入场车牌对比")]
        public bool? MonthInCompareDB { get; set; }

        [Display(Name = "月卡出场车牌对比")]
        public bool? MonthOutCompareDB { get; set; }

        [Display(Name = "月卡出场对比入场车牌()")]
        public bool? MonthOutCompareIn { get; set; }

        [Display(Name = "时租卡出场对比入场车牌")]
        public bool? HourOutCompareIn { get; set; }

        [Display(Name = "临时车禁止入场时无提示信息")]
        public bool? NotAllowedInNoMessage { get; set; }

        [Display(Name = "车牌不一致时,出口需人工编辑车牌")]
        public bool? NeedEditPlate { get; set; }


        [Display(Name = "无人值守的车道")]
        public bool? Unmanned { get; set; }

        [Display(Name = "无人值守的车道扫码后可直接出场")]
        public bool? UnmannedScanOut { get; set; }

        [Display(Name = "无人值守的车道车牌对比不一致时直接放行")]
        public bool? UnmannedFastOut { get; set; }

        [Display(Name = "无人值守时使用二维码扫描仪扫码收费")]
        public bool? QRpay { get; set; }

        [Display(Name = "二维码扫描仪串口号")]
        public short? QRpayCom { get; set; }

        [Display(Name = "二维码扫描仪波特率")]
        public int? QRpayBaudrate { get; set; }

        [DataMember]
        [Display(Name = "储值卡车道")]
        public bool? RechargeChannel { get; set; }

        [DataMember]
        [Display(Name = "使用ETC")]
        public bool? ETCUse { get; set; }

        [DataMember]
        [Display(Name = "ETC设备的IP")]
        public string ETCIp { get; set; }

        /// <summary>
        /// Non-nullable, so an unset port is 0 rather than null.
        /// </summary>
        [Display(Name = "ETC设备的Port")]
        [DataMember]
        public int ETCPort { get; set; }

        [DataMember]
        [Display(Name = "ETCPayType")]
        public short? ETCPayType { get; set; }

        [Display(Name = "启用网口通讯微波读头")]
        public bool? UserRFIDReader { get; set; }

        [Display(Name = "微波读头IP地址")]
        public string RFIDReaderIP { get; set; }

        [Display(Name = "微波读头端口号")]
        public int? RFIDReaderPort { get; set; }

        [Display(Name = "启用入场验证健康码")]
        public bool? UseFaceRecognition { get; set; }

        [Display(Name = "使用双地感检测车辆")]
        public bool? ThirdDg { get; set; }

        [Display(Name = "预约车辆需人工确认")]
        public bool? BookingConfirm { get; set; }

        [Display(Name = "核酸为阳性时禁止入场")]
        public bool? FaceRecognitionNotInPositive { get; set; }

        [Display(Name = "需检查体温")]
        public bool? FaceRecognitionCheckTemperature { get; set; }

        [Display(Name = "需检查核酸时长")]
        public bool? FaceRecognitionUseNucleic { get; set; }

        [Display(Name = "一体机的提示信息")]
        public string FaceRecognitionHint { get; set; }

        [Display(Name = "人脸识别终端IP地址")]
        public string FaceRecognitionIP { get; set; }

        [Display(Name = "人脸识别终端端口号")]
        public int? FaceRecognitionPort { get; set; }

        [Display(Name = "人脸识别终端SN码")]
        public string FaceRecognitionSN { get; set; }

        [Display(Name = "人脸识别终端用户名")]
        public string FaceRecognitionUserName { get; set; }

        [Display(Name = "人脸识别终端密码")]
        public string FaceRecognitionPwd { get; set; }

        [Display(Name = "健康码为XX时禁止入场")]
        public string FaceRecognitionNotInCode { get; set; }

        [Display(Name = "体温超过XX度时禁止入场")]
        public decimal? FaceRecognitionTemperature { get; set; }

        [Display(Name = "核酸超过XX小时禁止入场")]
        public int? FaceRecognitionNucleicTime { get; set; }

        /// <summary>
        /// Starts at 0 in the constructor; Download reports a null value as 0.
        /// </summary>
        public int? DownloadStatus { get; set; }
        public short? SoundType { get; set; }
        public bool? Suspend { get; set; }

        public bool? Booking { get; set; }
        public bool? ReversibleLanes { get; set; }
        public bool? LinkGate { get; set; }
        public short? GateAddress { get; set; }
        public bool? Infrared { get; set; }
        public bool? InductionStop { get; set; }
        public bool? Remembrance { get; set; }
        public bool? KeepShort { get; set; }
        public short? GateLinkType { get; set; }
        [Display(Name="道闸IP地址")]
        public string GateIP { get; set; }

        [Display(Name = "共用道闸")]
        public string ShareControllerNo { get; set; }

        [Display(Name="访客车辆使用的收费类型")]
        public int? VisitorChargeId { get; set; }

        [Display(Name = "本车道入场的车辆使用的收费车型")]
        public int? ChargeId { get; set; }

        [RegularExpression(@"^[\w\W]{0,50}$", ErrorMessage = "最多50个字符")]
        [Display(Name = "备注")]
        public string Remark { get; set; }
        /// <summary>
        /// Fixed type number that this class passes to the base device class.
        /// </summary>
        protected override int TypeID { get { return 200; } }
        [Display(Name = "试运行")]
        public bool? TryOut { get; set; }
        [Display(Name="使用命令开闸")]
        public bool? CmdOpen { get; set; }

        public string Color { get; set; }
        /// <summary>
        /// Non-nullable, so an unset coordinate is 0.
        /// </summary>
        public decimal CtrlLat { get; set; }

        public decimal CtrlLng { get; set; }

        public string CtrlRoadName { get; set; }
        public string InstallAddress { get; set; }      

        /// <summary>
        /// Lazily created on first read; SetParam and SetControllerLanguage share the same
        /// instance.
        /// </summary>
        private SystemParameters SysParams
        {
            get
            {
                if (_sysParams == null)
                    _sysParams = new SystemParameters();
                return _sysParams;
            }
        }

        /// <summary>
        /// Loads every system parameter on each access and takes the first Parking/FreeLeaveMinute
        /// row. With no row it returns 15; otherwise the text must parse as a byte from 0 to 255,
        /// or byte.Parse throws.
        /// </summary>
        [Display(Name = "免费离场时间")]
        public byte FreeLeaveMinute
        {
            get
            {
                var repository = new PELVOTO.DeviceDeploy.Repositories.Linq.HelperRepository();
                var data = repository.GetSysParams();
                var param = data.Where(i => i.SysType == "Parking" && i.ItemName == "FreeLeaveMinute").FirstOrDefault();
                return param == null ? (byte)15 : byte.Parse(param.ItemValue);
            }
        }

        /// <summary>
        /// Same lookup as FreeLeaveMinute for the Parking/FreeMinutes row, but a missing row gives
        /// 0.
        /// </summary>
        [Display(Name = "免费时间")]
        public byte FreeMinutes
        {
            get
            {
                var repository = new PELVOTO.DeviceDeploy.Repositories.Linq.HelperRepository();
                var data = repository.GetSysParams();
                var param = data.Where(i => i.SysType == "Parking" && i.ItemName == "FreeMinutes").FirstOrDefault();
                return param == null ? (byte)0 : byte.Parse(param.ItemValue);
            }
        }

        /// <summary>
        /// Queried again on each read for the current ID; SaveDevice stores it through
        /// SetControllerCommunicateIP before saving.
        /// </summary>
        [Display(Name = "通讯服务器ip")]
        public string CommunicateIP
        {
            get
            {
                var repository = new PELVOTO.DeviceDeploy.Repositories.Linq.HelperRepository();
                return repository.GetControllerCommunicateIP(ID);
            }
        }
        #region IC卡参数


        /// <summary>
        /// Taken from the System/PSector1 row, or 0 when that row is missing; the text must parse
        /// as a byte.
        /// </summary>
        [Display(Name = "IC卡扇区号")]
        public byte ICSectorNo
        {
            get
            {
                var repository = new PELVOTO.DeviceDeploy.Repositories.Linq.HelperRepository();
                var data = repository.GetSysParams();
                var param = data.Where(i => i.SysType == "System" && i.ItemName == "PSector1").FirstOrDefault();
                return param == null ? (byte)0 : byte.Parse(param.ItemValue);
            }
        }

        /// <summary>
        /// True only when ICReadWriteMode yields 0x30, so it follows every case of that property.
        /// </summary>
        [Display(Name = "是否写卡")]
        public bool ICIsWrite
        {
            get
            {
                return this.ICReadWriteMode == 0x30;
            }
        }
        /// <summary>
        /// Resolves the System/ICAsID row to one of two codes that SetParam sends as is.
        /// </summary>
        public byte ICReadWriteMode
        {
            get
            {
                var repository = new PELVOTO.DeviceDeploy.Repositories.Linq.HelperRepository();
                var data = repository.GetSysParams();
                var param = data.Where(i => i.SysType == "System" && i.ItemName == "ICAsID").FirstOrDefault();
                // With no row the result stays at this value.
                byte r = 0x31;
                if (param == null)
                    return r;
                // A single digit selects 0x31 for "1" and 0x30 for any other digit, for example
                // "0" or "2".
                if (param.ItemValue != null && param.ItemValue.Length == 1 && Char.IsDigit(param.ItemValue[0]))
                {
                    r = int.Parse(param.ItemValue) == 1 ? (byte)0x31 : (byte)0x30;
                    return r;
                }
                else if (param.ItemValue == "false")
                {
                    r = 0x30;
                }
                else
                {
                    r = 0x31;
                }
                return r;
            }
        }
        #endregion
        [DataMember]
        [Display(Name = "方向描述")]
        public int? Direction { get; set; }

        [DataMember]
        [Display(Name="实景照片")]
        public string Picture { get; set; }

        public string PicturePath { get; set; }

        [Display(Name="车道类型")]
        [DataMember]
        public int? VehicleLaneType { get; set; }

        /// <summary>
        /// ScriptIgnore keeps this out of JavaScriptSerializer output. It holds the first
        /// workstation whose number matches, and stays null when WorkStationNo is blank or nothing
        /// matches; a null result is looked up again on the next read.
        /// </summary>
        [ScriptIgnore]
        public WorkstationDevice Workstation
        {
            get
            {
                if (_workstation == null)
                {
                    if (!string.IsNullOrWhiteSpace(this.WorkStationNo))
                    {
                        _workstation = DeviceBase.Gets<WorkstationDevice>().Where(i => i.WorkStationNo == this.WorkStationNo).FirstOrDefault();
                    }
                }
                return _workstation;
            }
        }

        /// <summary>
        /// PayTerm 1 gives 8 and PayTerm 2 gives 3; any other PayTerm, or no workstation, gives 0.
        /// </summary>
        public byte FeeMode
        {
            get
            {
                byte r = 0;
                if (this.Workstation != null)
                {
                    if (this.Workstation.PayTerm == 1)
                        r = 8;
                    if (this.Workstation.PayTerm == 2)
                        r = 3;
                }
                return r;
            }
        }

        /// <summary>
        /// CaptureMode and MonthConfirm are first set to 0 and then overwritten, so a new
        /// controller starts with both at 1. FromAreaID and ToAreaID both start at 0 and
        /// BelongAreaID starts at 0, so SaveDevice rejects a new controller until the user changes
        /// these.
        /// </summary>
        public ControllerDevice()
        {
            DownloadStatus = 0;
            BelongAreaID = 0;
            CtrlIOType = 1;
            FromAreaID = 0;
            ToAreaID = 0;
            MonthConfirm = 0;
            CaptureMode = 0;
            CtrlDevice1 = 0;
            CtrlDevice2 = 0;
            CtrlDevice3 = 0;
            CtrlDevice4 = 0;
            CtrlCounterType = 1;
            InOutFlag = 1;
            ReaderType = 1;
            HourConfirm = true;
            CaptureMode = 1;
            MonthConfirm = 1;
            CtrlGroupID = 0;
        }

        public bool IsMonitored { get; set; }

        /// <summary>
        /// Maps a null DownloadStatus to 0 and passes any other value through.
        /// </summary>
        public override int? Download
        {
            get
            {
                return this.DownloadStatus == null ? 0 : this.DownloadStatus;
            }
        }

        /// <summary>
        /// Hands every existing controller number to the base method, which chooses a number from
        /// that set.
        /// </summary>
        public override string GetDefaultNo()
        {
            var strList = DeviceBase.Gets<ControllerDevice>().Select(i => i.ControllerNo);
            return base.GetDefaultNo(strList);
        }

        protected override bool SaveDevice()
        {
            #region 数据校验

            // Only new devices are checked, so an update may keep its own number.
            if (this.IsNew && DeviceBase.Gets<ControllerDevice>().Any(i => i.ControllerNo == this.ControllerNo))
                throw new Exception("控制机编号不能重复");

            // Nullable comparison: two nulls count as equal and throw, while 0 against null does
            // not.
            if (this.FromAreaID == this.ToAreaID) { 
                throw new Exception("从哪个区与到哪个区不能相同"); 
            }

            // A null area counts as 0 and is rejected in the same way.
            if ((this.BelongAreaID ?? 0) == 0) {
                throw new Exception("所属区域不能是场外");
            }

            if (this.ExistAddr()) { 
                 throw new Exception("地址冲突");
            }

            #endregion

            #region 更新工作站
            // When an ancestor workstation is found, its number is copied and CommType is forced
            // to 2; otherwise both keep their current values.
            var parentService = new PELVOTO.DeviceDeploy.Services.DefaulParentService();
            var workstation = parentService.GetAncestorWorkstation(this.RealNode);
            if (workstation != null)
            {
                this.WorkStationNo = workstation.WorkStationNo;
                this.CommType = 2;
            }
            #endregion

            // With an ancestor node, Address takes that node's address, or null when it has none;
            // without one, Address is kept and LocalAddr is cleared.
            var node = parentService.GetAncestorNode(this.RealNode);
            if (node != null)
            {

                this.Address = node.Address == null ? null : (short?)node.Address;
            }
            else
            {
                this.LocalAddr = null;
            }
            // Runs before the monitoring record and repository save, using the ID as it stands at
            // this point.
            new PELVOTO.DeviceDeploy.Repositories.Linq.HelperRepository().SetControllerCommunicateIP(this.ID);
            var repository = RepositoryService.Create<ControllerDevice>();
            var monDeviceService = PELVOTO.BLL.MonDeviceService.Instance();
            // Single quotes are doubled, so a name such as A'1 gives "4_A''1"; DeleteDevice builds
            // the same id, and the two must stay in step.
            string monGuID = "4_" + this.Name.Replace("'", "''");
            if (this.IsNew)
            {
                // Action 0 marks an insert for ToUploadInfo, 1 an update and 2 a delete.
                monDeviceService.AddMonDevice(monGuID, 4, Addr, 2, this.ToUploadInfo(0));
                // The repository must derive from RepositoryBase, or this cast throws; the sync
                // SQL then runs on its context before Save.
                var context = ((PELVOTO.DeviceDeploy.Services.RepositoryBase)repository).Context;
                this.Inserted(context);
            }
            else
            {
                monDeviceService.UpdateMonDevice(monGuID, Addr, this.ToUploadInfo(1));
                var context = ((PELVOTO.DeviceDeploy.Services.RepositoryBase)repository).Context;
                this.Updated(context);
            }
            // The repository's result becomes the method's result.
            return repository.Save(this);
        }

        /// <summary>
        /// Reads the parameter table on every call, so Inserted, Updated and Deleted each query it
        /// again.
        /// </summary>
        protected virtual bool IsSk()
        {
            var repository = new PELVOTO.DeviceDeploy.Repositories.Linq.HelperRepository();
            var data = repository.GetSysParams();
            var query = data.Where(i => i.SysType == "Parking" && i.ItemName == "DalvoNix");
            // Tax sync is on only when exactly one Parking/DalvoNix row exists and its value is
            // "1"; zero or duplicate rows turn it off.
            return query != null && query.Count() == 1 && query.First().ItemValue == "1";
        }

        /// <summary>
        /// Terminal_Type is "01" only when IOFlag is 1; a null or any other value gives "02".
        /// </summary>
        private dynamic BuildObject()
        {
            dynamic r = new ExpandoObject();
            r.Terminal_ID = this.ControllerNo;
            r.Terminal_Type = this.IOFlag == 1 ? "01" : "02";
            r.Terminal_Model = "控制机";
            r.Status_ID = "01";
            return r;
        }

        /// <summary>
        /// SQL is built only when IsSk is true; an empty builder means nothing is executed. The
        /// column list names BookTime, where the update and delete lists name LMTime, and
        /// Terminal_ID is given as the key column.
        /// </summary>
        protected virtual void Inserted(PELVOTO.DeviceDeploy.Repositories.Linq.DbContext context)
        {
            var sb = new StringBuilder();
            if (this.IsSk())
            {
                var syncDb = new DefaultDynamicSyncDb("sync_device", new string[] { "Terminal_ID", "Terminal_Type", "Terminal_Model", "Status_ID", "BookTime" }, new string[] { "Terminal_ID" });
                dynamic newData = this.BuildObject();
                sb.Append(syncDb.BuildInsertSql(newData));
            }

            var strSql = sb.ToString();
            if (string.IsNullOrWhiteSpace(strSql))
                return;
            context.ExecuteCommand(strSql);
        }

        /// <summary>
        /// Same flow as Inserted, but builds an update statement keyed on Terminal_ID.
        /// </summary>
        protected virtual void Updated(PELVOTO.DeviceDeploy.Repositories.Linq.DbContext context)
        {
            var sb = new StringBuilder();
            if (this.IsSk())
            {
                var syncDb = new DefaultDynamicSyncDb("sync_device", new string[] { "Terminal_ID", "Terminal_Type", "Terminal_Model", "Status_ID", "LMTime" }, new string[] { "Terminal_ID" });
                dynamic newData = this.BuildObject();
                sb.Append(syncDb.BuildUpdateSql(newData));
            }

            var strSql = sb.ToString();
            if (string.IsNullOrWhiteSpace(strSql))
                return;
            context.ExecuteCommand(strSql);
        }

        /// <summary>
        /// Same flow as Updated, but builds a delete statement from the same object.
        /// </summary>
        protected virtual void Deleted(PELVOTO.DeviceDeploy.Repositories.Linq.DbContext context)
        {
            var sb = new StringBuilder();
            if (this.IsSk())
            {
                var syncDb = new DefaultDynamicSyncDb("sync_device", new string[] { "Terminal_ID", "Terminal_Type", "Terminal_Model", "Status_ID", "LMTime" }, new string[] { "Terminal_ID" });
                dynamic newData = this.BuildObject();
                sb.Append(syncDb.BuildDeleteSql(newData));
            }

            var strSql = sb.ToString();
            if (string.IsNullOrWhiteSpace(strSql))
                return;
            context.ExecuteCommand(strSql);
        }

        /// <summary>
        /// Order of steps: remove the monitoring record, run the sync delete on the repository
        /// context, then delete through the repository, whose result is returned.
        /// </summary>
        internal override bool DeleteDevice()
        {
            var repository = RepositoryService.Create<ControllerDevice>();
            string monGuID = "4_" + this.Name.Replace("'", "''");
            PELVOTO.BLL.MonDeviceService.Instance().DeleteMonDevice(monGuID, ToUploadInfo(2));
            var context = ((PELVOTO.DeviceDeploy.Services.RepositoryBase)repository).Context;
            this.Deleted(context);
            return repository.Delete(this);
        }

        /// <summary>
        /// Success means only that a response arrived; its content is not examined.
        /// </summary>
        public bool SetTime(DateTime time)
        {
            var req = new X1201ReqPackage();
            req.DestAddr = Addr;
            req.Time = time;
            var res = req.SyncSend();
            return res != null;
        }

        /// <summary>
        /// Sends the same time request as SetTime and reports success in the same way.
        /// </summary>
        public bool SyncDatetime(DateTime time)
        {
            var req = new X1201ReqPackage();
            var comm = CommunicateFactory.Create();
            req.DestAddr = Addr;
            req.Time = time;
            var res = req.SyncSend();
            return res != null;
        }

        /// <summary>
        /// Returns the controller's time from the typed response, or null when there is no
        /// response.
        /// </summary>
        public DateTime? GetTime()
        {
            var req = new X1281ReqPackage();
            req.DestAddr = Addr;
            var res = req.SyncSend<X1281ResPackage>();
            if (res != null)
                return res.Time;
            return null;
        }

        /// <summary>
        /// Throws when BelongAreaID is null or the area list is null, and returns false when no
        /// area has a matching id.
        /// </summary>
        private bool IsBasement
        {
            get
            {
                var id = BelongAreaID;
                if (id == null)
                    throw new Exception("控制机所属区域不能为空");
                var areaData = PELVOTO.BLL.Park_AreaParams.Instance().GetList();
                if (areaData == null)
                    throw new Exception("车场区域不能为空");
                var area = areaData.FirstOrDefault(i => i.AreaID == BelongAreaID);
                if (area == null)
                    return false;
                return area.IsBasement;
            }
        }

        /// <summary>
        /// Null area ids are sent as 255, and the casts to byte keep only 0 to 255 unchanged.
        /// CtrlIOType 2 maps to 1, 3 maps to 2, and null (treated as 1) or any other value maps to
        /// 0xff. IsBasement can throw here when BelongAreaID is null.
        /// </summary>
        public bool SetArea()
        {
            var req = new X2103ReqPackage();
            req.DestAddr = Addr;
            req.From = (byte)(FromAreaID ?? 255);
            req.To = (byte)(ToAreaID ?? 255);
            req.Belong = (byte)(BelongAreaID ?? 255);
            var type = CtrlIOType ?? (short)1;
            switch (type)
            {
                case 2:
                    req.Type = 1;
                    break;
                case 3:
                    req.Type = (byte)2;
                    break;
                default:
                    req.Type = 0xff;
                    break;
            }
            req.IsCharge = (byte)((this.IsCharge ?? false) ? 1 : 0);
            req.IsBasement = (byte)(this.IsBasement ? 1 : 0);
            var res = req.SyncSend();
            return res != null;
        }

        /**该功能关系到通讯安全，并且只有读写狗配置车场秘钥之后才能进行。
         * 调用设置区域信息之前，应当读取加密狗相关信息，再调用该功能
         * **/
        public bool InitKey()
        {
            // Returns false without sending anything when no dog info can be read.
            var dogInfo = DogHelper.ReadDogInfo();
            if (dogInfo == null)
            {
                return false;
            }
            var req = new X1288ReqPackage();
            req.DestAddr = Addr;
            // AllowBlank and AllowUser must be integer text or int.Parse throws; the parsed values
            // are then cast to byte.
            req.AMBlank = (byte)int.Parse(dogInfo.AllowBlank);
            req.AUserPsw = (byte)int.Parse(dogInfo.AllowUser);
            req.APInitPsw = dogInfo.InitPsw;
            req.APUserPsw = dogInfo.UserPsw;
            var res = req.SyncSend();
            return res != null;
        }


        /// <summary>
        /// 设置车场参数
        /// </summary>
        /// <returns></returns>

        public bool SetParam()
        {
            // UseHoliday is true only when the first Parking/HolidayOpen row holds "1".
            var repository = new PELVOTO.DeviceDeploy.Repositories.Linq.HelperRepository();
            var data = repository.GetSysParams();
            var holidayOpen = data.Where(i => i.SysType == "Parking" && i.ItemName == "HolidayOpen").FirstOrDefault().ItemValue == "1";
            X2102ReqPackage req = new X2102ReqPackage();
            req.DestAddr = Addr;
            // Unset ports are sent as 0, as in CtrlDevices.
            req.Com1 = (byte)(CtrlDevice1 ?? 0);
            req.Com2 = (byte)(CtrlDevice2 ?? 0);
            req.Com3 = (byte)(CtrlDevice3 ?? 0);
            req.Com4 = (byte)(CtrlDevice4 ?? 0);
            req.CardDevice = (byte)((this.HasCardDevice ?? false) ? 1 : 0);
            // FeeMode can load the workstation list, and FreeMinutes, ICReadWriteMode, ICSectorNo
            // and FreeLeaveMinute each reread the parameter table, so one SetParam call reads that
            // table five times.
            req.FeeMode = this.FeeMode;
            req.FreeMinutes = this.FreeMinutes;
            req.ICReadWriteMode = this.ICReadWriteMode;
            req.ICSectorNo = this.ICSectorNo;
            req.LedType = (byte)0x32;
            req.FreeLeaveMinute = this.FreeLeaveMinute;
            // Missing dog info throws, so nothing is sent without a park symbol.
            var dogInfo = DogHelper.ReadDogInfo();
            if (dogInfo != null)
            {
                try
                {
                    if (!SysParams.IsBus)
                    {
                        // The symbol is parsed as hexadecimal, for example "1A2B" gives 0x1A2B,
                        // which is 6699; more than four hex digits overflow UInt16 and end in the
                        // catch.
                        req.ParkNo = UInt16.Parse(dogInfo.PSymbol, System.Globalization.NumberStyles.AllowHexSpecifier);
                        req.CardVersion = CardVersion.Arm;
                    }
                    else
                    {
                        // The first two characters are encoded with Encoding.Default, and the
                        // first byte becomes the high byte; for example "AB" gives 0x41 and 0x42,
                        // which makes 0x4142, or 16706. A symbol shorter than two characters
                        // throws inside the try.
                        var arr = Encoding.Default.GetBytes(dogInfo.PSymbol.Substring(0, 2));
                        req.ParkNo = (ushort)((arr[0] << 8) + arr[1]);
                        req.CardVersion = CardVersion.Bus;
                    }
                }
                catch
                {
                    // Every parse or substring failure above is replaced by this single exception.
                    throw new Exception("加密狗中车场标志错误");
                }
            }
            else
                throw new Exception("加密狗错误");
            req.PlaceMode = (byte)(0x31);
            // ReaderType 1 is sent as 0x31 and anything else as 0x30, in line with IsGroundDetect.
            req.ReaderType = (byte)((this.ReaderType ?? 0) == 1 ? 0x31 : 0x30);
            req.UseHoliday = holidayOpen;
            //ic卡卡长
            req.CardLength = CardLength.L18;
            // Inverted: a null or false HourOnController leaves hour cards enabled.
            req.UseHourCard = !(this.HourOnController ?? false);
            req.SoundType = (byte)(this.SoundType ?? 0);
            // A response that is not an X2102ResPackage counts as failure, just like no response.
            var res = req.SyncSend() as X2102ResPackage;
            if (res != null)
                return true;
            else
            return false;
        }

        /// <summary>
        /// The language comes from the cached SysParams and is sent as is.
        /// </summary>
        public bool SetControllerLanguage()
        {
            var language = SysParams.ControllerLanguage;
            var req = new X1300ReqPackage();
            req.DestAddr = Addr;
            req.Language = language;
            var res = req.SyncSend();
            return res != null;
        }

        /// <summary>
        /// 设置开关参数
        /// </summary>
        /// <returns></returns>
        public bool SetSwitchParam()
        {
            var req = new X8003ReqPackage();
            req.DestAddr = Addr;
            req.Infrared = Infrared ?? false;
            req.KeepShort = KeepShort ?? false;
            req.InductionStop = InductionStop ?? false;
            req.Remembrance = Remembrance ?? false;
            var res = req.SyncSend();
            return res != null;
        }

        /// <summary>
        /// Converts the raw response into the typed switch package, or returns null when there is
        /// no response.
        /// </summary>
        public X8004ResPackage GetSwitchParam()
        {
            var req = new X8004ReqPackage();
            req.DestAddr = Addr;
            var res = req.SyncSend();
            if (res != null)
                return res.Create<X8004ResPackage>();
            return null;
        }

        /// <summary>
        /// The typed response is returned as is, with no success check.
        /// </summary>
        public X21B2ResPackage GetParam()
        {
            var req = new X21B2ReqPackage();
            req.DestAddr = Addr;
            var res = req.SyncSend<X21B2ResPackage>();
            return res;
        }

        /// <summary>
        /// A body-less request built from the bare command code, paired with its typed response.
        /// </summary>
        public X2183ResPackage GetArea()
        {
            var req = new SimpleReqPackage(0x2183);
            req.DestAddr = Addr;
            var res = req.SyncSend<X2183ResPackage>();
            return res;
        }


        /// <summary>
        /// A null flag is sent as 1, matching the constructor default.
        /// </summary>
        public bool SetInOutFlag()
        {
            var req = new X2104ReqPackage();
            req.DestAddr = Addr;
            req.InOutFlag = InOutFlag ?? 1;
            var res = req.SyncSend();
            return res != null;
        }

        public X2184ResPackage GetInOutFlag()
        {
            var req = new SimpleReqPackage(0x2184);
            req.DestAddr = Addr;
            var res = req.SyncSend<X2184ResPackage>();
            return res;
        }

        /// <summary>
        /// ReqRes is set to 0 before sending, and success again means only that a response arrived.
        /// </summary>
        public bool InitController()
        {
            var req = new X1000ReqPackage();
            req.ReqRes = 0;
            req.DestAddr = Addr;
            var res = req.SyncSend();
            return res != null;
        }

        public bool SetLedInfo()
        {
            var req = new X2101ReqPackage(LEDInfo);
            req.DestAddr = Addr;
            var res = req.SyncSend();
            return res != null;
        }

        /// <summary>
        /// GateWay, SubNetMask and ServerIP come from appSettings, and IPAddress.Parse throws when
        /// any of them is missing or malformed. ServerIP fills both the ServerIP and IP fields.
        /// </summary>
        public bool SetServerAddress()
        {
            var gateWay = ConfigurationManager.AppSettings["GateWay"];
            var subNetMask = ConfigurationManager.AppSettings["SubNetMask"];
            var serverIP = ConfigurationManager.AppSettings["ServerIP"];
            var req1 = new X120AReqPackage();
            var ipAddress = IPAddress.Parse(serverIP);
            req1.ServerIP = ipAddress;
            req1.MaskIP = IPAddress.Parse(subNetMask);
            req1.GateWay = IPAddress.Parse(gateWay);
            req1.DestAddr = Addr;
            req1.IP = ipAddress;
            // Success needs at least one reply within the timeout value 1000.
            var res = req1.UdpSend(1000).Count() > 0;

            var req2 = new X1001ReqPackage();
            req2.DestAddr = Addr;
            // Because && short-circuits, the second request is sent only when the first one got a
            // reply.
            res = res && req2.UdpSend(1000).Count() > 0;

            return res;
        }

        /// <summary>
        /// 设置终端参数
        /// </summary>
        /// <returns></returns>
        public bool SetBaudRate()
        {
            var dic = GetDefaultBaud();
            var req = new X1214ReqPackage();
            req.DestAddr = Addr;
            int v = 0;
            req.Com1 = (byte)(dic.TryGetValue(CtrlDevice1 ?? 0, out v) ? v : 2);
            req.Com2 = (byte)(dic.TryGetValue(CtrlDevice2 ?? 0, out v) ? v : 2);
            req.Com3 = (byte)(dic.TryGetValue(CtrlDevice3 ?? 0, out v) ? v : 2);
            req.Com4 = (byte)(dic.TryGetValue(CtrlDevice4 ?? 0, out v) ? v : 2);
            var res = req.SyncSend();
            return res != null;
        }

        public bool SetParkingTel()
        {
            // The phone text is encoded into a fixed 13-byte field: longer text is cut at 13
            // bytes, and shorter text is padded with zero bytes, so an 11-byte number leaves 2
            // trailing zeros.
            var item = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "ParkingTel");
            var tel1 = Encoding.Default.GetBytes(item.ItemValue);
            var tel = new byte[13];
            Array.Copy(tel1, tel, Math.Min(tel1.Length, tel.Length));
            var req = new SimpleReqPackage(0x215E, tel);
            req.DestAddr = Addr;
            var res = req.SyncSend();
            return res != null;
        }

        /// <summary>
        /// A null local address is reported as 0.
        /// </summary>
        protected override short GetLocalAddr()
        {
            return this.LocalAddr ?? 0;
        }

        /// <summary>
        /// A null address is reported as 0.
        /// </summary>
        protected override short GetAddress()
        {
            return this.Address ?? 0;
        }

        /// <summary>
        /// Builds the device-id to baud map from the parkDevice config section; ToDictionary throws
        /// if two devices share an ID.
        /// </summary>
        public virtual Dictionary<int, int> GetDefaultBaud()
        {
            var configSection = ConfigurationManager.GetSection("parkDevice") as ParkDeviceSection;
            var device = configSection.Devices;
            var r = device.ToDictionary(i => i.ID, i => i.Baud);
            return r;
        }

        /// <summary>
        /// Builds the upload record for the Park_Controller table keyed by ControllerNo, marked not
        /// uploaded and stamped with local time. Only action 2 (delete) fills Data: it first clears
        /// Picture on this instance and then serializes the whole object, while insert and update
        /// leave Data unset.
        /// </summary>
        private Pub_Upload ToUploadInfo(int action)
        {
            Pub_Upload up = new Pub_Upload();
            up.Customer = ConfigurationManager.AppSettings["Upload.Customer"];
            up.TableName = "Park_Controller";
            up.PK = "ControllerNo";
            up.PKV = this.ControllerNo;
            up.Action = action;
            up.UploadStatus = false;
            up.InDate =DateTime.Now;
            if (action == 2)
            {
                Picture = null;
                up.Data = DataConverter.JsonSerialize<ControllerDevice>(this);
            }
            return up;
        }
    }
}
