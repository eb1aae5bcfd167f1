/*
 * Data access contract whose one member returns VIO records as an untyped DataTable.
 */
namespace tordenia.os.Acss.Video
{
    public interface VideoDao
    {
        System.Data.DataTable GetPrilafenVIORecord();
    }
}
