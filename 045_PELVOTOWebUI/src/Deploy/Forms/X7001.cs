namespace PELVOTO.WebUI.Deploy.Forms
{
    /// <summary>
    /// One controller or CAN child as read from a 0x7001 reply; also the shape stored in the JSON
    /// cache file.
    /// </summary>
    public class X7001
    {
        /// <summary>
        /// 设备类型
        /// </summary>
        public byte DeviceType { get; set; }

        /// <summary>
        /// 是否为IP设备
        /// </summary>
        public bool IsIpDevice
        {
            get
            {
                // True only for a main board whose CanAddress is 0, because any CAN address 1 to
                // 15 adds at least 0x1000 to Addr.
                return this.Addr < 0x0100;
            }
        }

        /// <summary>
        /// 设备类型描述
        /// </summary>
        public string DeviceTypeDisplay { get; set; }

        /// <summary>
        /// MAC地址
        /// </summary>
        public string Mac { get; set; }

        /// <summary>
        /// 服务器IP地址
        /// </summary>
        public string ServerIP { get; set; }

        /// <summary>
        /// 子网掩码
        /// </summary>
        public string SubNet { get; set; }

        /// <summary>
        /// 网关
        /// </summary>
        public string Gateway { get; set; }

        /// <summary>
        /// 物理地址
        /// </summary>
        public uint PhysicAddress { get; set; }

        /// <summary>
        /// 逻辑地址
        /// </summary>
        public uint LogicAddress { get; set; }

        /// <summary>
        /// 远程站点ID
        /// </summary>
        public uint RemoteAddress { get; set; }

        /// <summary>
        /// 兼容ip设备地址
        /// </summary>
        public int Addr
        {
            get
            {
                // The low byte of the physical address goes in bits 0 to 7, and the CAN address is
                // masked to 4 bits and placed in bits 12 to 15. Example: PhysicAddress 0x1234 with
                // CanAddress 3 gives 0x34 + 0x3000 = 0x3034.
                return ((int)this.PhysicAddress & 0xFF) + ((this.CanAddress&0x0F) << 12);
            }
        }

        /// <summary>
        /// 显示地址
        /// </summary>
        public string AddrDisplay
        {
            get
            {
                // Main boards show only the low byte, e.g. "52"; CAN children show "52.3". This
                // string is the key matched against the node IP.
                if (this.CanAddress == 0)
                    return ((uint)this.PhysicAddress & 0xFF).ToString();
                else
                    return string.Format("{0}.{1}", ((uint)this.PhysicAddress & 0xFF), this.CanAddress);
            }
        }

        /// <summary>
        /// 兼容IP设备CAN节点地址
        /// </summary>
        public int CanAddress { get; set; }

        /// <summary>
        /// IP地址
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// 是否已设置到数据源中
        /// </summary>
        public int IsSet { get; set; }

        /// <summary>
        /// 副柜控制器地址
        /// </summary>
        public string CanAddressDisplay { get; set; }
    }
}
