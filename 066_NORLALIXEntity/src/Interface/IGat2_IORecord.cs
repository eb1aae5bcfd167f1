/*
 * Data-access contract for Gat2_IORecord entities keyed by a long auto ID, which Add also returns;
 * the IO event handler inserts through it. DeleteLast filters by controller number, in/out flag,
 * open mode and a seconds value. Two lookups return strings for a system item or an open mode.
 */
using NORLALIX.Entity;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace NORLALIX.Interface
{
    public interface IGat2_IORecord
    {
        bool Exists(long autoID);
        string GetSysInfoItemValue(string itemName);
        long Add(NORLALIX.Entity.Gat2_IORecord model);
        bool Update(NORLALIX.Entity.Gat2_IORecord model);
        bool Delete(long autoID);
        bool DeleteLast(string controllerNo, int inoutFlag, int openMode, int seconds);
        NORLALIX.Entity.Gat2_IORecord GetModel(long autoID);
        string GetOpenModelNameByOpenModel(int openModel);
        NORLALIX.Entity.Gat2_IORecord GetModel(DateTime iODateTime);
        DataSet GetList(string strWhere);
        DataSet GetList(int top, string strWhere, string orderFields);
    }
}

