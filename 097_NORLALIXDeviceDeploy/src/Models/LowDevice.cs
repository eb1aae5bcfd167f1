/*
 * Lower-level device whose address is built from its own local address and an ancestor node's
 * address. The result is cached, and Ip turns it into display text. ExistAddr checks the address
 * against node devices and controllers.
 */
using System.Linq;

using NORLALIX.DeviceDeploy.Services;

namespace NORLALIX.DeviceDeploy.Models
{
    /// <summary>
    /// 低级别设备
    /// </summary>
    public abstract class LowDevice : DeviceBase, IAddress
    {
        #region 属性
        /// <summary>
        /// IP
        /// </summary>
        public override string Ip
        {
            get
            {
                var addr = Addr;
                //前端计算法
                if (addr > 256)
                    return string.Format("{0}.{1}", addr & 0xff, addr >> 12);
                else
                    return addr.ToString();//主机、多业务单、自营区、电梯
            }

        }

        /// <summary>
        /// 地址
        /// </summary>
        public virtual ushort Addr
        {
            get
            {
                if (_addr == null)
                {
                    _addr = 0;//上一级设备恒等
                    var service = new DefaulParentService();
                    var ancestor = service.GetAncestorNode(RealNode);
                    if (ancestor != null)
                        _addr = (ushort)(((GetLocalAddr() & 0x0f) << 4) * 256 + ((ancestor.Address ?? 0) & 0xff));//前端计算方式由此决定
                    else
                        _addr = (ushort)GetAddress();
                }
                return _addr.Value;
            }
        }

        private ushort? _addr;

        /// <summary>
        /// 是否存在地址
        /// </summary>
        /// <returns></returns>
        protected virtual bool ExistAddr()
        {
            var ret = false;
            var addr = Addr;
            var localAddr = GetLocalAddr();
            // A clash with any other node device sharing the address counts. For controllers, the
            // local address must also match. The controller query runs only if no node device
            // clashed.
            ret = ret || Gets<NodeDevice>().Any(i => i.ID != ID && i.Addr == addr);
            ret = ret || Gets<ControllerDevice>().Any(i => i.ID != ID && i.GetLocalAddr() == localAddr && i.Addr == addr);
            return ret;
        }
        /// <summary>
        /// 获取真正地址
        /// </summary>
        /// <returns></returns>
        protected abstract short GetAddress();
        /// <summary>
        /// 获取本级地址
        /// </summary>
        /// <returns></returns>
        protected virtual short GetLocalAddr()
        {
            return 0;
        }
        #endregion

    }
}
