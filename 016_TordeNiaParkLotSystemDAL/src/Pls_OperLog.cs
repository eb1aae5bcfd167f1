/*
 * Persists operation-log rows of the Pls_OperLog table under the IPls_OperLog interface; each row
 * carries an error id and text, an operator id, a timestamp, a workstation number, three log ids,
 * a description and a result code. Each method builds parameterised SQL and runs it through the
 * static DbHelperSQL helper, so no state lives in the class. Single-row access keys on the AutoID
 * identity, and Add reads back the new AutoID in the same batch. Paged listing goes through the
 * Pageation procedure over VW_Pls_OperLog, so paged rows and their filter columns come from that
 * source instead of the table.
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
    /// 数据访问类:Pls_OperLog
    /// </summary>
    public class Pls_OperLog : IPls_OperLog
    {
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pls_OperLog");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = 0;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.ParkLotSystem.Entity.Pls_OperLog model)
        {
            // Ten columns are inserted and AutoID is left out, so the database assigns it; the
            // appended select @@IDENTITY returns that value from the same batch.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Pls_OperLog(");
            strSql.Append("ErrorID,ErrorDesc,OperID,OperDateTime,WorkStationNo,LogID1,LogID2,LogID3,Description,OperResult");
            strSql.Append(") values (");
            strSql.Append("@ErrorID,@ErrorDesc,@OperID,@OperDateTime,@WorkStationNo,@LogID1,@LogID2,@LogID3,@Description,@OperResult");
            strSql.Append(") ");
            strSql.Append(";select @@IDENTITY");
            // Parameter types follow the columns (OperID SmallInt, OperResult TinyInt, LogID1
            // fixed Char(8)), and values are bound by array position, so index 0 is ErrorID and
            // index 9 is OperResult.
            SqlParameter[] parameters = {
					new SqlParameter("@ErrorID", SqlDbType.Int,4),
					new SqlParameter("@ErrorDesc", SqlDbType.VarChar,100),
					new SqlParameter("@OperID", SqlDbType.SmallInt,2),
					new SqlParameter("@OperDateTime", SqlDbType.DateTime),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@LogID1", SqlDbType.Char,8),
					new SqlParameter("@LogID2", SqlDbType.Int,4),
					new SqlParameter("@LogID3", SqlDbType.Int,4),
					new SqlParameter("@Description", SqlDbType.VarChar,100),
					new SqlParameter("@OperResult", SqlDbType.TinyInt,1)};
            parameters[0].Value = model.ErrorID;
            parameters[1].Value = model.ErrorDesc;
            parameters[2].Value = model.OperID;
            parameters[3].Value = model.OperDateTime;
            parameters[4].Value = model.WorkStationNo;
            parameters[5].Value = model.LogID1;
            parameters[6].Value = model.LogID2;
            parameters[7].Value = model.LogID3;
            parameters[8].Value = model.Description;
            parameters[9].Value = model.OperResult;

            // No result gives 0; otherwise the identity, returned as a numeric value, is converted
            // to int, so a new row numbered 1205 returns 1205.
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
        public bool Update(TordeNia.ParkLotSystem.Entity.Pls_OperLog model)
        {
            // All ten data columns are rewritten from the model, so a field left at its default on
            // the model overwrites the stored value too.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Pls_OperLog set ");
            strSql.Append(" ErrorID = @ErrorID , ");
            strSql.Append(" ErrorDesc = @ErrorDesc , ");
            strSql.Append(" OperID = @OperID , ");
            strSql.Append(" OperDateTime = @OperDateTime , ");
            strSql.Append(" WorkStationNo = @WorkStationNo , ");
            strSql.Append(" LogID1 = @LogID1 , ");
            strSql.Append(" LogID2 = @LogID2 , ");
            strSql.Append(" LogID3 = @LogID3 , ");
            strSql.Append(" Description = @Description , ");
            strSql.Append(" OperResult = @OperResult  ");
            strSql.Append(" where AutoID=@AutoID ");
            // AutoID sits at index 0 here, which shifts every data parameter up by one compared
            // with Add, so the indexes below differ from those in Add.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@ErrorID", SqlDbType.Int,4),
					new SqlParameter("@ErrorDesc", SqlDbType.VarChar,100),
					new SqlParameter("@OperID", SqlDbType.SmallInt,2),
					new SqlParameter("@OperDateTime", SqlDbType.DateTime),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@LogID1", SqlDbType.Char,8),
					new SqlParameter("@LogID2", SqlDbType.Int,4),
					new SqlParameter("@LogID3", SqlDbType.Int,4),
					new SqlParameter("@Description", SqlDbType.VarChar,100),
					new SqlParameter("@OperResult", SqlDbType.TinyInt,1)};
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.ErrorID;
            parameters[2].Value = model.ErrorDesc;
            parameters[3].Value = model.OperID;
            parameters[4].Value = model.OperDateTime;
            parameters[5].Value = model.WorkStationNo;
            parameters[6].Value = model.LogID1;
            parameters[7].Value = model.LogID2;
            parameters[8].Value = model.LogID3;
            parameters[9].Value = model.Description;
            parameters[10].Value = model.OperResult;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // False means no row had the model's AutoID, since zero rows were affected.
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
            strSql.Append("delete from Pls_OperLog ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // Returns true only when a row with that AutoID was removed; an unknown AutoID gives
            // false, not an exception.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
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
        public TordeNia.ParkLotSystem.Entity.Pls_OperLog GetModel(int AutoID)
        {
            
            StringBuilder strSql=new StringBuilder();
            // The column list is spelled out, so the IDataReader handed to the entity constructor
            // sees exactly these eleven columns in this order.
            strSql.Append("select AutoID, ErrorID, ErrorDesc, OperID, OperDateTime, WorkStationNo, LogID1, LogID2, LogID3, Description, OperResult  ");
            strSql.Append("  from Pls_OperLog ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            
            // Only the first row is mapped; the using block disposes the reader even on the early
            // return, and null comes back when no row has that AutoID.
            using (IDataReader dataReader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dataReader.Read())
                { 
                    return new TordeNia.ParkLotSystem.Entity.Pls_OperLog(dataReader); 
                }
            }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.Pls_OperLog> GetList()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * ");
            strSql.Append(" FROM Pls_OperLog ");
            IList<TordeNia.ParkLotSystem.Entity.Pls_OperLog> backList =
                new List<TordeNia.ParkLotSystem.Entity.Pls_OperLog>();
            // Every row of the table is read through the parameter-array overload, chosen by the
            // null cast; with no rows the list is empty rather than null.
            using (IDataReader dataReader = DbHelperSQL.ExecuteReader(strSql.ToString(), (SqlParameter[])null))
            {
                while (dataReader.Read())
                {
                    backList.Add(new TordeNia.ParkLotSystem.Entity.Pls_OperLog(dataReader));
                }
            }
            return backList;
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.Pls_OperLog> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
                        SqlParameter[] parameters =
            {
                new SqlParameter("@PageSize",SqlDbType.Int,4),
                new SqlParameter("@PageIndex",SqlDbType.Int,4),
                new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
                new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
                new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
                new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
                new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
            };
            // A blank Where is replaced by an always-true condition; because that default includes
            // the where keyword, a caller's filter text takes the same form, such as " where
            // OperID=3 ".
            if (String.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Rows come from VW_Pls_OperLog with every column selected, AutoID passed as @TableID
            // and the caller's OrderBy passed through unchanged.
            parameters[3].Value = "VW_Pls_OperLog";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet tempC = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.Pls_OperLog> backList = new List<TordeNia.ParkLotSystem.Entity.Pls_OperLog>();
            // Each row of the first result table becomes an entity through the DataRow
            // constructor, so a page of 20 rows yields 20 entities.
            if (tempC != null)
            {
                for (int i = 0; i < tempC.Tables[0].Rows.Count; i++)
                {
                    backList.Add(new TordeNia.ParkLotSystem.Entity.Pls_OperLog(tempC.Tables[0].Rows[i]));
                }
                // The total across all pages is the first cell of the second result table; when no
                // DataSet is returned, RecordCount is left as the caller passed it and the list is
                // empty.
                RecordCount = Convert.ToInt32(tempC.Tables[1].Rows[0][0].ToString());
                
            }
            return backList;
        }

        #endregion  BasicMethod
        #region  ExtensionMethod

        #endregion  ExtensionMethod
    }
}
