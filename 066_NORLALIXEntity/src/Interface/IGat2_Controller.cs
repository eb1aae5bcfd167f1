/*
 * Data-access contract for Gat2_Controller entities, found by controller number, device ID or
 * integer address. GetModelByAddress is the lookup the IO event handler uses, and the handler
 * treats a null result as an unknown address.
 */
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace NORLALIX.Interface
{
    public interface IGat2_Controller
    {
        bool Exists(string controllerNo);
        void Add(NORLALIX.Entity.Gat2_Controller model);
        bool Update(NORLALIX.Entity.Gat2_Controller model);
        bool Delete(string controllerNo);
        NORLALIX.Entity.Gat2_Controller GetModel(string controllerNo);
        NORLALIX.Entity.Gat2_Controller GetModel(int deviceID);
        NORLALIX.Entity.Gat2_Controller GetModelByAddress(int address);
        DataSet GetList(string strWhere);
        DataSet GetList(int top,string strWhere,string orderFields);
    }
}

