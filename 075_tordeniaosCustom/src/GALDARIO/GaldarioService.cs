using System.ServiceModel;

namespace tordenia.os.Custom.GALDARIO
{
    [ServiceContract]
    public interface GaldarioService
    {
        /// <summary>
        /// 车辆入场
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract]
        WSResult CarIn(GaldarioParkInRequest request);

        /// <summary>
        /// 车辆出场
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract]
        WSResult CarOut(GaldarioParkOutRequest request);
    }
}
