using System.Runtime.Serialization;

namespace ALROREN.Monitor.Services.Ccb
{
    /// <summary>
    /// Response body of the bank gateway's MJ0003 dining-code check, deserialized from JSON by the
    /// member names given here. SUCCESS is "Y" on success and "N" on failure; ERRORCODE and
    /// ERRORMSG are only filled when it is "N".
    /// </summary>
    [DataContract]
    public class CcbMJ0003
    {
        /// <summary>
        /// 返回结果（Y:成功，N:失败）
        /// </summary>
        [DataMember(Name = "SUCCESS")]
        public string SUCCESS { get; set; }

        /// <summary>
        /// 建行交易流水
        /// </summary>
        [DataMember(Name = "ORDERID")]
        public string ORDERID { get; set; }

        /// <summary>
        /// 错误码（SUCCESS 为 N 时返回）
        /// </summary>
        [DataMember(Name = "ERRORCODE")]
        public string ERRORCODE { get; set; }

        /// <summary>
        /// 错误信息（SUCCESS 为 N 时返回）
        /// </summary>
        [DataMember(Name = "ERRORMSG")]
        public string ERRORMSG { get; set; }

        /// <summary>
        /// 身份证号
        /// </summary>
        [DataMember(Name = "CID_NO")]
        public string CID_NO { get; set; }

        /// <summary>
        /// 客户姓名
        /// </summary>
        [DataMember(Name = "CUST_NAME")]
        public string CUST_NAME { get; set; }

        /// <summary>
        /// 就餐时间，YYYY/MM/DD hh:mm:dd
        /// </summary>
        [DataMember(Name = "ACCESS_TIME")]
        public string ACCESS_TIME { get; set; }

        /// <summary>
        /// 餐厅门店名称，方便客户查询
        /// </summary>
        [DataMember(Name = "ACCESS_NAME")]
        public string ACCESS_NAME { get; set; }

        public CcbMJ0003()
        {
            
        }

        /// <summary>
        /// Builds a local result without calling the gateway, so every other field stays null.
        /// </summary>
        public CcbMJ0003(string sucess, string erroMsg)
        {
            SUCCESS = sucess;
            ERRORMSG = erroMsg;
        }
    }
}
