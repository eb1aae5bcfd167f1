using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.Custom.Drasator
{
    /// <summary>
    /// 白云公安 contract (the interface was missing; written from DrasatorBusiness, which implements it).
    /// </summary>
    [ServiceContract]
    public interface DrasatorService
    {
        /// <summary>
        /// 停车场出入口数据实时推送
        /// </summary>
        [OperationContract]
        ResResult UploadParkInOut(string appid, string key, DrasatorCarIORecord model);
    }
}
