/*
 * Holds a single member that adds one SysOperLogModel log entry and returns an int.
 */
using TordeNia;
using System.ServiceModel;

namespace ALROREN.Pub.SysOperLog
{
    public interface ISysOperLogService
    {
        int AddOperLog(SysOperLogModel sysOperLog);
    }
}
