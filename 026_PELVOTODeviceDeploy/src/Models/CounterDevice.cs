/*
 * Describes a counter device with its number, communication and terminal addresses, areas and
 * running in/out totals, and overrides the type-specific members of LowDevice: display name,
 * prefix, type id, default number, address getters, save and delete. Data-annotation attributes
 * limit what a form may enter. Saving checks number uniqueness and then address conflict, and
 * either one throws before anything is written. It then sets the controller communication IP,
 * copies the workstation number from the ancestor workstation found for RealNode, and persists
 * through the CounterDevice repository.
 */
namespace PELVOTO.DeviceDeploy.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Linq.Mapping;
    using System.Linq;
    using PELVOTO.DeviceDeploy.Repositories.Linq;
    using PELVOTO.DeviceDeploy.Services;
    using System.Linq.Expressions;

    public class CounterDevice : LowDevice
    {
        private string _counterNo;
        private string _workstationNo;
        private int? _address;
        private short? _localAddr;
        private short? _location;
        private int _lastIn;
        private int? _lastOut;
        private DateTime? _updateDateTime;
        private short? _areaId;
        private short? _outAreaID;
        private string _remark;

        #region Properties

        public override string Name
        {
            // The counter number doubles as the display name, so a null CounterNo gives a null
            // Name.
            get { return CounterNo; }
        }

        public override string TypeName
        {
            get { return "计数器"; }
        }

        protected override string Prefix
        {
            get { return "CN"; }
        }

        /// <summary>
        /// [\w\W] matches any character, newline included, so the pattern only limits length to 1
        /// to 20 characters, while Required rejects a missing value.
        /// </summary>
        [Display(Name = "设备编号")]
        [Required]
        [RegularExpression("^[\\w\\W]{1,20}$", ErrorMessage = "不能为空,且最多20个字符")]
        public string CounterNo
        {
            get { return this._counterNo; }
            set { this._counterNo = value; }
        }

        public string WorkStationNo
        {
            get { return this._workstationNo; }
            set { this._workstationNo = value; }
        }

        /// <summary>
        /// The pattern accepts 1 to 254 with no leading zero: 7 matches [1-9], 42 matches
        /// [1-9][0-9], 199 matches 1\d{1,2} and 254 matches 25[0-4], while 0, 255 and 007 fail.
        /// </summary>
        [Display(Name = "通讯地址")]
        [Required]
        [RegularExpression("^([1-9]|[1-9][0-9]|1\\d{1,2}|2[0-4][0-9]|25[0-4])$", ErrorMessage = "只能输入数字(1-254)")]
        public int? Address
        {
            get { return this._address; }
            set { this._address = value; }
        }

        /// <summary>
        /// Accepts only 1 to 15, so 0 and 16 are rejected.
        /// </summary>
        [RegularExpression("^([1-9]|1[0-5])$", ErrorMessage = "只能输入数字,范围1-15")]
        [Display(Name = "终端地址")]
        [Required]
        public short? LocalAddr
        {
            get { return this._localAddr; }
            set { this._localAddr = value; }
        }

        [Display(Name = "场所")]
        public short? Location
        {
            get { return this._location; }
            set { this._location = value; }
        }

        [Display(Name = "累积入")]
        public int LastIn
        {
            get { return this._lastIn; }
            set { this._lastIn = value; }
        }

        [Display(Name = "累积出")]
        public int? LastOut
        {
            get { return this._lastOut; }
            set { this._lastOut = value; }
        }

        public DateTime? UpdateDateTime
        {
            get { return this._updateDateTime; }
            set { this._updateDateTime = value; }
        }

        [Display(Name = "进入区域")]
        public short? InAreaID
        {
            get { return this._areaId; }
            set { this._areaId = value; }
        }

        [Display(Name = "离开区域")]
        public short? OutAreaID
        {
            get { return this._outAreaID; }
            set { this._outAreaID = value; }
        }

        /// <summary>
        /// Any characters up to 50; an empty remark passes.
        /// </summary>
        [RegularExpression("^[\\w\\W]{0,50}$", ErrorMessage = "最多50个字符")]
        [Display(Name = "备注")]
        public string Remark
        {
            get { return this._remark; }
            set { this._remark = value; }
        }

        protected override int TypeID
        {
            get { return 500; }
        }

        #endregion

        public override string GetDefaultNo()
        {
            // Only the numbers of stored counters are gathered and handed to the base overload,
            // which derives the default from them.
            var all = DeviceBase.Gets<CounterDevice>().Select(i => i.CounterNo);
            return GetDefaultNo(all);
        }

        protected override bool SaveDevice()
        {
            {
                // Duplicate numbers are checked on every save; an edited device is skipped by its
                // ID so it can keep its own number without matching itself.
                var exist = DeviceBase.Gets<CounterDevice>().Any(i => i.CounterNo == CounterNo && (IsNew || i.ID != ID));
                if (exist)
                    throw new Exception("编号不能重复");
            }

            // Runs after the number check, so a duplicate number is reported ahead of an address
            // clash.
            if (ExistAddr()) { throw new Exception("地址冲突"); }
            var Parent = new DefaulParentService();
            // Runs with the current ID before the repository save, so it has already happened even
            // if Save later returns false.
            new HelperRepository().SetControllerCommunicateIP(this.ID);
            //设置设备的车间编号
            var ws = Parent.GetAncestorWorkstation(this.RealNode);
            // With no ancestor workstation the previous WorkStationNo is kept rather than cleared.
            if (ws != null)
            {
                this.WorkStationNo = ws.WorkStationNo;
            }
            return RepositoryService.Create<CounterDevice>().Save(this);
        }

        internal override bool DeleteDevice()
        {
            return RepositoryService.Create<CounterDevice>().Delete(this);
        }

        protected override short GetLocalAddr()
        {
            // A missing terminal address is reported as 0, which lies outside the validated 1-15
            // range.
            return this.LocalAddr ?? 0;
        }

        protected override short GetAddress()
        {
            // The int is narrowed to short; values in the validated 1-254 range convert unchanged,
            // and null becomes 0.
            return (short)(this.Address ?? 0);
        }
    }
}
