/*
 * WCF contract for the charge upload cycle. The current set and the history set each have a fetch
 * and a success-update pair.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Pub.Sync.HstCharge
{
    [ServiceContract]
    public interface HstChargeService
    {
        /// <summary>
        /// Named Update here, while the DAO calls the step with the same model
        /// SaveHstChargeSuccess.
        /// </summary>
        [OperationContract]
        int UpdateHstChargeSuccess(HstChargeModel model);
        /// <summary>
        /// WCF operation names must be unique, so the list overload is exposed as
        /// UpdateHstChargeListSuccess.
        /// </summary>
        [OperationContract(Name = "UpdateHstChargeListSuccess")]
        int UpdateHstChargeSuccess(List<HstChargeModel> list);
        [OperationContract]
        List<HstChargeModel> GetUnuploadList() ;
        [OperationContract]
        int UpdateHisHstChargeSuccess(HstChargeModel model);
        /// <summary>
        /// Renamed for the same reason, as UpdateHisHstChargeListSuccess.
        /// </summary>
        [OperationContract(Name = "UpdateHisHstChargeListSuccess")]
        int UpdateHisHstChargeSuccess(List<HstChargeModel> list);
        [OperationContract]
        List<HstChargeModel> GetUnuploadHisList() ;
    }
}
