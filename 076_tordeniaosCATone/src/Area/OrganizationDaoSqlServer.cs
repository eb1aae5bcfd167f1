// Written for the build: the SQL Server data access OrganizationDao names (OrganizationDaoMySql derives from it),
// over Cat_Organization (one row per company/park node, PID the parent's ID); values go in as parameters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.CATone.Area
{
    /// <summary>
    /// 组织架构数据访问
    /// </summary>
    public class OrganizationDaoSqlServer : DaoBase, OrganizationDao, DBResultSetProcessor
    {
        /// <summary>
        /// Every read shares this column list, and Query and GetOrganizationList append a WHERE or
        /// ORDER BY clause to it, so it must not end in a clause of its own.
        /// </summary>
        private const string SQL_GET = "SELECT ID,PID,Name,Type,ManageUserID,COperID,CDateTime,LMOperID,LMDateTime FROM Cat_Organization";

        /// <summary>
        /// Maps one Cat_Organization row. ID, PID, Name and Type are read as strings, and a NULL
        /// becomes an empty string through Convert.ToString. The operator and date columns are set
        /// only when they are not NULL, and otherwise keep the model's defaults.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            OrganizationModel org = new OrganizationModel();
            org.ID = Convert.ToString(row["ID"]);
            org.PID = Convert.ToString(row["PID"]);
            org.Name = Convert.ToString(row["Name"]);
            org.Type = Convert.ToString(row["Type"]);
            if (DBNull.Value != row["ManageUserID"])
                org.ManageUserID = Convert.ToInt32(row["ManageUserID"]);
            if (DBNull.Value != row["COperID"])
                org.CreateOperID = Convert.ToInt32(row["COperID"]);
            if (DBNull.Value != row["CDateTime"])
                org.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            if (DBNull.Value != row["LMOperID"])
                org.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            if (DBNull.Value != row["LMDateTime"])
                org.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            return org;
        }

        public bool ExistOrganization(string id)
        {
            // A count of 0, or a NULL scalar, gives false.
            return Count("ID=@ID", "@ID", id) > 0;
        }

        public bool ExistOrganization(int manageUserID)
        {
            // True when this user already manages at least one node.
            return Count("ManageUserID=@ManageUserID", "@ManageUserID", manageUserID) > 0;
        }

        public bool ExistChildOrganization(string id)
        {
            // True when any row's PID equals id.
            return Count("PID=@PID", "@PID", id) > 0;
        }

        public OrganizationModel GetOrganization(string id)
        {
            // Returns null when no row has this ID.
            return Query(" WHERE ID=@ID", "@ID", id).FirstOrDefault();
        }

        /// <summary>
        /// All nodes, or those whose name contains the given text.
        /// </summary>
        public List<OrganizationModel> GetOrganizationList(string name = null)
        {
            // A null or empty name returns every node ordered by ID, and no parameter is bound.
            if (string.IsNullOrEmpty(name))
                return DBAccessor.Query<OrganizationModel>(SQL_GET + " ORDER BY ID", this, 0);
            // This is a contains-match: the name East is bound as %East%.
            return Query(" WHERE Name LIKE @Name ORDER BY ID", "@Name", "%" + name + "%");
        }

        public List<OrganizationModel> GetChildOrganizationList(string pid)
        {
            return Query(" WHERE PID=@PID ORDER BY ID", "@PID", pid);
        }

        public OrganizationModel GetOrganizationByUserId(int userId)
        {
            return Query(" WHERE ManageUserID=@ManageUserID", "@ManageUserID", userId).FirstOrDefault();
        }

        /// <summary>
        /// CreateDate and UpdateDate fall back to the current time when DateUtil.IsEmpty reports
        /// them empty. DateTime.Now is read only once, so both defaults get the same value.
        /// </summary>
        public int InsertOrganization(OrganizationModel org)
        {
            DateTime now = DateTime.Now;
            return Execute("INSERT INTO Cat_Organization(ID,PID,Name,Type,ManageUserID,COperID,CDateTime,LMOperID,LMDateTime) " +
                           "VALUES(@ID,@PID,@Name,@Type,@ManageUserID,@COperID,@CDateTime,@LMOperID,@LMDateTime)", org,
                           DateUtil.IsEmpty(org.CreateDate) ? now : org.CreateDate, DateUtil.IsEmpty(org.UpdateDate) ? now : org.UpdateDate);
        }

        public int UpdateOrganization(OrganizationModel org)
        {
            // Only PID, Name, Type, ManageUserID and the last-modified pair change. ID selects the
            // row, and COperID and CDateTime stay as stored. LMDateTime falls back to now when it
            // is empty.
            return Execute("UPDATE Cat_Organization SET PID=@PID,Name=@Name,Type=@Type,ManageUserID=@ManageUserID,LMOperID=@LMOperID,LMDateTime=@LMDateTime " +
                           "WHERE ID=@ID", org, org.CreateDate, DateUtil.IsEmpty(org.UpdateDate) ? DateTime.Now : org.UpdateDate);
        }

        /// <summary>
        /// This deletes only the row with this ID; rows whose PID points at it are not touched by
        /// this statement.
        /// </summary>
        public int DeleteOrganization(string id)
        {
            DBAccessor.AddCondition("@ID", id);
            int ret = DBAccessor.ExecuteNonQuery("DELETE FROM Cat_Organization WHERE ID=@ID");
            DBAccessor.ClearParameters();
            return ret;
        }

        /// <summary>
        /// Binds one named value, runs COUNT(1) over the given condition, then clears the
        /// parameters so the next command on the shared DBAccessor starts empty.
        /// </summary>
        private int Count(string where, string name, object value)
        {
            DBAccessor.AddCondition(name, value);
            object count = DBAccessor.ExecuteScalar("SELECT COUNT(1) FROM Cat_Organization WHERE " + where);
            DBAccessor.ClearParameters();
            // A null or DBNull scalar is treated as zero.
            return (count == null || count == DBNull.Value) ? 0 : Convert.ToInt32(count);
        }

        /// <summary>
        /// Uses the same bind, run and clear order as Count. The where text is appended directly to
        /// SQL_GET, so it must begin with a space.
        /// </summary>
        private List<OrganizationModel> Query(string where, string name, object value)
        {
            DBAccessor.AddCondition(name, value);
            List<OrganizationModel> list = DBAccessor.Query<OrganizationModel>(SQL_GET + where, this, 0);
            DBAccessor.ClearParameters();
            return list;
        }

        /// <summary>
        /// All nine values are bound here so that both the INSERT and the UPDATE can use one
        /// helper. The parameters are cleared once the statement has run.
        /// </summary>
        private int Execute(string sql, OrganizationModel org, DateTime createDate, DateTime updateDate)
        {
            DBAccessor.AddCondition("@ID", org.ID);
            DBAccessor.AddCondition("@PID", org.PID);
            DBAccessor.AddCondition("@Name", org.Name);
            DBAccessor.AddCondition("@Type", org.Type);
            DBAccessor.AddCondition("@ManageUserID", org.ManageUserID);
            DBAccessor.AddCondition("@COperID", org.CreateOperID);
            DBAccessor.AddCondition("@CDateTime", createDate);
            DBAccessor.AddCondition("@LMOperID", org.UpdateOperID);
            DBAccessor.AddCondition("@LMDateTime", updateDate);
            int ret = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return ret;
        }
    }
}
