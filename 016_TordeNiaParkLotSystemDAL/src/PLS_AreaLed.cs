/*
 * Reads and writes rows of the PLS_AreaLed table, which pairs an AreaNo with a LedNo under an
 * AutoID key, for the IPLS_AreaLed interface. Every method builds its SQL text with a
 * StringBuilder, binds values through SqlParameter objects and hands both to the static
 * DbHelperSQL helper, so no connection or other state is held between calls. Single-row methods
 * key on AutoID, the existence check keys on the AreaNo and LedNo pair, and the paged list hands
 * paging to the UP_GetRecordByPage stored procedure. Calls are independent and may run in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
using System.Data.SqlClient;
namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_AreaLed
    /// </summary>
    public class PLS_AreaLed : IPLS_AreaLed
    {
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string AreaNo, string LedNo)
        {
            // Counts rows that match both AreaNo and LedNo, so a row that matches only one of the
            // two does not count; Add does not consult this check, so avoiding duplicate pairs is
            // left to the caller.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_AreaLed");
            strSql.Append(" where ");
            strSql.Append(" AreaNo = @AreaNo and  ");
            strSql.Append(" LedNo = @LedNo  ");
            // Both values are bound as VarChar(20) parameters and never spliced into the SQL text.
            SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@LedNo", SqlDbType.VarChar,20)};
            parameters[0].Value = AreaNo;
            parameters[1].Value = LedNo;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_AreaLed model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PLS_AreaLed(");
            strSql.Append("AreaNo,LedNo");
            strSql.Append(") values (");
            strSql.Append("@AreaNo,@LedNo");
            strSql.Append(") ");
            // The trailing select @@IDENTITY runs in the same batch as the insert, so GetSingle
            // returns the AutoID just generated without a second round trip.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@LedNo", SqlDbType.VarChar,20)};
            parameters[0].Value = model.AreaNo;
            parameters[1].Value = model.LedNo;

            // A null result yields 0; otherwise Convert.ToInt32 turns the numeric identity value
            // into an int, so an identity of 42 comes back as 42.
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
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_AreaLed model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_AreaLed set ");
            strSql.Append(" AreaNo = @AreaNo , ");
            strSql.Append(" LedNo = @LedNo  ");
            // AutoID selects the row and is never changed here; both AreaNo and LedNo are
            // overwritten with the model's values.
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@LedNo", SqlDbType.VarChar,20)};
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.AreaNo;
            parameters[2].Value = model.LedNo;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // Returns false when no row has the given AutoID, because ExecuteSql then reports zero
            // affected rows.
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
            strSql.Append("delete from PLS_AreaLed ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // Zero affected rows, meaning no row had that AutoID, gives false rather than an
            // error.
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
        public TordeNia.ParkLotSystem.Entity.PLS_AreaLed GetModel(int AutoID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AutoID, AreaNo, LedNo  ");
            strSql.Append("  from PLS_AreaLed ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // The using block disposes the reader even when the entity is returned from inside it;
            // only the first row is read, and null is returned when the query finds none.
            using (IDataReader dataReader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dataReader.Read())
                {
                    return new TordeNia.ParkLotSystem.Entity.PLS_AreaLed(dataReader);
                }
            }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_AreaLed> GetList()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from  PLS_AreaLed ");
            IList<TordeNia.ParkLotSystem.Entity.PLS_AreaLed> backList =
                new List<TordeNia.ParkLotSystem.Entity.PLS_AreaLed>();
            // Null is cast to SqlParameter[] so the call binds to the parameter-array overload
            // with no parameters; an empty table yields an empty list, never null.
            using (IDataReader dataReader = DbHelperSQL.ExecuteReader(strSql.ToString(), (SqlParameter[])null))
            {
                while (dataReader.Read())
                {
                    backList.Add(new TordeNia.ParkLotSystem.Entity.PLS_AreaLed(dataReader));
                }
            }
            return backList;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_AreaLed> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            SqlParameter[] parameters =
            {
            new SqlParameter("@tblName",SqlDbType.VarChar,255),
            new SqlParameter("@fldName",SqlDbType.VarChar,255),
            new SqlParameter("@PageSize",SqlDbType.Int),
            new SqlParameter("@PageIndex",SqlDbType.Int),
            new SqlParameter("@IsReCount",SqlDbType.Bit),
            new SqlParameter("@OrderType",SqlDbType.Bit),
            new SqlParameter("@strWhere",SqlDbType.VarChar,1000)};

            // Paging goes through UP_GetRecordByPage: the table name and AutoID as field name are
            // fixed, both bit flags are sent as 0, and Where is passed through as the filter text.
            parameters[0].Value = "PLS_AreaLed";
            parameters[1].Value = "AutoID";
            parameters[2].Value = PageSize;
            parameters[3].Value = PageIndex;
            parameters[4].Value = 0;
            parameters[5].Value = 0;
            parameters[6].Value = Where;
            DataSet tempC = DbHelperSQL.RunProcedure("UP_GetRecordByPage", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_AreaLed> backList = new List<TordeNia.ParkLotSystem.Entity.PLS_AreaLed>(); 
            // When the procedure returns no DataSet, the list stays empty and RecordCount keeps
            // whatever the caller passed in.
            if (tempC != null)
            {
                if (tempC.Tables[0] != null)
                {
                    for (int i = 0; i < tempC.Tables[0].Rows.Count; i++)
                    {
                        backList.Add(new TordeNia.ParkLotSystem.Entity.PLS_AreaLed(tempC.Tables[0].Rows[i]));
                    }
                }
                // The second result table carries the total count in its first cell, which is read
                // as text and converted, so a page of 10 rows out of 57 matches sets RecordCount
                // to 57.
                RecordCount = Convert.ToInt32(tempC.Tables[1].Rows[0][0].ToString());
            }
            return backList;
        }

        #endregion  BasicMethod
        #region  ExtensionMethod

        #endregion  ExtensionMethod
    }
}
