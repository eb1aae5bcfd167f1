/*
 * Base response with a result code and message, serialized as resultCode and message. The
 * close-auto-pay page puts 0000 for success and 999 for failure in ErrCode. The KnownType
 * attributes list seven response subclasses, so data-contract serialization can handle them where
 * this base type is declared. Both members keep the default EmitDefaultValue and are written even
 * when null.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 银联智慧停车响应信息
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(UmsParkingPayPreQueryResponse))]
    [KnownType(typeof(UmsParkingPayResponse))]
    [KnownType(typeof(UmsParkingRealtimeStatusQueryResponse))]
    [KnownType(typeof(UmsParkingRefundResponse))]
    [KnownType(typeof(UmsParkingInResponse))]
    [KnownType(typeof(UmsParkingOutResponse))]
    [KnownType(typeof(UmsParkingRefundNotifyResponse))]
    public class UmsParkingResponse2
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
        /// 返回码
        /// </summary>
        [DataMember(Name = "resultCode")]
        public string ErrCode
        {
            // The page checks this against the exact string 0000 before each stage, so a subclass
            // that sets any other value stops the stages that follow.
            get { return _ErrCode; }
            set { _ErrCode = value; }
        }

        /// <summary>
        /// 返回信息
        /// </summary>
        [DataMember(Name = "message")]
        public string ErrMsg
        {
            get { return _ErrMsg; }
            set { _ErrMsg = value; }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public UmsParkingResponse2()
        {
        }

        /// <summary>
        /// 带参数构造函数
        /// </summary>
        public UmsParkingResponse2(string errCode, string errMsg)
        {
            // Assigns the backing fields directly. The close-auto-pay page uses this form to build
            // a whole error reply at once, replacing any earlier response.
            _ErrCode = errCode;
            _ErrMsg = errMsg;
        }
        #endregion
    }
}
