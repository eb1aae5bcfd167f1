/*
 * Data-access contract for Gat2_AreaParams entities, reachable by string area number or by integer
 * auto ID; Add returns nothing, while Update and both Delete overloads report success as bool.
 */
using NORLALIX.Entity;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace NORLALIX.Interface
{
    public interface IGat2_AreaParams
    {
        bool Exists(string areaNo);
        void Add(NORLALIX.Entity.Gat2_AreaParams model);
        bool Update(NORLALIX.Entity.Gat2_AreaParams model);
        bool Delete(string areaNo);
        bool Delete(int autoID);
        NORLALIX.Entity.Gat2_AreaParams GetModel(string areaNo);
        NORLALIX.Entity.Gat2_AreaParams GetModel(int autoID);
        DataSet GetList(string strWhere);
        DataSet GetList(int top, string strWhere, string orderFields);
    }
}

