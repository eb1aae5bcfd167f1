/*
 * Reads and writes rows of the Gat2_GrantD table through DbHelperMSSQL. Each row ties a GrantID to
 * a controller, a reader number and a time group, and carries creator and last-modifier operator
 * and time stamps. Every command is built as SQL text in a StringBuilder. Single-record operations
 * bind typed SqlParameters, while the list queries append the caller's where and order-by text as
 * it is given. Both select templates join the time-group and controller tables and look up a
 * reader name, so GetModel and GetList return those display columns next to the stored ones.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using NORLALIX.Interface;
using NORLALIX.Entity;

namespace NORLALIX.DAL
{
    /// <summary>
    /// 权发卡详细
    /// 数据访问类:Gat2_GrantD
    /// </summary>
    public class Gat2_GrantD : IGat2_GrantD
    {
        /// <summary>
        /// The left joins keep a grant row even when its time group or controller has no match; the
        /// joined name columns are then NULL. The ReaderName subquery takes ItemName from the
        /// Sys_TypeList rows of type GateReaderName whose ItemID equals the reader number. It must
        /// find at most one such row, or SQL Server rejects the query.
        /// </summary>
        private const string SQL_SELECT = @"
               select a.AutoID, a.GrantID, a.ControllerNo, a.ReaderNo, a.TimeGroupID, a.COperID, a.CDateTime, a.LMOperID, a.LMDateTime
                      ,b.GroupName as TimeGroupName
                      ,(select ItemName from Sys_TypeList where SysType='GateReaderName' and ItemID=a.ReaderNo) as ReaderName 
                      ,c.FullName as ControllerName
                 FROM Gat2_GrantD a 
            left join Gat2_TimeSectM b 
                   on a.TimeGroupID=b.GroupID
            left join Gat2_Controller c 
                   on a.ControllerNo=c.ControllerNo";

        /// <summary>
        /// This is SQL_SELECT with a {0} slot after select, which GetList fills with a top clause
        /// or an empty string. A column change must be made in both templates to keep GetModel and
        /// GetList returning the same shape.
        /// </summary>
        private const string SQL_SELECT_TOP = @"
               select {0} a.AutoID, a.GrantID, a.ControllerNo, a.ReaderNo, a.TimeGroupID, a.COperID, a.CDateTime, a.LMOperID, a.LMDateTime
                      ,b.GroupName as TimeGroupName
                      ,(select ItemName from Sys_TypeList where SysType='GateReaderName' and ItemID=a.ReaderNo) as ReaderName 
                      ,c.FullName as ControllerName
                 FROM Gat2_GrantD a 
            left join Gat2_TimeSectM b 
                   on a.TimeGroupID=b.GroupID
            left join Gat2_Controller c 
                   on a.ControllerNo=c.ControllerNo";

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(long autoID)
        {
            // Counts the rows with this AutoID and lets DbHelperMSSQL.Exists turn the count into
            // the returned bool. The long argument is bound to an Int parameter.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Gat2_GrantD");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = autoID;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        public bool Exists(int timeGroupID, string controllerNo, int readerNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Gat2_GrantD");
            // All three values must match the same row for the result to be true.
            strSql.Append(" where TimeGroupID=@TimeGroupID and ControllerNo=@ControllerNo and ReaderNo=@ReaderNo");
            SqlParameter[] parameters = {
					new SqlParameter("@TimeGroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,100),
					new SqlParameter("@ReaderNo", SqlDbType.SmallInt,2)};
            parameters[0].Value = timeGroupID;
            parameters[1].Value = controllerNo;
            parameters[2].Value = readerNo;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(NORLALIX.Entity.Gat2_GrantD model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Gat2_GrantD(");
            strSql.Append("GrantID,ControllerNo,ReaderNo,TimeGroupID,COperID,CDateTime,LMOperID,LMDateTime");
            strSql.Append(") values (");
            strSql.Append("@GrantID,@ControllerNo,@ReaderNo,@TimeGroupID,@COperID,@CDateTime,@LMOperID,@LMDateTime");
            strSql.Append(") ");
            // The select @@IDENTITY runs in the same batch as the insert, so GetSingle returns the
            // identity value that the insert generated.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@GrantID", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@ReaderNo", SqlDbType.SmallInt,2),
					new SqlParameter("@TimeGroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.GrantID;
            parameters[1].Value = model.ControllerNo;
            parameters[2].Value = model.ReaderNo;
            parameters[3].Value = model.TimeGroupID;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;

            // A null result makes Add return 0 instead of an id. Otherwise the identity, which
            // comes back as a decimal such as 42, is converted to the int 42.
            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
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
        public bool Update(NORLALIX.Entity.Gat2_GrantD model)
        {
            StringBuilder strSql = new StringBuilder();
            // Every column except AutoID is overwritten from the model, so the model must carry
            // all current values and not just the changed ones.
            strSql.Append("update Gat2_GrantD set ");
            strSql.Append(" GrantID = @GrantID , ");
            strSql.Append(" ControllerNo = @ControllerNo , ");
            strSql.Append(" ReaderNo = @ReaderNo , ");
            strSql.Append(" TimeGroupID = @TimeGroupID , ");
            strSql.Append(" COperID = @COperID , ");
            strSql.Append(" CDateTime = @CDateTime , ");
            strSql.Append(" LMOperID = @LMOperID , ");
            strSql.Append(" LMDateTime = @LMDateTime  ");
            strSql.Append(" where AutoID=@AutoID ");
            // The array order differs from the SET list, which works because binding is by name.
            // The index assignments below must follow this array's order.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GrantID", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@ReaderNo", SqlDbType.SmallInt,2),
					new SqlParameter("@TimeGroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.GrantID;
            parameters[2].Value = model.ControllerNo;
            parameters[3].Value = model.ReaderNo;
            parameters[4].Value = model.TimeGroupID;
            parameters[5].Value = model.COperID;
            parameters[6].Value = model.CDateTime;
            parameters[7].Value = model.LMOperID;
            parameters[8].Value = model.LMDateTime;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            // The result is true when at least one row had this AutoID; an unknown AutoID gives
            // false.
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
        public bool Update(int timeGroupId, int readerNo)
        {
            // Sets the new time group on every grant row with this reader number, on all
            // controllers, because ControllerNo is not part of the filter. It returns true if any
            // row changed.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update Gat2_GrantD set ");
            strSql.Append(" TimeGroupID = @TimeGroupID ");
            strSql.Append(" where ReaderNo = @ReaderNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@TimeGroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@ReaderNo", SqlDbType.SmallInt,2)};
            parameters[0].Value = timeGroupId;
            parameters[1].Value = readerNo;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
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
        public bool Delete(int autoID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Gat2_GrantD ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = autoID;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            // The result is true only when a row with this AutoID was removed.
            return rows > 0;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public NORLALIX.Entity.Gat2_GrantD GetModel(int autoID)
        {

            StringBuilder strSql = new StringBuilder(SQL_SELECT);
            strSql.Append(" where a.AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = autoID;
            // Only the first row is mapped through the entity's From method. An AutoID with no row
            // yields null rather than an exception.
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return NORLALIX.Entity.Gat2_GrantD.From(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder(SQL_SELECT);
            // strWhere is appended as raw SQL after the joins, so it must name columns through the
            // a, b and c aliases, for example "a.GrantID=5". A null strWhere throws on Trim, and
            // an empty or blank one returns every row.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperMSSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int top, string strWhere, string orderFields)
        {
            // A top of 0 or less leaves the slot empty, so all rows come back. A top of 10 yields
            // "select top 10 a.AutoID, ...".
            string sqlTop = "";
            if (top > 0)
            {
                sqlTop = "top " + top.ToString();
            }
            StringBuilder strSql = new StringBuilder(string.Format(SQL_SELECT_TOP, sqlTop));
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The order by is always appended, so orderFields must be a non-empty column list such
            // as "a.AutoID desc". An empty value leaves a bare "order by" and the query fails.
            strSql.Append(" order by " + orderFields);
            return DbHelperMSSQL.Query(strSql.ToString());
        }
    }
}
