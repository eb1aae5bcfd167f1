/*
 * Data-access contract for Gat2_TimeSectM entities keyed by integer group ID; Exists has a
 * name-plus-ID form and an ID-only form, and Add returns nothing.
 */
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace NORLALIX.Interface
{
    public interface IGat2_TimeSectM
    {
        bool Exists(string groupName, int groupID);
        bool Exists(int groupID);
        void Add(NORLALIX.Entity.Gat2_TimeSectM model);
        bool Update(NORLALIX.Entity.Gat2_TimeSectM model);
        bool Delete(int groupID);
        NORLALIX.Entity.Gat2_TimeSectM GetModel(int groupID);
        DataSet GetList(string strWhere);
        DataSet GetList(int top, string strWhere, string orderFields);
    }
}

