/*
 * Declares the data-access contract for ElevCar_ControllerReadDev records. Records can be looked
 * up by id, by readNo, or by controllerNo together with a channelId. The contract also maps a
 * controller number to its WorkStationDto and offers a ControllerReadDevDto view. Delete, Update
 * and the three existence checks report a bool, while Add returns nothing.
 */
using BELRANOR.Dto;
using BELRANOR.Entity;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace BELRANOR.Interface
{
    public interface IElevCarControllerReadDev
    {
        ElevCar_ControllerReadDev Get(int id);
        ControllerReadDevDto GetDto(int id);
        ElevCar_ControllerReadDev Get(string readNo);
        WorkStationDto GetWorkStationFromController(string controllerNo);
        ElevCar_ControllerReadDev GetControllerReader(string controllerNo, short channelId);
        IEnumerable<ElevCar_ControllerReadDev> Gets(string controllerNo);
        void Add(ElevCar_ControllerReadDev model);
        bool Delete(int id);
        bool Update(ElevCar_ControllerReadDev model);
        bool IsExist(int id);
        bool IsExist(string readNo);
        bool IsExist(int id, string controllerNo, int controllerReadId);
        IEnumerable<ElevCar_ControllerReadDev> GetAll();
        IEnumerable<ElevCar_ControllerReadDev> GetList(int pageSize, int pageIndex, string strWhere, string orderBy, ref int recordCount);
    }
}

