/*
 * Base response with a transaction id, result code, message and remark. TransId and Remark
 * serialize under their own names, while ErrCode and ErrMsg map to ResultCode and ResultMsg. The
 * six KnownType entries let data-contract serialization handle the listed subclasses through this
 * base type. The two-argument constructor sets only the code and message and leaves TransId and
 * Remark null.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 银联十折免密支付基础响应信息
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(UmsSzNoPswPayResponse))]
    [KnownType(typeof(UmsSzNoPswPayPreQueryResponse))]
    [KnownType(typeof(UmsSzNoPswPayRefundResponse))]
    [KnownType(typeof(UmsSzNoPswPayParkOutResponse))]
    [KnownType(typeof(UmsSzNoPswPayParkInResponse))]
    [KnownType(typeof(UmsSzNoPswPayCarQueryResponse))]
    public class UmsSzNoPswPayResponseBase
    {
        #region 变量定义

        /// <summary>
        /// 交易号
        /// </summary>
        private string _TransId = null;
        /// <summary>
        /// 银联交易响应代码
        /// </summary>
        private string _ErrCode = null;
        /// <summary>
        /// 错误原因（应答响应返回原因）
        /// </summary>
        private string _ErrMsg = null;
        /// <summary>
        /// 备注
        /// </summary>
        private string _Remark = null;


        #endregion 变量定义

        #region 属性定义

        /// <summary>
        /// 银联流水号
        /// </summary>
        [DataMember(Name = "TransId")]
        public string TransId
        {
            get { return _TransId; }
            set { _TransId = value; }
        }

        /// <summary>
        /// 银联交易响应代码（00：等待支付，60：支付中，其他错误代码）
        /// </summary>
        [DataMember(Name = "ResultCode")]
        public string ErrCode
        {
            // This class does not interpret the code, so a caller checking the outcome must
            // compare against the values listed in the member comment itself.
            get { return _ErrCode; }
            set { _ErrCode = value; }
        }

        /// <summary>
        /// 错误原因（应答响应返回原因）
        /// </summary>
        [DataMember(Name = "ResultMsg")]
        public string ErrMsg
        {
            get { return _ErrMsg; }
            set { _ErrMsg = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "Remark")]
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

        #endregion 属性定义

        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public UmsSzNoPswPayResponseBase()
        {
        }

        /// <summary>
        /// 带参数构造函数
        /// </summary>
        public UmsSzNoPswPayResponseBase(string errCode, string errMsg)
        {
            // TransId and Remark stay null here. They are still written as null, because these
            // members keep the default EmitDefaultValue.
            _ErrCode = errCode;
            _ErrMsg = errMsg;
        }
        #endregion 构造函数
    }
}
