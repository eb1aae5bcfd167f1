/*
 * Business layer for elevators: most methods forward to an IElevCarElev from DataAccess.GetDal,
 * while UpdateStatus builds the concrete DAL class on each call. GetDto and GetList enrich DAL
 * DTOs with building and floor names from ElevCarFloor. GetList also maps status codes to Chinese
 * labels and looks up workstation names from a list loaded once per page. The DTOs are changed in
 * place and returned, so callers see the filled fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELRANOR.Dto;
using BELRANOR.Entity;
using BELRANOR.Factory;
using BELRANOR.Interface;
using BELRANOR.DAL;

namespace BELRANOR.BLL
{
    /// <summary>
    /// 电梯，数据访问类。
    /// </summary>
    public class ElevCarElev
    {
        private readonly IElevCarElev _carElevDal = DataAccess.GetDal<IElevCarElev>();

        private static readonly ElevCarElev CarElevBll = new ElevCarElev();

        public static ElevCarElev Instance()
        {
            return CarElevBll;
        }

        #region CarElev 成员
        public ElevCar_Elev Get(int id)
        {
            return _carElevDal.Get(id);
        }

        public ElevCarDto GetDto(int id)
        {
            // The DTO's fields are read straight away without a check, so the DAL must find a
            // record for id.
            var dto = _carElevDal.GetDto(id);
            dto.BuildName = ElevCarFloor.Instance().GetBuildFullName(dto.CellID);
            dto.FloorName = ElevCarFloor.Instance().GetFloorName(System.Convert.ToInt32(dto.FloorId));
            return dto;
        }

        public ElevCar_Elev Get(string elevNo)
        {
            return _carElevDal.Get(elevNo);
        }

        /// <summary>
        /// 电梯集合
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ElevDto> GetElevs()
        {
            return _carElevDal.GetElevs();
        }

        /// <summary>
        /// 电梯集合
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ElevDto> GetElevsFromCell(int cellId)
        {
            return _carElevDal.GetElevsFromCell(cellId);
        }

        /// <summary>
        /// 通过工作站查询电梯
        /// </summary>
        /// <param name="workStationNo"></param>
        /// <returns></returns>
        public IEnumerable<ElevDto> GetElevsFromWorkStation(string workStationNo)
        {
            return _carElevDal.GetElevsFromWorkStation(workStationNo);
        }

        public string GetElevName(string elevNo)
        {
            return _carElevDal.GetElevName(elevNo);
        }

        public void Add(ElevCar_Elev model)
        {
            _carElevDal.Add(model);
        }

        public bool Delete(int id)
        {
            return _carElevDal.Delete(id);
        }

        public bool Update(ElevCar_Elev model)
        {
            return _carElevDal.Update(model);
        }

        /// <summary>
        /// 更新电梯状态（远程呼梯Winform调用的。）
        /// </summary>
        /// <param name="model"></param>
        public void UpdateStatus(ElevCar_Elev model)
        {
            // Uses a new concrete DAL object on each call, not the factory field.
            var elevClass = new BELRANOR.DAL.ElevCarElev();
            elevClass.UpdateStatus(model);
        }

        public bool IsExist(int id)
        {
            return _carElevDal.IsExist(id);
        }

        public bool IsExist(string elevNo)
        {
            return _carElevDal.IsExist(elevNo);
        }

        /// <summary>
        /// ToList materialises the DAL sequence into a new list.
        /// </summary>
        public List<ElevCar_Elev> GetAll()
        {
            return _carElevDal.GetAll().ToList();
        }

        /// <summary>
        ///  电梯业务
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public IEnumerable<ElevCarDto> GetList(int pageSize, int pageIndex, string strWhere, string orderBy,
            ref int recordCount)
        {
            // recordCount comes back through ref from the DAL; the rows returned at the end are
            // these same objects, filled in by the loop below.
            var cells = _carElevDal.GetList(pageSize, pageIndex, strWhere, orderBy, ref recordCount);
            //工作站集合
            var wdtos = ElevCarWorkStation.Instance().GetWorkStationNames();
            foreach (var cell in cells)
            {
                // Each row does separate lookups for its building, floor and position names.
                cell.BuildName = ElevCarFloor.Instance().GetBuildFullName(cell.CellID);
                cell.FloorName = ElevCarFloor.Instance().GetFloorName(System.Convert.ToInt32(cell.FloorId));
                // Position is resolved as a floor id, in the same way as FloorId.
                cell.PositionName = ElevCarFloor.Instance().GetFloorName(System.Convert.ToInt32(cell.Position));
                // Only 0 counts as normal; any other value, such as 2, shows as fault.
                cell.IsBrokenName = cell.IsBroken == 0 ? "正常" : "故障";
                // A value outside the enum falls to default and shows as stopped, the same as
                // Static.
                switch ((RuningStatusEnum) cell.RunningStatus)
                {
                    case RuningStatusEnum.Static:
                        cell.RunningStatusName = "静止";
                        break;
                    case RuningStatusEnum.Up:
                        cell.RunningStatusName = "上行";
                        break;
                    case RuningStatusEnum.Down:
                        cell.RunningStatusName = "下行";
                        break;
                    default:
                        cell.RunningStatusName = "静止";
                        break;
                }
                // The workstation is matched by number against the list loaded before the loop; no
                // match gives an empty name.
                var wdto = wdtos.FirstOrDefault(p => p.No.Equals(cell.WorkStationNo));
                cell.WorkStationName = wdto == null ? string.Empty : wdto.Name;
                // Only 0 means front door; every other value shows as back door.
                cell.IsBackDoorName = cell.IsBackDoor == 0 ? "前门" : "后门";
            }
            return cells;
        }
        #endregion
    }
}
