using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    /// <summary>
    /// 数据描述（压缩方式）
    /// </summary>
    [DataContract]
    public class GuoXinZipInfo
    {
        private string _zipCode;
        public GuoXinZipInfo()
        {
            // "0" means no compression. The value is kept as a string because that is how the
            // message carries it.
            zipCode = "0";
        }

        /// <summary>
        /// 传输内容压缩算法，默认为0表示不压缩 GZIP 为 XEF(6)+7L，详见 GZIP 对应编码关系表1
        /// </summary>
        [DataMember(Name = "zipCode")]
        public string zipCode
        {
            get { return _zipCode; }
            set { _zipCode = value; }
        }
    }
}
