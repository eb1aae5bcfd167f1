/*
 * Response to an entry registration upload. It echoes the car park id, the transaction type and
 * the platform serial number, and carries the result code with its description. Every value, the
 * codes included, is held as a string.
 */
namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// 入场知识库登记信息上传响应报文
    /// </summary>
    public class UploadParkInfoResModel
    {
        private string csid;
        private string jylx;
        private string csptls;
        private string cljg;
        private string cljgms;
        /// <summary>
        /// 停车场ID
        /// </summary>
        public string CSID
        {
            get { return csid; }
            set { csid = value; }
        }
        /// <summary>
        /// 交易类型：0：开砸杆放行
        /// </summary>
        public string JYLX
        {
            // The only code documented here is 0, opening the barrier to let the car through;
            // other values pass through unchecked.
            get { return jylx; }
            set { jylx = value; }
        }
        /// <summary>
        /// 停车场平台流水号
        /// </summary>
        public string CSPTLS
        {
            get { return csptls; }
            set { csptls = value; }
        }
        /// <summary>
        /// 处理结果
        /// </summary>
        public string CLJG
        {
            get { return cljg; }
            set { cljg = value; }
        }
        /// <summary>
        /// 处理结果描述
        /// </summary>
        public string CLJGMS
        {
            get { return cljgms; }
            set { cljgms = value; }
        }
    }
}
