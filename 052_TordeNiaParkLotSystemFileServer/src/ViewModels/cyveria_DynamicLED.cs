using System;

namespace TordeNia.ParkLotSystem.FileServer.ViewModels
{
    /// <summary>
    /// 动态数据展示LED屏的实体类
    /// </summary>
    [Serializable]
    public class cyveria_DynamicLED
    {
        /// <summary>
        /// 节点地址
        /// </summary>
        public string nodeaddr { get; set; }

        /// <summary>
        /// 端口ID
        /// </summary>
        public string ledport { get; set; }
    }
}
