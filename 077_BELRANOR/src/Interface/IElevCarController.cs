/*
 * Declares the data-access contract for ElevCar_Controller records: lookup by id, add, delete,
 * update, an existence check, full listing, and a paged, filtered, ordered listing whose total
 * comes back through recordCount.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System;

namespace BELRANOR.Interface
{
    public interface IElevCarController
    {
        Entity.ElevCar_Controller Get(int id);
        void Add(Entity.ElevCar_Controller model);
        bool Delete(int id);
        bool Update(Entity.ElevCar_Controller model);
        bool IsExist(int id);
        IEnumerable<Entity.ElevCar_Controller> GetNames();
        IEnumerable<Entity.ElevCar_Controller> GetAll();
        IEnumerable<Entity.ElevCar_Controller> GetList(int pageSize, int pageIndex, string strWhere, string orderBy, ref int recordCount);
    }
}

