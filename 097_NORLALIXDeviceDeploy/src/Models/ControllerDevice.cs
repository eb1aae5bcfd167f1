/*
 * Models a gate-channel controller device: it holds the controller's configuration, saves that
 * configuration together with eight per-reader rows, and drives the physical controller by filling
 * numbered request packages addressed to this device and sending them one at a time with SyncSend.
 * The per-reader CardNoReverse/Usage properties are shared state. The ReaderList getter overwrites
 * them from stored reader rows, SaveDevice writes them back as rows, and DownloadControllerParams
 * copies them into its package. Batch operations gather one result per package into the Details of
 * a DeviceDownloadResult or DeviceReadResult. Firmware upgrades use separate
 * prepare/start/data/end calls, and callers must invoke them in that order because no method here
 * enforces the sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Server;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.Common;
using TordeNia.Common.Localization;
using NORLALIX.Entity;
using MELTERIA.Entity;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Role.WebUI.WebManage.service;
using TordeNia.CardSystem.Server.Dog;
using System.Configuration;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using NORLALIX.DeviceDeploy.Repositories.Linq;
using System.Net;
using NORLALIX.DeviceDeploy.Services;
using NORLALIX.Packages;
using TordeNia.CardSystem.Function.Card;
using System.Web.Script.Serialization;
using TordeNia.CardSystem.Function;
using MELTERIA.BLL.SDK;
using NORLALIX.Util;

namespace NORLALIX.DeviceDeploy.Models
{
    /// <summary>
    /// Of the members declared here, only those marked DataMember are written by the data-contract
    /// serializer: ControllerNo, CommType, Channel, Address, Location, FullName and WorkStationNo.
    /// Every other property is left out of that form.
    /// </summary>
    [DataContract]
    public class ControllerDevice : LowDevice
    {
        /// <summary>
        /// Hook that SaveDevice calls after a new device and its reader rows have been stored. It
        /// receives the repository's context, and does nothing here so that derived types can
        /// override it.
        /// </summary>
        protected virtual void Inserted(DbContext context)
        {
        }

        /// <summary>
        /// Hook that SaveDevice calls after an existing device has been saved. It gets the same
        /// repository context as Inserted.
        /// </summary>
        protected virtual void Updated(DbContext context)
        {
        }

        /// <summary>
        /// Hook that DeleteDevice calls before the repository delete runs, so an override still
        /// sees the row in place.
        /// </summary>
        protected virtual void Deleted(DbContext context)
        {
        }

        /// <summary>
        /// Cache behind the Workstation property. It stays null until a lookup finds a match, and
        /// nothing here clears it.
        /// </summary>
        WorkstationDevice _workstation;
        /// <summary>
        /// Cache behind ReaderList. Once it is filled from the reader table, it is reused for the
        /// life of this object.
        /// </summary>
        IList<Gat2_Reader> _readerList;

        /// <summary>
        /// 20131106新增取出时超时时间配置项
        /// </summary>
        /// <returns></returns>
        public int LastTime4DeleteOpenGateOnFace
        {
            // Reads the appSetting on every access and falls back to 2 when the key is missing,
            // empty or not an integer, because the parse error is swallowed. For example, "5"
            // gives 5, while "abc" or an absent key gives 2.
            get
            {
                int ltt = 2;
                string strtimeout = System.Configuration.ConfigurationManager.AppSettings["LastTime4DeleteOpenGateOnFace"];
                if (!string.IsNullOrEmpty(strtimeout))
                {
                    try
                    {
                        ltt = int.Parse(strtimeout);
                    }
                    catch { }
                }
                return ltt;
            }
        }
        

        public static ITranslate Translate
        {
            // Write-only setter. It stores the translator in the static _translate field, which is
            // not declared in this class, so the value is shared by all instances.
            set
            {
                _translate = value;
            }
        }

        /// <summary>
        /// The pattern accepts any 1 to 20 characters. SaveDevice also rejects a new controller
        /// whose number already exists.
        /// </summary>
        [DataMember, Required, RegularExpression(@"^[\w\W]{1,20}$", ErrorMessage = "不能为空,且最多20个字符"), Display(Name = "通道编号")]
        public string ControllerNo { get; set; }

        public override string Name
        {
            // The controller number serves as the display name, while AliasName uses FullName.
            get { return ControllerNo; }
        }

        protected override string Prefix
        {
            get { return "CT"; }
        }

        public override string TypeName
        {
            get { return "控制机"; }
        }

        public override string AliasName
        {
            get { return FullName; }
        }

        protected override int TypeID
        {
            get { return 3200; }
        }

        /// <summary>
        /// SaveDevice sets this to 2 whenever an ancestor workstation is found for the device's
        /// node.
        /// </summary>
        [DataMember]
        public short? CommType { get; set; }

        [DataMember]
        public string Channel { get; set; }

        /// <summary>
        /// The pattern accepts exactly 1 to 254 and rejects values such as 0, 255 and leading zeros
        /// like "01". SaveDevice may replace this with the address of an ancestor node, and
        /// GetAddress and the upgrade methods fall back to 0 when it is null.
        /// </summary>
        [DataMember, Required, Display(Name = "通讯地址"), RegularExpression(@"^([1-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-4])$", ErrorMessage = "只能输入数字(1-254)")]
        public short? Address { get; set; }

        [DataMember]
        public short? Location { get; set; }

        public string AreaNo { get; set; }

        /// <summary>
        /// Sent as the package Area in DownloadControllerParams only when it has a value. The cast
        /// to byte keeps the low 8 bits, so 260 would go out as 4.
        /// </summary>
        public int? AreaID { get; set; }

        /// <summary>
        /// Sent as UseCardLimit, with null sent as 0.
        /// </summary>
        public short? CardInterval { get; set; }

        /// <summary>
        /// Sent as GateMode. Like Speed, AllowEnterTime, WarningTime and PassTime below, a null
        /// becomes 0 and the value is cast to byte.
        /// </summary>
        public short? WorkMode { get; set; }

        public short? Speed { get; set; }

        public short? AllowEnterTime { get; set; }

        public short? WarningTime { get; set; }

        public short? PassTime { get; set; }

        public bool? PowerOff { get; set; }

        public bool? Counter { get; set; }

        [Obsolete("废弃属性")]
        public string MainCtrlNo { get; set; }

        public int? MainCtrlID { get; set; }

        [Obsolete("废弃属性")]
        public bool? Reader1 { get; set; }

        [Obsolete("废弃属性")]
        public bool? Reader2 { get; set; }

        [Obsolete("废弃属性")]
        public bool? Reader3 { get; set; }

        public bool? Suspend { get; set; }

        public short? DisorderCount { get; set; }

        public short? DownloadStatus { get; set; }

        /// <summary>
        /// Sent as 1 when true and 0 when false or null.
        /// </summary>
        public bool? MemoryEnabled { get; set; }

        /// <summary>
        /// The value SetStorageFlag sends, with null treated as false.
        /// </summary>
        public bool? StorageFlag { get; set; }

        /// <summary>
        /// Reader11 to Reader14 correspond to stored ReaderNo 1 to 4, and Reader21 to Reader24 to
        /// ReaderNo 5 to 8. The ReaderList getter overwrites these properties, and SaveDevice
        /// stores them.
        /// </summary>
        public bool? Reader11CardNoReverse { get; set; }

        public bool? Reader12CardNoReverse { get; set; }

        public bool? Reader13CardNoReverse { get; set; }

        public bool? Reader14CardNoReverse { get; set; }

        public bool? Reader21CardNoReverse { get; set; }

        public bool? Reader22CardNoReverse { get; set; }

        public bool? Reader23CardNoReverse { get; set; }

        public bool? Reader24CardNoReverse { get; set; }

        /// <summary>
        /// Usage values follow the same 11–14 / 21–24 to ReaderNo 1–8 mapping. SaveDevice stores
        /// null as 0.
        /// </summary>
        public int? Reader11Usage { get; set; }

        public int? Reader12Usage { get; set; }

        public int? Reader13Usage { get; set; }

        public int? Reader14Usage { get; set; }

        public int? Reader21Usage { get; set; }

        public int? Reader22Usage { get; set; }

        public int? Reader23Usage { get; set; }

        public int? Reader24Usage { get; set; }

        /// <summary>
        /// DownloadVideoInfo sends this as LCD1Text, and LogoOut as LCD2Text.
        /// </summary>
        public string LogoIn { get; set; }

        public string LogoOut { get; set; }

        public string LEDIn { get; set; }

        public string LEDOut { get; set; }

        public string Reader1VideoControllerNo { get; set; }

        public string Reader2VideoControllerNo { get; set; }

        public bool? EnableTemperatureCheck { get; set; }

        /// <summary>
        /// GetInTemperatureCtrl fills this from the matching temperature controller, and
        /// GetOutTemperatureCtrl fills Reader2TempControllerNo.
        /// </summary>
        public string Reader1TempControllerNo { get; set; }

        public string Reader2TempControllerNo { get; set; }

        public string Reader1FingerControllerNo { get; set; }

        public string Reader2FingerControllerNo { get; set; }

        [RegularExpression(@"^[\w\W]{0,50}$", ErrorMessage = "最多50个字符"), Display(Name = "备注")]
        public string Remark { get; set; }

        [DataMember, Required, RegularExpression(@"^[\w\W]{1,32}$", ErrorMessage = "不能为空,且最多32个字符"), Display(Name = "通道名称")]
        public string FullName { get; set; }

        /// <summary>
        /// This is the key the Workstation property searches by. SaveDevice overwrites it from an
        /// ancestor workstation, and the holiday and time-section messages print it.
        /// </summary>
        [DataMember]
        public string WorkStationNo { get; set; }

        /// <summary>
        /// 下载状态
        /// </summary>
        public override int? Download
        {
            get 
            {
                // A null DownloadStatus is reported as 0. The constructor also starts it at 0.
                return DownloadStatus ?? 0; 
            }
        }

        [ScriptIgnore]
        public WorkstationDevice Workstation
        {
            // Searches all WorkstationDevice entries for a matching WorkStationNo and caches the
            // first hit. When the number is blank or nothing matches, null is returned and the
            // lookup runs again on the next access. Once a hit is cached, later changes to
            // WorkStationNo do not refresh it.
            get
            {
                if (_workstation == null)
                {
                    if (!string.IsNullOrWhiteSpace(this.WorkStationNo))
                    {
                        _workstation = Gets<WorkstationDevice>().Where(i => i.WorkStationNo == this.WorkStationNo).FirstOrDefault();
                    }
                }
                return _workstation;
            }
        }

        [ScriptIgnore]
        public IList<Gat2_Reader> ReaderList
        {
            // Loads the controller's reader rows once, doubling any single quote so it fits inside
            // the quoted filter. Every access, not only the first, then copies each row's settings
            // into the matching Reader property, so reading this property discards unsaved edits
            // to those properties.
            get
            {
                // With a blank ControllerNo, nothing is loaded and the getter returns null without
                // touching the Reader properties.
                if (_readerList == null && !string.IsNullOrWhiteSpace(this.ControllerNo))
                {
                    _readerList = NORLALIX.BLL.Gat2_Reader.Instance().GetModelList(string.Format("ControllerNo='{0}'", this.ControllerNo.Replace("'", "''")));
                }
                if (_readerList != null)
                {
                    foreach (Gat2_Reader model in _readerList)
                    {
                        // ReaderNo 1–4 fill Reader11–14 and 5–8 fill Reader21–24. For example, a
                        // row with ReaderNo 6 sets Reader22. Numbers outside 1–8 are ignored, and
                        // if two rows share a number the later one in the list wins.
                        switch (model.ReaderNo)
                        {
                            case 1: //1号读头
                                Reader11CardNoReverse = model.CardNoReverse;
                                Reader11Usage = model.Usage;
                                break;
                            case 2: //2号读头
                                Reader12CardNoReverse = model.CardNoReverse;
                                Reader12Usage = model.Usage;
                                break;
                            case 3: //3号读头
                                Reader13CardNoReverse = model.CardNoReverse;
                                Reader13Usage = model.Usage;
                                break;
                            case 4: //4号读头
                                Reader14CardNoReverse = model.CardNoReverse;
                                Reader14Usage = model.Usage;
                                break;
                            case 5: //5号读头
                                Reader21CardNoReverse = model.CardNoReverse;
                                Reader21Usage = model.Usage;
                                break;
                            case 6: //6号读头
                                Reader22CardNoReverse = model.CardNoReverse;
                                Reader22Usage = model.Usage;
                                break;
                            case 7: //7号读头
                                Reader23CardNoReverse = model.CardNoReverse;
                                Reader23Usage = model.Usage;
                                break;
                            case 8: //8号读头
                                Reader24CardNoReverse = model.CardNoReverse;
                                Reader24Usage = model.Usage;
                                break;
                        }
                    }
                }
                return _readerList;
            }
        }

        public ControllerDevice()
        {
            // Starts the download state at 0 so that a new device reports "not downloaded" rather
            // than null.
            this.DownloadStatus = 0;
        }

        public override string GetDefaultNo()
        {
            // Gathers every existing controller number and lets the base overload pick a default
            // number that is not among them.
            var keys = Gets<ControllerDevice>().Select(i => i.ControllerNo);
            return this.GetDefaultNo(keys);
        }
        /// <summary>
        /// Validates, fills fields derived from the device tree, saves the device, then rewrites
        /// its eight reader rows before running the Inserted or Updated hook. Validation failures
        /// throw before anything is written.
        /// </summary>
        protected override bool SaveDevice()
        {
            //验证编号
            if (this.IsNew)
            {
                // Only new devices are checked for a duplicate number. An existing device keeps
                // its number through an update.
                if (Gets<ControllerDevice>().Any(i => i.ControllerNo == this.ControllerNo))
                    throw new Exception("控制机编号不能重复");
            }
            //判断通信地址是否冲突
            if (ExistAddr())
            {
                throw new Exception("地址冲突");
            }
            var service = new DefaulParentService();
            // When the device sits under a workstation in the tree, that workstation's number and
            // CommType 2 replace whatever was entered.
            var ws = service.GetAncestorWorkstation(this.RealNode);
            if (ws != null)
            {
                this.WorkStationNo = ws.WorkStationNo;
                this.CommType = 2;
            }
            var nd = service.GetAncestorNode(this.RealNode);
            // An ancestor node's address, cast to short?, overrides the entered Address.
            if (nd != null)
            {
                this.Address = (short?)nd.Address;
            }
            // Called with this device's ID before the repository save.
            new NORLALIX.DeviceDeploy.Repositories.Linq.HelperRepository().SetControllerCommunicateIP(this.ID);

            var depository = RepositoryService.Create<ControllerDevice>();
            var result = depository.Save(this);
            // Existing reader rows for this controller number are deleted first, so the eight Add
            // calls below replace them rather than adding duplicates.
            NORLALIX.BLL.Gat2_Reader.Instance().Delete(ControllerNo);

            // A single Gat2_Reader object is reused. Before each of the eight Add calls, its
            // ReaderNo, CardNoReverse and Usage are set for readers 1 to 8, with null flags stored
            // as false and null usage as 0.
            var gat2_reader_1860 = new Gat2_Reader();
            gat2_reader_1860.ControllerNo = this.ControllerNo;
            gat2_reader_1860.ReaderNo = 1;

            gat2_reader_1860.CardNoReverse = this.Reader11CardNoReverse ?? false;
            gat2_reader_1860.Usage = this.Reader11Usage ?? 0;
            NORLALIX.BLL.Gat2_Reader.Instance().Add(gat2_reader_1860);

            gat2_reader_1860.ReaderNo = 2;
            gat2_reader_1860.CardNoReverse = this.Reader12CardNoReverse ?? false;
            gat2_reader_1860.Usage = this.Reader12Usage ?? 0;
            NORLALIX.BLL.Gat2_Reader.Instance().Add(gat2_reader_1860);

            gat2_reader_1860.ReaderNo = 3;
            gat2_reader_1860.CardNoReverse = this.Reader13CardNoReverse ?? false;
            gat2_reader_1860.Usage = this.Reader13Usage ?? 0;
            NORLALIX.BLL.Gat2_Reader.Instance().Add(gat2_reader_1860);

            gat2_reader_1860.ReaderNo = 4;
            gat2_reader_1860.CardNoReverse = this.Reader14CardNoReverse ?? false;
            gat2_reader_1860.Usage = this.Reader14Usage ?? 0;
            NORLALIX.BLL.Gat2_Reader.Instance().Add(gat2_reader_1860);

            gat2_reader_1860.ReaderNo = 5;
            gat2_reader_1860.CardNoReverse = this.Reader21CardNoReverse ?? false;
            gat2_reader_1860.Usage = this.Reader21Usage ?? 0;
            NORLALIX.BLL.Gat2_Reader.Instance().Add(gat2_reader_1860);

            gat2_reader_1860.ReaderNo = 6;
            gat2_reader_1860.CardNoReverse = this.Reader22CardNoReverse ?? false;
            gat2_reader_1860.Usage = this.Reader22Usage ?? 0;
            NORLALIX.BLL.Gat2_Reader.Instance().Add(gat2_reader_1860);

            gat2_reader_1860.ReaderNo = 7;
            gat2_reader_1860.CardNoReverse = this.Reader23CardNoReverse ?? false;
            gat2_reader_1860.Usage = this.Reader23Usage ?? 0;
            NORLALIX.BLL.Gat2_Reader.Instance().Add(gat2_reader_1860);

            gat2_reader_1860.ReaderNo = 8;
            gat2_reader_1860.CardNoReverse = this.Reader24CardNoReverse ?? false;
            gat2_reader_1860.Usage = this.Reader24Usage ?? 0;
            NORLALIX.BLL.Gat2_Reader.Instance().Add(gat2_reader_1860);

            // Chooses between the Inserted and Updated hooks from IsNew as it reads after the
            // save, passing the context of the repository used for the save.
            if (IsNew)
            {
                var context = (depository as RepositoryBase).Context;
                this.Inserted(context);
            }
            else
            {
                var context = (depository as RepositoryBase).Context;
                this.Updated(context);
            }
            return result;
        }



        internal override bool DeleteDevice()
        {
            // The Deleted hook gets the repository context before the row is removed. The result
            // is the repository's delete outcome.
            var depository = RepositoryService.Create<ControllerDevice>();
            var context = (depository as RepositoryBase).Context;
            this.Deleted(context);
            return depository.Delete(this);
        }
        
        //发送数据包：时钟同步数据包
        public bool InitController()
        {
            // Sends an X1000 request with ReqRes 0 and reports only whether any reply came back.
            // The reply's Status is not checked.
            X1000ReqPackage pkg = new X1000ReqPackage();
            pkg.ReqRes = 0;
            pkg.DestAddr = this.Addr;
            return pkg.SyncSend() != null;
        }
        //发送数据包：设置控制机时间
        public bool SetTime(DateTime time)
        {
            // Succeeds when the controller answers at all, without checking Status.
            X1201ReqPackage pkg = new X1201ReqPackage();
            pkg.DestAddr = this.Addr;
            pkg.Time = time;
            Package pkgResult = pkg.SyncSend();
            return pkgResult != null;
        }

        public DateTime? GetTime()
        {
            // Returns the controller's clock from the X1281 reply, or null when there is no reply.
            X1281ReqPackage pkg = new X1281ReqPackage();
            pkg.DestAddr = this.Addr;
            X1281ResPackage result = pkg.SyncSend<X1281ResPackage>();
            if (result != null)
                return result.Time;
            return null;
        }

        public X1282ResPackage ReadControllerVersion()
        {
            // Returns the typed reply as is, or null, leaving interpretation to the caller. The
            // two board-version reads below follow the same pattern.
            X1282ReqPackage pkg = new X1282ReqPackage();
            pkg.DestAddr = this.Addr;
            return pkg.SyncSend<X1282ResPackage>();
        }

        public X32A0ResPackage ReadDriverBoardVersion()
        {
            X32A0ReqPackage pkg = new X32A0ReqPackage();
            pkg.DestAddr = this.Addr;
            return pkg.SyncSend<X32A0ResPackage>();
        }

        public X32A1ResPackage ReadReaderBoardVersion()
        {
            X32A1ReqPackage pkg = new X32A1ReqPackage();
            pkg.DestAddr = this.Addr;
            return pkg.SyncSend<X32A1ResPackage>();
        }
        //发送数据包：下载加密狗信息、下载控制机最大扇区、下载控制机初始化密钥参数
        public bool InitKey()
        {
            // Stops with false before sending anything when the dongle data is null or empty.
            string dogInfo = DogHelper.Read();

            if (dogInfo == null || dogInfo.Length == 0)
                return false;

            X1288ReqPackage pkg = new X1288ReqPackage();
            DogStuct dog = new DogStuct(dogInfo);//加密狗数据
            pkg.DestAddr = this.Addr;

            // AllowBlank and AllowUser are decimal strings. int.Parse throws on non-numeric text,
            // and in an unchecked context the byte cast keeps the low 8 bits, so 300 becomes 44.
            pkg.AMBlank = (byte)int.Parse(dog.AllowBlank);
            pkg.AUserPsw = (byte)int.Parse(dog.AllowUser);
            pkg.APInitPsw = dog.InitPsw;
            pkg.APUserPsw = dog.UserPsw;

            // Any reply counts as success, without checking Status.
            Package pkgResult = pkg.SyncSend();
            return pkgResult != null;
        }

        /// <summary>
        /// 下载控制机参数（通过多个数据包）
        /// </summary>
        /// <param name="sendFlag">Bit0=0 启动程序时取内存设置 =1 启动程序时取扩展区设置,Bit1=0 收到卡不处理 =1 收到卡后断开读头连接,Bit2=0 不发送扩展区参数 =1 发送扩展区参数</param>
        /// <returns></returns>
        public bool DownloadControllerParams(int sendFlag)
        {
            // Builds one X320A package from the cached system settings, the dongle data and this
            // device's properties, and succeeds only on a reply with Status 0.
            var set = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByCache();
            string dogInfo = DogHelper.Read();
            DogStuct dog = new DogStuct(dogInfo);//加密狗数据
            // Throws when the dongle's AllowBlank is blank or its expiry date has already passed,
            // so nothing is sent without valid dongle data.
            if (dog == null || string.IsNullOrWhiteSpace(dog.AllowBlank))
            {
                throw new Exception(T("加密狗信息错误"));
            }
            if (dog.PExpiryDate < DateTime.Now)
            {
                throw new Exception(T("加密狗过期"));
            }

            var req = new X320AReqPackage();
            // The destination comes from SetAddr(0, Addr) instead of Addr itself, the same form
            // that DownloadAllowRight and ReadAllowRight use.
            req.DestAddr = req.SetAddr(0, this.Addr);
            // The two sector settings are parsed as Int16 and then narrowed to byte.
            // Convert.ToInt16 throws when a setting is not a valid number.
            req.SectorNum = (byte)Convert.ToInt16(set.GSector1);
            req.SectorNum2 = (byte)Convert.ToInt16(set.GSector2);
            // Only the low 8 bits of sendFlag reach the package.
            req.SendFlag = (byte)sendFlag;
            if (this.AreaID != null)
                req.Area = (byte)this.AreaID;
            req.UseCardLimit = (byte)(this.CardInterval ?? 0); //带离限制

            // Mode defaults to 1 and changes to 0 only when the system's GateCardType setting is
            // exactly "2".
            req.Mode = 1;

            if (set.GateCardType == "2")
            {
                req.Mode = 0;
            }
            // Reading ReaderList here refreshes the eight Reader properties from the stored reader
            // rows, so the values copied below are the saved ones, not unsaved edits.
            var readerList = this.ReaderList;

            req.Reader11CardNoReverse = (this.Reader11CardNoReverse??false);
            req.Reader12CardNoReverse = (this.Reader12CardNoReverse??false);
            req.Reader13CardNoReverse = (this.Reader13CardNoReverse??false);
            req.Reader14CardNoReverse = (this.Reader14CardNoReverse??false);
            req.Reader21CardNoReverse = (this.Reader21CardNoReverse??false);
            req.Reader22CardNoReverse = (this.Reader22CardNoReverse??false);
            req.Reader23CardNoReverse = (this.Reader23CardNoReverse??false);
            req.Reader24CardNoReverse = (this.Reader24CardNoReverse??false);

            req.GateMode = (byte)(this.WorkMode ?? 0);
            req.Speed = (byte)(this.Speed ?? 0);
            req.AllowEnterTime = (byte)(this.AllowEnterTime ?? 0);
            req.WarningTime = (byte)(this.WarningTime ?? 0);
            req.PassTime = (byte)(this.PassTime ?? 0);
            req.MemoryEnabled = (byte)((this.MemoryEnabled ?? false) ? 0x1 : 0x0);



            var resPkg = req.SyncSend();
            return resPkg != null && resPkg.Status == 0;
        }

        public X32CAResPackage ReadControllerParams()
        {
            X32CAReqPackage pkg = new X32CAReqPackage();
            pkg.DestAddr = this.Addr;
            return pkg.SyncSend<X32CAResPackage>();
        }

        public DeviceDownloadResult DownloadAllowRight()
        {
            // Builds a complete table of 15 groups by 8 days, fills it from the stored time
            // sections, then sends every entry and adds one success or failure line per package to
            // Details.
            var total = new DeviceDownloadResult();
            total.Status = true;

            IList<X3211ReqPackage> reqs = new List<X3211ReqPackage>(); //通行时间段包
            // Groups run from 1 to 15 and days from 0 to 7, which gives 120 packages. Each starts
            // with SectNum 6 and default sections.
            for (int i = 1; i < 16; i++) //时间段组(X3=0时,x代表的数字绝对不能大于时间段组数，否则设置不成功,也不能等于0)
            {
                //一周的时间段设置
                for (int j = 0; j < 8; j++)
                {
                    //日期(0~6 星期日 星期一 星期二 星期三 星期四 星期五 星期六,7 仅7时有效（此天控制机器视为节假日))
                    var req = new X3211ReqPackage();
                    req.DestAddr = req.SetAddr(0, this.Addr); //目标地址
                    req.Group = (byte)i; //时间段组
                    req.WeekNo = (byte)j; //日期
                    req.SectNum = 6; //允许时间段
                    reqs.Add(req);
                }
            }

            //将时间段下载到控制机
            var list = NORLALIX.BLL.Gat2_TimeSectM.Instance().GetModelList("").OrderBy(a => a.GroupID).ToList();
            IList<Gat2_TimeSectD> entitysatd = NORLALIX.BLL.Gat2_TimeSectD.Instance().GetModelList("");
            foreach (var entityatsm in list)
            {
                var enlistatsd = entitysatd.Where(a => a.GroupID == entityatsm.GroupID && a.WeekNo < 8).OrderBy(a=>a.WeekNo).ToList();
                foreach (var entityatsd in enlistatsd)
                {
                    // A detail row whose group or week has no prebuilt package, such as group 16,
                    // matches nothing and is skipped. The seven Start/End pairs fill section slots
                    // 0 to 6.
                    var req = reqs.Where(a => a.Group == (byte)entityatsd.GroupID && a.WeekNo == (byte)entityatsd.WeekNo).SingleOrDefault();
                    if (req != null)
                    {
                        req.SetSectionBegin(0, entityatsd.Start1);
                        req.SetSectionEnd(0, entityatsd.End1);

                        req.SetSectionBegin(1, entityatsd.Start2);
                        req.SetSectionEnd(1, entityatsd.End2);

                        req.SetSectionBegin(2, entityatsd.Start3);
                        req.SetSectionEnd(2, entityatsd.End3);

                        req.SetSectionBegin(3, entityatsd.Start4);
                        req.SetSectionEnd(3, entityatsd.End4);

                        req.SetSectionBegin(4, entityatsd.Start5);
                        req.SetSectionEnd(4, entityatsd.End5);

                        req.SetSectionBegin(5, entityatsd.Start6);
                        req.SetSectionEnd(5, entityatsd.End6);

                        req.SetSectionBegin(6, entityatsd.Start7);
                        req.SetSectionEnd(6, entityatsd.End7);
                    }

                }
            }

            // All 120 packages are sent, including group/day combinations with no stored data,
            // which go out with their default sections.
            foreach (var req in reqs)
            {
                var result = req.SyncSend();
                var weekno = SysTypeList.GetWeekNoName(req.WeekNo);
                string gname = "default";
                try
                {
                    // When no master row matches the group, the null result throws inside the try,
                    // and the name stays "default". The same happens if several rows match.
                    gname = list.SingleOrDefault(a => a.GroupID == req.Group).GroupName;
                }
                catch
                { }
                // The overall Status set above is never changed here, so callers must inspect
                // Details to find failures.
                if (result == null || result.Status != 0)
                {
                    total.Details.Add(new DeviceDownloadResult(false, string.Format(T("{0}通道控制机下传通行权限组{1}的{2}时间组失败"), this.Address, gname, weekno)));
                }
                else
                {
                    total.Details.Add(new DeviceDownloadResult(true, string.Format(T("{0}通道控制机下传通行权限组{1}的{2}时间组成功"), this.Address, gname, weekno)));
                }
            }
            return total;
        }
        /// <summary>
        /// 读取控制机时间段设置
        /// </summary>
        /// <returns></returns>
        public DeviceReadResult ReadAllowRight()
        {
            // Sends 120 X32D1 reads, for groups 1–15 and days 0–7, reusing one package. Each read
            // yields a Gat2_TimeSectD detail, and a failed read still carries a detail holding
            // only the group, day and day name.
            var total = new DeviceReadResult();
            total.Details = new List<DeviceReadResult>();
            total.Status = true;
            X32D1ReqPackage req = new X32D1ReqPackage();
            req.DestAddr = req.SetAddr(0, this.Addr);
            for (int i = 1; i < 16; i++) //时间段组(X3=0时,x代表的数字绝对不能大于时间段组数，否则设置不成功,也不能等于0)
            {
                //一周的时间段设置
                for (int j = 0; j < 8; j++)
                {
                    req.Group = (byte)i; //时间段组
                    req.Day = (byte)j; //日期

                    var entityatsd = new Gat2_TimeSectD();
                    entityatsd.GroupID = i;
                    entityatsd.WeekNo = j;
                    entityatsd.WeekName = SysTypeList.GetWeekNoName(req.Day);
                    // On success, device sections 0 to 6 fill Start1/End1 through Start7/End7.
                    var result = req.SyncSend<X32D1ResPackage>();
                    if (result == null || result.Status != 0)
                    {
                        total.Details.Add(new DeviceReadResult(false, string.Format(T("{0}通道控制机读取通行时间组【{1}】的{2}失败或未下传"), this.Address, i, entityatsd.WeekName), entityatsd));
                    }
                    else
                    {
                        entityatsd.Start1 = result.Section0Begin;
                        entityatsd.End1 = result.Section0End;

                        entityatsd.Start2 = result.Section1Begin;
                        entityatsd.End2 = result.Section1End;

                        entityatsd.Start3 = result.Section2Begin;
                        entityatsd.End3 = result.Section2End;

                        entityatsd.Start4 = result.Section3Begin;
                        entityatsd.End4 = result.Section3End;

                        entityatsd.Start5 = result.Section4Begin;
                        entityatsd.End5 = result.Section4End;

                        entityatsd.Start6 = result.Section5Begin;
                        entityatsd.End6 = result.Section5End;

                        entityatsd.Start7 = result.Section6Begin;
                        entityatsd.End7 = result.Section6End;
                        total.Details.Add(new DeviceReadResult(true, string.Format(T("{0}通道控制机读取通行时间组【{1}】的{2}成功"), this.Address, i, entityatsd.WeekName), entityatsd));

                    }
                }
            }
            return total;
        }
        /// <summary>
        /// 假日设置
        /// </summary>
        /// <returns></returns>
        public DeviceDownloadResult DownloadHolidays()
        {
            // Sends every stored holiday, in list order, to device slots numbered from 0 upward.
            // The byte cast makes a 257th holiday reuse slot 0.
            var total = new DeviceDownloadResult();
            total.Status = true;

            IList<Gat2_Holiday> models = NORLALIX.BLL.Gat2_Holiday.Instance().GetModelList("");

            X320FReqPackage req = new X320FReqPackage();
            req.DestAddr = this.Addr;

            int no = 0;
            foreach (var entity in models)
            {
                // One package is reused. Each holiday overwrites all of its fields before the
                // send, so nothing carries over from the previous holiday.
                req.No = (byte)(no++);
                req.Level = (byte)entity.Level;
                req.StartMonth = (byte)entity.StMonth;
                req.StartDay = (byte)entity.StDay;
                req.StartTime = (short)entity.StTime;
                req.EndMonth = (byte)entity.EndMonth;
                req.EndDay = (byte)entity.EndDay;
                req.EndTime = (short)entity.EndTime;

                var pkg = req.SyncSend();
                if (pkg == null || pkg.Status != 0)
                {
                    // These messages are plain format strings and are not passed through T.
                    total.Details.Add(new DeviceDownloadResult(false, string.Format("{0}通道控制机下传节假日{1}失败", this.WorkStationNo, entity.HolidayName)));
                }
                else
                {
                    total.Details.Add(new DeviceDownloadResult(true, string.Format("{0}通道控制机下传节假日{1}成功", this.WorkStationNo, entity.HolidayName)));
                }
            }
            return total;
        }
        /// <summary>
        ///控制机读取节假日
        /// </summary>
        /// <returns></returns>
        public DeviceReadResult ReadHolidays()
        {
            // Reads device holiday slots from 0 upward with no fixed end and labels slot i with
            // the i-th stored holiday, or with a blank holiday when there are more slots than
            // stored rows.
            var total = new DeviceReadResult();
            total.Details = new List<DeviceReadResult>();
            total.Status = true;

            IList<Gat2_Holiday> models = NORLALIX.BLL.Gat2_Holiday.Instance().GetModelList("");

            X32CFReqPackage req = new X32CFReqPackage();
            req.DestAddr = req.SetAddr(0, this.Addr);
            Gat2_Holiday entity = null;
            for (int i = 0, idx = (models == null ? 0 : models.Count); ; i++)
            {
                if (i < idx)
                {
                    entity = models[i];
                }
                else
                {
                    entity = new Gat2_Holiday();
                }
                req.No = (byte)i;
                var pkg = req.SyncSend<X32CFResPackage>();
                // A missing reply or nonzero Status ends the loop, but it adds a failure line only
                // when the slot maps to a named stored holiday. For example, with 3 stored
                // holidays, a failure at slot 5 ends the loop silently.
                if (pkg == null || pkg.Status != 0)
                {
                    if (!string.IsNullOrEmpty(entity.HolidayName))
                    {

                        total.Details.Add(new DeviceReadResult(false, string.Format(T("{0}通道控制机读取节假日{1}失败或未下传"), this.WorkStationNo, entity.HolidayName), entity));
                    }
                    break;
                }
                // A reply whose No is 255 marks the end of the device list and stops the loop
                // without adding a detail.
                if (pkg.No == 255)//255 终止
                    break;
                // The device values overwrite the fields of the stored holiday object itself, so
                // the returned entity mixes the stored name with the device's dates.
                entity.Level = (int)pkg.Level;
                entity.StMonth = (int)pkg.StartMonth;
                entity.StDay = (int)pkg.StartDay;
                entity.StTime = (int)pkg.StartTime;
                entity.EndMonth = (int)pkg.EndMonth;
                entity.EndDay = (int)pkg.EndDay;
                entity.EndTime = (int)pkg.EndTime;
                total.Details.Add(new DeviceReadResult(true, string.Format(T("{0}通道控制机读取节假日{1}成功"), this.WorkStationNo, entity.HolidayName), entity));
            }


            return total;
        }
        /// <summary>
        ///24进制:读取（控制器、读卡器板、感应回路、手动开关）的脱机记录数  X是控制器地址
        /// </summary>
        /// <returns></returns>
        public X3210ResPackage ReadOfflineIORecordTotal()
        {
            var req = new X3210ReqPackage();
            // Uses Address ?? 0 directly rather than Addr, so a device with no Address is asked at
            // address 0.
            req.DestAddr = req.SetAddr(0, this.Address ?? 0);
            return req.SyncSend<X3210ResPackage>();//不做判断，界面判断
        }

        //“18”协议开始
        /// <summary>
        /// 24进制:采集脱机记录  X是需要填入的控制器地址（24进制），readCount为要采集的记录数（16进制）
        /// </summary>
        /// <param name="operID"></param>
        /// <param name="readCount"></param>
        public DeviceReadResult CollectOfflineIORecord(int operID, int readCount)
        {
            // Sends the same X32D0 request readCount times and treats each reply as one record. A
            // readCount of 0 or less sends nothing.
            var total = new DeviceReadResult();
            total.Details = new List<DeviceReadResult>();
            total.Status = true;

            var req = new X32D0ReqPackage();
            req.DestAddr = req.SetAddr(0, this.Address ?? 0);
            try
            {
                for (ushort i = 0; i < readCount; i++)
                {
                    bool status = false;
                    string message = null;
                    var res = req.SyncSend<X32D0ResPackage>();
                    // A failed reply is recorded and the loop moves on to the next index instead
                    // of stopping.
                    if (res == null || res.Status != 0)
                    {
                        total.Details.Add(new DeviceReadResult(status, string.Format(T("{0}通道控制机读取脱机记录[{1}]失败!"), this.Address, i)));
                        continue;
                    }
                    if (res.OpenMode == 3)
                    {
                        total.Details.Add(new DeviceReadResult(status, string.Format(T("{0}通道控制机读取脱机记录[{1}]为远程开闸，不保存!"), this.Address, i)));
                        continue;
                    }
                    // Records of the OfflineRecord type become Gat2_IORecord rows, and every other
                    // type becomes a Gat2_EventRecord row, both tagged with this controller number
                    // and operID.
                    if (res.RecordType == OfflineRecordType.OfflineRecord)
                    {
                        var dbres = Gat2_IORecord.From(res, this.ControllerNo, operID);
                        try
                        {
                            var id = NORLALIX.BLL.Gat2_IORecord.Instance().Add(dbres);
                            status = true;
                            message = string.Format(T("{0}通道控制机采集脱机记录[{1}]成功!"), this.Address, i);
                        }
                        catch (Exception ex)
                        {
                            message = ex.Message;
                        }
                        total.Details.Add(new DeviceReadResult(status, message, dbres));
                    }
                    else
                    {
                        var dbres = Gat2_EventRecord.From(res, this.ControllerNo, operID);
                        try
                        {
                            var id = NORLALIX.BLL.Gat2_EventRecord.Instance().Add(dbres);
                            status = true;
                            message = string.Format(T("{0}通道控制机采集脱机记录[{1}]成功!"), this.Address, i);
                        }
                        catch (Exception ex)
                        {
                            message = ex.Message;
                        }
                        total.Details.Add(new DeviceReadResult(status, message, dbres));
                    }
                }
            }
            catch (Exception ex)
            {
                total.Message = ex.Message;
            }

            return total;
        }

        //下传显示屏名称
        public bool DownloadVideoInfo()
        {
            var req = new X3205ReqPackage();
            req.DestAddr = this.Addr;

            // Always addresses reader board 1 and succeeds only on a reply with Status 0.
            req.ReaderAddress = 0x01;
            req.LCD1Text = this.LogoIn;
            req.LCD2Text = this.LogoOut;
            var res = req.SyncSend<X3205ResPackage>();
            return res != null && res.Status == 0;
        }
        /// <summary>
        ///十八进制:控制机读取 读头显示名称
        /// </summary>
        /// <returns></returns>
        public X32C5ResPackage ReadVideoInfo()
        {
            var req = new X32C5ReqPackage();
            req.DestAddr = this.Addr;
            // Queries the same reader address 1 that DownloadVideoInfo writes.
            req.ReaderAddress = 0x01;
            return req.SyncSend<X32C5ResPackage>();
        }

        /// <summary>
        /// 24进制:设置服务器地址 X:控制机地址
        /// </summary>
        /// <returns></returns>
        public bool SetServerAddress()
        {
            //网关地址
            string gateWay = System.Configuration.ConfigurationManager.AppSettings["GateWay"];
            //子网掩码
            string subNetMask = System.Configuration.ConfigurationManager.AppSettings["SubNetMask"];
            //服务器地址
            string serverIP = System.Configuration.ConfigurationManager.AppSettings["ServerIP"];


            // IPAddress.Parse throws when any of the three appSettings is missing or is not an IP
            // address, so nothing is sent in that case.
            X120AReqPackage pkg = new X120AReqPackage();

            IPAddress serverIPAddress = IPAddress.Parse(serverIP);
            pkg.ServerIP = serverIPAddress;
            pkg.MaskIP = IPAddress.Parse(subNetMask);
            pkg.GateWay = IPAddress.Parse(gateWay);

            pkg.DestAddr = this.Addr;
            pkg.IP = serverIPAddress;
            // Sends over UDP instead of SyncSend, and counts the step as sent when at least one
            // reply arrives.
            var sent = pkg.UdpSend(1000, null).Count() > 0;

            // Sends X1001, the same package RestoreFactorySettings sends. Because of &&, it goes
            // out only when the server-address package got a reply.
            X1001ReqPackage pkgInit = new X1001ReqPackage();
            pkgInit.DestAddr = this.Addr;
            sent = sent && pkgInit.UdpSend(1000, null).Count() > 0;

            return sent;
        }
        /// <summary>
        /// 18进制:遥控开闸   D8CD10DB
        /// </summary>
        /// <param name="ctrlType"></param>
        /// <returns></returns>
        public bool ControlGate(byte ctrlType)
        {
            // Operates this device's gate. ctrlType is passed through unchanged, and success needs
            // a reply with Status 0.
            X3200ReqPackage pkg = new X3200ReqPackage();
            pkg.DestAddr = this.Addr;
            pkg.CtrlType = ctrlType;

            var res = pkg.SyncSend();
            return res != null && res.Status == 0;
        }

        /// <summary>
        /// 18进制:遥控开闸 D8CD10DB
        /// </summary>
        /// <param name="destAddr"></param>
        /// <param name="ctrlType"></param>
        /// <returns></returns>
        public bool RemoteOpen(ushort destAddr, byte ctrlType)
        {
            // Same request as ControlGate, but addressed to the given destAddr, so it does not
            // depend on this device's address.
            X3200ReqPackage pkg = new X3200ReqPackage();
            pkg.DestAddr = destAddr;
            pkg.CtrlType = ctrlType;

            var res = pkg.SyncSend();
            return res != null && res.Status == 0;
        }
        /// <summary>
        /// 通过指定视频控制器开闸
        /// </summary>
        /// <param name="videoCtrl"></param>
        /// <param name="qrcode"></param>
        /// <returns></returns>
        public bool OpenGate(Pub_VideoCtrl videoCtrl, string qrcode)
        {
            // Validates a QR code, opens the door through the face device's vendor service when
            // the card is valid, and always saves an IO record of the attempt. It returns true
            // only when the door actually opened.
            if (videoCtrl == null)
            {
                throw new Exception("无效的视频控制器（人脸设备）。");
            }
            if (string.IsNullOrEmpty(qrcode))
            {
                throw new Exception("无效的二维码。");
            }
            var ioRecord = Gat2_IORecord.From(videoCtrl, qrcode);
            var result = false;

            VW_CardInfoAll card = null;
            Pub_ExamineOrder guest = null;
            int cardMode = 0;
            // ValidateCard receives qrcode by ref and may rewrite it, which is why the record's
            // CardID is assigned after the call.
            var validResult = MELTERIA.BLL.Pub_CardInfo.Instance().ValidateCard(ref qrcode, out guest, out card, out cardMode, false);
            ioRecord.CardID = qrcode;//不需要再去掉开头的#符号了

            // The door is tried only for a validated, non-null card with a positive AutoID whose
            // GExpiryDate has not passed. Anything else goes to the invalid branch below.
            if (validResult && card != null && card.AutoID > 0 && card.GExpiryDate >= DateTime.Now)
            {
                var api = SDKFactory.GetFaceService(videoCtrl.Vendor);
                if (api.OpenDoor(videoCtrl.Address, videoCtrl.PortNo, videoCtrl.Password,videoCtrl.DeviceID))
                {
                    // A guest's use count and callback time are updated only after the door
                    // actually opened.
                    if (guest != null)
                    {
                        guest.UseCount += 1;
                        guest.CallBackCDateTime = DateTime.Now;
                        MELTERIA.BLL.Pub_ExamineOrder.Instance().Update(guest);
                        ioRecord.IsGuest = true;
                    }
                    try
                    {
                        // For a guest with cardMode 1 whose record has InOutFlag 2, the guest is
                        // also logged out. Any error there is logged and swallowed, so it does not
                        // turn the open into a failure.
                        if (guest != null && cardMode == 1 && ioRecord.InOutFlag == 2)//访客卡 并且 出场，默认执行下收卡的操作
                        {
                            MELTERIA.BLL.Pub_ExamineOrder.Instance().Logout(guest, 0);//完成或者下发超时后，通知授权平台访客已注销
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error("注销访客时出现错误：", ex);
                    }

                    result = true;
                }
                else
                {
                    // When the vendor call fails, result stays false, but the record below is
                    // still saved, with IsGuest left as built.
                    Logger.GetRoot().Error(string.Format("在人脸设备[{0}]刷二维码[{1}]开闸失败!", videoCtrl.ControllerNo, ioRecord.CardID));
                }

                //保存记录
                var insertRecordId = NORLALIX.BLL.Gat2_IORecord.Instance().Add(ioRecord);
                Logger.GetRoot().Info(string.Format("在人脸设备[{0}]刷二维码[{1}]开闸的记录[{2}]保存成功!", videoCtrl.ControllerNo, ioRecord.CardID, insertRecordId));
            }
            else
            {
                //更改开闸类型
                ioRecord.OpenMode = 7;
                ioRecord.IsGuest = (guest != null); //当没有找到访客信息时，ioRecord.IsGuest=false
                //保存记录
                var insertRecordId = NORLALIX.BLL.Gat2_IORecord.Instance().Add(ioRecord);
                Logger.GetRoot().Info(string.Format("在人脸设备[{0}]刷无效二维码[{1}]开闸的记录[{2}]保存成功!", videoCtrl.ControllerNo, ioRecord.CardID, insertRecordId));
            }

            return result;
        }

        /// <summary>
        /// 18进制:设置通道控制器的工作状态。测温报警
        /// </summary>
        /// <param name="tempStatus">0 工作 其他 报警</param>
        /// <returns></returns>
        public bool SetTempStatus(byte tempStatus)
        {
            // Sends the status byte unchanged and succeeds only on a reply with Status 0.
            X3208ReqPackage pkg = new X3208ReqPackage();
            pkg.DestAddr = this.Addr;
            pkg.TempStatus = tempStatus;
            var res = pkg.SyncSend();
            return res != null && res.Status == 0;
        }

        /// <summary>
        /// 18进制:清零计数/计里数
        /// </summary>
        /// <returns></returns>
        public bool ClearCount()
        {
            X3201ReqPackage pkg = new X3201ReqPackage();
            pkg.DestAddr = this.Addr;
            // Both readers' pass counters are set to 0 in a single package.
            pkg.Reader1PassNum = 0;
            pkg.Reader2PassNum = 0;
            var res = pkg.SyncSend();
            return res != null && res.Status == 0;
        }
        /// <summary>
        /// 18进制:设置满位感应状态；满/未满
        /// </summary>
        /// <param name="setType">0 读头1感应器设为满 1 读头1感应器设为未满 2 读头2感应器设为满 3 读头2感应器设为未满</param>
        /// <returns></returns>
        public bool SetFull(byte setType)
        {
            // setType is passed through unchanged. Its meanings are the ones the summary above
            // lists.
            var pkg = new X3206ReqPackage();
            pkg.DestAddr = this.Addr;
            pkg.SetType = setType;

            var res = pkg.SyncSend();
            return res != null && res.Status == 0;
        }
        /// <summary>
        /// 18进制:消警
        /// </summary>
        /// <returns></returns>
        public bool ClearWarning()
        {
            var pkg = new X3207ReqPackage();
            pkg.DestAddr = this.Addr;

            var res = pkg.SyncSend();
            return res != null && res.Status == 0;
        }
        /// <summary>
        /// 设置时段状态
        /// </summary>
        /// <returns></returns>
        public DeviceDownloadResult DownloadTimeSectState()
        {
            var total = new DeviceDownloadResult();
            total.Status = true;

            // Loads this controller's time-section-state rows, sorted by WeekNo, with no row
            // limit. A null ControllerNo is searched as an empty string, and single quotes are
            // doubled.
            string where = string.Format(" ControllerNo='{0}' ", (this.ControllerNo ?? string.Empty).Replace("'", "''"));
            IList<Gat2_TimeSectState> enList = NORLALIX.BLL.Gat2_TimeSectState.Instance().GetModelList(int.MaxValue, where, " WeekNo ");
            // One X320C package is sent per stored day row. Days without a row are not sent, and
            // with no rows at all the result has no details.
            foreach (var entity in enList)
            {
                var weekno = SysTypeList.GetWeekNoName(entity.WeekNo);

                X320CReqPackage req = new X320CReqPackage();
                req.DestAddr = this.Addr;
                req.WeekNo = (byte)entity.WeekNo; //星期0～7
                // Each call sets one of slots 0 to 7 from the matching Start, End, State and
                // BusyMode fields.
                req.SetSectionBegin(0, entity.Start1, entity.End1, entity.State1, entity.BusyMode1); //时间段始-时间段结束-时段状态-是否为满位限制  
                req.SetSectionBegin(1, entity.Start2, entity.End2, entity.State2, entity.BusyMode2);
                req.SetSectionBegin(2, entity.Start3, entity.End3, entity.State3, entity.BusyMode3);
                req.SetSectionBegin(3, entity.Start4, entity.End4, entity.State4, entity.BusyMode4);
                req.SetSectionBegin(4, entity.Start5, entity.End5, entity.State5, entity.BusyMode5);
                req.SetSectionBegin(5, entity.Start6, entity.End6, entity.State6, entity.BusyMode6);
                req.SetSectionBegin(6, entity.Start7, entity.End7, entity.State7, entity.BusyMode7);
                req.SetSectionBegin(7, entity.Start8, entity.End8, entity.State8, entity.BusyMode8);

                var result = req.SyncSend();
                if (result == null || result.Status != 0)
                {
                    total.Details.Add(new DeviceDownloadResult(false, string.Format(T("{0}通道控制机下传{1}时段状态失败"), this.WorkStationNo, weekno)));
                }
                else
                {
                    total.Details.Add(new DeviceDownloadResult(true, string.Format(T("{0}通道控制机下传{1}时段状态成功"), this.WorkStationNo, weekno)));
                }
            }
            return total;
        }
        /// <summary>
        /// 读取通道控制机时段状态设置信息
        /// </summary>
        /// <returns></returns>
        public DeviceReadResult ReadTimeSectState()
        {
            var total = new DeviceReadResult();
            total.Details = new List<DeviceReadResult>();
            total.Status = true;

            // Reads days 0 to 7 with one reused X32CC package, turning each reply into a
            // Gat2_TimeSectState. A failed read still returns an entity holding only the day
            // number and day name.
            X32CCReqPackage req = new X32CCReqPackage();
            req.DestAddr = this.Addr;
            for (int i = 0; i < 8; i++)
            {
                req.WeekNo = (byte)i;
                var entity = new Gat2_TimeSectState();
                entity.WeekNo = i; //星期0～7
                entity.WeekName = SysTypeList.GetWeekNoName(req.WeekNo);
                var result = req.SyncSend<X32CCResPackage>();

                if (result == null || result.Status != 0)
                {
                    total.Details.Add(new DeviceReadResult(false, string.Format(T("{0}通道控制机读取时段状态设置【{1}】失败或未下传"), this.WorkStationNo, entity.WeekName), entity));
                }
                else
                {
                    entity.Start1 = result.Section0Begin;//时间段组 1 起始时间
                    entity.End1 = result.Section0End; //时间段组 1 终止时间
                    entity.State1 = (int)result.Section0State; //1 时间段 状态
                    entity.BusyMode1 = result.Section0Busy; //1时间段模式 

                    entity.Start2 = result.Section1Begin;//时间段组 2 起始时间
                    entity.End2 = result.Section1End; //时间段组 2 终止时间
                    entity.State2 = (int)result.Section1State; //2 时间段 状态
                    entity.BusyMode2 = result.Section1Busy; //2时间段模式

                    entity.Start3 = result.Section2Begin;//时间段组 3 起始时间
                    entity.End3 = result.Section2End; //时间段组 3 终止时间
                    entity.State3 = (int)result.Section2State; //3 时间段 状态
                    entity.BusyMode3 = result.Section2Busy; //3时间段模式

                    entity.Start4 = result.Section3Begin;//时间段组 4 起始时间
                    entity.End4 = result.Section3End; //时间段组 4 终止时间
                    entity.State4 = (int)result.Section3State; //4 时间段 状态
                    entity.BusyMode4 = result.Section3Busy; //4时间段模式

                    entity.Start5 = result.Section4Begin;//时间段组 5 起始时间
                    entity.End5 = result.Section4End; //时间段组 5 终止时间
                    entity.State5 = (int)result.Section4State; //5 时间段 状态
                    entity.BusyMode5 = result.Section4Busy; //5时间段模式

                    entity.Start6 = result.Section5Begin;//时间段组 6 起始时间
                    entity.End6 = result.Section5End; //时间段组 6 终止时间
                    entity.State6 = (int)result.Section5State; //6 时间段 状态
                    entity.BusyMode6 = result.Section5Busy; //6时间段模式

                    entity.Start7 = result.Section6Begin;//时间段组 7 起始时间
                    entity.End7 = result.Section6End; //时间段组 7 终止时间
                    entity.State7 = (int)result.Section6State; //7 时间段 状态
                    entity.BusyMode7 = result.Section6Busy; //7时间段模式
                    entity.Start8 = result.Section7Begin; //8 时间段 起始时间
                    entity.End8 = result.Section7End; //8 时间段 终止时间
                    entity.State8 = (int)result.Section7State; //8 时间段 状态
                    entity.BusyMode8 = result.Section7Busy; //8 时间段 模式

                    total.Details.Add(new DeviceReadResult(true, string.Format(T("{0}通道控制机读取时段状态设置【{1}】成功"), this.WorkStationNo, entity.WeekName), entity));

                }
            }
            return total;
        }
        /// <summary>
        /// 读取通道机工作状态
        /// </summary>
        /// <returns></returns>
        public X3280ResPackage ReadGateState()
        {
            X3280ReqPackage pkg = new X3280ReqPackage();
            pkg.DestAddr = this.Addr;
            return pkg.SyncSend<X3280ResPackage>();
        }

        /// <summary>
        /// 恢复出场设置
        /// </summary>
        /// <returns></returns>
        public bool RestoreFactorySettings()
        {
            // Sends X1001 and succeeds only on a reply with Status 0.
            X1001ReqPackage pkg = new X1001ReqPackage();
            pkg.DestAddr = this.Addr;
            Package res = pkg.SyncSend();
            return res != null && res.Status == 0;
        }
        /// <summary>
        /// 下传存储标志
        /// </summary>
        /// <returns></returns>
        public bool SetStorageFlag()
        {
            // Sends the StorageFlag property, with null sent as false.
            X3202ReqPackage pkg = new X3202ReqPackage();
            pkg.DestAddr = this.Addr;
            pkg.StorageFlag = this.StorageFlag ?? false;

            var res = pkg.SyncSend();
            return res != null && res.Status == 0;
        }
        /// <summary>
        /// 清除控制机的参数.
        /// </summary>
        /// <returns></returns>
        public bool ClearGateParams()
        {
            // Sends the same X3202 package as SetStorageFlag but with the flag forced to false, so
            // it matches SetStorageFlag when StorageFlag is false or null.
            X3202ReqPackage pkg = new X3202ReqPackage();
            pkg.DestAddr = this.Addr;
            pkg.StorageFlag = false;

            var res = pkg.SyncSend();
            return res != null && res.Status == 0;
        }
        /// <summary>
        /// 主控制器读取存储标志
        /// </summary>
        /// <returns></returns>
        public X32C2ResPackage ReadStorageFlag()
        {
            // Returns the raw reply, or null when there is no answer.
            X32C2ReqPackage pkg = new X32C2ReqPackage();
            pkg.DestAddr = this.Addr;
            return pkg.SyncSend<X32C2ResPackage>();
        }
        //“18”协议结束

        //“13”协议开始
        protected override short GetAddress()
        {
            // Falls back to 0 when Address is null. The Prepare methods call this, and the other
            // upgrade methods inline the same expression.
            return this.Address ?? 0;
        }

        /// <summary>
        /// 读取控制器当前的数据处理状态
        /// </summary>
        /// <returns></returns>
        public int SearchSectorProgramRunningAt()
        {
            // Returns the SectorNo from the reply, or -1 when there is no reply or Status is
            // nonzero, so callers can tell "no answer" apart from sector 0.
            X1343ReqPackage pkg = new X1343ReqPackage();
            pkg.DestAddr = pkg.SetAddr(0, this.Address ?? 0);
            X1343ResPackage req = pkg.SyncSend<X1343ResPackage>();
            if (req != null && req.Status == 0)
            {
                return req.SectorNo;
            }
            else
            { return -1; }
        }

        /// <summary>
        /// 主板升级-开始升级  真正升级时候调用委托
        /// </summary>
        /// <returns></returns>
        public bool StartUpgradingMainBoard()
        {
            // First step of a main-board upgrade. Send chunks with UpgradeMainBoard next, then
            // close with EndUpgradingMainBoard. Both the start and end steps use X1003 and differ
            // only in which request flag is set.
            X1003ReqPackage pkg = new X1003ReqPackage();
            pkg.DestAddr = pkg.SetAddr(0, this.Address ?? 0);
            pkg.RequestStarting = true;
            var res = pkg.SyncSend();
            return (res != null && res.Status == 0);
        }
        /// <summary>
        /// 主板升级-升级数据
        /// </summary>
        /// <param name="dataSeqNo"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool UpgradeMainBoard(int dataSeqNo, byte[] data, bool lastUpgradeData)
        {
            X1333ReqPackage pkg = new X1333ReqPackage();
            pkg.DestAddr = pkg.SetAddr(0, this.Address ?? 0);
            // The sequence number is cast to ushort, so 70000 would go out as 4464.
            // lastUpgradeData marks the final chunk inside the same field setter.
            pkg.SetUpgradeDataSeqNo((ushort)dataSeqNo, lastUpgradeData);
            pkg.UpgradeData = data;
            var res = pkg.SyncSend();
            return (res != null && res.Status == 0);
        }
        /// <summary>
        /// 主板升级-结束升级
        /// </summary>
        /// <returns></returns>
        public bool EndUpgradingMainBoard()
        {
            X1003ReqPackage pkg = new X1003ReqPackage();
            pkg.DestAddr = pkg.SetAddr(0, this.Address ?? 0);
            pkg.RequestEnding = true;
            var res = pkg.SyncSend();
            return (res != null && res.Status == 0);
        }
        /// <summary>
        /// 外板升级-开始升级  真正升级时候调用委托
        /// </summary>
        /// <param name="driverBoardNo"></param>
        /// <returns></returns>
        public bool StartUpgradingDriverBoard(int driverBoardNo)
        {
            // Driver-board upgrades run PrepareUpgradingDriverBoard, then this X32B0 start, then
            // UpgradeDriverBoard chunks, then EndUpgradingDriverBoard, each for the same board
            // number.
            X32B0ReqPackage pkg = new X32B0ReqPackage();
            pkg.DestAddr = pkg.SetAddr(0, this.Address ?? 0);
            pkg.DriverBoardNo = driverBoardNo;
            pkg.RequestStarting = true;
            var res = pkg.SyncSend();
            return (res != null && res.Status == 0);
        }
        /// <summary>
        /// 外板升级准备
        /// </summary>
        /// <param name="readerBoardNo"></param>
        /// <param name="resetType"></param>
        /// <returns></returns>
        public bool PrepareUpgradingDriverBoard(int readerBoardNo, int resetType)
        {
            // The readerBoardNo parameter is written to the package's DriverBoardNo, and resetType
            // is passed through unchanged.
            X32B1ReqPackage pkg = new X32B1ReqPackage();
            pkg.DestAddr = pkg.SetAddr(0, GetAddress());
            pkg.DriverBoardNo = readerBoardNo;
            pkg.ResetType = resetType;
            var res = pkg.SyncSend();
            return (res != null && res.Status == 0);

        }
        /// <summary>
        /// 外板升级-升级数据
        /// </summary>
        /// <param name="driverBoardNo"></param>
        /// <param name="dataSeqNo"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool UpgradeDriverBoard(int driverBoardNo, int dataSeqNo, byte[] data)
        {
            X32B2ReqPackage pkg = new X32B2ReqPackage();
            pkg.DestAddr = pkg.SetAddr(0, this.Address ?? 0);
            pkg.DriverBoardNo = driverBoardNo;
            // Unlike UpgradeMainBoard, no last-chunk flag is sent. The sequence number is
            // truncated to ushort.
            pkg.UpgradeDataSeqNo = (ushort)dataSeqNo;
            pkg.UpgradeData = data;
            var res = pkg.SyncSend();
            return (res != null && res.Status == 0);
        }
        /// <summary>
        /// 外板升级-结束升级
        /// </summary>
        /// <param name="driverBoardNo"></param>
        /// <returns></returns>
        public bool EndUpgradingDriverBoard(int driverBoardNo)
        {
            // Same X32B0 package as the start step, with RequestEnding set instead of
            // RequestStarting.
            X32B0ReqPackage pkg = new X32B0ReqPackage();
            pkg.DestAddr = pkg.SetAddr(0, this.Address ?? 0);
            pkg.DriverBoardNo = driverBoardNo;
            pkg.RequestEnding = true;
            var res = pkg.SyncSend();
            return (res != null && res.Status == 0);
        }
        /// <summary>
        /// 读卡器升级-升级前准备
        /// </summary>
        /// <param name="readerBoardNo"></param>
        /// <param name="resetType"></param>
        /// <returns></returns>
        public bool PrepareUpgradingReaderBoard(int readerBoardNo, int resetType)
        {
            // First step of a reader-board upgrade. It is followed by the X32B6 start,
            // UpgradeReaderBoard chunks and the X32B6 end, all for the same board number.
            X32B7ReqPackage pkg = new X32B7ReqPackage();
            pkg.DestAddr = pkg.SetAddr(0, GetAddress());
            pkg.ReaderBoardNo = readerBoardNo;
            pkg.ResetType = resetType;
            var res = pkg.SyncSend();
            return (res != null && res.Status == 0);
        }
        /// <summary>
        /// 读卡器升级-开始升级  真正升级时候调用委托
        /// </summary>
        /// <param name="readerBoardNo"></param>
        /// <returns></returns>
        public bool StartUpgradingReaderBoard(int readerBoardNo)
        {

            // Start and end both use X32B6 and differ only in the request flag that is set.
            X32B6ReqPackage pkg = new X32B6ReqPackage();
            pkg.DestAddr = pkg.SetAddr(0, this.Address ?? 0);
            pkg.ReaderBoardNo = readerBoardNo;
            pkg.RequestStarting = true;
            var res = pkg.SyncSend();
            return (res != null && res.Status == 0);

        }

        /// <summary>
        /// 读卡器升级-升级数据
        /// </summary>
        /// <param name="readerBoardNo"></param>
        /// <param name="dataSeqNo"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool UpgradeReaderBoard(int readerBoardNo, int dataSeqNo, byte[] data)
        {
            // Each chunk carries the board number and a sequence number truncated to ushort.
            // Success needs a reply with Status 0.
            X32B8ReqPackage pkg = new X32B8ReqPackage();
            pkg.DestAddr = pkg.SetAddr(0, this.Address ?? 0);
            pkg.ReaderBoardNo = readerBoardNo;
            pkg.UpgradeDataSeqNo = (ushort)dataSeqNo;
            pkg.UpgradeData = data;
            var res = pkg.SyncSend();
            return (res != null && res.Status == 0);
        }
        /// <summary>
        /// 读卡器升级-结束升级
        /// </summary>
        /// <param name="readerBoardNo"></param>
        /// <returns></returns>
        public bool EndUpgradingReaderBoard(int readerBoardNo)
        {
            X32B6ReqPackage pkg = new X32B6ReqPackage();
            pkg.DestAddr = pkg.SetAddr(0, this.Address ?? 0);
            pkg.ReaderBoardNo = readerBoardNo;
            pkg.RequestEnding = true;
            var res = pkg.SyncSend();
            return (res != null && res.Status == 0);
        }


        /// <summary>
        /// 下传测温参数
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public bool SetTemperatureParams(X120DReqPackage p)
        {
            // Fills the caller's package in place, setting its address, alarm limits and CtrlType,
            // then sends it. Success means any reply, without checking Status.
            p.DestAddr = this.Addr;
            // Only the presence of the EnableTemperatureCheck row is required, and its value is
            // not read here. A missing row for this or either temperature limit throws before
            // anything is sent.
            MELTERIA.Entity.Sys_InfoSet result = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("System", "EnableTemperatureCheck");
            if (result == null)
            {
                throw new Exception(T("测温参数不完整，请更新数据库脚本。"));
            }

            result = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("System", "MaxTemperature");
            if (result == null)
            {
                throw new Exception(T("测温参数不完整，请更新数据库脚本。"));
            }
            // decimal.Parse throws when the stored item value is not a number in the current
            // culture's format.
            p.MaxAlarmTemperature = decimal.Parse(result.ItemValue);

            result = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("System", "MinTemperature");
            if (result == null)
            {
                throw new Exception(T("测温参数不完整，请更新数据库脚本。"));
            }
            p.MinAlarmTemperature = decimal.Parse(result.ItemValue);

            MELTERIA.BLL.Pub_TemperatureCtrl bll = new MELTERIA.BLL.Pub_TemperatureCtrl();
            var reader1Ctrl = bll.GetModelByPControllerNo(ControllerNo, 1);
            var reader2Ctrl = bll.GetModelByPControllerNo(ControllerNo, 2);
            // Reader 1 alone gives CtrlType 1, reader 2 alone gives 2, and both give 3. With
            // neither controller found, CtrlType keeps whatever the caller put in the package.
            if (reader1Ctrl != null && reader2Ctrl == null)
            {
                p.CtrlType = 0x1;
            }
            else if (reader1Ctrl == null && reader2Ctrl != null)
            {
                p.CtrlType = 0x2;
            }
            else if (reader1Ctrl != null && reader2Ctrl != null)
            {
                p.CtrlType = 0x3;
            }

            var res = p.SyncSend();
            return res != null;


        }

        /// <summary>
        /// 获取读头1对应的测温控制器model
        /// 同时，按机器编号绑定回Reader1TempControllerNo
        /// </summary>
        /// <returns></returns>
        public Pub_TemperatureCtrl GetInTemperatureCtrl()
        {
            MELTERIA.BLL.Pub_TemperatureCtrl bll = new MELTERIA.BLL.Pub_TemperatureCtrl();
            // Looks up the temperature controller bound to reader 1 of this controller. When none
            // is found, null is returned and Reader1TempControllerNo keeps its previous value.
            var model = bll.GetModelByPControllerNo(ControllerNo, 1);
            if (model != null)
            {
                Reader1TempControllerNo = model.ControllerNo;
            }
            return model;
        }

        /// <summary>
        /// 获取读头2对应的测温控制器model
        /// 同时，按机器编号绑定回Reader2TempControllerNo
        /// </summary>
        /// <returns></returns>
        public Pub_TemperatureCtrl GetOutTemperatureCtrl()
        {
            MELTERIA.BLL.Pub_TemperatureCtrl bll = new MELTERIA.BLL.Pub_TemperatureCtrl();
            // Same lookup for reader 2, writing the match back to Reader2TempControllerNo. A null
            // result leaves that property unchanged.
            var model = bll.GetModelByPControllerNo(ControllerNo, 2);
            if (model != null)
            {
                Reader2TempControllerNo = model.ControllerNo;
            }
            return model;
        }
    }
}
