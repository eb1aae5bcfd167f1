/*
 * Lists three session states: Closed at 0, followed by Free and Busy.
 */
namespace tordenia.CATone.Common.Session
{
    public enum SessionCountStatus
    {
        Closed = 0,
        Free,
        Busy
    }
}
