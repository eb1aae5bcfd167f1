/*
 * Describes a consumption terminal identified by its device name, and overrides the type id,
 * display name, prefix, save and delete members of DeviceBase. Unlike the counter model it has no
 * validation attributes and no address-conflict check. Saving a new device rejects a name already
 * present in the Park_TollDevice table. It then copies the workstation number from the ancestor
 * workstation found for RealNode and persists through the TollDevice repository.
 */
namespace PELVOTO.DeviceDeploy.Models
{
    using PELVOTO.DeviceDeploy.Repositories.Linq;
    using PELVOTO.DeviceDeploy.Services;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Linq.Mapping;
    using System.Linq;

    public class TollDevice : DeviceBase
    {
        private string _deviceName;

        private string _workStationNo;

        private short? _address;

        private short _commType;
        private string _channel;
        private short? _businessId;
        private short? _siteId;
        private string _remark;

        protected override int TypeID { get { return 1100; } }

        public override string Name
        {
            // The display name is DeviceName itself, so it is null until a name is set.
            get { return this.DeviceName; }
        }

        public override string TypeName
        {
            get { return "消费机"; }
        }

        protected override string Prefix
        {
            get { return "TL"; }
        }

        #region Properties

        public string DeviceName
        {
            get { return this._deviceName; }
            set { this._deviceName = value; }
        }

        public string WorkStationNo
        {
            get { return this._workStationNo; }
            set { this._workStationNo = value; }
        }

        public short? Address
        {
            get { return this._address; }
            set { this._address = value; }
        }

        public short CommType
        {
            get { return this._commType; }
            set { this._commType = value; }
        }

        public string Channel
        {
            get { return this._channel; }
            set { this._channel = value; }
        }

        public short? BusinessID
        {
            get { return this._businessId; }
            set { this._businessId = value; }
        }

        public short? SiteID
        {
            get { return this._siteId; }
            set { this._siteId = value; }
        }

        public string Remark
        {
            get { return this._remark; }
            set { this._remark = value; }
        }

        #endregion

        public TollDevice()
        {
            // New instances start with CommType 1; because the field is a non-nullable short, it
            // would otherwise start at 0.
            this.CommType = 1;
        }

        protected override bool SaveDevice()
        {
            var all = DeviceBase.Gets<TollDevice>();

            // The name check runs only for new devices; an edited device is saved without
            // comparing its name to the others.
            if (IsNew)
            {
                var helper = new HelperRepository();
                // The query reads the Park_TollDevice table directly through the helper's context,
                // not through the TollDevice repository used for saving.
                if (helper.Context.Park_TollDevice.Any(i => i.DeviceName == this.DeviceName))
                    throw new Exception("消费点名称不能重复");
            }

            //设置设备的车间编号
            var Parent = new DefaulParentService();
            var ws = Parent.GetAncestorWorkstation(this.RealNode);
            // Without an ancestor workstation, WorkStationNo keeps whatever value it already had.
            if (ws != null)
            {
                this.WorkStationNo = ws.WorkStationNo;
            }

            return RepositoryService.Create<TollDevice>().Save(this);
        }

        internal override bool DeleteDevice()
        {
            return RepositoryService.Create<TollDevice>().Delete(this);
        }
    }
}
