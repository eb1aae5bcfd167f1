/*
 * Business layer for video recorders, forwarding CRUD calls to an IElevCarVideoSet from
 * DataAccess.GetDal. GetList converts a page of recorders to DTOs and adds elevator, floor and
 * workstation names. It uses a workstation list loaded once and per-row elevator and floor
 * lookups.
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
    /// 录像机，数据访问类。
    /// </summary>
    public class ElevCarVideoSet
    {
        private readonly IElevCarVideoSet _elevCarVideoSet = DataAccess.GetDal<IElevCarVideoSet>();

        private static readonly ElevCarVideoSet ElevCarVideoSetBll = new ElevCarVideoSet();

        public static ElevCarVideoSet Instance()
        {
            return ElevCarVideoSetBll;
        }

        #region IElevCarVideoSet 成员
        public ElevCar_VideoSet Get(int id)
        {
            return _elevCarVideoSet.Get(id);
        }
        public VideoSetDto GetDto(int id)
        {
            return _elevCarVideoSet.GetDto(id);
        }
        /// <summary>
        /// Unlike the Add methods in sibling classes, this one returns the DAL's bool result.
        /// </summary>
        public bool Add(ElevCar_VideoSet model)
        {
            return _elevCarVideoSet.Add(model);
        }

        public bool Delete(int id)
        {
            return _elevCarVideoSet.Delete(id);
        }

        public bool Update(ElevCar_VideoSet model)
        {
            return _elevCarVideoSet.Update(model);
        }

        public bool IsExist(int id)
        {
            return _elevCarVideoSet.IsExist(id);
        }

        public List<ElevCar_VideoSet> GetAll()
        {
            return _elevCarVideoSet.GetAll().ToList();
        }

        public IEnumerable<VideoSetDto> GetList(int pageSize, int pageIndex, string strWhere, string orderBy, ref int recordCount)
        {
            // One DTO is added per row, and the list is returned even when the page is empty.
            var list = new List<VideoSetDto>();
            //工作站集合
            var wdtos = ElevCarWorkStation.Instance().GetWorkStationNames();
            // recordCount is written by the DAL through ref.
            var vides = _elevCarVideoSet.GetList(pageSize, pageIndex, strWhere, orderBy, ref recordCount);
            foreach (var vide in vides)
            {
                VideoSetDto dto = vide.ToDto();
                // ElevId is passed without conversion; if no elevator is found, ElevName keeps the
                // value ToDto gave it.
                var elev = ElevCarElev.Instance().Get(dto.ElevId);
                if (elev!=null)
                {
                    dto.ElevName = elev.ElevName;
                }
                dto.FloorName = ElevCarFloor.Instance().GetFloorName(dto.FloorId);
                // No matching workstation number leaves WorkStationName as ToDto set it.
                var wdto = wdtos.FirstOrDefault(p => p.No.Equals(dto.WorkStationNo));
                if (wdto != null)
                {
                    dto.WorkStationName = wdto.Name;
                }
                list.Add(dto);
            }
            return list;
        }
        #endregion
    }
}
