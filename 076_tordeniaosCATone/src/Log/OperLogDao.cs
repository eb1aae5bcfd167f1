using System;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Log
{
	/// <summary>
	/// 操作日志数据访问类
	/// </summary>
	public interface OperLogDao
	{
        /// <summary>
        /// 获取操作日志
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
		OperLogModel GetOperLog(long autoId);

        /// <summary>
        /// 获取最后的操作日志
        /// </summary>
        /// <param name="afterOperTime"></param>
        /// <returns></returns>
		OperLogModel GetLastOperLog(DateTime afterOperTime, string logID1, int logID2, int logID3);
		
		/// <summary>
        /// 获取最后的操作日志
		/// </summary>
		/// <returns></returns>
        OperLogModel GetLastOperLog(string logID1, int logID2, int logID3);
        
		/// <summary>
        /// 添加操作日志
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
		long AddOperLog(OperLogModel model);

        /// <summary>
        /// 修改操作日志
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
		int UpdateOperLog(OperLogModel model);

        /// <summary>
        /// 删除操作日志
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
		int DeleteOperLog(long autoId);
	}
}
