namespace TordeNia.Common.Data
{
    /// <summary>
    /// DbContext that can open its transaction on construction; used by ShiftManager.Shift.
    /// </summary>
    public class DbContextPro : DbContext
    {
        public DbContextPro(string conn, bool useTransaction)
            : base(conn)
        {
            if (useTransaction) BeginTransaction();
        }

        public void RollBack()
        {
            Rollback();
        }
    }
}
