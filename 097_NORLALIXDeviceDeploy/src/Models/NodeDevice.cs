/*
 * Represents a node board device that is stored through the NodeDevice repository. Its number also
 * serves as its display name. The validation attributes limit the number to 1–20 characters, the
 * address to 1–254 and the remark to 50 characters. SaveDevice checks that the number is unique,
 * then calls ExistAddr to look for address clashes with other node boards and with controller
 * devices, and only then hands the board to the repository. ReferCount counts the virtual nodes
 * bound to this board, and SetParam sends a request packet to the board's address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORLALIX.DeviceDeploy.Services;

namespace NORLALIX.DeviceDeploy.Models
{
    [Serializable]
    public class NodeDevice : LowDevice
    {
        public override string Name
        {
            get
            {
                // The display name is the number itself, so changing No also changes Name.
                return No;
            }
        }

        protected override int TypeID
        {
            get
            {
                return 1300;
            }
        }

        public override string TypeName
        {
            get { return "转换板"; }
        }

        protected override string Prefix
        {
            get { return "PN"; }
        }

        /// <summary>
        /// 0 for a new board; a loaded board keeps its stored value.
        /// </summary>
        public short? ModuleID { get; internal set; } = 0;

        [System.ComponentModel.DataAnnotations.Display(Name = "编号")]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\w\\W]{1,20}$", ErrorMessage = "不能为空,且最多20个字符")]
        [System.ComponentModel.DataAnnotations.Required]
        public string No { get; set; }

        /// <summary>
        /// The pattern admits 1 through 254: 254 matches 25[0-4], 255 matches no branch, and 0 or a
        /// padded value such as 07 fails every branch.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "通讯地址")]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^([1-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-4])$", ErrorMessage = "只能输入数字(1-254)")]
        [System.ComponentModel.DataAnnotations.Required]
        public int? Address { get; set; }

        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[\w\W]{0,50}$", ErrorMessage = "最多50个字符")]
        public string Remark { get; set; }

        public static IEnumerable<NodeDevice> Nodes
        {
            get
            {
                // A null result from the repository's Gets becomes an empty sequence, so callers
                // can enumerate without a null check.
                var result = RepositoryService.Create<NodeDevice>().Gets();
                if (result == null)
                    result = Enumerable.Empty<NodeDevice>();
                return result;
            }
        }

        public override string GetDefaultNo()
        {
            // Gathers the numbers of all node boards and passes them to the inherited overload,
            // which derives the default.
            var items = DeviceBase.Gets<NodeDevice>().Select(i => i.No);
            return GetDefaultNo(items);
        }

        /// <summary>
        /// Numbers are checked for duplicates on insert and, excluding this board by ID, on update;
        /// the address is checked on every save. Either conflict throws instead of returning false.
        /// </summary>
        protected override bool SaveDevice()
        {
            if (IsNew)
            {
                if (DeviceBase.Gets<NodeDevice>().Any(i => i.No == No))
                {
                    throw new Exception("编号不能重复");
                }
            }
            else if (DeviceBase.Gets<NodeDevice>().Any(i => i.ID != ID && i.No == No))
            {
                throw new Exception("编号不能重复");
            }
            if (ExistAddr())
            {
                throw new Exception("地址冲突");
            }
            return RepositoryService.Create<NodeDevice>().Save(this);
        }

        internal override bool DeleteDevice()
        {
            return RepositoryService.Create<NodeDevice>().Delete(this);
        }

        public override ushort Addr
        {
            get 
            {
                // A missing address reads as 0, a value the address pattern never accepts.
                return (ushort)(Address ?? 0);
            }
        }

        protected override short GetAddress()
        {
            // Uses the same null-to-0 rule as Addr, narrowed to short; any address from 1 to 254
            // fits either type unchanged.
            return (short)(this.Address ?? 0);
        }

        protected override bool ExistAddr()
        {
            bool result = false;

            var addr = Addr;
            // The address clashes when another node board, told apart by ID, has the same address.
            result = result || DeviceBase.Gets<NodeDevice>().Any(i => i.ID != ID && i.Addr == addr);

            var nodeContollers = DeviceBase.Gets<ControllerDevice>();
            // A controller also clashes when its Address is set and equals this board's address;
            // the || skips this query once a node clash has already been found.
            result = result || DeviceBase.Gets<ControllerDevice>().Any(i => i.ID != ID
                && i.Address != null && i.Address == addr && i.Addr == addr);

            return result;
        }
        
        public int ReferCount
        {
            get
            {
                IEnumerable<DeviceBase> deviceItems = Enumerable.Empty<DeviceBase>();

                // Counts the virtual nodes among all nodes whose RealID equals this board's ID;
                // the result is 0 when none are bound.
                var boundItems = NodeBase.Gets().OfType<VirtualNode>();
                var referCount = boundItems.Count(i => i.RealID == ID);

                return referCount;
            }
        }

        public bool SetParam()
        {
            var request = new TordeNia.CardSystem.Server.Packages.X1230ReqPackage();
            request.DestAddr = Addr;
            request.Type = 0;
            // Only whether a reply arrives matters: any non-null response counts as success and
            // null counts as failure; the reply's content is not inspected.
            var response = request.SyncSend();
            if (response != null)
                return true;
            else
                return false;
        }
    }
}
