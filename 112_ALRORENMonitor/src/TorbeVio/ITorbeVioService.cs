using System.ServiceModel;
using System.Security.Cryptography;

namespace ALROREN.Monitor.TorbeVio
{
    ///定义服务
    [ServiceContract]
    public interface ITorbeVioService
    {
        ///OperationContract特性用来声明：此方法将被发布到WCF服务中
        [OperationContract]
        bool ValidateQRCode(TorbeVioQRCode qrCode,string controllerNo,int doorno);
    }
}
