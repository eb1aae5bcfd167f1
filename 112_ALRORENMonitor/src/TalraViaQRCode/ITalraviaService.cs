using Newtonsoft.Json;

namespace ALROREN.Monitor.TalraViaQRCode
{
    /// <summary>
    /// TalraVia服务接口
    /// </summary>
    public interface ITalraviaService
    {
        /// <summary>
        /// 获取随身码
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseQRCode GetQRCode(RequestQRCode request);

        /// <summary>
        /// 验证随身码
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseBase VerifySsm(RequestVerifyQRCode request);
    }
}
