/*
 * Holds a data-access object for the fire controller status log, taken from the DataAccess factory
 * at construction. The static Instance method returns a new object, and so a new data-access
 * object, on every call.
 */
namespace MELTERIA.BLL
{
    using MELTERIA.Entity;
    using MELTERIA.Factory;
    using MELTERIA.Interface;
    /// <summary>
    /// Acss_FireSelfControllerStatus_Log
    /// </summary>
    public partial class Acss_FireSelfControllerStatus_Log
    {
        private readonly IAcss_FireSelfControllerStatus_Log dal = DataAccess.CreateAcss_FireSelfControllerStatus_Log();
        public Acss_FireSelfControllerStatus_Log()
        { }
        #region  BasicMethod
        public static Acss_FireSelfControllerStatus_Log Instance()
        {
            return new Acss_FireSelfControllerStatus_Log();
        }
        #endregion
    }
}
