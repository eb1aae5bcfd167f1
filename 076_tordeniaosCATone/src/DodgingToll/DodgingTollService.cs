/*
 * WCF contract that queries dodged-toll records by a condition model, returned inside ResResult.
 */
using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.CATone.DodgingToll {
    [ServiceContract]
    [ServiceKnownType(typeof(DodgingTollModel))]
    public interface DodgingTollService {
        [OperationContract]
        ResResult GetDodgingTolls(DodgingTollModel condition);
    }
}
