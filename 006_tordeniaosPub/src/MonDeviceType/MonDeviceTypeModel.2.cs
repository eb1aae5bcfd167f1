namespace tordenia.os.Pub.MonDeviceType
{
    /// <summary>
    /// 监控设备类型
    /// </summary>
    public class MonDeviceTypeModel
    {
        /// <summary>
        /// 自动主键
        /// </summary>
        public int AutoID { get; set; }
        /// <summary>
        /// 类型编码
        /// </summary>
        public int TypeID { get; set; }
        /// <summary>
        /// 类型名称
        /// </summary>
        public string TypeName { get; set; }
        /// <summary>
        /// 支持的特征值
        /// </summary>
        public string ModuleIDS { get; set; }
        /// <summary>
        /// 图片数据
        /// </summary>
        public byte[] ImgData { get; set; }
        /// <summary>
        /// 图片地址
        /// </summary>
        public string ImgPath { get; set; }
        /// <summary>
        /// 父类ID
        /// </summary>
        public int PID { get; set; }
    }
}
