namespace tordenia.CATone.WSProxy
{
    using tordenia.CATone.WSModel;

    // contract of 076's TokenService as svcutil writes it for CAToneTokenWebServiceClient
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneTokenWebService.TokenService")]
    public interface CAToneTokenWebService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TokenService/GetToken", ReplyAction="http://tempuri.org/TokenService/GetTokenResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TokenModel))]
        tordenia.CATone.WSModel.ResResult GetToken(string owner);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TokenService/GetTokenByType", ReplyAction="http://tempuri.org/TokenService/GetTokenByTypeResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TokenModel))]
        tordenia.CATone.WSModel.ResResult GetTokenByType(string owner, int tokenType);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TokenService/AddToken", ReplyAction="http://tempuri.org/TokenService/AddTokenResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TokenModel))]
        tordenia.CATone.WSModel.ResResult AddToken(tordenia.CATone.WSModel.TokenModel tokenInfo);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TokenService/UpdateToken", ReplyAction="http://tempuri.org/TokenService/UpdateTokenResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TokenModel))]
        tordenia.CATone.WSModel.ResResult UpdateToken(tordenia.CATone.WSModel.TokenModel tokenInfo);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TokenService/ResetToken", ReplyAction="http://tempuri.org/TokenService/ResetTokenResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TokenModel))]
        tordenia.CATone.WSModel.ResResult ResetToken(string owner, int tokenType, int validTime);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TokenService/RefreshToken", ReplyAction="http://tempuri.org/TokenService/RefreshTokenResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TokenModel))]
        tordenia.CATone.WSModel.ResResult RefreshToken(string owner, string oldToken, int validTime);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TokenService/DeleteToken", ReplyAction="http://tempuri.org/TokenService/DeleteTokenResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TokenModel))]
        tordenia.CATone.WSModel.ResResult DeleteToken(string owner);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TokenService/DeleteExpireToken", ReplyAction="http://tempuri.org/TokenService/DeleteExpireTokenResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TokenModel))]
        tordenia.CATone.WSModel.ResResult DeleteExpireToken();

    }
}
