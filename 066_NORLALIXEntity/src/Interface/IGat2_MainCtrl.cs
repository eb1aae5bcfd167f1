/*
 * Data-access contract for Gat2_MainCtrl entities keyed by integer auto ID; one Exists checks a
 * controller number alone, and the other pairs an ID with a number.
 */
using NORLALIX.Entity;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace NORLALIX.Interface
{
    public interface IGat2_MainCtrl
    {
        bool Exists(string mainCtrlNo);
        bool Exists(int autoID, string mainCtrlNo);
        int Add(NORLALIX.Entity.Gat2_MainCtrl model);
        bool Update(NORLALIX.Entity.Gat2_MainCtrl model);
        bool Delete(int autoID);
        NORLALIX.Entity.Gat2_MainCtrl GetModel(int autoID);
        DataSet GetList(string strWhere);
        DataSet GetList(int top, string strWhere, string orderFields);
    }
}

