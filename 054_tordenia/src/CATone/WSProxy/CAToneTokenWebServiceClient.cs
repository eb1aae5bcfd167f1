namespace tordenia.CATone.WSProxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CAToneTokenWebServiceClient : System.ServiceModel.ClientBase<CAToneTokenWebService>, CAToneTokenWebService
    {

        public CAToneTokenWebServiceClient()
        {
        }

        public CAToneTokenWebServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public CAToneTokenWebServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public CAToneTokenWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public CAToneTokenWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public tordenia.CATone.WSModel.ResResult GetToken(string owner)
        {
            return base.Channel.GetToken(owner);
        }

        public tordenia.CATone.WSModel.ResResult GetTokenByType(string owner, int tokenType)
        {
            return base.Channel.GetTokenByType(owner, tokenType);
        }

        public tordenia.CATone.WSModel.ResResult AddToken(tordenia.CATone.WSModel.TokenModel tokenInfo)
        {
            return base.Channel.AddToken(tokenInfo);
        }

        public tordenia.CATone.WSModel.ResResult UpdateToken(tordenia.CATone.WSModel.TokenModel tokenInfo)
        {
            return base.Channel.UpdateToken(tokenInfo);
        }

        public tordenia.CATone.WSModel.ResResult ResetToken(string owner, int tokenType, int validTime)
        {
            return base.Channel.ResetToken(owner, tokenType, validTime);
        }

        public tordenia.CATone.WSModel.ResResult RefreshToken(string owner, string oldToken, int validTime)
        {
            return base.Channel.RefreshToken(owner, oldToken, validTime);
        }

        public tordenia.CATone.WSModel.ResResult DeleteToken(string owner)
        {
            return base.Channel.DeleteToken(owner);
        }
        public tordenia.CATone.WSModel.ResResult DeleteExpireToken()
        {
            return base.Channel.DeleteExpireToken();
        }
    }
}
