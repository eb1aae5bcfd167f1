using System;

namespace TordeNia.ParkLotSystem.FileServer.ViewModels
{
    /// <summary>
    /// 固定显示的LED屏的实体类
    /// </summary>
    [Serializable]
    public class cyveria_FixLED
    {
        /// <summary>
        /// 节点地址
        /// </summary>
        public string nodeaddr { get; set; }

        /// <summary>
        /// 端口ID
        /// </summary>
        public string ledport { get; set; }

        /// <summary>
        /// 区域车位数
        /// </summary>
        public string total { get; set; }
    }
}
