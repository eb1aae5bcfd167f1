// Written for the build: the date helper the centre code calls as ALROREN.Center.Comm.DateUtil is the one of tordenia.os.Util.
namespace ALROREN.Center.Comm
{
    public class DateUtil : tordenia.os.Util.DateUtil
    {
    }
}
