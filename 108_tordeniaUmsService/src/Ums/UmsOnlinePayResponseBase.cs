/*
 * Base response holding an error code and message, serialized as Code and Message. The KnownType
 * attributes let DataContractSerializer accept the three listed subclasses where this base type is
 * declared, so a new subclass sent through a base-typed member needs its own entry. The
 * two-argument constructor fills both fields for an error reply.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// UMS网上电子支付基础响应信息
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(UmsOnlinePayResponse))]
    [KnownType(typeof(UmsOnlinePayQueryResponse))]
    [KnownType(typeof(UmsOnlinePayRefundResponse))]
    public class UmsOnlinePayResponseBase
    {
        #region 变量定义

        /// <summary>
        /// 错误代码
        /// </summary>
        private string _ErrCode = null;

        /// <summary>
        /// 错误描述
        /// </summary>
        private string _ErrMsg = null;

        #endregion 变量定义

        #region 属性定义

        /// <summary>
        /// 错误代码（成功代码：00000）
        /// </summary>
        [DataMember(Name = "Code")]
        public string ErrCode
        {
            // The member comment names 00000 as the success code, but this class neither sets nor
            // compares against it.
            get { return _ErrCode; }
            set { _ErrCode = value; }
        }

        /// <summary>
        /// 错误描述
        /// </summary>
        [DataMember(Name = "Message")]
        public string ErrMsg
        {
            get { return _ErrMsg; }
            set { _ErrMsg = value; }
        }
        #endregion 属性定义

        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public UmsOnlinePayResponseBase()
        {
        }

        /// <summary>
        /// 带参数构造函数
        /// </summary>
        public UmsOnlinePayResponseBase(string errCode, string errMsg)
        {
            _ErrCode = errCode;
            _ErrMsg = errMsg;
        }
        #endregion 构造函数
    }
}
