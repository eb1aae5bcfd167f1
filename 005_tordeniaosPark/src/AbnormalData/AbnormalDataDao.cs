/*
 * Data-access contract for abnormal gate-open records, fetched either within a window given in
 * seconds or capped by a row count.
 */
using System.Collections.Generic;
namespace tordenia.os.Park.AbnormalData
{
	 	//AbnormalData
		public interface AbnormalDataDao
		{
		    List<AbnormalDataModel> GetAbnormalOpenGateListByTimeInterval(int seconds);


            List<AbnormalDataModel> GetAbnormalOpenGateList(int dataCount);
		}
}
