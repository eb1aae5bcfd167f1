/*
 * Models a converter board device whose number, bus address and remark are validated by data
 * annotations, and whose saving and deleting go through the NodeDevice repository. Before a save,
 * the number must be unique among boards and the address must not clash with another board,
 * controller or counter. A clash throws an exception that carries the message back to the caller.
 * The board also counts the virtual nodes mapped onto it and can push its stored settings to the
 * hardware by sending a request to its address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;

using PELVOTO.DeviceDeploy.Services;

using TordeNia.CardSystem.Server.Packages;

namespace PELVOTO.DeviceDeploy.Models
{
    [Serializable]
    public class NodeDevice : LowDevice
    {
        #region Devices

        public override string Name
        {
            get { return No; }
        }

        protected override int TypeID
        {
            get { return 1300; }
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

        // 编号
        [Display(Name = "编号")]
        [Required]
        [RegularExpression(@"^[\w\W]{1,20}$", ErrorMessage = "不能为空,且最多20个字符")]
        public string No { get; set; }

        // 地址
        [RegularExpression(@"^([1-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-4])$", ErrorMessage = "只能输入数字(1-254)")]
        [Display(Name = "通讯地址")]
        [Required]
        public int? Address { get; set; }

        // 备注
        [RegularExpression(@"^[\w\W]{0,50}$", ErrorMessage = "最多50个字符")]
        public string Remark { get; set; }

        #endregion Devices

        public static IEnumerable<NodeDevice> Nodes
        {
            get 
            {
                // The repository may return null, and callers then get an empty sequence instead.
                var result = RepositoryService.Create<NodeDevice>().Gets() ?? Enumerable.Empty<NodeDevice>();
                return result;
            }
        }

        #region DeviceBase

        public override string GetDefaultNo()
        {
            // Passes the numbers of all existing boards to the base overload, which derives the
            // default from them.
            var nos = DeviceBase.Gets<NodeDevice>().Select(i => i.No);
            return GetDefaultNo(nos);
        }

        /// <summary>
        /// Number uniqueness is checked on insert and, excluding this board by ID, on update.
        /// The address is checked on both insert and update.
        /// </summary>
        protected override bool SaveDevice()
        {
            if (IsNew)
            {
                if (DeviceBase.Gets<NodeDevice>().Any(i => i.No == No))
                {
                    throw (new Exception("编号不能重复"));
                }
            }
            else if (DeviceBase.Gets<NodeDevice>().Any(i => i.ID != ID && i.No == No))
            {
                throw (new Exception("编号不能重复"));
            }

            // Runs after the number check, so a duplicate number is reported before an address
            // conflict.
            if(ExistAddr())
            {
                throw (new Exception("地址冲突"));
            }

            return RepositoryService.Create<NodeDevice>().Save(this);
        }

        internal override bool DeleteDevice()
        {
            return RepositoryService.Create<NodeDevice>().Delete(this);
        }

        #endregion DeviceBase

        #region IComm

        public override ushort Addr
        {
            // An unset address reads as 0, both here and in GetAddress.
            get { return (ushort)(Address ?? 0); }
        }

        protected override short GetAddress()
        {
            return (short)(this.Address ?? 0);
        }

        protected override bool ExistAddr()
        {
            bool existed = false;

            var addr = this.Addr;

            // Each step short-circuits, so controllers and counters are queried only if no other
            // board holds the address. Records with this board's ID are skipped, in the controller
            // and counter lists as well.
            existed = existed || DeviceBase.Gets<NodeDevice>().Any(i => i.ID != ID && i.Addr == addr);
            existed = existed || DeviceBase.Gets<ControllerDevice>().Any(i => i.ID != ID && (i.Address == addr && i.Addr == addr));
            existed = existed || DeviceBase.Gets<CounterDevice>().Any(i => i.ID != ID && (i.Address == addr && i.Addr == addr));

            return existed;
        }

        #endregion IComm

        #region IHasReference

        public int ReferCount
        {
            get 
            { 
                // 找出所有从该节点映射的虚拟节点
                var vns = NodeBase.Gets().OfType<VirtualNode>();
                // A board with two virtual nodes whose RealID equals its ID reports 2.
                var vnCount = vns.Count(i => i.RealID == ID);
                return vnCount;
            }
        }

        #endregion IHasReference

        #region IDebug

        // 设置参数
        public bool SetParam()
        {
            X1230ReqPackage pkg = new X1230ReqPackage();
            pkg.DestAddr = Addr;
            pkg.Type = 0; //将转换板信息写入转换板
            // Returns true as soon as any reply package comes back, and its content is not
            // inspected.
            Package recvpkg = pkg.SyncSend();
            if (recvpkg!=null) return true;
            else return false;
        }

        #endregion IDebug
    }
}
