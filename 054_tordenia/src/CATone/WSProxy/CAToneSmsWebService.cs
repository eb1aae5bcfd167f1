namespace tordenia.CATone.WSProxy
{
    using tordenia.CATone.WSModel;

    // contract of 076's SmsService as svcutil writes it for EllaZaSmsWebServiceClient
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneSmsWebService.SmsService")]
    public interface CAToneSmsWebService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsService/GetSmsObserveList", ReplyAction="http://tempuri.org/SmsService/GetSmsObserveListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveTotalModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockSingleModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockAllModel))]
        ResResult GetSmsObserveList(SmsObserveModel condition, DBQueryFormat queryFormat);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsService/GetSmsObserveTotalList", ReplyAction="http://tempuri.org/SmsService/GetSmsObserveTotalListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveTotalModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockSingleModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockAllModel))]
        ResResult GetSmsObserveTotalList(SmsObserveTotalModel condition, DBQueryFormat queryFormat);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsService/GetSmsObserveLockSingleList", ReplyAction="http://tempuri.org/SmsService/GetSmsObserveLockSingleListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveTotalModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockSingleModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockAllModel))]
        ResResult GetSmsObserveLockSingleList(SmsObserveLockSingleModel condition, DBQueryFormat queryFormat);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsService/GetSmsObserveLockAllList", ReplyAction="http://tempuri.org/SmsService/GetSmsObserveLockAllListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveTotalModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockSingleModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockAllModel))]
        ResResult GetSmsObserveLockAllList(SmsObserveLockAllModel condition, DBQueryFormat queryFormat);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsService/CheckLoginIP", ReplyAction="http://tempuri.org/SmsService/CheckLoginIPResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveTotalModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockSingleModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockAllModel))]
        ResResult CheckLoginIP(string ip);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsService/CheckSmsRight", ReplyAction="http://tempuri.org/SmsService/CheckSmsRightResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveTotalModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockSingleModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockAllModel))]
        ResResult CheckSmsRight(string mobile, string session, string ip, int intervel);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsService/SendSms", ReplyAction="http://tempuri.org/SmsService/SendSmsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveTotalModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockSingleModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockAllModel))]
        ResResult SendSms(int userId, SmsObserveModel model, string areaName);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsService/LockSms4Single", ReplyAction="http://tempuri.org/SmsService/LockSms4SingleResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveTotalModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockSingleModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockAllModel))]
        ResResult LockSms4Single(int userId, string ip);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsService/UnlockSms4Single", ReplyAction="http://tempuri.org/SmsService/UnlockSms4SingleResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveTotalModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockSingleModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockAllModel))]
        ResResult UnlockSms4Single(int userId, string ip);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsService/LockSms4All", ReplyAction="http://tempuri.org/SmsService/LockSms4AllResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveTotalModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockSingleModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockAllModel))]
        ResResult LockSms4All(int userId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SmsService/UnlockSms4All", ReplyAction="http://tempuri.org/SmsService/UnlockSms4AllResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveTotalModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockSingleModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.SmsObserveLockAllModel))]
        ResResult UnlockSms4All(int userId);

    }
}
