/*
 * Reads and writes the Pub_HR_Dept department table on SQL Server. Queries append a WHERE clause
 * to SQL_GET, and DBAccessor.Query turns each DataRow into a DeptModel through ProcessResultSet,
 * with this class passed as its own row processor. The three model-returning reads then hand their
 * rows to SetChildren, which reloads the table, links departments into a Parent/Children tree, and
 * returns the linked instances in place of the raw ones. Inserts and updates run stored procedures
 * with positional parameters on the shared DBAccessor, while the parent fix-up and version lookup
 * run plain SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Pub.Dept
{
    public class DeptDaoSqlServer : DaoBase, DeptDao, DBResultSetProcessor
    {
        /// <summary>
        /// 查询SQL语句
        /// </summary>
        const string SQL_GET = @"
            SELECT SyncType
                  ,SyncVersion
                  ,DeptID
                  ,DeptName
                  ,PDeptID
                  ,PYCode
                  ,WBCode
                  ,Status
                  ,Remark
                  ,COperID
                  ,CDateTime
                  ,LMOperID
                  ,LMDateTime
                ,ThirdpartyId
                ,ThirdpartyDataId
                ,ThirdpartyPID
                ,ThisLeader
                ,SuperLeader
                ,OrgType
                ,CheckAttendance
              FROM Pub_HR_Dept
        ";

        /// <summary>
        /// Maps one row of SQL_GET's column list to a new DeptModel. A column is copied only when
        /// it is not DBNull, so a NULL leaves the model's default for that property. Some column
        /// names differ from property names: COperID becomes CreateOperID, CDateTime becomes
        /// CreateDate, and LMOperID/LMDateTime become UpdateOperID/UpdateDate. Any query using this
        /// processor must select every column read here, because indexing a DataRow by a missing
        /// column throws.
        /// </summary>
        public new object ProcessResultSet(DataRow row)
        {
            DeptModel model = new DeptModel();

            if (!(row["SyncType"] is DBNull))
            {
                model.SyncType = Convert.ToInt32(row["SyncType"]);
            }
            if (!(row["SyncVersion"] is DBNull))
            {
                model.SyncVersion = Convert.ToInt32(row["SyncVersion"]);
            }
            if (!(row["DeptID"] is DBNull))
            {
                model.DeptID = Convert.ToInt32(row["DeptID"]);
            }
            if (!(row["DeptName"] is DBNull))
            {
                model.DeptName = row["DeptName"].ToString();
            }
            if (!(row["PDeptID"] is DBNull))
            {
                model.PDeptID = Convert.ToInt32(row["PDeptID"]);
            }
            if (!(row["PYCode"] is DBNull))
            {
                model.PYCode = row["PYCode"].ToString();
            }
            if (!(row["WBCode"] is DBNull))
            {
                model.WBCode = row["WBCode"].ToString();
            }
            if (!(row["Status"] is DBNull))
            {
                model.Status = Convert.ToInt32(row["Status"]);
            }
            if (!(row["Remark"] is DBNull))
            {
                model.Remark = row["Remark"].ToString();
            }
            if (!(row["COperID"] is DBNull))
            {
                model.CreateOperID = Convert.ToInt32(row["COperID"]);
            }
            if (!(row["CDateTime"] is DBNull))
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (!(row["LMOperID"] is DBNull))
            {
                model.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (!(row["LMDateTime"] is DBNull))
            {
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }

            if (!(row["ThirdpartyId"] is DBNull))
            {
                model.ThirdpartyId = row["ThirdpartyId"].ToString();
            }
            if (!(row["ThirdpartyDataId"] is DBNull))
            {
                model.ThirdpartyDataId = row["ThirdpartyDataId"].ToString();
            }
            if (!(row["ThirdpartyPID"] is DBNull))
            {
                model.ThirdpartyPID = row["ThirdpartyPID"].ToString();
            }
            if (!(row["ThisLeader"] is DBNull))
            {
                model.ThisLeader = row["ThisLeader"].ToString();
            }
            if (!(row["SuperLeader"] is DBNull))
            {
                model.SuperLeader = row["SuperLeader"].ToString();
            }
            if (!(row["OrgType"] is DBNull))
            {
                model.OrgType = Convert.ToInt32(row["OrgType"]);
            }
            if (!(row["CheckAttendance"] is DBNull))
            {
                model.CheckAttendance = Convert.ToInt32(row["CheckAttendance"]);
            }

            return model;
        }

        /// <summary>
        /// Matches the name exactly after passing it through SqlUtil.GetValue4SqlServer and quoting
        /// it. A null name formats as an empty string, giving DeptName = ''. When several rows
        /// share the name, the first in query order is returned, already tree-linked.
        /// </summary>
        public DeptModel GetDeptFromDeptName(string deptNmae)
        {
            List<DeptModel> models = DBAccessor.Query<DeptModel>(string.Format("{0} WHERE DeptName = '{1}'", SQL_GET, deptNmae == null ? null : SqlUtil.GetValue4SqlServer(deptNmae)), (DBResultSetProcessor)this);

            // Swaps the raw rows for their tree-linked counterparts; status -1 means the reload
            // applies no Status filter.
            models = SetChildren(models, -1);

            return (models == null || models.Count == 0) ? null : models[0];
        }


        public int GetVersion()
        {
            // MAX over an empty table, or over only NULL versions, yields NULL, which maps to 0
            // below; versions 3, 7 and 5 give 7.
            object version = DBAccessor.ExecuteScalar(string.Format("SELECT MAX(SyncVersion) FROM Pub_HR_Dept"));
            return (version != null && version != DBNull.Value) ? Convert.ToInt32(version) : 0;
        }

        public DeptModel GetDept(int deptID)
        {
            List<DeptModel> models = DBAccessor.Query<DeptModel>(string.Format("{0} WHERE DeptID = {1}", SQL_GET, deptID), (DBResultSetProcessor)this);

            models = SetChildren(models, -1);

            // Null when no row matches, because SetChildren returns null for an empty list.
            return (models == null || models.Count == 0) ? null : models[0];
        }

        public List<DeptModel> GetDeptList(DeptConditionModel condition)
        {
            // A null condition adds no WHERE clause and selects the whole table.
            string sql = SQL_GET + GetWhere(condition);
            List<DeptModel> models = DBAccessor.Query<DeptModel>(sql, (DBResultSetProcessor)this);
            // The condition's Status also filters the reload inside SetChildren, so parents or
            // children with another status are not linked. A null condition uses -1, and the tree
            // then covers every status.
            return SetChildren(models, condition == null ? -1 : condition.Status);
        }

        /// <summary>
        /// Builds the department tree, then returns, for each item of list in order, the matching
        /// instance from a fresh load, so returned models carry Parent and Children. Null or empty
        /// input returns null rather than an empty list. Example: list = [dept 5]; the reload holds
        /// 1 (PDeptID 0), 5 (PDeptID 1) and 7 (PDeptID 5); the result is model 5 with Parent 1 and
        /// Children [7]. Items absent from the reload are dropped, and a DeptID repeated in list
        /// yields the same instance twice.
        /// </summary>
        private List<DeptModel> SetChildren(List<DeptModel> list, int status)
        {
            if (list == null || list.Count == 0)
            {
                return null;
            }

            List<DeptModel> results = new List<DeptModel>();

            // Only Status is set on this condition; GetWhere adds the Status filter just when
            // status is greater than -1.
            DeptConditionModel condition = new DeptConditionModel();
            condition.Status = status;
            List<DeptModel> all = DBAccessor.Query<DeptModel>(SQL_GET + GetWhere(condition), (DBResultSetProcessor)this);
            foreach (DeptModel parent in all)
            {
                // Only roots with PDeptID 0 start the recursion. A department whose parent chain
                // never reaches such a root keeps a null Parent and null Children.
                if (parent.PDeptID == 0)
                {
                    SetChildren(parent, all);
                }
            }

            foreach (DeptModel item in list)
            {
                foreach (DeptModel temp in all)
                {
                    if (temp.DeptID == item.DeptID)
                    {
                        results.Add(temp);
                        break;
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Depth-first linking. Each call attaches every department whose PDeptID equals
        /// parent.DeptID, sets the child's back reference, and recurses into that child. Every call
        /// scans the whole list, so the cost grows with the number of linked nodes times the list
        /// size.
        /// </summary>
        private void SetChildren(DeptModel parent, List<DeptModel> allDepts)
        {
            foreach (DeptModel t in allDepts)
            {
                if (t.PDeptID == parent.DeptID)
                {
                    // Children is created only when a first child is found, so leaves keep a null
                    // Children list.
                    if (parent.Children == null)
                        parent.Children = new List<DeptModel>();
                    parent.Children.Add(t);

                    t.Parent = parent;

                    SetChildren(t, allDepts);
                }
            }
        }


        /// <summary>
        /// Inserts through Pub_HR_Dept_ADD and returns the new DeptID read from output parameter 0,
        /// or 0 when that value does not parse as an int. Indexes must stay within the 14 slots
        /// created first. SyncType, SyncVersion, PYCode, WBCode, Status and CheckAttendance are not
        /// passed.
        /// </summary>
        public int AddDept(DeptModel model)
        {
            DBAccessor.CreateParameters(14);
            DBAccessor.AddParameters(0, "@DeptID", DbType.Int32, ParameterDirection.Output);
            DBAccessor.AddParameters(1, "@DeptName", model.DeptName);
            DBAccessor.AddParameters(2, "@PDeptID", model.PDeptID);
            DBAccessor.AddParameters(3, "@Remark", model.Remark);
            DBAccessor.AddParameters(4, "@COperID", model.CreateOperID);
            DBAccessor.AddParameters(5, "@CDateTime", model.CreateDate);
            DBAccessor.AddParameters(6, "@LMOperID", model.UpdateOperID);
            DBAccessor.AddParameters(7, "@LMDateTime", model.UpdateDate);
            
            DBAccessor.AddParameters(8, "@ThirdpartyId", model.ThirdpartyId);
            DBAccessor.AddParameters(9, "@ThirdpartyDataId", model.ThirdpartyDataId);
            DBAccessor.AddParameters(10, "@ThirdpartyPID", model.ThirdpartyPID);
            DBAccessor.AddParameters(11, "@ThisLeader", model.ThisLeader);
            DBAccessor.AddParameters(12, "@SuperLeader", model.SuperLeader);
            DBAccessor.AddParameters(13, "@OrgType", model.OrgType);
            DataSet dataSet = DBAccessor.RunProcedure("Pub_HR_Dept_ADD", DBAccessor.Parameters);
            int deptID;
            // Reads the output while DBAccessor.Parameters still holds it, before ClearParameters
            // runs.
            deptID = int.TryParse(DBAccessor.Parameters[0].Value.ToString(), out deptID) ? deptID : 0;
            DBAccessor.ClearParameters();

            return deptID;
        }

        /// <summary>
        /// Updates through Pub_HR_Dept_Update with 15 positional parameters, DeptID first as an
        /// input. The method returns the constant 1 whenever RunProcedure returns without throwing.
        /// </summary>
        public int UpdateDept(DeptModel model)
        {
            DBAccessor.CreateParameters(15);
            DBAccessor.AddParameters(0, "@DeptID", model.DeptID);
            DBAccessor.AddParameters(1, "@DeptName", model.DeptName);
            DBAccessor.AddParameters(2, "@PDeptID", model.PDeptID);
            DBAccessor.AddParameters(3, "@Remark", model.Remark);
            DBAccessor.AddParameters(4, "@COperID", model.CreateOperID);
            DBAccessor.AddParameters(5, "@CDateTime", model.CreateDate);
            DBAccessor.AddParameters(6, "@LMOperID", model.UpdateOperID);
            DBAccessor.AddParameters(7, "@LMDateTime", model.UpdateDate);

            DBAccessor.AddParameters(8, "@ThirdpartyId", model.ThirdpartyId);
            DBAccessor.AddParameters(9, "@ThirdpartyDataId", model.ThirdpartyDataId);
            DBAccessor.AddParameters(10, "@ThirdpartyPID", model.ThirdpartyPID);
            DBAccessor.AddParameters(11, "@ThisLeader", model.ThisLeader);
            DBAccessor.AddParameters(12, "@SuperLeader", model.SuperLeader);
            DBAccessor.AddParameters(13, "@OrgType", model.OrgType);

            // CheckAttendance is passed as the fixed value -1, not taken from the model.
            DBAccessor.AddParameters(14, "@CheckAttendance", -1);
            DataSet dataSet = DBAccessor.RunProcedure("Pub_HR_Dept_Update", DBAccessor.Parameters);

            return 1;
        }

        /// <summary>
        /// 根据第三方ID分配客户端的父ID
        /// </summary>
        /// <returns></returns>
        public int UpdatePDeptIdByThirdPartyId()
        {
            // Self-join: each row with a non-blank ThirdpartyPID gets PDeptID set to the DeptID of
            // the row whose ThirdpartyID equals that value. Rows without a match are left
            // unchanged because of the inner join. Example: dept 3 has ThirdpartyId 'x' and dept 9
            // has ThirdpartyPID 'x', so dept 9's PDeptID becomes 3.
            string sql = @" UPDATE Pub_HR_Dept SET PDeptID = p.DeptID
                FROM Pub_HR_Dept
                INNER JOIN dbo.Pub_HR_Dept p ON dbo.Pub_HR_Dept.ThirdpartyPID = p.ThirdpartyID
                WHERE dbo.Pub_HR_Dept.ThirdpartyPID IS NOT NULL AND RTRIM(LTRIM(dbo.Pub_HR_Dept.ThirdpartyPID)) <> '' ";

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Turns a condition into a clause to append to SQL_GET; a null condition gives an empty
        /// string. The clause starts with WHERE 1=1, so every active filter can be appended as AND
        /// without tracking which one comes first.
        /// </summary>
        string GetWhere(DeptConditionModel condition)
        {
            if (condition == null)
            {
                return string.Empty;
            }

            string condi = " WHERE 1=1";

            // Numeric filters apply only when greater than 0, so 0 means no filter.
            if (condition.SyncType > 0)
            {
                condi += string.Format(" AND SyncType = {0}", condition.SyncType);
            }
            if (condition.SyncVersion > 0)
            {
                // SyncVersion is a lower bound rather than an equality: SyncVersion 7 selects rows
                // with version 8 and above.
                condi += string.Format(" AND SyncVersion > {0}", condition.SyncVersion);
            }
            if (condition.DeptID > 0)
            {
                condi += string.Format(" AND DeptID = {0}", condition.DeptID);
            }
            if (!string.IsNullOrEmpty(condition.DeptName))
            {
                // The name matches as a substring, while PYCode, WBCode and ThirdpartyId below
                // match exactly.
                condi += string.Format(" AND DeptName like '%{0}%'", SqlUtil.GetValue4SqlServer(condition.DeptName));
            }
            if (condition.PDeptID > 0)
            {
                condi += string.Format(" AND PDeptID = {0}", condition.PDeptID);
            }
            if (!string.IsNullOrEmpty(condition.PYCode))
            {
                condi += string.Format(" AND PYCode = '{0}'", SqlUtil.GetValue4SqlServer(condition.PYCode));
            }
            if (!string.IsNullOrEmpty(condition.WBCode))
            {
                condi += string.Format(" AND WBCode = '{0}'", SqlUtil.GetValue4SqlServer(condition.WBCode));
            }
            // Status uses -1 as its no-filter value, so Status 0 is a real filter.
            if (condition.Status > -1)
            {
                condi += string.Format(" AND Status = {0}", condition.Status);
            }
            if (!string.IsNullOrEmpty(condition.ThirdpartyId))
            {
                condi += string.Format(" AND ThirdpartyId = '{0}'", SqlUtil.GetValue4SqlServer(condition.ThirdpartyId));
            }
            // Three-state filter. Null adds nothing, true keeps rows with a non-blank
            // ThirdpartyId, and false keeps rows where it is NULL or only spaces.
            if (condition.ThirdpartyIdIsNotNull != null)
            {
                if ((bool)condition.ThirdpartyIdIsNotNull)
                    condi += string.Format(" AND (ThirdpartyId is not null AND ltrim(rtrim(ThirdpartyId)) <> '') ");
                else
                    condi += string.Format(" AND (ThirdpartyId is null OR ltrim(rtrim(ThirdpartyId)) = '') ");
            }

            return condi;
        }
    }
}
