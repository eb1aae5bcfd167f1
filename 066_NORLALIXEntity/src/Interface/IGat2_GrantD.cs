/*
 * Data-access contract for Gat2_GrantD entities keyed by auto ID, with a second Exists over time
 * group, controller number and reader number. Exists takes the ID as long, while Delete and
 * GetModel take int.
 */
using NORLALIX.Entity;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace NORLALIX.Interface
{
    public interface IGat2_GrantD
    {
        bool Exists(long autoID);
        bool Exists(int timeGroupID, string controllerNo, int readerNo);
        int Add(NORLALIX.Entity.Gat2_GrantD model);
        bool Update(NORLALIX.Entity.Gat2_GrantD model);
        bool Update(int timeGroupId, int readerNo);
        bool Delete(int autoID);
        NORLALIX.Entity.Gat2_GrantD GetModel(int autoID);
        DataSet GetList(string strWhere);
        DataSet GetList(int top, string strWhere, string orderFields);
    }
}

