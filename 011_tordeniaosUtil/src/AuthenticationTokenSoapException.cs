/*
 * A SOAP exception that, on construction, logs a login-required error through the root logger.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols; 

namespace tordenia.os.Util
{
    public class AuthenticationTokenSoapException : SoapException
    {
        public AuthenticationTokenSoapException()
        {
            Logger.GetRoot().Error("请先登录。");
        }
    }
}
