/*
 * Holds the deserialised reply to a request for an authorizer's account details: WXResponseBase
 * plus an optional authorization_info object, which stays null when the reply leaves it out.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.WXServices.ThirdParty
{
    /// <summary>
    /// 获取授权方的账户信息 返回结果实体类
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class WXAuthorizationInfoResult : WXResponseBase
    {
        private WXAuthorizationInfo _wXAuthorizationInfo;

        private DateTime _cTime;

        public WXAuthorizationInfoResult()
        {
            // CTime is stamped with the local clock at construction and has no DataMember, so it
            // is not part of the data contract.
            this.CTime = System.DateTime.Now;
        }

        /// <summary>
        /// 授权信息
        /// </summary>
        [DataMember(Name = "authorization_info", IsRequired = false)]
        public WXAuthorizationInfo AuthorizationInfo
        {
            get
            {
                return this._wXAuthorizationInfo;
            }
            set
            {
                this._wXAuthorizationInfo = value;
            }
        }

        /// <summary>
        /// 验证时间
        /// </summary>
        public DateTime CTime
        {
            get
            {
                return this._cTime;
            }
            set
            {
                this._cTime = value;
            }
        }
    }
}
