/*
 * WCF contract for abnormal gate-open data. It offers a parameterless ten-second list where the
 * DAO takes seconds, a count-limited list, and a check for whether a card's in-record had a manual
 * opening, with the same signature as ManualOpenDao.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
namespace tordenia.os.Park.AbnormalData
{
	 	//AbnormalData
    [ServiceContract]
    public interface AbnormalDataService
    {

        [OperationContract]
        List<AbnormalDataModel> GetTenSecondAbnormalOpenGateList();

        /// <summary>
        /// 获取异常开闸
        /// </summary>
        /// <param name="dataCount">数量</param>
        /// <returns></returns>
        [OperationContract]
        List<AbnormalDataModel> GetAbnormalOpenGateList(int dataCount);
        [OperationContract]
        Boolean ExistManualOpen(long cardInid);
    }
}
