/*
 * Stores and reads the reader entries of each controller in the Gat2_Reader table: controller
 * number, reader number, a CardNoReverse flag and a Usage code. Commands are built as SQL text and
 * run through DbHelperMSSQL, with typed parameters for single-record work and caller-supplied
 * filter and sort text for the list queries. The select templates add a computed ReaderName, so
 * GetModel and GetList return a display label next to the stored columns. Delete(controllerNo)
 * removes all readers of one controller at once, while the other members act on one row by AutoID.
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
    /// 安全管家控制器读卡器
    /// 数据访问类:Gat2_Reader
    /// </summary>
    public class Gat2_Reader : IGat2_Reader
    {
        /// <summary>
        /// The CASE maps ReaderNo 1 through 8 to fixed label strings. A ReaderNo outside 1 to 8
        /// matches no branch, and ReaderName comes back NULL. The query uses no table alias, so
        /// filters passed to GetList name columns directly.
        /// </summary>
        private const string SQL_SELECT = @"
                select AutoID, ControllerNo, ReaderNo,CardNoReverse,Usage
                    ,(case ReaderNo when 1 then '读头板1读头1' 
                                    when 2 then '读头板1读头2' 
                                    when 3 then '读头板1读头3'
                                    when 4 then '读头板1读头4'
                                    when 5 then '读头板2读头1'
                                    when 6 then '读头板2读头2'
                                    when 7 then '读头板2读头3'
                                    when 8 then '读头板2读头4' end) as ReaderName
                from Gat2_Reader";

        /// <summary>
        /// This is SQL_SELECT with a {0} slot that GetList fills with the top clause, so both
        /// templates must change together.
        /// </summary>
        private const string SQL_SELECT_TOP = @"
                select {0} AutoID, ControllerNo, ReaderNo,CardNoReverse,Usage
                    ,(case ReaderNo when 1 then '读头板1读头1' 
                                    when 2 then '读头板1读头2' 
                                    when 3 then '读头板1读头3'
                                    when 4 then '读头板1读头4'
                                    when 5 then '读头板2读头1'
                                    when 6 then '读头板2读头2'
                                    when 7 then '读头板2读头3'
                                    when 8 then '读头板2读头4' end) as ReaderName
                from Gat2_Reader";

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(long autoID)
        {
            // DbHelperMSSQL.Exists turns the count of rows with this AutoID into the returned
            // bool.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Gat2_Reader");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = autoID;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(NORLALIX.Entity.Gat2_Reader model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Gat2_Reader(");
            strSql.Append("ControllerNo,ReaderNo,CardNoReverse,Usage");
            strSql.Append(") values (");
            strSql.Append("@ControllerNo,@ReaderNo,@CardNoReverse,@Usage");
            strSql.Append(") ");
            // The select @@IDENTITY runs in the same batch as the insert, so GetSingle receives
            // the new AutoID.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@ReaderNo", SqlDbType.SmallInt,2),
					new SqlParameter("@CardNoReverse", SqlDbType.Bit),
					new SqlParameter("@Usage", SqlDbType.SmallInt)};
            parameters[0].Value = model.ControllerNo;
            parameters[1].Value = model.ReaderNo;
            parameters[2].Value = model.CardNoReverse;
            parameters[3].Value = model.Usage;

            // A null result gives 0; otherwise the identity value is converted to int.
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
        public bool Update(NORLALIX.Entity.Gat2_Reader model)
        {
            StringBuilder strSql = new StringBuilder();
            // All four data columns of the row with this AutoID are overwritten, including
            // ControllerNo and ReaderNo. The method returns true only if that row existed.
            strSql.Append("update Gat2_Reader set ");
            strSql.Append(" ControllerNo = @ControllerNo,");
            strSql.Append(" ReaderNo = @ReaderNo,");
            strSql.Append(" CardNoReverse = @CardNoReverse,");
            strSql.Append(" Usage = @Usage");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@ReaderNo", SqlDbType.SmallInt,2),
					new SqlParameter("@CardNoReverse", SqlDbType.Bit),
					new SqlParameter("@Usage", SqlDbType.SmallInt)};
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.ControllerNo;
            parameters[2].Value = model.ReaderNo;
            parameters[3].Value = model.CardNoReverse;
            parameters[4].Value = model.Usage;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int autoID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Gat2_Reader ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = autoID;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }

        /// <summary>
        /// Removes every reader row of the given controller and returns false when no row had that
        /// controller number.
        /// </summary>
        public bool Delete(string controllerNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Gat2_Reader ");
            strSql.Append(" where ControllerNo=@ControllerNo");
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = controllerNo;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public NORLALIX.Entity.Gat2_Reader GetModel(int autoID)
        {
            StringBuilder strSql = new StringBuilder(SQL_SELECT);
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = autoID;

            // Only the first matching row is mapped through the entity's From method, and a
            // missing AutoID returns null.
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return NORLALIX.Entity.Gat2_Reader.From(ds.Tables[0].Rows[0]);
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
            // strWhere is appended as raw SQL. A blank value returns all readers, and a null value
            // throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperMSSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int top, string strWhere, string orderFields)
        {
            string sqlTop = "";
            // A top of 0 or less omits the top clause; a top of 5 gives "select top 5 AutoID,
            // ...".
            if (top > 0)
            {
                sqlTop = "top " + top.ToString();
            }
            StringBuilder strSql = new StringBuilder(string.Format(SQL_SELECT_TOP, sqlTop));
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The order by is appended unconditionally, so orderFields must hold at least one
            // column, such as "ReaderNo".
            strSql.Append(" order by " + orderFields);
            return DbHelperMSSQL.Query(strSql.ToString());
        }
    }
}
