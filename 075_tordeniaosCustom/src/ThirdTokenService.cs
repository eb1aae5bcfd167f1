/*
 * WCF contract for issuing and refreshing third-party tokens; both calls take a ThirdTokenRequest
 * and return a ResResult.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using tordenia.os.Util;
using tordenia.os.CATone.Token;

namespace tordenia.os.Custom
{
    /// <summary>
    /// Lets the serializer handle TokenModel values carried in results.
    /// </summary>
    [ServiceKnownType(typeof(TokenModel))]
    [ServiceContract]
    public interface ThirdTokenService
    {
        [OperationContract]
        ResResult GetToken(ThirdTokenRequest tokenRequest);

        [OperationContract]
        ResResult RefreshToken(ThirdTokenRequest tokenRequest);
    }
}
