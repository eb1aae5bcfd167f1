/*
 * Not a WCF contract: saves personnel info or updates a record's status by autoId.
 */
namespace tordenia.os.Custom.Zalronia
{
    public interface PersonnelService
    {
        bool Save(PersonnelInfo info);
        bool UpdateStatus(long autoId);
    }
}
