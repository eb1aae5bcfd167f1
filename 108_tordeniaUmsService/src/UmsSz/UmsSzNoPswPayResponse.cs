using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 十折免密系统返回信息
    /// </summary>
    [DataContract]
    public class UmsSzNoPswPayResponse : UmsSzNoPswPayResponseBase
    {
        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public UmsSzNoPswPayResponse()
        {
        }

        /// <summary>
        /// 带参数构造函数
        /// </summary>
        public UmsSzNoPswPayResponse(string errCode, string errMsg)
            : base(errCode, errMsg)
        {
        }
        #endregion 构造函数
    }
}
