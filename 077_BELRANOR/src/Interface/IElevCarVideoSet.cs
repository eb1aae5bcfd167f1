/*
 * Declares the data-access contract for ElevCar_VideoSet records: lookup by id as an entity or as
 * a VideoSetDto, add, update, delete, an existence check, and full and paged listing. Unlike the
 * other lift contracts here, Add returns a bool.
 */
using BELRANOR.Dto;
using BELRANOR.Entity;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace BELRANOR.Interface
{
    public interface IElevCarVideoSet
    {
        BELRANOR.Entity.ElevCar_VideoSet Get(int id);
        BELRANOR.Dto.VideoSetDto GetDto(int id);
        bool Add(BELRANOR.Entity.ElevCar_VideoSet model);
        bool Delete(int id);
        bool Update(BELRANOR.Entity.ElevCar_VideoSet model);
        bool IsExist(int id);
        IEnumerable<BELRANOR.Entity.ElevCar_VideoSet> GetAll();
        IEnumerable<BELRANOR.Entity.ElevCar_VideoSet> GetList(int pageSize, int pageIndex, string strWhere, string orderBy, ref int recordCount);
    }
}

