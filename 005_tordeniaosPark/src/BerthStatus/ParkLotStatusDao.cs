/*
 * Data-access contract for park-lot status packages queued for sending. It lists packages by
 * DataSendStatus, returns history after a time, and stamps a list of packages or one alarm upload
 * package with a new send status, returning an int. ResetSendStatus takes no arguments. It also
 * finds a plate's parking records from an entry time onward, and that plate's current parking
 * record.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Communicator.Packages;
using tordenia.os.Park.Status;

namespace tordenia.os.Park.BerthStatus
{
	 	//ParkLotStatus
		public interface ParkLotStatusDao
		{
            List<Package> GetList(DataSendStatus sendStatus);


            List<Package> GetStatusHistoryAfter(DateTime date);


            int UpdateSendStatus(List<Package> packages, DataSendStatus sendStatus);
            int UpdateSendStatus(AlarmUploadReqPackage package, DataSendStatus sendStatus);
            int ResetSendStatus();
            /// <summary>
            /// 查找该车牌的所有停车次数
            /// </summary>
            /// <param name="licensePlate">车牌号</param>
            /// <param name="inParkDate">入库</param>
            /// <returns></returns>
            List<ParkLotStatusModel> GetParkLogStatusModel(string licensePlate,DateTime inParkDate);
            /// <summary>
            /// 查找该车牌实时停车信息
            /// </summary>
            /// <param name="licensePlate"></param>
            /// <returns></returns>
            ParkLotStatusModel GetParkLogStatus(string licensePlate);
        }
}
