/*
 * Base response shape with an error code and message, serialized as errCode and errInfo. Both
 * start null. errInfo is left out of the output while it is null because EmitDefaultValue is
 * false, whereas errCode keeps the default and is written even as null. The two-argument
 * constructor fills both fields at once, which builds an error reply in one step.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.PosB2C
{
    /// <summary>
    /// 企业付款响应基本类型
    /// </summary>
    [Serializable]
    [DataContract]
    public class PosB2CResponse
    {
        #region 变量定义

        /// <summary>
        /// 返回码
        /// </summary>
        private string _ErrCode = null;
        /// <summary>
        /// 返回信息
        /// </summary>
        private string _ErrMsg = null;

        #endregion 变量定义

        #region 属性定义

        /// <summary>
        /// 返回码
        /// </summary>
        [DataMember(Name = "errCode")]
        public string ErrCode
        {
            get { return _ErrCode; }
            set { _ErrCode = value; }
        }

        /// <summary>
        /// 返回信息
        /// </summary>
        [DataMember(Name = "errInfo", EmitDefaultValue = false)]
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
        public PosB2CResponse()
        {
        }

        /// <summary>
        /// 带参数构造函数
        /// </summary>
        public PosB2CResponse(string errCode, string errMsg)
        {
            _ErrCode = errCode;
            _ErrMsg = errMsg;
        }
        #endregion
    }
}
