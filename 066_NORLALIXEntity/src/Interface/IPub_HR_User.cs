/*
 * Data-access contract for Pub_HR_User entities keyed by integer auto ID or user number; one
 * Exists checks user number, first name and ID together, and the other takes a single string named
 * ids.
 */
using NORLALIX.Entity;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace NORLALIX.Interface
{
    public interface IPub_HR_User
    {
        bool Exists(string UserNo, string FstName,int AutoID);
        bool Exists(string ids);
        int Add(NORLALIX.Entity.Pub_HR_User model);
        bool Update(NORLALIX.Entity.Pub_HR_User model);
        bool Delete(int AutoID);
        NORLALIX.Entity.Pub_HR_User GetModel(int AutoID);
        NORLALIX.Entity.Pub_HR_User GetModel(string UserNo);
        IList<NORLALIX.Entity.Pub_HR_User> GetList();
        IList<NORLALIX.Entity.Pub_HR_User> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

