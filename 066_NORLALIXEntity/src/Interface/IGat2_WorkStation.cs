/*
 * Data-access contract for Gat2_WorkStation entities keyed by a workstation number string; Add
 * returns nothing, and Update and Delete report success as bool.
 */
using NORLALIX.Entity;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace NORLALIX.Interface
{
    public interface IGat2_WorkStation
    {
        bool Exists(string workStationNo);
        void Add(NORLALIX.Entity.Gat2_WorkStation model);
        bool Update(NORLALIX.Entity.Gat2_WorkStation model);
        bool Delete(string workStationNo);
        NORLALIX.Entity.Gat2_WorkStation GetModel(string workStationNo);
        DataSet GetList(string strWhere);
        DataSet GetList(int top,string strWhere,string orderFields);
    }
}

