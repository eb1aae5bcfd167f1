/*
 * Creates, reads, updates and deletes PLS_NodeDownStatus rows, addressing them either by the
 * identity column AutoID or by NodeID. Each method builds a parameterized statement and hands it
 * to DbHelperSQL. It then turns the result into a bool, a new id, or Entity.PLS_NodeDownStatus
 * objects built from a data reader or a DataRow. Add, GetModel, Delete and the model-based Update
 * work on one row by AutoID, while Exists and the status-only Update match by NodeID. The paged
 * GetList leaves filtering and paging to the stored procedure UP_GetRecordByPage.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_NodeDownStatus
    /// </summary>
    public class PLS_NodeDownStatus : IPLS_NodeDownStatus
    {
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int NodeID)
        {
            // Counts rows that have the given NodeID, and DbHelperSQL.Exists turns that count into
            // the bool.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_NodeDownStatus");
            strSql.Append(" where ");
            strSql.Append(" NodeID = @NodeID  ");
            SqlParameter[] parameters = {
					new SqlParameter("@NodeID", SqlDbType.Int,4)			};
            parameters[0].Value = NodeID;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.PLS_NodeDownStatus model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PLS_NodeDownStatus(");
            strSql.Append("NodeID,Status,LastUpdateDate,Operator");
            strSql.Append(") values (");
            strSql.Append("@NodeID,@Status,@LastUpdateDate,@Operator");
            strSql.Append(") ");
            // @@IDENTITY is read in the same batch, so the insert and the id lookup run as one
            // command. It returns the last identity value made in the session, including one made
            // by a trigger.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@NodeID", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.SmallInt,2),
					new SqlParameter("@LastUpdateDate", SqlDbType.DateTime),
					new SqlParameter("@Operator", SqlDbType.Int,4)};
            parameters[0].Value = model.NodeID;
            parameters[1].Value = model.Status;
            parameters[2].Value = model.LastUpdateDate;
            parameters[3].Value = model.Operator;

            // When GetSingle yields null, 0 is returned, so 0 means no id was read. Otherwise the
            // numeric from @@IDENTITY is converted to int.
            object newId = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (newId == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(newId);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.PLS_NodeDownStatus model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_NodeDownStatus set ");
            strSql.Append(" NodeID = @NodeID , ");
            strSql.Append(" Status = @Status , ");
            strSql.Append(" LastUpdateDate = @LastUpdateDate , ");
            strSql.Append(" Operator = @Operator  ");
            strSql.Append(" where AutoID=@AutoID ");
            // SqlClient binds parameters by name, so @AutoID can come first in the array even
            // though it comes last in the SQL.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@NodeID", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.SmallInt,2),
					new SqlParameter("@LastUpdateDate", SqlDbType.DateTime),
					new SqlParameter("@Operator", SqlDbType.Int,4)};
            // All four data columns are overwritten, NodeID included, so the model must carry
            // every current value and not only the changed ones.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.NodeID;
            parameters[2].Value = model.Status;
            parameters[3].Value = model.LastUpdateDate;
            parameters[4].Value = model.Operator;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(int nodeid, int status,int Operator = 0)
        {
            // Matches by NodeID rather than AutoID, so every row for that node gets the new
            // status. It returns true if at least one row matched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_NodeDownStatus set ");
            strSql.Append(" Status = @Status , ");
            strSql.Append(" Operator = @Operator , ");
            strSql.Append(" LastUpdateDate = @LastUpdateDate  ");
            strSql.Append(" where NodeID=@NodeID ");
            SqlParameter[] parameters = {
					new SqlParameter("@NodeID", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.SmallInt,2),
					new SqlParameter("@LastUpdateDate", SqlDbType.DateTime),
					new SqlParameter("@Operator", SqlDbType.Int,4)
                    };
            parameters[0].Value = nodeid;
            parameters[1].Value = status;
            // The timestamp comes from the application's local clock at call time, not from the
            // database server.
            parameters[2].Value = System.DateTime.Now;
            // Operator is 0 when the caller omits it.
            parameters[3].Value = Operator;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PLS_NodeDownStatus ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // Returns false when no row has that AutoID.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_NodeDownStatus GetModel(int AutoID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append("  from PLS_NodeDownStatus ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // The reader is disposed whether or not a row is found, and only the first row read is
            // used.
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    return new Entity.PLS_NodeDownStatus(dr);
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.PLS_NodeDownStatus> GetList()
        {
            StringBuilder strSql = new StringBuilder();
            // Loads the whole table with no filter or order, building one entity per row.
            strSql.Append("select  * from  PLS_NodeDownStatus ");
            IList<Entity.PLS_NodeDownStatus> result = new List<Entity.PLS_NodeDownStatus>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    result.Add(new Entity.PLS_NodeDownStatus(dr));
                }
            }
            return result;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<Entity.PLS_NodeDownStatus> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            SqlParameter[] parameters ={
										new SqlParameter("@tblName", SqlDbType.VarChar, 255),
										new SqlParameter("@fldName", SqlDbType.VarChar, 255),
										new SqlParameter("@PageSize", SqlDbType.Int),
										new SqlParameter("@PageIndex", SqlDbType.Int),
										new SqlParameter("@IsReCount", SqlDbType.Bit),
										new SqlParameter("@OrderType", SqlDbType.Bit),
										new SqlParameter("@strWhere", SqlDbType.VarChar,1000),
										};
            // The table name and the key column AutoID are fixed, and both bit flags are sent as
            // 0.
            parameters[0].Value = "PLS_NodeDownStatus";
            parameters[1].Value = "AutoID";
            parameters[2].Value = PageSize;
            parameters[3].Value = PageIndex;
            parameters[4].Value = 0;
            parameters[5].Value = 0;
            // Where is passed to the procedure as raw condition text of at most 1000 characters.
            parameters[6].Value = Where;
            DataSet val = DbHelperSQL.RunProcedure("UP_GetRecordByPage", parameters, "ds");
            IList<Entity.PLS_NodeDownStatus> result = new List<Entity.PLS_NodeDownStatus>();
            if (val != null)
            {
                if (val.Tables[0] != null)
                {
                    for (int i = 0; i < val.Tables[0].Rows.Count; i++)
                    {
                        result.Add(new Entity.PLS_NodeDownStatus(val.Tables[0].Rows[i]));
                    }
                }
                // The procedure's second result set holds the total count in its first cell. If
                // RunProcedure returns null, RecordCount keeps the caller's value and an empty
                // list is returned.
                RecordCount = Convert.ToInt32(val.Tables[1].Rows[0][0].ToString());
            }

            return result;
        }




        #endregion  BasicMethod
    }
}
