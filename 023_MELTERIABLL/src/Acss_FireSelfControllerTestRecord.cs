/*
 * Holds a data-access object for fire controller test records, taken from the DataAccess factory
 * at construction. The static Instance method returns a new object, and so a new data-access
 * object, on every call.
 */
namespace MELTERIA.BLL
{
    using MELTERIA.Entity;
    using MELTERIA.Factory;
    using MELTERIA.Interface; 
    /// <summary>
    /// Acss_FireSelfControllerTestRecord
    /// </summary>
    public partial class Acss_FireSelfControllerTestRecord
    {
        private readonly IAcss_FireSelfControllerTestRecord dal = DataAccess.CreateAcss_FireSelfControllerTestRecord();
        public Acss_FireSelfControllerTestRecord()
        { }
        #region  BasicMethod
        public static Acss_FireSelfControllerTestRecord Instance()
        {
            return new Acss_FireSelfControllerTestRecord();
        }
        #endregion
    }
}
