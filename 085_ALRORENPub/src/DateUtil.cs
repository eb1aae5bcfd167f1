// Written for the build: the date helper these services call as DateUtil is the one of tordenia.os.Util.
namespace ALROREN.Pub
{
    public class DateUtil : tordenia.os.Util.DateUtil
    {
    }
}
