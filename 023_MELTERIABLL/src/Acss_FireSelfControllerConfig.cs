/*
 * Holds a data-access object for fire controller configuration, obtained from the DataAccess
 * factory when the object is constructed, and a static Instance method that returns a new object
 * on each call.
 */
namespace MELTERIA.BLL
{
    using MELTERIA.Entity; 
    using MELTERIA.Factory; 
    using MELTERIA.Interface; 
    /// <summary>
    /// Acss_FireSelfControllerConfig
    /// </summary>
    public partial class Acss_FireSelfControllerConfig
    {
        private readonly IAcss_FireSelfControllerConfig dal = DataAccess.CreateAcss_FireSelfControllerConfig();
        public Acss_FireSelfControllerConfig()
        { }
        #region  BasicMethod
        public static Acss_FireSelfControllerConfig Instance()
        {
            return new Acss_FireSelfControllerConfig();
        }
        #endregion
    }
}
