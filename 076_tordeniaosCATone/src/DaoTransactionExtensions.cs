using tordenia.os.Util;

namespace tordenia.os.CATone
{
    /// <summary>
    /// The business classes open, commit and roll back transactions on their DAOs through the DAO
    /// interfaces; every DAO the ObjectFactory hands out is a DaoBase, which holds these methods.
    /// </summary>
    internal static class DaoTransactionExtensions
    {
        public static void BeginTransaction(this object dao)
        {
            ((DaoBase)dao).BeginTransaction();
        }

        public static void CommitTransaction(this object dao)
        {
            ((DaoBase)dao).CommitTransaction();
        }

        public static void RollbackTransaction(this object dao)
        {
            ((DaoBase)dao).RollbackTransaction();
        }

    }
}
