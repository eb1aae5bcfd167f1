/*
 * Holds the reply to a park-information upload as five string properties, each a direct wrapper
 * over a private field with no checks or conversion.
 */
namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// 停车场信息上传应答
    /// </summary>
    public class SignParkInfoResModel
    {
        /// <summary>
        /// 停车场唯一ID
        /// </summary>
        private string _CSID;
        public string CSID
        {
            get { return _CSID; }
            set { _CSID = value; }
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        private string _JYLX;
        public string JYLX
        {
            get { return _JYLX; }
            set { _JYLX = value; }
        }

        /// <summary>
        /// 数据状态
        /// </summary>
        private string _SDZT;
        public string SDZT
        {
            get { return _SDZT; }
            set { _SDZT = value; }
        }

        /// <summary>
        /// 处理结果
        /// </summary>
        private string _CLJG;
        /// <summary>
        /// The result and its description are kept as text exactly as received; this class assigns
        /// no meaning to particular values.
        /// </summary>
        public string CLJG
        {
            get { return _CLJG; }
            set { _CLJG = value; }
        }

        /// <summary>
        /// 结果描述
        /// </summary>
        private string _CLJGMS;
        public string CLJGMS
        {
            get { return _CLJGMS; }
            set { _CLJGMS = value; }
        }
    }
}
