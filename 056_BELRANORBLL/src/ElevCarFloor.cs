using System.Collections.Generic;
using BELRANOR.Dto;
using BELRANOR.Factory;
using BELRANOR.Interface;

namespace BELRANOR.BLL
{
    /// <summary>
    ///     楼层，数据访问类。
    /// </summary>
    public class ElevCarFloor
    {
        /// <summary>
        /// All floor and building names in this class come through this one data-layer object.
        /// </summary>
        private readonly IElevCarFloor _carElevDal = DataAccess.GetDal<IElevCarFloor>();

        private static readonly ElevCarFloor ElevCarFloorBll = new ElevCarFloor();

        public static ElevCarFloor Instance()
        {
            return ElevCarFloorBll;
        }

        /// <summary>
        /// 获取楼栋完整名称
        /// </summary>
        /// <param name="cellId"></param>
        /// <returns></returns>
        public string GetBuildFullName(int cellId)
        {
            return _carElevDal.GetBuildFullName(cellId);
        }

        /// <summary>
        /// 获取楼栋名称
        /// </summary>
        /// <param name="cellId"></param>
        /// <returns></returns>
        public string GetBuildName(int cellId)
        {
            return _carElevDal.GetBuildName(cellId);
        }

        /// <summary>
        /// 获取楼层名称
        /// </summary>
        /// <param name="floorId"></param>
        /// <returns></returns>
        public string GetFloorName(int floorId)
        {
            return _carElevDal.GetFloorName(floorId);
        }

        /// <summary>
        /// 获取楼层（楼栋下级）
        /// </summary>
        /// <param name="cellId"></param>
        /// <returns></returns>
        public IEnumerable<FloorDto> GetFloorsFromCell(int cellId)
        {
            return _carElevDal.GetFloorsFromCell(cellId);
        }

        /// <summary>
        /// 查询同级楼层（楼层）
        /// </summary>
        /// <param name="floorId"></param>
        /// <returns></returns>
        public IEnumerable<FloorDto> GetFloorsFromFloor(int floorId)
        {
            return _carElevDal.GetFloorsFromFloor(floorId);
        }

        /// <summary>
        /// 获取楼层（电梯下级）
        /// </summary>
        /// <param name="elevId"></param>
        /// <returns></returns>
        public IEnumerable<FloorDto> GetFloorsFromElev(int elevId)
        {
            return _carElevDal.GetFloorsFromElev(elevId);
        }

        /// <summary>
        /// 获取小区
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ItemDto> GetVillages()
        {
            return _carElevDal.GetVillages();
        }

        /// <summary>
        /// 获取楼栋
        /// </summary>
        /// <param name="villageId"></param>
        /// <returns></returns>
        public IEnumerable<ItemDto> GetBuildsFromVillage(int villageId)
        {
            return _carElevDal.GetBuildsFromVillage(villageId);
        }
    }
}
