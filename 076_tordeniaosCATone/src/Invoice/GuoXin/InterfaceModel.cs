using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    [DataContract]
    public class GuoXinInterface
    {
        public GuoXinInterface()
        {
            this.globalInfo = new GuoXinGlobalInfo();
            this.returnStateInfo = new GuoXinReturnStateInfo();
            this.Data = new GuoXinData();
        }

        /// <summary>
        /// 公共参数
        /// </summary>
        [DataMember(Name = "globalInfo")]
        public GuoXinGlobalInfo globalInfo { get; set; }

        /// <summary>
        /// 返回信息
        /// </summary>       
        [DataMember(Name = "returnStateInfo")]
        public GuoXinReturnStateInfo returnStateInfo { get; set; }

        /// <summary>
        /// 报文数据
        /// </summary>
        [DataMember(Name = "data")]
        public GuoXinData Data { get; set; }
    }

    [DataContract]
    public class GuoXinGlobalInfo
    {
        public GuoXinGlobalInfo()
        {
            this.requestCode = "DZFPQZ";
            this.responseCode = "DS";
            this.appId = "";
            this.interfaceId = "";
            this.requestTime = "";
            this.dataExchangeId = "";
            this.interfaceCode = "";
        }

        /// <summary>
        /// 接入应用标识[请求发起方（应用系统）的申请的ID号]
        /// </summary>

        [DataMember(Name = "appId")]
        public string appId { get; set; }

        /// <summary>
        /// 数据交换标识[客户端每次交易的唯一性标识，返回时原样返回,长度必须为36位]
        /// </summary>
        [DataMember(Name = "interfaceId")]
        public string interfaceId { get; set; }

        /// <summary>
        /// 接口代码
        /// 电子发票领票
        /// */
        /// "EBILL_TXPQZ"：代表电子发票领票
        /// /* 电子发票开具 
        ///*"EBILLWEUI"：代表电子发票开具结果同步。
        ///*"EBILL_YQV2"：发票开具V2接口;
        ///*"EBILL_YQV3"：发票开具V3接口;
        ///*"EBILL_YQV4"：发票开具QV4接口;
        ///* 电子发票推送接口
        ///* "EBILL_YQTS"：电子发票推送。 
        /// /* 电子发票信息查询接口
        ///*"EBILL_YQCX"：电子发票信息查询 
        ///* 电子发票删除接口
        ///* "EBILL_YQSC":电子发票删除接口 
        /// /* 红冲发票、重开发票接口
        ///*"EBILL_YQHC"；发票红冲 
        ///*"EBILL_YQCK"；发票重开
        ///* 额度查询
        ///* "EBILL_YQCJ"；额度查询
        /// </summary>
        [DataMember(Name = "interfaceCode")]
        public string interfaceCode { get; set; }

        /// <summary>
        /// 请求方标识
        /// 国信平台的电子发票系统、请求领票api请求方标识:SERVICE_GUOXIN
        /// </summary>
        [DataMember(Name = "requestCode")]
        public string requestCode { get; set; }

        /// <summary>
        /// 请求日期
        /// 格式：yyyyMMddHHmmssfff 
        /// </summary>
        [DataMember(Name = "requestTime")]
        public string requestTime { get; set; }

        /// <summary>
        /// 响应方标识
        /// 国信Esb的标识：
        /// </summary>
        [DataMember(Name = "responseCode")]
        public string responseCode { get; set; }

        /// <summary>
        /// 数据交换流水号
        /// </summary>
        /// <remarks>
        /// 请求方（应用系统）标识+接口标识（CODE）+交易流水(8)+唯一数(9) 36位
        /// </remarks>
        [DataMember(Name = "dataExchangeId")]
        public string dataExchangeId { get; set; }

        /// <summary>
        /// 获取数据交换流水号
        /// </summary>
        /// <returns></returns>
        public string GetDataExchangeId()
        {
            if (String.IsNullOrEmpty(requestCode) || String.IsNullOrEmpty(interfaceCode))
            {
                throw new Exception("获取数据交换流水号异常.requestCode和interfaceCode不能为空，需赋值后调用");
            }

            //标识
            string resource_code = String.Format("{0}{1}{2}{3}", requestCode, interfaceCode, DateTime.Now.ToString("yyyyMMdd"), Guid.NewGuid().ToString().Substring(27, 9));
            return resource_code;
        }
    }

    [DataContract]
    public class GuoXinReturnStateInfo
    {
        public GuoXinReturnStateInfo()
        {
            returnCode = "";
            returnMessage = "";
        }

        /// <summary>
        /// 返回代码
        /// </summary>
        [DataMember(Name = "returnCode")]
        public string returnCode { get; set; }

        /// <summary>
        /// 返回信息
        /// </summary>
        [DataMember(Name = "returnMessage")]
        public string returnMessage { get; set; }
    }

    [DataContract]
    public class GuoXinData
    {
        public GuoXinData()
        {
            this.dataDescription = new GuoXinZipInfo();
            this.content = "";
            this.contentKey = "";
        }

        [DataMember(Name = "dataDescription")]
        public GuoXinZipInfo dataDescription { get; set; }

        [DataMember(Name = "content")]
        public string content { get; set; }

        [DataMember(Name = "contentKey")]
        public string contentKey { get; set; }
    }
}
