using System.ServiceModel;
using System.ServiceModel.Channels;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;

namespace tordenia.EllaZa.WSProxy
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class EllaZaSmsWebServiceClient : ClientBase<CAToneSmsWebService>, CAToneSmsWebService
    {
        public EllaZaSmsWebServiceClient()
        {
        }

        public EllaZaSmsWebServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public EllaZaSmsWebServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaSmsWebServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaSmsWebServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        #region 代理方法

        public ResResult GetSmsObserveList(SmsObserveModel condition, DBQueryFormat queryFormat)
        {
            return Channel.GetSmsObserveList(condition, queryFormat);
        }

        public ResResult GetSmsObserveTotalList(SmsObserveTotalModel condition, DBQueryFormat queryFormat)
        {
            return Channel.GetSmsObserveTotalList(condition, queryFormat);
        }

        public ResResult GetSmsObserveLockSingleList(SmsObserveLockSingleModel condition, DBQueryFormat queryFormat)
        {
            return Channel.GetSmsObserveLockSingleList(condition, queryFormat);
        }

        public ResResult GetSmsObserveLockAllList(SmsObserveLockAllModel condition, DBQueryFormat queryFormat)
        {
            return Channel.GetSmsObserveLockAllList(condition, queryFormat);
        }

        public ResResult CheckLoginIP(string ip)
        {
            return Channel.CheckLoginIP(ip);
        }

        public ResResult CheckSmsRight(string mobile, string session, string ip, int intervel)
        {
            return Channel.CheckSmsRight(mobile, session, ip, intervel);
        }

        public ResResult SendSms(int userId, SmsObserveModel model, string areaName)
        {
            return Channel.SendSms(userId, model, areaName);
        }

        public ResResult LockSms4Single(int userId, string ip)
        {
            return Channel.LockSms4Single(userId, ip);
        }

        public ResResult UnlockSms4Single(int userId, string ip)
        {
            return Channel.UnlockSms4Single(userId, ip);
        }

        public ResResult LockSms4All(int userId)
        {
            return Channel.LockSms4All(userId);
        }

        public ResResult UnlockSms4All(int userId)
        {
            return Channel.UnlockSms4All(userId);
        }

        #endregion
    }
}
