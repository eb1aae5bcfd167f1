/*
 * Reads and writes controller groups in Acss_ACtrlGroup with Dapper, and keeps the AGroupID column
 * of Acss_Controller rows in step with each group's CtrlNos list. Add, Update and Delete run the
 * group statement and the controller updates on one connection inside one transaction. They touch
 * controllers only when the group statement affected a row. GetModel and GetList rebuild CtrlNos
 * by reading back the controllers whose AGroupID equals the group's AutoID, while Exists goes
 * through DbHelperMSSQL instead of a Dapper connection.
 */
using TordeNia.CardSystem.Function;
using ALROREN.AM.Entity;
using ALROREN.AM.Interface;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace ALROREN.AM.DAL
{
    public class Acss_ACtrlGroup : IAcss_ACtrlGroup
    {
        #region 是否存在

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="GroupName"></param>
        /// <returns></returns>
        public bool Exists(string GroupName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) from Acss_ACtrlGroup");
            strSql.Append(" where GroupName=@GroupName");
            // The name is bound as a VarChar parameter rather than joined into the SQL text, and
            // the count query goes to DbHelperMSSQL.Exists with it.
            SqlParameter[] parameters = { new SqlParameter("@GroupName", SqlDbType.VarChar) };
            parameters[0].Value = GroupName;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        #endregion

        #region 增加
       /// <summary>
        /// 增加一条数据
       /// </summary>
       public bool Add(ALROREN.AM.Entity.Acss_ACtrlGroup model)
        {
            //增加一条数据
            StringBuilder strSql = new StringBuilder();
            // Dapper binds each @name to the model property of the same name, so model must carry
            // GroupName, COperID, CDateTime, LMOperID and LMDateTime; AutoID is not inserted and
            // is read back below.
            strSql.Append("insert into Acss_ACtrlGroup(");
            strSql.Append("GroupName,COperID,CDateTime,LMOperID,LMDateTime)");
            strSql.Append(" values (");
            strSql.Append("@GroupName,@COperID,@CDateTime,@LMOperID,@LMDateTime)");
            int rows = 0;
            using (var conn = GetConnection())
            using (var trans = conn.BeginTransaction())
            {
                rows = conn.Execute(strSql.ToString(), model, trans);
                if (rows > 0)
                {
                    // The new AutoID is found by reading the row back by GroupName inside the same
                    // transaction; top 1 means that if several rows share the name, controllers
                    // are linked to whichever row comes first, so checking Exists beforehand keeps
                    // the lookup unambiguous.
                    string sql = " select top 1 *  from Acss_ACtrlGroup where GroupName=@GroupName";
                    var res = conn.Query<ALROREN.AM.Entity.Acss_ACtrlGroup>(sql, model, trans);
                    var agroup = res.FirstOrDefault<ALROREN.AM.Entity.Acss_ACtrlGroup>();
                    if (model.CtrlNos != null && model.CtrlNos.Count > 0)
                    {
                        // Each number in CtrlNos has its controller pointed at the new group; a
                        // number that matches no controller updates nothing and raises no error.
                        foreach (string ctrl in model.CtrlNos)
                        {
                            sql = " update Acss_Controller set AGroupID=@AGroupID  where ControllerNo = @ControllerNo ";
                            conn.Execute(sql, new { AGroupID = agroup.AutoID, ControllerNo = ctrl }, trans);
                        }
                    }

                }
                // Commit runs even when the insert affected no rows; if an exception escapes
                // before this line, disposing the transaction rolls back the insert and every
                // controller update together.
                trans.Commit();
            }
            // True only when the group row was inserted; how many controllers were linked does not
            // change the result.
            return rows > 0;
        }
        #endregion

        #region 编辑
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_ACtrlGroup model)
        {
            //更新一条数据
            StringBuilder strSql = new StringBuilder();
            // Only the name and last-modified fields change, and creation fields stay as stored;
            // the row is matched by AutoID, so model.AutoID must be set.
            strSql.Append("update Acss_ACtrlGroup set ");
            strSql.Append("GroupName=@GroupName,");
            strSql.Append("LMOperID=@LMOperID,");
            strSql.Append("LMDateTime=@LMDateTime");
            strSql.Append(" where AutoID=@AutoID ");
            int rows = 0;
            using (var conn = GetConnection())
            using (var trans = conn.BeginTransaction())
            {
                rows = conn.Execute(strSql.ToString(), model, trans);
                if (rows > 0)
                {
                    // Controller links are replaced, not merged: every controller pointing at this
                    // group is cleared first, then only those in CtrlNos are linked again.
                    // Example: links {C1, C2} with CtrlNos {C2, C3} leave C2 and C3 in the group
                    // and C1 with no group. A null or empty CtrlNos leaves the group with no
                    // controllers.
                    string sql = " update Acss_Controller set AGroupID=null where AGroupID=@AutoID  ";
                    conn.Execute(sql, new { AutoID = model.AutoID }, trans);
                    if (model.CtrlNos != null && model.CtrlNos.Count > 0)
                    {
                        foreach (string ctrl in model.CtrlNos)
                        {
                            sql = " update Acss_Controller set AGroupID=@AGroupID  where ControllerNo = @ControllerNo ";
                            conn.Execute(sql, new { AGroupID = model.AutoID, ControllerNo = ctrl }, trans);
                        }
                    }
                }
                trans.Commit();
            }
            return rows > 0;
        }
        #endregion

        #region  有关系删除关系删除
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int autoID)
        {
            int rows = 0;
            using (var conn = GetConnection())
            using (var trans = conn.BeginTransaction())
            {
                //删除一条数据
                rows = conn.Execute(" delete from Acss_ACtrlGroup where AutoID = @AutoID ", new { AutoID = autoID }, trans);
                if (rows > 0)
                {
                    string sql = " update Acss_Controller set AGroupID=null  where AGroupID=@AGroupID";
                    conn.Execute(sql, new { AGroupID = autoID }, trans);
                }
                trans.Commit();
            }
            return rows > 0;
        }
        #endregion

        #region 获取实体
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ALROREN.AM.Entity.Acss_ACtrlGroup GetModel(int autoID)
        {
            // Both reads run on one connection under one transaction; only selects run, so the
            // commit changes no data.
            String sql = " select *  from Acss_ACtrlGroup  where AutoID=@AutoID";
            ALROREN.AM.Entity.Acss_ACtrlGroup agroup = null;
            using (var conn = GetConnection())
            using (var trans = conn.BeginTransaction())
            {
                var res = conn.Query<ALROREN.AM.Entity.Acss_ACtrlGroup>(sql, new { AutoID = autoID }, trans);
                agroup = res.FirstOrDefault();
                if (agroup != null)
                {
                    List<string> ctrlNos = new List<string>();
                    sql = " select * from Acss_Controller where AGroupID=@AGroupID ";
                    var ctrlRes = conn.Query<ALROREN.AM.Entity.Acss_Controller>(sql, new { AGroupID = agroup.AutoID }, trans);
                    List<ALROREN.AM.Entity.Acss_Controller> ctrlList = ctrlRes.ToList();
                    // CtrlNos is assigned only when at least one controller points at the group;
                    // otherwise it keeps whatever value the entity was built with.
                    if (ctrlList.Count > 0)
                    {
                        ctrlNos.AddRange(ctrlList.Select(ctrl => ctrl.ControllerNo));
                        agroup.CtrlNos = ctrlNos;
                    }
                }
                trans.Commit();
            }
            // Null when no row has this AutoID.
            return agroup;
        }
        #endregion

        #region 获取列表
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_ACtrlGroup> GetList()
        {
            // Loads every group, then runs one controller query per group on the same connection,
            // so the number of queries grows with the number of groups; no transaction is used
            // here.
            string sql = " select * from Acss_ACtrlGroup ";
            List<ALROREN.AM.Entity.Acss_ACtrlGroup> ctl2 = null;

            using (var conn = GetConnection())
            {
                ctl2 = conn.Query<ALROREN.AM.Entity.Acss_ACtrlGroup>(sql).ToList();
                foreach (var elem in ctl2)
                {
                    List<string> ctrlNos = new List<string>();
                    sql = " select * from Acss_Controller where AGroupID=@AGroupID ";
                    var ctrlRes = conn.Query<ALROREN.AM.Entity.Acss_Controller>(sql, new { AGroupID = elem.AutoID });
                    List<ALROREN.AM.Entity.Acss_Controller> ctrlList = ctrlRes.ToList();
                    // As in GetModel, a group with no controllers keeps the CtrlNos value it was
                    // built with.
                    if (ctrlList.Count > 0)
                    {
                        ctrlNos.AddRange(ctrlList.Select(ctrl => ctrl.ControllerNo));
                        elem.CtrlNos = ctrlNos;
                    }

                }
            }

            return ctl2;
        }

        #endregion


        /// <summary>
        /// Each call returns a new connection that is already open; the caller owns it and disposes
        /// it with using, which also closes it.
        /// </summary>
        private static SqlConnection GetConnection()
        {
            var conn = new SqlConnection(DbHelperMSSQL.connectionString);
            conn.Open();
            return conn;
        }
    }
}
