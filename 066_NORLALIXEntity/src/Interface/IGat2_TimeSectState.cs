/*
 * Data-access contract for Gat2_TimeSectState entities, reachable by auto ID or by controller
 * number plus week number; Exists takes a long ID, while the other ID overloads take int.
 */
using NORLALIX.Entity;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace NORLALIX.Interface
{
    public interface IGat2_TimeSectState
    {
        bool Exists(long autoID);
        int Add(NORLALIX.Entity.Gat2_TimeSectState model);
        bool Update(NORLALIX.Entity.Gat2_TimeSectState model);
        bool Delete(int autoID);
        bool Delete(string controllerNo,int weekNo);
        NORLALIX.Entity.Gat2_TimeSectState GetModel(int autoID);
        NORLALIX.Entity.Gat2_TimeSectState GetModel(string controllerNo,int weekNo);
        DataSet GetList(string strWhere);
        DataSet GetList(int top,string strWhere,string orderFields);
    }
}

