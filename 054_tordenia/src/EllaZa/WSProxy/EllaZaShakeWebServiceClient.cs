using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
 
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
 
namespace tordenia.EllaZa.WSProxy
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class EllaZaShakeWebServiceClient : ClientBase<CAToneShakeWebService>, CAToneShakeWebService
    {
        public EllaZaShakeWebServiceClient()
        {
        }

        public EllaZaShakeWebServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public EllaZaShakeWebServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaShakeWebServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public EllaZaShakeWebServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        #region 代理方法 

        public ResResult RegisterShake(int areaId, int userId, string mobile, string deviceSN)
        {
            return Channel.RegisterShake(areaId, userId, mobile, deviceSN);
        }

        public ResResult RetrieveShake(int userId, string mobile, string deviceSN)
        {
            return Channel.RetrieveShake(userId, mobile, deviceSN);
        }

        public ResResult GetShake(int shakeId)
        {
            return Channel.GetShake(shakeId);
        }

        public ResResult GetShakeByUserID(int userId)
        {
            return Channel.GetShakeByUserID(userId);
        }

        public ResResult GetShakeAreaList(int userId)
        {
            return Channel.GetShakeAreaList(userId);
        }

        public ResResult SendMobileAuthNo(string mobile, SmsType smsType)
        {
            return Channel.SendMobileAuthNo(mobile, smsType);
        }

        public ResResult ValidateMobileAuthNo(string mobile, string authNo)
        {
            return Channel.ValidateMobileAuthNo(mobile, authNo);
        }

        public ResResult ValidateMobileUnique(int userId, string mobile)
        {
            return Channel.ValidateMobileUnique(userId, mobile);
        }

        public ResResult GetShakeDeviceList(string[] bdidList)
        {
            return Channel.GetShakeDeviceList(bdidList);
        }

        public ResResult GetShakeDeviceListByUserID(int userId)
        {
            return Channel.GetShakeDeviceListByUserID(userId);
        }

        public ResResult UpdateShakeDevice(int areaId, ShakeDeviceModel[] deviceList)
        {
            return Channel.UpdateShakeDevice(areaId, deviceList);
        }

        #endregion
    }
}
