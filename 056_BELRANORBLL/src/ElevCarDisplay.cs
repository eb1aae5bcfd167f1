/*
 * Finds the remote call display for a building and floor: GetDisplay, reached through the Instance
 * singleton, passes both ids to a static concrete ElevCarDisplay DAL and returns its result
 * unchanged.
 */
using BELRANOR.Entity;
using BELRANOR.DAL;

namespace BELRANOR.BLL
{
    /// <summary>
    ///  远程呼梯显示器，数据访问类。
    /// </summary>
    public class ElevCarDisplay
    {
        private static BELRANOR.DAL.ElevCarDisplay _displayDal = new BELRANOR.DAL.ElevCarDisplay();

        private static readonly ElevCarDisplay DisplayBll = new ElevCarDisplay();

        public static ElevCarDisplay Instance()
        {
            return DisplayBll;
        }

        /// <summary>
        /// 查询对应的远程显示器
        /// </summary>
        /// <param name="buildId"></param>
        /// <param name="floorId"></param>
        /// <returns></returns>
        public ElevCar_Display GetDisplay(int buildId, int floorId)
        {
            return _displayDal.GetDisplay(buildId, floorId);
        }

    }
}
