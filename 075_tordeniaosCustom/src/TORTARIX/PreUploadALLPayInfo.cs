using System.Collections.Generic;

namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// All fields are strings, including amounts and times, so formatting and padding are up to the
    /// caller.
    /// </summary>
    public class UploadRePayInfoReqModel
    {
        /// <summary>
        /// 停车场唯一序列号
        /// </summary>
        public string CSID { get; set; }
        /// <summary>
        /// 数据版本
        /// </summary>
        public string MSGVER { get; set; }
        /// <summary>
        /// 数据交易流水
        /// </summary>
        public string CSPTLS { get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        public string JYLX { get; set; }
        /// <summary>
        /// 请求时间
        /// </summary>
        public string QQSJ { get; set; }
        /// <summary>
        /// 平台ID
        /// </summary>
        public string PTID { get; set; }
        /// <summary>
        /// 出场数据平台流水
        /// </summary>
        public string CCCSPTLS { get; set; }
        /// <summary>
        /// 对账反馈时间
        /// </summary>
        public string BKFKSJ { get; set; }
        /// <summary>
        /// 返馈结果
        /// </summary>
        public string FKJG { get; set; }
        /// <summary>
        /// 返馈金额
        /// </summary>
        public string FKJE { get; set; }
        /// <summary>
        /// 返馈信息
        /// </summary>
        public IList<FKXXInfo> FKXX { get; set; }
        /// <summary>
        /// MAC校验
        /// </summary>
        public string MAC { get; set; }
    }

    /// <summary>
    /// One payment line inside FKXX; its amounts are strings like FKJE.
    /// </summary>
    public class FKXXInfo
    {
        public string ZFFS { get; set; }
        public string ZFFSMS { get; set; }
        public string ZFFLSH { get; set; }
        public string ZFJE { get; set; }
    }

    /// <summary>
    /// Shares the header fields CSID through PTID with UploadRePayInfoReqModel, so both must be
    /// filled the same way.
    /// </summary>
    public class CancelSignParkInfoReqModel
    {
        /// <summary>
        /// 停车场唯一序列号
        /// </summary>
        public string CSID { get; set; }
        /// <summary>
        /// 数据版本
        /// </summary>
        public string MSGVER { get; set; }
        /// <summary>
        /// 数据交易流水
        /// </summary>
        public string CSPTLS { get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        public string JYLX { get; set; }
        /// <summary>
        /// 请求时间
        /// </summary>
        public string QQSJ { get; set; }
        /// <summary>
        /// 平台ID
        /// </summary>
        public string PTID { get; set; }
        /// <summary>
        /// 绑定手机号
        /// </summary>
        public string SJH { get; set; }
        /// <summary>
        /// 代扣平台
        /// </summary>
        public string DKPT { get; set; }
        /// <summary>
        /// 代扣平台ID
        /// </summary>
        public string DKPTPID { get; set; }
        /// <summary>
        /// 代扣平台合同ID
        /// </summary>
        public string DKPTUID { get; set; }
        /// <summary>
        /// 解绑时间
        /// </summary>
        public string JYSJ { get; set; }
        /// <summary>
        /// 解绑流水号
        /// </summary>
        public string JYLS { get; set; }
        /// <summary>
        /// MAC校验
        /// </summary>
        public string MAC { get; set; }
    }
}
