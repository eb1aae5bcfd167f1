using System.Data.Common;

namespace tordenia.os.Pub.Guest
{
    /// <summary>
    /// Data-access contract for visiting-company records. A lookup returns null when the record is
    /// missing or the read fails.
    /// </summary>
    public partial interface ExamineCompanyUserDao
    {
    }
}
