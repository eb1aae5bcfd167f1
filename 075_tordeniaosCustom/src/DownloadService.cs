using System.ServiceModel;
using System.ServiceModel.Web;
using tordenia.os.Util;

namespace tordenia.os.Custom
{
    /// <summary>
    /// 下载服务
    /// </summary>
    [ServiceContract]
    public interface DownloadService
    {
        /// <summary>
        /// 导入预约
        /// </summary>
        /// <param name="bookingFile"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ImportParkBooking(string bookingFile);
    }
}
