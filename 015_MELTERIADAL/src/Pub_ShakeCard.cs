/*
 * Maps Pub_ShakeCard entities to stored procedures through DbHelperMSSQL, filling fixed
 * SqlParameter arrays whose values are assigned by index, so array order and assignment order must
 * stay in step. Add and Update send the same nine fields. Add reads the new key back from an
 * output parameter, while Update and Delete turn the integer returned through Result into a bool.
 * GetModel builds one entity from the first reader row. GetList pages through the shared Pageation
 * procedure, taking rows from its first table and the total count from its second.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;

namespace MELTERIA.DAL
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to this assembly and code elsewhere
    /// works with it through IPub_ShakeCard.
    /// </summary>
    class Pub_ShakeCard : MELTERIA.Interface.IPub_ShakeCard
    {
        public long Add(MELTERIA.Entity.Pub_ShakeCard model)
        {
            int Result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@CardID", SqlDbType.NVarChar,20),
					new SqlParameter("@Moblile", SqlDbType.NVarChar,20),					
					new SqlParameter("@CardStaus", SqlDbType.SmallInt,2),
					new SqlParameter("@Indata", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@BindCardID", SqlDbType.NVarChar,20),
					new SqlParameter("@BindPlateNo", SqlDbType.NVarChar,50)
                                        };
            // @AutoID is an output here, so model.AutoID is never sent; the stored procedure is
            // expected to fill it with the key of the new row.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.CardID;
            parameters[2].Value = model.Moblile;
            parameters[3].Value = model.CardStaus;

            parameters[4].Value = model.Indata;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;
            parameters[7].Value = model.BindCardID;
            parameters[8].Value = model.BindPlateNo;

            // Result is filled by this call but never read; Add's outcome depends solely on what
            // the procedure leaves in @AutoID.
            DbHelperMSSQL.RunProcedure("Pub_ShakeCard_ADD", parameters, out Result);
            // The value is unboxed straight to long, which holds only if the procedure assigned a
            // bigint to the output parameter.
            return (long)parameters[0].Value;
        }

        public bool Update(MELTERIA.Entity.Pub_ShakeCard model)
        {
            int Result = 0;
            // Same nine parameters in the same order as Add, but @AutoID is an input here and
            // selects the row to change.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@CardID", SqlDbType.NVarChar,20),
					new SqlParameter("@Moblile", SqlDbType.NVarChar,20),					
					new SqlParameter("@CardStaus", SqlDbType.SmallInt,2),
					new SqlParameter("@Indata", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@BindCardID", SqlDbType.NVarChar,20),
					new SqlParameter("@BindPlateNo", SqlDbType.NVarChar,50)
                                        };

            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.CardID;
            parameters[2].Value = model.Moblile;
            parameters[3].Value = model.CardStaus;
            parameters[4].Value = model.Indata;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;
            parameters[7].Value = model.BindCardID;
            parameters[8].Value = model.BindPlateNo;


            DbHelperMSSQL.RunProcedure("Pub_ShakeCard_Update", parameters, out Result);
            // Any positive count reported through Result means success; zero or a negative value
            // both come back as false.
            if (Result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Delete(long AutoID)
        {
            int Result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;

            // The outcome rests entirely on the integer the procedure reports through Result:
            // above zero is true, anything else false.
            DbHelperMSSQL.RunProcedure("Pub_ShakeCard_Delete", parameters, out Result);
            if (Result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        public MELTERIA.Entity.Pub_ShakeCard GetModel(long AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;


            // The using block disposes the reader even when the return inside it leaves early;
            // only the first row is read, so further matching rows are ignored.
            using (IDataReader idr = DbHelperMSSQL.RunProcedure("Pub_ShakeCard_GetModel", parameters))
            {
                if (idr.Read())
                {
                    return new MELTERIA.Entity.Pub_ShakeCard(idr);
                }
            }
            // Null, not an exception, tells the caller that no row matched the key.
            return null;
        }

        public IList<MELTERIA.Entity.Pub_ShakeCard> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes the always-true condition 2>1, so the paging procedure always
            // gets a where clause; a non-blank Where is passed through as raw SQL text and carries
            // its own where keyword.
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
            // Table, column list and key column are fixed; only page size, page index, filter and
            // ordering come from the caller.
            parameters[3].Value = "Pub_ShakeCard";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";


            DataSet Result = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.Pub_ShakeCard> models = new List<MELTERIA.Entity.Pub_ShakeCard>();
            // RecordCount is passed by ref, so when no DataSet comes back it keeps whatever value
            // the caller passed in, and the returned list is empty.
            if (Result != null)
            {
                if (Result.Tables[0] != null)
                {
                    models = MELTERIA.Entity.Pub_ShakeCard.GetList(Result.Tables[0]);
                }
                // The total comes from the first cell of the second result table, converted
                // through its string form; a cell holding 57 sets RecordCount to 57 whatever the
                // page size.
                RecordCount = Convert.ToInt32(Result.Tables[1].Rows[0][0].ToString());
            }
            return models;
        }
    }
}
