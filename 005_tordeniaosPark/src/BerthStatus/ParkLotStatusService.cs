/*
 * Service-layer contract over ParkLotStatusDao. GetUploadList and the two UpdateSendStatus
 * overloads that take no DataSendStatus leave the status they read or write to the implementing
 * class. The explicit-status overload has the same shape as the DAO's.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Communicator.Packages;

namespace tordenia.os.Park.BerthStatus
{
	 	//ParkLotStatus
		public interface ParkLotStatusService
		{
            List<Package> GetUploadList();


            List<Package> GetStatusHistoryAfter(DateTime date);


            int UpdateSendStatus(Package package);
            int UpdateSendStatus(List<Package> packages);
            int UpdateSendStatus(List<Package> packages, DataSendStatus sendStatus);
            int ResetSendStatus();
            List<ParkLotStatusModel> GetParkLogStatusModel(string licensePlate,DateTime inParkDate);

            ParkLotStatusModel GetParkLogStatus(string licensePlate);
        }
}
