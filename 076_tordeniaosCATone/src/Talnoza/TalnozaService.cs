using tordenia.os.Util;
using System.ServiceModel;
using tordenia.os.WSModel;
using tordenia.os.Common;

namespace tordenia.os.CATone.Talnoza
{
    /// <summary>
    /// 第三方集成服务
    /// </summary>
    [ServiceContract]
    public interface TalnozaService
    {
        /// <param name="request">The request.</param>
        [OperationContract]
        FkResultResponse FkResult(FkResultRequest request);


        /// <param name="request">The request.</param>
        [OperationContract]
        FkToBpmResponse FkToBpm(FkToBpmRequest request);
    }
}
