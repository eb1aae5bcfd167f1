using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.Custom.Quarelix
{
    /// <summary>
    /// Single-operation contract. The whole record travels in QuarelixParkInOut.
    /// </summary>
    [ServiceContract]
    public interface QuarelixService
    {
        /// <summary>
        /// 上传停车记录
        /// </summary>
        /// <param name="parkInOut">请求参数</param>
        /// <returns>上传结果</returns>
        [OperationContract]
        QuarelixWSResult UploadParkInOut(QuarelixParkInOut parkInOut);
    }
}
