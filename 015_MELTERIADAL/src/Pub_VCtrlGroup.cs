/*
 * Manages video controller groups. A Pub_VCtrlGroup row holds GroupName, COperID, CDateTime,
 * LMOperID and LMDateTime, but membership is stored in the VGroupID column of Pub_VideoCtrl rows,
 * matched by ControllerNo. The class uses Dapper on connections opened by GetConnection and binds
 * entity properties to the @ parameters by name. Add, Update, Delete and GetModel run all their
 * statements in one transaction, so the group row and its controller links change together;
 * GetList reads without a transaction. Reads fill each group's CtrlNos from the linked
 * controllers, and writes apply CtrlNos back to them.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.Data;
using System.Linq;

using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using MELTERIA.Interface;
using Dapper;


namespace MELTERIA.DAL
{
    public class Pub_VCtrlGroup:IPub_VCtrlGroup
    {
        /// <summary>
        /// 是否存在该群组名
        /// </summary>
        public bool Exists(string GroupName)
        {
            // Counts groups with exactly this name. Add finds the new group by name, so checking
            // Exists first keeps that lookup unambiguous.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) from Pub_VCtrlGroup");
            strSql.Append(" where GroupName=@GroupName");
            SqlParameter[] parameters = {
					new SqlParameter("@GroupName", SqlDbType.VarChar)
			};
            parameters[0].Value = GroupName;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(MELTERIA.Entity.Pub_VCtrlGroup model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Pub_VCtrlGroup(");
            strSql.Append("GroupName,COperID,CDateTime,LMOperID,LMDateTime)");
            strSql.Append(" values (");
            strSql.Append("@GroupName,@COperID,@CDateTime,@LMOperID,@LMDateTime)");

            int rows = 0;
            using (SqlConnection conn = GetConnection())
            {
                SqlTransaction sqlTx = conn.BeginTransaction();
                // Dapper binds the five columns from the model's properties of the same names.
                // AutoID is not inserted, so the database assigns it.
                rows = conn.Execute(strSql.ToString(), model, sqlTx);

                if (rows > 0)
                {
                    // The insert does not return the new key, so the group is read back by name
                    // inside the same transaction to learn its AutoID. If names are duplicated,
                    // top 1 may return a different group.
                    string sql_get = " select top 1 *  from Pub_VCtrlGroup where GroupName=@GroupName";
                    IEnumerable<MELTERIA.Entity.Pub_VCtrlGroup> records = conn.Query<MELTERIA.Entity.Pub_VCtrlGroup>(sql_get, model,sqlTx);
                    MELTERIA.Entity.Pub_VCtrlGroup group = records.FirstOrDefault();

                    if (model.CtrlNos != null && model.CtrlNos.Count > 0)
                    {
                        // Each listed controller is pointed at the new group. A ControllerNo that
                        // matches no Pub_VideoCtrl row updates nothing and raises no error.
                        foreach (string no in model.CtrlNos)
                        {
                            string sql = " update Pub_VideoCtrl set VGroupID=@VGroupID  where ControllerNo = @ControllerNo ";
                            conn.Execute(sql, new { VGroupID = group.AutoID, ControllerNo = no },sqlTx);
                        }
                    }
                }

                // If any statement throws before this Commit, the transaction is never committed
                // and is rolled back when the connection is disposed, so no half-linked group is
                // left behind.
                sqlTx.Commit();
            }
            return rows > 0;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_VCtrlGroup model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Pub_VCtrlGroup set ");
            strSql.Append("GroupName=@GroupName,");
            strSql.Append("LMOperID=@LMOperID,");
            // Only the name and the LM columns change; COperID and CDateTime keep their stored
            // values.
            strSql.Append("LMDateTime=@LMDateTime");
            strSql.Append(" where AutoID=@AutoID ");
            int rows = 0;
            using (SqlConnection conn = GetConnection())
            {
                SqlTransaction sqlTx = conn.BeginTransaction();
                rows = conn.Execute(strSql.ToString(), model, sqlTx);
                // When no row has model.AutoID, no controller is touched and the method returns
                // false.
                if (rows>0)
                {
                    // Membership is replaced, not merged: every controller of the group is
                    // detached first, then the listed ones are attached. For example, if group 5
                    // holds A and B and CtrlNos is [B, C], A ends with a null VGroupID and B and C
                    // end with 5. A null or empty CtrlNos leaves the group with no controllers.
                    conn.Execute(" update Pub_VideoCtrl set VGroupID=null where VGroupID=@AutoID  ", new { AutoID = model.AutoID },sqlTx);
                    if (model.CtrlNos!=null&&model.CtrlNos.Count>0)
                    {
                        foreach (string no in model.CtrlNos)
                        {
                            string sql = " update Pub_VideoCtrl set VGroupID=@VGroupID  where ControllerNo = @ControllerNo ";
                            conn.Execute(sql, new { VGroupID = model.AutoID, ControllerNo =no},sqlTx);
                        }
                    }
                }
               
                sqlTx.Commit();
            }
            return rows > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int autoID)
        {
            int rows = 0;
            using (SqlConnection conn = GetConnection())
            {
                SqlTransaction sqlTx = conn.BeginTransaction();
                // The group row is deleted first, and its controllers are detached only if a row
                // was actually removed, so an unknown autoID changes nothing.
                rows = conn.Execute(" delete from Pub_VCtrlGroup where AutoID = @AutoID ", new { AutoID = autoID },sqlTx);
                if (rows > 0)
                {
                    string sql = " update Pub_VideoCtrl set VGroupID=null  where VGroupID=@VGroupID";
                    conn.Execute(sql, new { VGroupID = autoID },sqlTx);
                }
                sqlTx.Commit();
            }
            return rows > 0;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_VCtrlGroup GetModel(int autoID)
        {
            string sql = " select *  from Pub_VCtrlGroup  where AutoID=@AutoID";
            MELTERIA.Entity.Pub_VCtrlGroup group = null;
            using (SqlConnection conn = GetConnection())
            {
                SqlTransaction sqlTx = conn.BeginTransaction();
                IEnumerable<MELTERIA.Entity.Pub_VCtrlGroup> records = conn.Query<MELTERIA.Entity.Pub_VCtrlGroup>(sql, new { AutoID = autoID },sqlTx);
                group = records.FirstOrDefault();
                if (group!=null)
                {
                    List<string> ctrlNos = new List<string>();
                    List<MELTERIA.Entity.Pub_VideoCtrl> videos = conn.Query<MELTERIA.Entity.Pub_VideoCtrl>(" select * from Pub_VideoCtrl where VGroupID=@VGroupID ", new { VGroupID = group.AutoID },sqlTx).ToList();
                    // CtrlNos is assigned only when at least one controller is linked; a group
                    // with none keeps whatever CtrlNos the entity starts with.
                    if (videos.Count>0)
                    {
                        ctrlNos.AddRange(videos.Select(ctrl => ctrl.ControllerNo));
                        group.CtrlNos = ctrlNos;
                    }
                }
                sqlTx.Commit();
            }
            return group;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_VCtrlGroup> GetList()
        {
            string sql = " select * from Pub_VCtrlGroup ";
            List<MELTERIA.Entity.Pub_VCtrlGroup> groups = new List<MELTERIA.Entity.Pub_VCtrlGroup>();
            
            using (IDbConnection conn = GetConnection())
            {
                // ToList loads every group before the loop, which frees the open connection for
                // one controller query per group; N groups cost N+1 queries.
                groups = conn.Query<MELTERIA.Entity.Pub_VCtrlGroup>(sql).ToList();
                foreach (MELTERIA.Entity.Pub_VCtrlGroup group in groups)
                {
                    List<string> ctrlNos = new List<string>();
                    List<MELTERIA.Entity.Pub_VideoCtrl> videos = conn.Query<MELTERIA.Entity.Pub_VideoCtrl>(" select * from Pub_VideoCtrl where VGroupID=@VGroupID ", new { VGroupID = group.AutoID }).ToList();
                    if (videos.Count <= 0)
                    {
                        continue;
                    }
                    ctrlNos.AddRange(videos.Select(ctrl => ctrl.ControllerNo));
                    group.CtrlNos = ctrlNos;
                }
            }
            return groups;
        }

        /// <summary>
        /// 得到sql连接
        /// </summary>
        /// <returns></returns>
        private static SqlConnection GetConnection()
        {
            // Returns an already opened connection built from DbHelperMSSQL.connectionString. Each
            // caller owns the connection and disposes it with using.
            var connection = new SqlConnection(DbHelperMSSQL.connectionString);
            connection.Open();
            return connection;
        }
    }
}
