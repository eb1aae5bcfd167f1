/*
 * Data-access contract for bills. It provides count-limited batches of unuploaded entry and
 * entry-exit bills, two upload-status updates, fee lookup, UID listing from a time, fetch by UID,
 * and pay-detail and monthly-card updates.
 */
using System;
using System.Collections.Generic;
using tordenia.os.WSModel;

namespace tordenia.os.Park.Bill
{
	 	//Bill
		public interface BillDao
		{

            List<BillModel> GetUnuploadBillInList(int num);

            List<BillModel> GetUnuploadBillInOutList(int num);


            int UpdateBillUploadedStatus(string billID);

		    int UpdateBillUploadedStatusExt(string billID);
            BillModel GetFee(CarInfoModel model);

            string[] GetZenrerioUIDs(DateTime dateTime);
            BillModel GetBillModel(string uid);
            int UpdatePayDetail(long cardInOutId);

            int UpdateMonthCar(string cardNo);
            int UpdateMonthCard(int tariffId);
        }
}
