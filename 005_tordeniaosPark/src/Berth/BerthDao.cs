/*
 * Data-access contract for berths. It offers lookups by berth number or condition, totals by area
 * number, site, or parent area, park-lot models for given berth numbers or the PLS list, and a
 * status toggle by auto ID.
 */
using System.Collections.Generic;


namespace tordenia.os.Park.Berth
{
	public interface BerthDao
        {
            BerthModel GetBerth(string berthNo);
            List<BerthModel> GetBerthList(BerthConditionModel condition);
            BerthTotalModel GetBerthTotalByAreaNo(string areaNo);
            BerthTotalModel GetBerthTotalnBySiteID(int siteID);
            List<BerthTotalModel> GetBerthTotalListByPAreaNo(string pAreaNo);
            List<BerthStatus.ParkLotModel> GetBerths(List<string> berthNos);
            List<BerthStatus.ParkLotModel> GetPLSParkLotInfoList();

            int UpdateParkLotStatus(int autoId, bool status);
        }
}
