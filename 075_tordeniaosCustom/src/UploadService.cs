/*
 * WCF contract that uploads one vehicle entry or exit record, chosen by its detail id and an
 * in/out flag.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using tordenia.os.Util;

namespace tordenia.os.Custom
{
    /// <summary>
    /// 向车区推送车辆进出场
    /// </summary>
    [ServiceContract]
    public interface UploadService
    {
        /// <summary>
        /// 上传车辆进出场
        /// </summary>
        /// <param name="inoutDetailId"></param>
        /// <param name="inoutFlag"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UploadParkInOut(long inoutDetailId, int inoutFlag);

        /// <summary>
        /// Takes the same arguments as UploadParkInOut but returns a plain string instead of a
        /// ResResult.
        /// </summary>
        [OperationContract]
        string UploadParkInOut4j(long inoutDetailId, int inoutFlag);
    }
}
