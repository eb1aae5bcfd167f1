/*
 * WCF contract for fetching park logs and workstation lists per area. It also reads, adds, updates
 * and deletes operation and upgrade log records by autoId, and every result is wrapped in
 * ResResult.
 */
using System;
using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.CATone.Log;
using tordenia.os.Util;

namespace tordenia.os.CATone.Log
{	
	/// <summary>
	/// Two of the known types come from the Park namespaces.
	/// </summary>
	[ServiceContract]
    [ServiceKnownType(typeof(tordenia.os.Park.Log.SysLogModel))]
	[ServiceKnownType(typeof(OperLogModel))]
	[ServiceKnownType(typeof(UpgradeLogModel))]
    [ServiceKnownType(typeof(tordenia.os.Park.WorkStation.WorkStationModel))]
	public interface LogService
	{
		#region 日志

		/// <summary>
		/// A caller that omits timeout gets 20000, which C# supplies at the call site.
		/// </summary>
		[OperationContract]
        ResResult GetParkLog(int areaId, string logType, string workstationNo, string logDirectory, DateTime logDate, int maxSize, int returnType, int timeout = 20000);

		#endregion

		#region 历史查询

		[OperationContract]
		ResResult GetAllWorkStations(int areaId);

		#endregion
		
		#region 操作日志

		[OperationContract]
		ResResult GetOperLog(long autoId);

		[OperationContract]
		ResResult GetLastOperLog(DateTime afterOperTime, string logID1, int logID2, int logID3);
		
		/// <summary>
		/// Without [OperationContract], WCF does not publish this overload; only the afterOperTime
		/// form is exposed as GetLastOperLog.
		/// </summary>
		ResResult GetLastOperLog(string logID1, int logID2, int logID3);
		
		[OperationContract]
		ResResult AddOperLog(OperLogModel model);

		[OperationContract]
		ResResult UpdateOperLog(OperLogModel model);

		[OperationContract]
		ResResult DeleteOperLog(long autoId);

		#endregion

		#region 更新日志

		[OperationContract]
		ResResult GetUpgradeLog(long autoId);

		[OperationContract]
		ResResult AddUpgradeLog(UpgradeLogModel model);

		[OperationContract]
		ResResult UpdateUpgradeLog(UpgradeLogModel model);

		[OperationContract]
		ResResult UpdateUpgradeStatus(long autoId, int upgradeStatus, string remark);

		[OperationContract]
		ResResult DeleteUpgradeLog(long autoId);

		#endregion

	}
}
