/*
 * Stores controller groups in Pub_FCtrlGroup, while membership lives on Pub_FingerCtrl, where each
 * controller row carries the FGroupID of its group. Each write first changes the group row inside
 * one Dapper transaction, and only when that hit a row does it reassign controllers, so a group
 * and its members are committed together. Reads fill each group's CtrlNos from the controllers
 * pointing at it. GetConnection supplies the opened connection that every method disposes when
 * done.
 */
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using MELTERIA.Interface;
using MELTERIA.Entity;
using System.Data.Common;
using TordeNia.CardSystem.Function;
using Dapper;

namespace MELTERIA.DAL
{
    public class Pub_FCtrlGroup : IPub_FCtrlGroup
    {

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string GroupName)
        {
            // GroupName is matched exactly with no id excluded, so a group that keeps its own name
            // during an edit will find itself.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) from Pub_FCtrlGroup");
            strSql.Append(" where GroupName=@GroupName");
            // No size is given, so the parameter's length is taken from the value when it is sent.
            SqlParameter[] parameters = {
					new SqlParameter("@GroupName", SqlDbType.VarChar)			};
            parameters[0].Value = GroupName;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(MELTERIA.Entity.Pub_FCtrlGroup model)
        {
            // CDateTime and LMDateTime come from the model, not from the server clock.
            const string cmd = @"insert into Pub_FCtrlGroup(
GroupName,COperID,CDateTime,LMOperID,LMDateTime)
 values (
@GroupName,@COperID,@CDateTime,@LMOperID,@LMDateTime)

";
            int count = 0;
            using (var conn = GetConnection())
            {
                var tran = conn.BeginTransaction();
                count = conn.Execute(cmd, model, tran);
                if (count > 0)
                {
                    // The insert returns no id, so the row is read back by GroupName inside the
                    // same transaction to learn the AutoID the controllers are linked to.
                    const string query = " select top 1 *  from Pub_FCtrlGroup where GroupName=@GroupName";
                    var list = conn.Query<MELTERIA.Entity.Pub_FCtrlGroup>(query, model, tran);
                    var entity = list.FirstOrDefault();
                    if (model.CtrlNos != null && model.CtrlNos.Count > 0)
                    {
                        const string updateCmd = " update Pub_FingerCtrl set FGroupID=@FGroupID  where ControllerNo = @ControllerNo ";
                        // Each listed controller number is pointed at the new group; a number with
                        // no matching row simply updates nothing.
                        foreach (var ctrlno in model.CtrlNos)
                        {
                            conn.Execute(updateCmd, new
                            {
                                FGroupID = entity.AutoID,
                                ControllerNo = ctrlno
                            }, tran);
                        }
                    }
                }
                // The commit runs even when the insert changed no rows; an exception before this
                // point leaves the transaction uncommitted, and disposing the connection rolls it
                // back.
                tran.Commit();
            }
            return count > 0;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_FCtrlGroup model)
        {
            const string cmd = @"update Pub_FCtrlGroup set 
GroupName=@GroupName,
LMOperID=@LMOperID,
LMDateTime=@LMDateTime where AutoID=@AutoID
 ";
            int count = 0;
            using (var conn = GetConnection())
            {
                var tran = conn.BeginTransaction();
                count = conn.Execute(cmd, model, tran);
                if (count > 0)
                {
                    // Membership is replaced rather than merged: all controllers are first
                    // detached, then only those in CtrlNos are attached, so a null or empty
                    // CtrlNos leaves the group with no controllers.
                    conn.Execute(" update Pub_FingerCtrl set FGroupID=null where FGroupID=@AutoID  ", new
                    {
                        AutoID = model.AutoID
                    }, tran);
                    if (model.CtrlNos != null && model.CtrlNos.Count > 0)
                    {
                        const string updateCmd = " update Pub_FingerCtrl set FGroupID=@FGroupID  where ControllerNo = @ControllerNo ";
                        foreach (var ctrlno in model.CtrlNos)
                        {
                            conn.Execute(updateCmd, new
                            {
                                FGroupID = model.AutoID,
                                ControllerNo = ctrlno
                            }, tran);

                        }
                    }
                }
                tran.Commit();
            }
            return count > 0;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int autoID)
        {
            int count = 0;
            const string cmd = " delete from Pub_FCtrlGroup where AutoID = @AutoID ";
            using (var conn = GetConnection())
            {
                var tran = conn.BeginTransaction();
                count = conn.Execute(cmd, new { AutoID = autoID }, tran);
                if (count > 0)
                {
                    // Controllers of the deleted group are detached in the same transaction, so
                    // none keeps the removed FGroupID.
                    const string updateCmd = " update Pub_FingerCtrl set FGroupID=null  where FGroupID=@FGroupID";
                    conn.Execute(updateCmd, new
                    {
                        FGroupID = autoID
                    }, tran);
                }
                tran.Commit();
            }
            return count > 0;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_FCtrlGroup GetModel(int autoID)
        {
            const string query = " select *  from Pub_FCtrlGroup  where AutoID=@AutoID";
            MELTERIA.Entity.Pub_FCtrlGroup entity = null;
            using (var conn = GetConnection())
            {
                var tran = conn.BeginTransaction();
                var list = conn.Query<MELTERIA.Entity.Pub_FCtrlGroup>(query, new { AutoID = autoID }, tran);
                entity = list.FirstOrDefault();
                if (entity != null)
                {
                    var ctrlList = new List<string>();
                    // CtrlNos is assigned only when controllers exist, so a group without any
                    // keeps whatever CtrlNos the entity was created with.
                    var controList = conn.Query<MELTERIA.Entity.Pub_FingerCtrl>(@" select * from Pub_FingerCtrl where FGroupID=@FGroupID ", new {FGroupID=entity.AutoID}, tran).ToList();
                    if (controList.Count>0)
                    {
                        ctrlList.AddRange(controList.Select(ctrl=>ctrl.ControllerNo));
                        entity.CtrlNos = ctrlList;
                    }
                   
                }
                tran.Commit();
            }
            return entity;
        }

        /// <summary>
        /// 得到一个对象实体集合
        /// </summary>]
        public IList<MELTERIA.Entity.Pub_FCtrlGroup> GetList()
        {
            const string query = " select * from Pub_FCtrlGroup ";
            List<MELTERIA.Entity.Pub_FCtrlGroup> l;
            using (var conn=GetConnection())
            {
                 l = conn.Query<MELTERIA.Entity.Pub_FCtrlGroup>(query).ToList();
                // One extra query runs per group, so n groups cost n+1 round trips, and no
                // transaction is used here.
                foreach (var entity in l)
                {
                    var ctrlList = new List<string>();
                    var controList = conn.Query<MELTERIA.Entity.Pub_FingerCtrl>(@" select * from Pub_FingerCtrl where FGroupID=@FGroupID ", new { FGroupID = entity.AutoID }).ToList();
                    if (controList.Count > 0)
                    {
                        ctrlList.AddRange(controList.Select(ctrl => ctrl.ControllerNo));
                        entity.CtrlNos = ctrlList;
                    }
                }
            }
            return l;
        }

        /// <summary>
        /// The connection is returned already open because BeginTransaction requires that, and each
        /// caller owns it and disposes it.
        /// </summary>
        private static SqlConnection GetConnection()
        {
            var conn = new SqlConnection(DbHelperMSSQL.connectionString);
            conn.Open();
            return conn;
        }

        #endregion  BasicMethod



    }
}
