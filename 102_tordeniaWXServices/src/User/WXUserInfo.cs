/*
 * Combines what is known about one user from up to three sources: a web authorization result
 * (AccessToken), a mini program session (Code2Session) and a profile (UserBaseInfo). It also
 * stores app-level values such as a default licence plate, a monthly card ID and a mobile number.
 * Nothing here fetches data; callers assign the parts, and the ID getters work out their result
 * from whatever is set when they are read. No derived value is cached, so replacing a part changes
 * the IDs on the next read.
 */
using System;
using System.Web;
using tordenia.Util;

namespace tordenia.WXServices.User
{
    /// <summary>
    /// 微信用户信息类
    /// </summary>
    public class WXUserInfo
    {
        /// <summary>
        /// 用户ID, 优先返回UnionID, 没有则返回OpenID
        /// </summary>
        public string UserID
        {
            // Checks sources in a fixed order: UserBaseInfo.UnionID, AccessToken.UnionID,
            // Code2Session.UnionID, then AccessToken.OpenID and Code2Session.OpenID. It returns
            // the first value that is neither null nor empty. For example, with only Code2Session
            // set, UnionID "" and OpenID "o1", the result is "o1". UserBaseInfo.openid is never
            // consulted.
            get
            {
                // Each source is null-checked before it is dereferenced, because any of the three
                // parts may be unassigned.
                if (this.UserBaseInfo != null && !String.IsNullOrEmpty(this.UserBaseInfo.UnionID))
                {
                    return this.UserBaseInfo.UnionID;
                }
                else if (this.AccessToken != null && !String.IsNullOrEmpty(this.AccessToken.UnionID))
                {
                    return this.AccessToken.UnionID;
                }
                else if (this.Code2Session != null && !String.IsNullOrEmpty(this.Code2Session.UnionID))
                {
                    return this.Code2Session.UnionID;
                }
                else if (this.AccessToken != null && !String.IsNullOrEmpty(this.AccessToken.OpenID))
                {
                    return this.AccessToken.OpenID;
                }
                else if (this.Code2Session != null && !String.IsNullOrEmpty(this.Code2Session.OpenID))
                {
                    return this.Code2Session.OpenID;
                }
                // Null rather than an empty string, so callers can test for no known identity with
                // a null check.
                return null;
            }
        }

        /// <summary>
        /// UnionID
        /// </summary>
        public string UnionID
        {
            // Uses the same first three steps as UserID. Whenever this returns a value, UserID
            // returns that same value.
            get
            {
                if (this.UserBaseInfo != null && !String.IsNullOrEmpty(this.UserBaseInfo.UnionID))
                {
                    return this.UserBaseInfo.UnionID;
                }
                else if (this.AccessToken != null && !String.IsNullOrEmpty(this.AccessToken.UnionID))
                {
                    return this.AccessToken.UnionID;
                }
                else if (this.Code2Session != null && !String.IsNullOrEmpty(this.Code2Session.UnionID))
                {
                    return this.Code2Session.UnionID;
                }
                return null;
            }
        }

        /// <summary>
        /// OpenID
        /// </summary>
        public string OpenID
        {
            // Only the two authorization sources are used. A profile alone (UserBaseInfo) never
            // yields an OpenID here, even when its openid is filled.
            get
            {
                if (this.AccessToken != null && !String.IsNullOrEmpty(this.AccessToken.OpenID))
                {
                    return this.AccessToken.OpenID;
                }
                else if (this.Code2Session != null && !String.IsNullOrEmpty(this.Code2Session.OpenID))
                {
                    return this.Code2Session.OpenID;
                }
                return null;
            }
        }

        /// <summary>
        /// 网页授权信息
        /// </summary>
        private WXUserAccessToken _accessToken;
        /// <summary>
        /// 网页授权信息
        /// </summary>
        public WXUserAccessToken AccessToken
        {
            get
            {
                return _accessToken;
            }
            set
            {
                // Plain assignment with no validation. Null clears this source, and the ID getters
                // then fall through to the next one.
                _accessToken = value;
            }
        }

        /// <summary>
        /// 原生小程序授权信息
        /// </summary>
        private WXMiniCode2Session _code2Session;
        /// <summary>
        /// 原生小程序授权信息
        /// </summary>
        public WXMiniCode2Session Code2Session
        {
            get
            {
                return _code2Session;
            }
            set
            {
                _code2Session = value;
            }
        }

        /// <summary>
        /// 用户信息
        /// </summary>
        private WXUserBaseInfo _userBaseInfo;
        /// <summary>
        /// 用户基本信息
        /// </summary>
        public WXUserBaseInfo UserBaseInfo
        {
            get
            {
                return _userBaseInfo;
            }
            set
            {
                _userBaseInfo = value;
            }
        }

        /// <summary>
        /// 默认车牌号
        /// </summary>
        private string _defaultLicensePlate;
        /// <summary>
        /// 默认车牌号
        /// </summary>
        public string DefaultLicensePlate
        {
            // Not used by any ID getter, and nothing in this class reads or writes it.
            get
            {
                return _defaultLicensePlate;
            }
            set
            {
                _defaultLicensePlate = value;
            }
        }

        /// <summary>
        /// 月卡ID
        /// </summary>
        private string _monthlyCardID;
        /// <summary>
        /// 月卡ID
        /// </summary>
        public string MonthlyCardID
        {
            get
            {
                return _monthlyCardID;
            }
            set
            {
                _monthlyCardID = value;
            }
        }

        /// <summary>
        /// A plain backing field, set and read only through Mobile.
        /// </summary>
        private string _mobile;
        /// <summary>
        /// 用户手机号
        /// </summary>
        public string Mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                _mobile = value;
            }
        }

    }
}
