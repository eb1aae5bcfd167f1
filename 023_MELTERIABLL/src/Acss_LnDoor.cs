/*
 * Holds a data-access object for these door records, created by the DataAccess factory at
 * construction; Instance returns a new object on each call.
 */
namespace MELTERIA.BLL
{
    using MELTERIA.Entity;
    using MELTERIA.Factory;
    using MELTERIA.Interface; 

    /// <summary>
    /// Acss_LnDoor
    /// </summary>
    public partial class Acss_LnDoor
    {
        private readonly IAcss_LnDoor dal = DataAccess.CreateAcss_LnDoor();
        public Acss_LnDoor()
        { }
        #region  BasicMethod
        public static Acss_LnDoor Instance()
        {
            return new Acss_LnDoor();
        }      
        #endregion
    }
}
