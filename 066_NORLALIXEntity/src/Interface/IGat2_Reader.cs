/*
 * Data-access contract for Gat2_Reader entities; Exists takes a long ID while Add, Delete and
 * GetModel use int, and a second Delete takes a controller number.
 */
using NORLALIX.Entity;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace NORLALIX.Interface
{
    public interface IGat2_Reader
    {
        bool Exists(long autoID);
        int Add(NORLALIX.Entity.Gat2_Reader model);
        bool Update(NORLALIX.Entity.Gat2_Reader model);
        bool Delete(int autoID);
        bool Delete(string controllerNo);
        NORLALIX.Entity.Gat2_Reader GetModel(int autoID);
        DataSet GetList(string strWhere);
        DataSet GetList(int top, string strWhere, string orderFields);
    }
}

