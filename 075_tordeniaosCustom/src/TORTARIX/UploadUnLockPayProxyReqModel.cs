/*
 * Request model for unlocking proxy-deduction payment. It carries the car park and platform ids, a
 * serial number, a transaction type, the request time, the phone and plate numbers and a MAC.
 * Every field is a plain string, so callers must format values such as the request time and the
 * MAC themselves before setting them.
 */
namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// 解锁支付代扣请求报文
    /// </summary>
    public class UploadUnLockPayProxyReqModel
    {
        private string csid;
        private string msgver;
        private string csptls;
        private string jylx;
        private string qqsj;
        private string ptid;
        private string sjh;
        private string cphm;
        private string mac;
        /// <summary>
        /// 停车场ID
        /// </summary>
        public string CSID
        {
            get { return csid; }
            set { csid = value; }
        }
        /// <summary>
        /// MSGVER消息版本号
        /// </summary>
        public string MSGVER
        {
            get { return msgver; }
            set { msgver = value; }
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
        /// 交易类型
        /// 9常规离场;11跳闸离场;21放行登记
        /// </summary>
        public string JYLX
        {
            // The codes are given as text, for example "9" for a normal exit, "11" for an exit
            // after the barrier trips and "21" for a release registration; nothing here validates
            // them.
            get { return jylx; }
            set { jylx = value; }
        }
        /// <summary>
        /// 缴费请求时间
        /// </summary>
        public string QQSJ
        {
            get { return qqsj; }
            set { qqsj = value; }
        }
        /// <summary>
        /// 平台识别码
        /// </summary>
        public string PTID
        {
            get { return ptid; }
            set { ptid = value; }
        }
        /// <summary>
        /// 手机号
        /// </summary>
        public string SJH
        {
            get { return sjh; }
            set { sjh = value; }
        }
        /// <summary>
        /// 车牌号码
        /// </summary>
        public string CPHM
        {
            get { return cphm; }
            set { cphm = value; }
        }
        /// <summary>
        /// 17位32进制的MAC地址
        /// </summary>
        public string MAC
        {
            get { return mac; }
            // Stored exactly as given; this model neither computes nor checks the MAC.
            set { mac = value; }
        }
    }
}
