using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.WSModel;
using tordenia.os.Util;


namespace tordenia.os.CATone.Talnoza
{
    /// <summary>
    /// 外部系统调用服务接口
    /// </summary>
    [ServiceContract]
    public interface TalnozaService
    {
        /// <summary>
        /// 接收处理结果
        /// </summary>
        /// <param name="request">处理结果请求信息</param>
        [OperationContract]
        FkResultResponse FkResult(FkResultRequest request);

        /// <summary>
        /// 处理调用BPM接口
        /// </summary>
        /// <param name="request">调用BPM接口请求信息</param>
        [OperationContract]
        FkToBpmResponse FkToBpm(FkToBpmRequest request);
    }
}
