/*
 * Stores and reads Pub_UploadSync_History rows through stored procedures, passing values to
 * DbHelperMSSQL in SqlParameter arrays filled by index. Update and Delete report success when the
 * integer returned through Result is positive, and Add does the same but returns 1 or 0. Reads go
 * through the generic EntityBase<T> helpers: GetInfo for GetModel's single row and GetList for a
 * page. Paging uses the shared Pageation procedure, with page rows in its first table and the
 * total count in its second.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MELTERIA.Entity;
using TordeNia.CardSystem.Function;

namespace MELTERIA.DAL
{
    public class Pub_UploadSync_History : MELTERIA.Interface.IPub_UploadSync_History
    {
        /// <summary>
        /// Only AutoId is sent to Pub_UploadSync_History_ADD; the model's other fields are not
        /// passed. The result is an int flag rather than a new key: 1 when Result is positive,
        /// otherwise 0.
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_UploadSync_History model)
        {
            int Result=0;
            SqlParameter[] parameters = {
                new SqlParameter("@AutoId", SqlDbType.BigInt,8)};
            parameters[0].Value = model.AutoId;
            DbHelperMSSQL.RunProcedure("Pub_UploadSync_History_ADD", parameters,out Result);
            if (Result > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public bool Update(MELTERIA.Entity.Pub_UploadSync_History model)
        {
            int Result = 0;
            // The nine parameters are assigned by position below, so this array and those
            // assignments must stay in the same order. Data is declared as varchar of 1024, and
            // TableName, PK and PKV as varchar of 32.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.BigInt,8),
					new SqlParameter("@TableName", SqlDbType.VarChar,32),
					new SqlParameter("@PK", SqlDbType.VarChar,32),
					new SqlParameter("@PKV", SqlDbType.VarChar,32),
					new SqlParameter("@Action", SqlDbType.SmallInt,2),
					new SqlParameter("@UploadStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@InDate", SqlDbType.DateTime),
					new SqlParameter("@LMDate", SqlDbType.DateTime),
					new SqlParameter("@Data", SqlDbType.VarChar,1024)
                                        };

            parameters[0].Value = model.AutoId;
            parameters[1].Value = model.TableName;
            parameters[2].Value = model.PK;
            parameters[3].Value = model.PKV;
            parameters[4].Value = model.Action;
            parameters[5].Value = model.UploadStatus;
            parameters[6].Value = model.InDate;
            parameters[7].Value = model.LMDate;
            parameters[8].Value = model.Data;

            // Success depends only on the count the procedure hands back through Result being
            // above zero.
            DbHelperMSSQL.RunProcedure("Pub_UploadSync_History_Update", parameters,out Result);
            if (Result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Delete(long AutoId)
        {
            int Result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.BigInt)			};
            parameters[0].Value = AutoId;

            // True only when the procedure reports a positive count through Result; a missing
            // AutoId gives false rather than an exception.
            DbHelperMSSQL.RunProcedure("Pub_UploadSync_History_Delete", parameters, out Result);
            if (Result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        public MELTERIA.Entity.Pub_UploadSync_History GetModel(long AutoId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.BigInt)			};
            parameters[0].Value = AutoId;

            // Only the first row is mapped, through EntityBase.GetInfo, and the using block closes
            // the reader on both the early return and the null path.
            using (IDataReader idr = DbHelperMSSQL.RunProcedure("Pub_UploadSync_History_GetModel", parameters))
            {
                if (idr.Read())
                {
                    return EntityBase<MELTERIA.Entity.Pub_UploadSync_History>.GetInfo(idr);
                }
            }
            return null;
        }

        public IList<MELTERIA.Entity.Pub_UploadSync_History> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes the always-true 2>1, so Pageation always receives a where
            // clause; any other Where is raw SQL text that includes its own where keyword.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }

            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)		};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Table, column list and key column are fixed here; the caller controls only page
            // size, page index, filter and ordering.
            parameters[3].Value = "Pub_UploadSync_History";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet Result = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.Pub_UploadSync_History> models = new List<MELTERIA.Entity.Pub_UploadSync_History>();
            // When no DataSet returns, the list stays empty and the ref RecordCount keeps the
            // caller's value.
            if (Result != null)
            {
                if (Result.Tables[0] != null)
                {
                    models = EntityBase<MELTERIA.Entity.Pub_UploadSync_History>.GetList(Result.Tables[0]);
                }
                // The total count comes from the first cell of the second table, so the DataSet
                // must hold two tables whenever it is non-null.
                RecordCount = Convert.ToInt32(Result.Tables[1].Rows[0][0].ToString());
            }
            return models;
        }
    }
}
