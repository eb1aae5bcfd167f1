using tordenia.UmsService.PosC2B;
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// 移动快捷支付的C2B查询请求信息
    /// </summary>
    [DataContract]
    public class MopC2BQueryRequest : PosC2BQueryRequest
    {
        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public MopC2BQueryRequest()
            : base()
        {
        }

        /// <summary>
        /// 带参数的构造函数
        /// </summary>
        public MopC2BQueryRequest(DateTime requestTimestamp,
            string mid, string tid, string billNo, DateTime billDate)
            : base(requestTimestamp, mid, tid, billNo, billDate)
        { }
        #endregion 构造函数
    }
}
