/*
 * Models a workstation device for the deployment tool. Validation attributes constrain form input,
 * and overrides of the base device members supply its name, type, IP address and number prefix.
 * Saving checks that a new number is unique and that no other workstation already uses the same
 * PC, then passes upload records for the affected PCs to the monitor-device service. When the tax
 * sync parameter is on, it also runs a sync_device SQL statement on the repository's context
 * before saving the entity. Deleting runs the same optional statement before the repository
 * delete, and kiosk and controller lists are loaded lazily and cached per instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Configuration;
using System.Linq;
using PELVOTO.DeviceDeploy.Repositories.Linq;
using PELVOTO.DeviceDeploy.Services;
using System.Collections;
using System.Collections.Concurrent;
using System.Text;
using System.Data.SqlClient;
using System.Data.Linq;
using PELVOTO.Custom.BLTaxReport;

namespace PELVOTO.DeviceDeploy.Models
{
    public class WorkstationDevice : DeviceBase
    {
        /// <summary>
        /// [\w\W] matches any character, newlines included, so this pattern only checks for a
        /// length of 1 to 20, and Required rejects null or empty separately.
        /// </summary>
        [RegularExpression("^[\\w\\W]{1,20}$", ErrorMessage = "不能为空,且最多20个字符")]
        [Required]
        [Display(Name = "工作站编号")]
        public string WorkStationNo { get; set; }
        public string IPAddress { get; set; }
        public string HostName { get; set; }

        [Required]
        [RegularExpression("^[\\w\\W]{1,32}$", ErrorMessage = "不能为空,且最多32个字符")]
        [Display(Name = "工作站名称")]
        public string FullName { get; set; }

        [Display(Name = "工作站类型")]
        public short WorkStationType { get; set; }

        [Display(Name = "电脑编号")]
        public string PCNo { get; set; }
        public short? PortNo { get; set; }

        [Display(Name = "岗亭编号")]
        public string KioskNo { get; set; }

        [Display(Name = "工作模式")]
        public short? WorkMode { get; set; }

        [Display(Name = "收费类型")]
        public short? PayTerm { get; set; }

        [Display(Name = "启动界面")]
        public short? StartUI { get; set; }

        /// <summary>
        /// The value is checked as text, so 30 passes and 12345 fails; a negative value fails
        /// because '-' is not a digit.
        /// </summary>
        [Required]
        [RegularExpression("^\\d{1,4}$", ErrorMessage = "不能为空,最多4个数字")]
        [Display(Name = "图片保存天数")]
        public short? VideoReserveDay { get; set; }

        [Display(Name = "图片网络保存")]
        public bool? PhotoNetSave { get; set; }

        [RegularExpression("^([1-9]|[1-9][0-9]|1\\d{1,2}|2[0-1][0-9]|22[0-3])\\.([0-9]|[1-9][0-9]|1\\d{1,2}|2[0-4][0-9]|25[0-5])\\.([0-9]|[1-9][0-9]|1\\d{1,2}|2[0-4][0-9]|25[0-5])\\.([1-9]|[1-9][0-9]|1\\d{1,2}|2[0-4][0-9]|25[0-4])$", ErrorMessage = "IP地址格式错误,例如192.168.1.100")]
        [Display(Name = "图片电脑IP")]
        public string PhotoPCIP { get; set; }

        [Display(Name = "图片电脑登陆", Prompt = "图片电脑登录的用户名")]
        [RegularExpression("^[\\w\\W]{0,20}$", ErrorMessage = "最多20个字符")]
        public string LoginName { get; set; }

        [RegularExpression("^[\\w\\W]{0,20}$", ErrorMessage = "最多20个字符")]
        [Display(Name = "图片电脑密码")]
        public string LoginPassword { get; set; }

        [RegularExpression("^[\\w\\W]{0,100}$", ErrorMessage = "最多100个字符")]
        [Display(Name = "图片存储路径")]
        public string MappedDirectory { get; set; }

        [RegularExpression("^[\\w\\W]{0,255}$", ErrorMessage = "最多255个字符")]
        [Display(Name = "文件服务器地址")]
        public string FileServer { get; set; }

        [Display(Name = "无人值守的工作站(免登录密码，自动锁定进出界面)")]
        public bool? Unmanned { get; set; }

        [RegularExpression("^[\\w\\W]{0,50}$", ErrorMessage = "最多50个字符")]
        [Display(Name = "备注")]
        public string Remark { get; set; }

        [RegularExpression("^[\\w\\W]{0,20}$", ErrorMessage = "最多20个字符")]
        public string PosNo { get; set; }

        /// <summary>
        /// Uses the same 1 to 4 digit text check as VideoReserveDay, and like it rejects negative
        /// numbers.
        /// </summary>
        [RegularExpression("^\\d{1,4}$", ErrorMessage = "不能为空,最多4个数字")]
        public short? TaxComNo { get; set; }

        public bool? LinkGate { get; set; }

        [RegularExpression("^\\d{1,4}$", ErrorMessage = "不能为空,最多4个数字")]
        public int? GateComNo { get; set; }

        [Display(Name = "单独设置本工作站缴费后的最迟离场时间")]
        public bool? AloneLeaveTime { get; set; }

        [Display(Name = "快速通行的中央收费端")]
        public bool? FastpassWorkstation { get; set; }

        [Display(Name = "仅做监控端")]
        public bool? Monitor { get; set; }

        [Display(Name = "使用银联POS机收费")]
        public bool? HasBankPos { get; set; }

        [Display(Name = "银联POS机串口号")]
        [RegularExpression("^\\d{1,4}$", ErrorMessage = "不能为空,最多4个数字")]
        public short? BankPosCOM { get; set; }

        [Display(Name = "中央使用LCD显示屏显示信息")]
        public bool? UseLCD { get; set; }

        [RegularExpression("^([1-9]|[1-9][0-9]|1\\d{1,2}|2[0-1][0-9]|22[0-3])\\.([0-9]|[1-9][0-9]|1\\d{1,2}|2[0-4][0-9]|25[0-5])\\.([0-9]|[1-9][0-9]|1\\d{1,2}|2[0-4][0-9]|25[0-5])\\.([1-9]|[1-9][0-9]|1\\d{1,2}|2[0-4][0-9]|25[0-4])$", ErrorMessage = "IP地址格式错误,例如192.168.1.100")]
        [Display(Name = "LCD屏主机IP地址")]
        public string LCDIp { get; set; }

        [Display(Name = "最迟离场时间")]
        public int? FreeLeaveMinute { get; set; }

        [Display(Name = "自然日内可免费出场的次数")]
        public int? FreeLeaveTimes { get; set; }

        /// <summary>
        /// There is no Required attribute, so a null or empty directory passes, because the regex
        /// check is skipped for empty values.
        /// </summary>
        [RegularExpression("^[\\w\\W]{1,200}$", ErrorMessage = "最多200个字符")]
        [Display(Name = "日志文件的共享目录")]
        public string LogDirectory { get; set; }

        /// <summary>
        /// Cache for Kiosks, mapping kiosk number to kiosk name; it stays null until a query
        /// returns at least one kiosk.
        /// </summary>
        private IDictionary<string, string> _kiosks;

        public WorkstationDevice()
        {
            // Defaults to 30 days so a new device already meets the Required rule on this field.
            VideoReserveDay = 30;
        }

        public override string Name
        {
            get { return this.WorkStationNo; }
        }

        protected override int TypeID
        {
            get { return 100; }
        }

        public override string TypeName
        {
            get { return "工作站"; }
        }

        public override string AliasName
        {
            get { return this.FullName; }
        }

        public override string Ip
        {
            get
            {
                // Reads the address from the PC settings row whose PCNo matches this device, not
                // from the IPAddress property, and loads the full PC list on every access; it
                // returns null when no row matches.
                PELVOTO.Entity.Pub_PCSet pcInfo = PELVOTO.BLL.Pub_PCSet.Instance().GetList().FirstOrDefault(i => i.PCNo == this.PCNo);
                return pcInfo == null ? null : pcInfo.IPAddress;
            }
        }

        protected override string Prefix
        {
            get { return "WS"; }
        }

        public IDictionary<string, string> Kiosks
        {
            get
            {
                if (this._kiosks == null)
                {
                    // ToDictionary throws if two kiosks share a KioskNo.
                    Dictionary<string, string> kiosks = new HelperRepository().GetKiosks().ToDictionary(i => i.KioskNo, i => i.KioskName);
                    // Only a non-empty result is cached, so an empty table is queried again on
                    // each access and the property returns null.
                    if (kiosks != null && kiosks.Count() > 0)
                    {
                        this._kiosks = kiosks;
                    }
                }

                return this._kiosks;
            }
        }

        private IEnumerable<ControllerDevice> _controllers;

        public IEnumerable<ControllerDevice> Controllers
        {
            get
            {
                if (this._controllers == null)
                {
                    // If the repository returns no controllers, the cache stays null, the property
                    // returns null, and the next access queries again.
                    var controllers = RepositoryService.Create<ControllerDevice>().Gets();
                    if (controllers != null && controllers.Count() > 0)
                    {
                        // Where is deferred and captures this, so the filter is applied on each
                        // enumeration using the WorkStationNo current at that time.
                        this._controllers = controllers.Where(i => i.WorkStationNo == this.WorkStationNo);
                    }
                }

                return this._controllers;
            }
        }

        public override string GetDefaultNo()
        {
            // Collects every existing workstation number so the base implementation can propose a
            // default number that is not already taken.
            IEnumerable<string> nos = from i in DeviceBase.Gets<WorkstationDevice>()
                                      select i.WorkStationNo;
            return base.GetDefaultNo(nos);
        }

        protected override bool SaveDevice()
        {
            WorkstationDevice oldDevice = null;
            // All stored workstations are loaded once and reused for both the number check and the
            // PC check.
            IEnumerable<WorkstationDevice> devices = DeviceBase.Gets<WorkstationDevice>();
            if (this.IsNew)
            {
                var result = devices.Any(i => i.WorkStationNo == this.WorkStationNo);
                if (result)
                    throw new Exception("编号不能重复");
            }
            else
            {
                // For an update, the stored row with the same number supplies the previous PCNo,
                // so a change of PC can be detected.
                oldDevice = devices.FirstOrDefault(i => i.WorkStationNo == this.WorkStationNo);
            }
            // The device's own number is excluded, so re-saving on the same PC passes. For
            // example, if WS01 uses PC A, saving WS02 with PC A throws.
            var bl = devices.Any(i => i.PCNo == this.PCNo && (i.WorkStationNo != this.WorkStationNo));
            if (bl)
            {
                throw new Exception("一台电脑只能对应一个工作站");
            }

            IRepository<WorkstationDevice> repository = RepositoryService.Create<WorkstationDevice>();
            // The sync SQL is executed on this same context, so it shares the repository's
            // connection used by the later Save.
            DbContext context = (repository as RepositoryBase).Context;
            if (this.IsNew)
            {
                // The upload record for the new device's PC is sent before the sync insert and the
                // save.
                BLL.MonDeviceService.Instance().UpdateMonDevice("11_" + this.PCNo, 0, this.ToUploadInfo(this.PCNo));
                this.Inserted(context);
            }
            else
            {
                // Upload records are sent only when the PC number changed: one for the old PC and
                // one for the new PC. An unchanged PC sends none.
                if (oldDevice != null && oldDevice.PCNo != this.PCNo)
                {
                    BLL.MonDeviceService.Instance().UpdateMonDevice("11_" + oldDevice.PCNo, 0, this.ToUploadInfo(oldDevice.PCNo));
                    BLL.MonDeviceService.Instance().UpdateMonDevice("11_" + this.PCNo, 0, this.ToUploadInfo(this.PCNo));
                }
                this.Updated(context);
            }
            // Save comes last, after the upload records and the optional sync statement.
            return repository.Save(this);
        }

        protected virtual bool IsSk()
        {
            var context = new HelperRepository();
            // Tax sync is on only when exactly one Parking/DalvoNix row exists and its value is
            // "1". No row or duplicate rows turn it off.
            var data = context.GetSysParams().Where(i => i.SysType == "Parking" && i.ItemName == "DalvoNix");
            if (data != null && data.Count() == 1)
                return data.First().ItemValue == "1";
            else return false;
        }

        /// <summary>
        /// Builds the row sent to sync_device. BookTime and LMTime are in the column lists of the
        /// callers but are not set here.
        /// </summary>
        private dynamic BuildObject()
        {
            dynamic item = new System.Dynamic.ExpandoObject();
            item.Terminal_ID = this.WorkStationNo;
            item.Terminal_Type = "03";
            item.Terminal_Model = "工作站";
            item.Status_ID = "01";
            return item;
        }

        protected virtual void Inserted(DbContext context)
        {
            StringBuilder builder = new StringBuilder();
            if (this.IsSk())
            {
                // Terminal_ID is the key column for the generated statement; the insert column
                // list uses BookTime where update and delete use LMTime.
                var dbRequester = new DefaultDynamicSyncDb("sync_device", new string[] { "Terminal_ID", "Terminal_Type", "Terminal_Model", "Status_ID", "BookTime" }, new string[] { "Terminal_ID" });

                dynamic item = this.BuildObject();

                builder.Append(dbRequester.BuildInsertSql(item));
            }
            var command = builder.ToString();
            // When tax sync is off, the builder stays empty and nothing is executed, so the later
            // save proceeds without a sync row.
            if (string.IsNullOrWhiteSpace(command)) return;
            context.ExecuteCommand(command);
        }

        protected virtual void Updated(DbContext context)
        {
            StringBuilder builder = new StringBuilder();
            if (this.IsSk())
            {
                var dbRequester = new DefaultDynamicSyncDb("sync_device", new string[] { "Terminal_ID", "Terminal_Type", "Terminal_Model", "Status_ID", "LMTime" }, new string[] { "Terminal_ID" });

                dynamic item = this.BuildObject();

                // The update statement is keyed on Terminal_ID, so it targets the row whose
                // Terminal_ID equals this WorkStationNo.
                builder.Append(dbRequester.BuildUpdateSql(item));
            }
            var command = builder.ToString();
            if (string.IsNullOrWhiteSpace(command)) return;
            context.ExecuteCommand(command);
        }

        protected virtual void Deleted(DbContext context)
        {
            StringBuilder builder = new StringBuilder();
            if (this.IsSk())
            {
                var dbRequester = new DefaultDynamicSyncDb("sync_device", new string[] { "Terminal_ID", "Terminal_Type", "Terminal_Model", "Status_ID", "LMTime" }, new string[] { "Terminal_ID" });

                dynamic item = this.BuildObject();

                // The delete uses the same column and key lists as the update.
                builder.Append(dbRequester.BuildDeleteSql(item));
            }
            var command = builder.ToString();
            if (string.IsNullOrWhiteSpace(command)) return;
            context.ExecuteCommand(command);
        }

        internal override bool DeleteDevice()
        {
            IRepository<WorkstationDevice> repository = RepositoryService.Create<WorkstationDevice>();
            DbContext context = (repository as RepositoryBase).Context;
            // The sync delete runs before the repository delete, while this device's number is
            // still available to build the key.
            this.Deleted(context);
            return repository.Delete(this);
        }

        /// <summary>
        /// Describes an upload for the Pub_PCSet row keyed by the given PCNo. Customer comes from
        /// the Upload.Customer app setting and is null when that setting is absent.
        /// </summary>
        private PELVOTO.Entity.Pub_Upload ToUploadInfo(string pcNo)
        {
            return new PELVOTO.Entity.Pub_Upload
            {
                Customer = ConfigurationManager.AppSettings["Upload.Customer"],
                TableName = "Pub_PCSet",
                PK = "PCNo",
                PKV = pcNo,
                Action = 1,
                UploadStatus = false,
                InDate = DateTime.Now,
                Data = string.Empty
            };
        }
    }
}
