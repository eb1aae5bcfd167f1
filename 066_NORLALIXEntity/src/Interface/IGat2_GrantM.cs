/*
 * Data-access contract for Gat2_GrantM entities keyed by integer auto ID. Exists(grantName,
 * autoID) pairs a name with an ID, and the paged GetList returns a typed list while writing a
 * count back through its ref parameter.
 */
using NORLALIX.Entity;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace NORLALIX.Interface
{
    public interface IGat2_GrantM
    {
        bool Exists(string grantName,int autoID);
        bool Exists(int autoID);
        int Add(NORLALIX.Entity.Gat2_GrantM model);
        bool Update(NORLALIX.Entity.Gat2_GrantM model);
        bool Delete(int autoID);
        NORLALIX.Entity.Gat2_GrantM GetModel(int autoID);
        DataSet GetList(string strWhere);
        DataSet GetList(int top,string strWhere,string orderFields);
        IList<NORLALIX.Entity.Gat2_GrantM> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
}

