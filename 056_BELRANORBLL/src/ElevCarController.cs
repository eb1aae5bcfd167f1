/*
 * Business-layer access to controllers: GetNames returns the controller list from an
 * IElevCarController that DataAccess.GetDal supplies when the singleton is built.
 */
using System.Collections.Generic;
using BELRANOR.Entity;
using BELRANOR.Factory;
using BELRANOR.Interface;

namespace BELRANOR.BLL
{
    /// <summary>
    /// 控制器
    /// </summary>
    public class ElevCarController
    {
        private readonly IElevCarController _carElevDal = DataAccess.GetDal<IElevCarController>();

        private static readonly ElevCarController ElevCarControllerBll = new ElevCarController();

        public static ElevCarController Instance()
        {
            return ElevCarControllerBll;
        }

        /// <summary>
        /// 控制器集合
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ElevCar_Controller> GetNames()
        {
            // ElevCarControllerReadDev.GetList loads this once per page to match controller names.
            return _carElevDal.GetNames();
        }
    }
}
