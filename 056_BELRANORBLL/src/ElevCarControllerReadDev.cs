/*
 * Business layer for controller reader devices: most methods forward to an
 * IElevCarControllerReadDev obtained from DataAccess.GetDal, while GetControllerReader uses a
 * concrete DAL class instead. GetList turns a page of reader rows into DTOs and fills in elevator,
 * floor and controller names, using a controller list loaded once and per-row lookups through
 * ElevCarElev and ElevCarFloor. IsExist has three overloads: by id, by reader number, and by id
 * with controller number and reader id.
 */
using System.Collections.Generic;
using System.Linq;
using BELRANOR.Dto;
using BELRANOR.Entity;
using BELRANOR.Factory;
using BELRANOR.Interface;

namespace BELRANOR.BLL
{
    /// <summary>
    ///     控制机读头设备，数据访问类。
    /// </summary>
    public class ElevCarControllerReadDev
    {
        /// <summary>
        /// Resolved through the factory when the instance is built, so the singleton keeps one DAL
        /// object.
        /// </summary>
        private readonly IElevCarControllerReadDev _elevCarControllerReadDev =
            DataAccess.GetDal<IElevCarControllerReadDev>();

        private static readonly ElevCarControllerReadDev ElevCarControllerReadDevBll =
            new ElevCarControllerReadDev();

        public static ElevCarControllerReadDev Instance()
        {
            return ElevCarControllerReadDevBll;
        }

        #region IElevCarControllerReadDev 成员

        public ElevCar_ControllerReadDev Get(int id)
        {
            return _elevCarControllerReadDev.Get(id);
        }

        public ControllerReadDevDto GetDto(int id)
        {
            return _elevCarControllerReadDev.GetDto(id);
        }

        public ElevCar_ControllerReadDev Get(string readNo)
        {
            return _elevCarControllerReadDev.Get(readNo);
        }

        public WorkStationDto GetWorkStationFromController(string controllerNo)
        {
            return _elevCarControllerReadDev.GetWorkStationFromController(controllerNo);
        }

        public ElevCar_ControllerReadDev GetControllerReader(string controllerNo, short channelId)
        {
            // Creates a new concrete DAL object on every call instead of using the factory field,
            // so this query is tied to that class.
            var tabClass = new BELRANOR.DAL.ElevCarControllerReadDev();
            return tabClass.GetControllerReader(controllerNo, channelId);
        }

        public IEnumerable<ElevCar_ControllerReadDev> Gets(string controllerNo)
        {
            return _elevCarControllerReadDev.Gets(controllerNo);
        }

        public void Add(ElevCar_ControllerReadDev model)
        {
            _elevCarControllerReadDev.Add(model);
        }

        public bool Delete(int id)
        {
            return _elevCarControllerReadDev.Delete(id);
        }

        public bool Update(ElevCar_ControllerReadDev model)
        {
            return _elevCarControllerReadDev.Update(model);
        }

        public bool IsExist(int id)
        {
            return _elevCarControllerReadDev.IsExist(id);
        }

        public bool IsExist(string readNo)
        {
            return _elevCarControllerReadDev.IsExist(readNo);
        }

        public List<ElevCar_ControllerReadDev> GetAll()
        {
            return _elevCarControllerReadDev.GetAll().ToList();
        }

        public bool IsExist(int id, string controllerNo, int controllerReadId)
        {
            return _elevCarControllerReadDev.IsExist(id, controllerNo, controllerReadId);
        }

        public IEnumerable<ControllerReadDevDto> GetList(int pageSize, int pageIndex, string strWhere, string orderBy,
            ref int recordCount)
        {
            var list = new List<ControllerReadDevDto>();
            // recordCount is filled by the DAL through ref; the DTO list built below has one entry
            // per returned row.
            var cells = _elevCarControllerReadDev.GetList(pageSize, pageIndex, strWhere, orderBy, ref recordCount);
            // Loaded once per page so controller names can be matched in memory rather than
            // queried per row.
            var cdtos = ElevCarController.Instance().GetNames();
            foreach (var cell in cells)
            {
                ControllerReadDevDto dto = cell.ToDto();
                // A missing elevator gives an empty ElevName rather than null.
                var elev = ElevCarElev.Instance().Get(System.Convert.ToInt32(dto.ElevId));
                dto.ElevName = elev == null ? string.Empty : elev.ElevName;
                dto.FloorName = ElevCarFloor.Instance().GetFloorName(System.Convert.ToInt32(dto.FloorId));
                // Matched by exact controller number; no match leaves ControllerName empty.
                var cdto = cdtos.FirstOrDefault(p => string.Equals(p.ControllerNo, dto.ControllerNo));
                dto.ControllerName = cdto == null ? string.Empty : cdto.FullName;
                list.Add(dto);
            }
            return list;
        }

        #endregion
    }
}
