/*
 * Holds the global header of a message as a data contract and builds its data exchange serial
 * number. The serialized properties are plain pass-through storage. GetDataExchangeId reads
 * requestCode and interfaceCode, so both must be set before it is called. It returns a new id each
 * time without storing it in dataExchangeId, so the caller must assign the result if it is to be
 * serialized.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    /// <summary>
    /// 全局信息
    /// </summary>
    [DataContract]
    public partial class GuoXinGlobalInfo
    {
        private string _appId;
        private string _interfaceId;
        private string _interfaceCode;
        private string _requestCode;
        private string _requestTime;
        private string _responseCode;
        private string _dataExchangeId;

        /// <summary>
        /// 接入方编码 由税总局统一分配，指应用系统编码，可据此编码可查询相应的接口目录
        /// </summary>
        [DataMember(Name = "appId")]
        public string appId
        {
            get { return _appId; }
            set { _appId = value; }
        }

        /// <summary>
        /// 由税总局统一分配，指接口主键编码
        /// </summary>
        [DataMember(Name = "interfaceId")]
        public string interfaceId
        {
            get { return _interfaceId; }
            set { _interfaceId = value; }
        }

        /// <summary>
        /// 由主软件公司根据接口编码规范自行设定用于描述或区分不同服务类型的接口。
        /// </summary>
        [DataMember(Name = "interfaceCode")]
        public string interfaceCode
        {
            get { return _interfaceCode; }
            set { _interfaceCode = value; }
        }

        /// <summary>
        /// 请求方代码，指发出请求一方的代码
        /// </summary>
        [DataMember(Name = "requestCode")]
        public string requestCode
        {
            get { return _requestCode; }
            set { _requestCode = value; }
        }

        /// <summary>
        /// 请求方时间戳 yyyyMMddHHmmssSSS
        /// </summary>
        [DataMember(Name = "requestTime")]
        public string requestTime
        {
            get { return _requestTime; }
            set { _requestTime = value; }
        }

        /// <summary>
        /// 响应方代码，指接收方的代码
        /// </summary>
        [DataMember(Name = "responseCode")]
        public string responseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }

        /// <summary>
        /// 数据交换流水号用于贯穿整个一次接口请求的过程的唯一编码由请求方负责生成，生成规则 如下requestCode(2)+interfaceCode(8)+YYYYMMDD(8)+9位序列随机串     
        /// </summary>
        [DataMember(Name = "dataExchangeId")]
        public string dataExchangeId
        {
            get { return _dataExchangeId; }
            set { _dataExchangeId = value; }
        }

        /// <summary>
        /// 生成数据交换流水号
        /// </summary>
        /// <returns></returns>
        public string GetDataExchangeId()
        {
            // Throws rather than building a partial id when either prefix is missing. The lengths
            // of the two codes are not checked, so the documented widths of 2 and 8 characters
            // depend on the caller.
            if (string.IsNullOrEmpty(requestCode) || string.IsNullOrEmpty(interfaceCode))
            {
                throw new Exception("获取数据交换流水号异常.requestCode和interfaceCode不能为空，需赋值后调用");
            }
            // A GUID string is 36 characters with its last hyphen at index 23, so characters 27 to
            // 35 are nine hex digits from the final group, with no hyphen.
            string _random = System.Guid.NewGuid().ToString().Substring(27, 9);//序列随机串

            // With a 2-character requestCode and an 8-character interfaceCode, the result is 2 + 8
            // + 8 + 9 = 27 characters. The date part comes from the local clock.
            string result = string.Format("{0}{1}{2}{3}",
                requestCode, //(2)+
                interfaceCode,//(8)+
                DateTime.Now.ToString("yyyyMMdd"),//(8)+
                _random);//9位序列随机串
            return result;
        }

    }
}
