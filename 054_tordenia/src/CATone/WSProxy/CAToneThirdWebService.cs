namespace tordenia.CATone.WSProxy
{
    using tordenia.CATone.WSModel;

    // contract of 076's ThirdService as svcutil writes it for CAToneThirdWebServiceClient
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneThirdWebService.ThirdService")]
    public interface CAToneThirdWebService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ThirdService/GetDiscountSet", ReplyAction="http://tempuri.org/ThirdService/GetDiscountSetResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.DiscountSetModel))]
        tordenia.CATone.WSModel.ResResult GetDiscountSet(int areaId, string platformNo, string mobile);

    }
}
