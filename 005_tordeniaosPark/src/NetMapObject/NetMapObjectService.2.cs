using System.ServiceModel;

namespace tordenia.os.Park.NetMapObject
{
    /// <summary>
    /// NetMapObjectModel is a known type because it travels inside ResResult.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(NetMapObjectModel))]
    public interface NetMapObjectService
    {
        /// <summary>
        /// The result comes wrapped in a ResResult, not as a bare model.
        /// </summary>
        [OperationContract]
        Util.ResResult GetNetMapObject(string no);
    }
}
