/*
 * Business-layer access to automatic fire controller records. It reads one controller by its
 * number or the full list, each by a direct call to a data-access object from the DataAccess
 * factory, and returns that result unchanged.
 */
namespace MELTERIA.BLL
{
    using System.Collections.Generic;
    using MELTERIA.Entity;
    using MELTERIA.Factory;
    using MELTERIA.Interface;    

    /// <summary>
    /// Acss_FireSelfController
    /// </summary>
    public partial class Acss_FireSelfController
    {
        private readonly IAcss_FireSelfController dal = DataAccess.CreateAcss_FireSelfController();
        public Acss_FireSelfController()
        { }
        #region  BasicMethod
        /// <summary>
        /// Creates a new object on each call rather than a cached one, so each caller gets a
        /// separate data-access object.
        /// </summary>
        public static Acss_FireSelfController Instance()
        {
            return new Acss_FireSelfController();
        }

        /// <summary>
        /// Get DataModel
        /// </summary>		
        public Entity.Acss_FireSelfController GetModel(string controllerNo)
        {
            return dal.GetModel(controllerNo);
        }

        /// <summary>
        /// 获取所有自动消防控制器信息列表
        /// </summary>
        public List<Entity.Acss_FireSelfController> GetFireControllerList()
        {
            return dal.GetFireControllerList();
        }
        #endregion
    }
}
