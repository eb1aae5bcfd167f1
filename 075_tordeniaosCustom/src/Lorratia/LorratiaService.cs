using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Custom.Lorratia
{
    /// <summary>
    /// Methods lack [OperationContract], so WCF exposes none of them.
    /// </summary>
    [ServiceContract]
    public interface LorratiaService
    {
        /// <summary>
        /// 心跳
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        LorratiaHeartBeatResponse UpLoadHeatBeat(LorratiaHeartBeatRequest request);
        /// <summary>
        /// 上传出入场数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        LorratiaCarInAndOutResponse UpLoadCarInAndOut(LorratiaCarInAndOutRequest request);

        /// <summary>
        /// 获取出入场数据
        /// </summary>
        /// <returns></returns>
        List<LorratiaCarInAndOutModel> GetCarInAndOutData();
    }
}
