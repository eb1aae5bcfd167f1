/*
 * Declares the data-access contract for lift records (ElevCar_Elev), fetched by id or elevNo, and
 * listed in full, paged, or filtered by work station or cell id as ElevDto or ElevCarDto views.
 * UpdateStatus is separate from Update, though both take the same entity type.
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
    public interface IElevCarElev
    {
        ElevCarDto GetDto(int id);
        ElevCar_Elev Get(int id);
        ElevCar_Elev Get(string elevNo);
        IEnumerable<ElevDto> GetElevs();
        IEnumerable<ElevDto> GetElevsFromWorkStation(string workStationNo);
        string GetElevName(string elevNo);
        void Add(ElevCar_Elev model);
        bool Delete(int id);
        bool Update(ElevCar_Elev model);
        bool IsExist(int id);
        bool IsExist(string elevNo);
        IEnumerable<ElevCar_Elev> GetAll();
        IEnumerable<ElevCarDto> GetList(int pageSize, int pageIndex, string strWhere, string orderBy, ref int recordCount);
        IEnumerable<ElevDto> GetElevsFromCell(int cellId);
        void UpdateStatus(ElevCar_Elev model);
    }
}

