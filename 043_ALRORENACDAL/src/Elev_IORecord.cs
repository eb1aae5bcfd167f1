/*
 * Writes and reads records in Elev_IORecord, each carrying a controller number, relay, card ID,
 * card material, event time and open mode. The work goes through stored procedures run by
 * DbHelperMSSQL. Every method builds its own parameters, so calls share no state and need no
 * order. Add returns the database-assigned key from an output parameter, and Update and Delete
 * turn the count RunProcedure reports into a boolean. The read methods build entities from a data
 * reader or, for paging, from the DataSet returned by the shared Pageation procedure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TordeNia.CardSystem.Function;
using ALROREN.AC.Interface;
using System.Data.SqlClient;
using ALROREN.AC.Entity;
using System.Data;

namespace ALROREN.AC.DAL
{
    public class Elev_IORecord : IElev_IORecord
    {
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            // Counts rows whose AutoID equals the bound value, which is always 0, so the result is
            // true only if a row with key 0 exists.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Elev_IORecord");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = 0;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(ALROREN.AC.Entity.Elev_IORecord model)
        {
            // result is filled by RunProcedure but ignored; the method reports back only the key.
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@RelayNo", SqlDbType.SmallInt,2),
					new SqlParameter("@CardID", SqlDbType.VarChar,16),
					new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2),
					new SqlParameter("@IODateTime", SqlDbType.DateTime),
					new SqlParameter("@OpenMode", SqlDbType.SmallInt,2),
					new SqlParameter("@CollectDateTime", SqlDbType.DateTime),
					new SqlParameter("@OperID", SqlDbType.SmallInt,2)};
            // AutoID is output only; the procedure writes the new BigInt key into it.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.ControllerNo;
            parameters[2].Value = model.RelayNo;
            parameters[3].Value = model.CardID;
            parameters[4].Value = model.CardMaterial;
            parameters[5].Value = model.IODateTime;
            parameters[6].Value = model.OpenMode;
            parameters[7].Value = model.CollectDateTime;
            parameters[8].Value = model.OperID;
            DbHelperMSSQL.RunProcedure("Elev_IORecord_ADD", parameters, out result);
            // The method returns long but converts with Convert.ToInt32, so a key above
            // Int32.MaxValue throws OverflowException, and a DBNull value becomes an empty string
            // and throws FormatException.
            return Convert.ToInt32(parameters[0].Value.ToString());

        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ALROREN.AC.Entity.Elev_IORecord model)
        {
            int result = 0;
            // Update sends ReaderNo besides the fields Add sends, with RelayNo moved to the end of
            // the array.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@ReaderNo", SqlDbType.SmallInt,2),
					new SqlParameter("@CardID", SqlDbType.VarChar,16),
					new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2),
					new SqlParameter("@IODateTime", SqlDbType.DateTime),
					new SqlParameter("@OpenMode", SqlDbType.SmallInt,2),
					new SqlParameter("@CollectDateTime", SqlDbType.DateTime),
					new SqlParameter("@OperID", SqlDbType.SmallInt,2),
					new SqlParameter("@RelayNo", SqlDbType.SmallInt,2)};
            // AutoID is an input here and picks the row to change.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.ControllerNo;
            parameters[2].Value = model.ReaderNo;
            parameters[3].Value = model.CardID;
            parameters[4].Value = model.CardMaterial;
            parameters[5].Value = model.IODateTime;
            parameters[6].Value = model.OpenMode;
            parameters[7].Value = model.CollectDateTime;
            parameters[8].Value = model.OperID;
            parameters[9].Value = model.RelayNo;
            DbHelperMSSQL.RunProcedure("Elev_IORecord_Update", parameters, out result);
            // True only when the count RunProcedure reports through result is positive.
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes one record by its BigInt key and returns true only when the reported count is
        /// positive.
        /// </summary>
        public bool Delete(long AutoID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;
            DbHelperMSSQL.RunProcedure("Elev_IORecord_Delete", parameters, out result);
            if (result > 0)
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
        public ALROREN.AC.Entity.Elev_IORecord GetModel(long AutoID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;

            // The reader is disposed even on the early return; null means no row came back.
            using (var reader = DbHelperMSSQL.RunProcedure("Elev_IORecord_GetModel", parameters))
                if (reader.Read())
                {
                    return new ALROREN.AC.Entity.Elev_IORecord(reader);
                }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ALROREN.AC.Entity.Elev_IORecord> GetList()
        {
            // No filter parameters are sent, so every row is loaded into memory; an empty table
            // gives an empty list.
            SqlParameter[] parameters = {};
            IList<ALROREN.AC.Entity.Elev_IORecord> models = new List<ALROREN.AC.Entity.Elev_IORecord>();
            using (var reader = DbHelperMSSQL.RunProcedure("Elev_IORecord_GetList", parameters))
                while (reader.Read())
                {
                    models.Add(new ALROREN.AC.Entity.Elev_IORecord(reader));
                }

            return models;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<ALROREN.AC.Entity.Elev_IORecord> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // An empty or whitespace filter becomes an always-true WHERE clause, so Condition
            // always carries the WHERE keyword and a caller's Where must include it too.
            if (string.IsNullOrWhiteSpace(Where)) Where = " where 2>1 ";
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)
			};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // A fixed table, select list and key column tell Pageation to page this table by
            // AutoID.
            parameters[3].Value = "Elev_IORecord";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // The first result table is the page, and the second holds the total count in its
            // first cell.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AC.Entity.Elev_IORecord> models = new List<ALROREN.AC.Entity.Elev_IORecord>();

            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    models = ALROREN.AC.Entity.Elev_IORecord.GetList(ds.Tables[0]);
                }
                // RecordCount is set only when a DataSet is returned; otherwise it keeps the
                // caller's value.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return models;
        }
        #endregion  BasicMethod
    }
}
