namespace tordenia.os.Custom.Norvolia
{
    /// <summary>
    /// 或者通过业务处理返回的用于回调的OS硬件信息
    /// </summary>
    public class NorvoliaGateInfo
    {
        /// <summary>
        /// 唯一标识 key：手动分配，邮件方式发给客户
        /// </summary>
        public string AppKey { get; set; }

        /// <summary>
        /// 通道标识 mac:操作系统分配的mac（字母转大写）格式:AAAAAAAAAAAA
        /// </summary>
        public string Mac { get; set; }

        /// <summary>
        /// 合作商唯一编码 supplier：手动分配，客户独立，参看文档：ST10001 
        /// </summary>
        public string Supplier { get; set; }

        /// <summary>
        /// 合作商流水号 bidNo：合作商生成，合作商分配，参看文档:10001+201712040901000123456
        /// </summary>
        public string BidNo { get; set; }

        /// <summary>
        /// 固定 zj
        /// </summary>
        public string DeviceType { get; set; }

        /// <summary>
        /// DeviceType defaults to upper-case ZJ although the comment above it says zj.
        /// </summary>
        public NorvoliaGateInfo()
        {
            DeviceType = "ZJ";
        }
    }
}
