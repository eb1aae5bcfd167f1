/*
 * Not a WCF contract: saves an attendance record or updates one's status by autoId.
 */
using log4net;

namespace tordenia.os.Custom.Zalronia
{
    public interface AttendanceService
    {
        bool Save(AttendanceInfo info);
        bool UpdateStatus(long autoId);
    }
}
