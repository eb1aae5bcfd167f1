/*
 * Carries a token string as a SOAP header for ASMX-style services, and separately reads a token
 * from the incoming message headers of the current WCF operation, returning an empty string when
 * no such header is present.
 */
using System;
using System.Security.Cryptography;
using System.Web.Services.Protocols;
using System.ServiceModel;

namespace tordenia.os.Util
{
    /// <summary>
    /// Token验证Header
    /// </summary>
    public class AuthenticationTokenSoapHead : SoapHeader
    {
        /// <summary>
        /// 令牌
        /// </summary>
        private string _token;

        /// <summary>
        /// 令牌
        /// </summary>
        public string Token
        {
            get
            {
                return _token;
            }

            set
            {
                _token = value;
            }
        }

        /// <summary>
        /// 获取令牌
        /// </summary>
        /// <returns></returns>
        public static string GetToken()
        {
            string token = String.Empty;

            //获取用户令牌
            int index = OperationContext.Current.IncomingMessageHeaders.FindHeader("header", "tordenia.token");

            // FindHeader returns -1 when no header with that name and namespace exists, so the
            // empty string from above is returned in that case.
            if (index!=-1)//存在
            {
                token = OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(index);

                Logger.GetRoot().Debug("获取令牌");
            }

            return token;
        }
    }
}
