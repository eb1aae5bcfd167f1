/*
 * Data-access contract for Gat2_TimeSectD entities. Exists(int,int) and Delete(int,int) take the
 * week number first, but GetModel(int,int) takes the group ID first. So group 3, week 2 means
 * Exists(2, 3) yet GetModel(3, 2), and swapped ints still compile.
 */
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace NORLALIX.Interface
{
    public interface IGat2_TimeSectD
    {
        bool Exists(long autoID);
        bool Exists(int weekNo, int groupId);
        int Add(Entity.Gat2_TimeSectD model);
        bool Update(Entity.Gat2_TimeSectD model);
        bool Delete(int autoID);
        bool Delete(int weekNo, int groupID);
        Entity.Gat2_TimeSectD GetModel(int autoID);
        Entity.Gat2_TimeSectD GetModel(int groupID, int weekNo);
        DataSet GetList(string strWhere);
        DataSet GetList(int GroupID);
        DataSet GetList(int top, string strWhere, string orderFields);
    }
}

