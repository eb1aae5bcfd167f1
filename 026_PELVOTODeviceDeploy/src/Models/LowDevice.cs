/*
 * Works out and caches the communication address of a lower-level device, renders it for display
 * and checks it against other stored devices. If the parent is a virtual node holding a node
 * device, the address combines the local address with that node's address; otherwise it comes from
 * GetAddress.
 */
using System.Linq;
using PELVOTO.DeviceDeploy.Services;

namespace PELVOTO.DeviceDeploy.Models
{
    /// <summary>
    /// 下位设备
    /// </summary>
    public abstract class LowDevice : DeviceBase, IAddress
    {
        //地址缓存
        private ushort? _addr;

        /// <summary>
        /// 获取设备自身地址
        /// </summary>
        /// <returns></returns>
        protected abstract short GetAddress();

        public override string Ip
        {
            get
            {
                ushort addr = Addr;
                // Example: Addr 12298 is above 256, so 12298 & 255 = 10 and 12298 >> 12 = 3 give
                // "10.3"; 256 or below prints as the plain number.
                if (addr > 256)
                    return string.Format("{0}.{1}", addr & 255, addr >> 12);
                else
                    return addr.ToString();
            }
        }

        /// <summary>
        /// 通讯地址
        /// </summary>
        public virtual ushort Addr
        {
            get
            {
                if (_addr == null)
                {
                    // The cache is never cleared, so the first value stays for the life of this
                    // object.
                    _addr = 0;
                    var pservice = new DefaulParentService();
                    var node = pservice.GetAncestorNode(this.RealNode);
                    if (node != null)
                    {
                        // Example: local address 3 and node address 10 give (3 << 4) * 256 + 10 =
                        // 12298; a null node address counts as 0.
                        _addr = (ushort)(((GetLocalAddr() & 15) << 4) * 256 + ((node.Address ?? 0) & 255));
                    }
                    else
                    {
                        _addr = (ushort)GetAddress();
                    }
                }
                return _addr.Value;
            }
        }

        /// <summary>
        /// 地址是否已存在
        /// </summary>
        /// <returns></returns>
        protected virtual bool ExistAddr()
        {
            bool exist = false;
            var addr = Addr;
            var localAddr = GetLocalAddr();
            // Node devices clash on address alone, while controllers and counters must also share
            // the local address; this device's own ID is skipped.
            exist = exist || DeviceBase.Gets<NodeDevice>().Any(i => i.ID != ID && i.Addr == addr);
            exist = exist || DeviceBase.Gets<ControllerDevice>().Any(i => i.ID != ID && i.GetLocalAddr() == localAddr && i.Addr == addr);
            exist = exist || DeviceBase.Gets<CounterDevice>().Any(i => i.ID != ID && i.GetLocalAddr() == localAddr && i.Addr == addr);
            return exist;
        }

        /// <summary>
        /// 本地地址
        /// </summary>
        /// <returns></returns>
        protected virtual short GetLocalAddr()
        {
            return 0;
        }
    }
}
