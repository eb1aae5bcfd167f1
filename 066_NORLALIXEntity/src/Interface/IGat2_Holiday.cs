/*
 * Data-access contract for Gat2_Holiday entities. Exists(long) checks the ID as a long, whereas
 * Add, Delete and GetModel use int. An ID above 2,147,483,647 can therefore be tested but not
 * passed to GetModel or Delete.
 */
using NORLALIX.Entity;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace NORLALIX.Interface
{
    public interface IGat2_Holiday
    {
        bool Exists(string holidayName,int autoID);
        bool Exists(long autoID);
        int Add(NORLALIX.Entity.Gat2_Holiday model);
        bool Update(NORLALIX.Entity.Gat2_Holiday model);
        bool Delete(int autoID);
        NORLALIX.Entity.Gat2_Holiday GetModel(int autoID);
        DataSet GetList(string strWhere);
        DataSet GetList(int top,string strWhere,string orderFields);
        IList<NORLALIX.Entity.Gat2_Holiday> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
}

