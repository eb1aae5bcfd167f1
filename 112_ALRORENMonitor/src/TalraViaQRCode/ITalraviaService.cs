using System.Security.Cryptography;
using System.ServiceModel;

namespace ALROREN.Monitor.TalraViaQRCode
{
    /// <summary>
    /// TalraVia服务接口
    /// </summary>
    ///定义服务
    [ServiceContract]
    public interface ITalraviaService
    {
        /// <summary>
        /// UI页面上显示二维码
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract]
        ResponseQRCode GetQRCode(RequestQRCode request);


        /// <summary>
        /// 扫码开门验证接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract]
        ResponseBase VerifySsm(RequestVerifyQRCode request); 
    }
}
