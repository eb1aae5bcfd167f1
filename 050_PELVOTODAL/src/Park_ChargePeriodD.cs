/*
 * Reads and writes Park_ChargePeriodD rows through stored procedures called via DbHelperMSSQL,
 * copying entity fields into SqlParameter arrays. Add, Update and Delete run procedures that
 * report an affected-row count. GetModel and the unpaged GetList read rows through a data reader
 * and build one entity per row. The paged GetList calls a shared paging procedure and reads the
 * total record count from a second result table. No state is kept between calls, so the methods
 * can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PELVOTO.Entity;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;
using PELVOTO.Interface;

namespace PELVOTO.DAL
{
    public class Park_ChargePeriodD : IPark_ChargePeriodD
    {
        /// <summary>
        /// Returns true on every call without running any procedure.
        /// </summary>
        public Boolean Exists()
        {
            return true;
        }

        public int Add(PELVOTO.Entity.Park_ChargePeriodD model)
        {

            int Rowaffect = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@ChargePeriodID", SqlDbType.SmallInt,2),
					new SqlParameter("@StTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@SectTime", SqlDbType.SmallInt,2),
					new SqlParameter("@SectCharge", SqlDbType.SmallInt,2)};
            // The Add procedure fills AutoID with the new row's key, which is read back after the
            // call and returned as the result.
            parameters[0].Direction = ParameterDirection.Output;

            // Index 0 gets no value because it only carries the generated key out.
            parameters[1].Value = model.ChargePeriodID;
            parameters[2].Value = model.StTime;
            parameters[3].Value = model.EndTime;
            parameters[4].Value = model.SectTime;
            parameters[5].Value = model.SectCharge;

            DbHelperMSSQL.RunProcedure("Park_ChargePeriodD_ADD", parameters, out Rowaffect);
            return Convert.ToInt32(parameters[0].Value.ToString());
        }

        public Boolean Update(PELVOTO.Entity.Park_ChargePeriodD model)
        {
            int Rowaffect = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@ChargePeriodID", SqlDbType.SmallInt,2),
					new SqlParameter("@StTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@SectTime", SqlDbType.SmallInt,2),
					new SqlParameter("@SectCharge", SqlDbType.SmallInt,2)};

            // Here AutoID is an input that picks which row the Update procedure changes.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.ChargePeriodID;
            parameters[2].Value = model.StTime;
            parameters[3].Value = model.EndTime;
            parameters[4].Value = model.SectTime;
            parameters[5].Value = model.SectCharge;

            DbHelperMSSQL.RunProcedure("Park_ChargePeriodD_Update", parameters, out Rowaffect);
            // True only when the procedure reports at least one affected row, so an AutoID that
            // matches nothing gives false.
            if (Rowaffect > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public Boolean Delete(int AutoID)
        {
            int Rowaffect = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            // The int is sent as a SmallInt, so only ids from -32768 to 32767 fit this parameter.
            parameters[0].Value = AutoID;
            DbHelperMSSQL.RunProcedure("Park_ChargePeriodD_Delete", parameters, out Rowaffect);
            if (Rowaffect > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public PELVOTO.Entity.Park_ChargePeriodD GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = AutoID;

            using (IDataReader reader = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Park_ChargePeriodD_GetModel", parameters))
            {
                // Only the first row is used, and null is returned when the procedure yields no
                // row.
                if (reader.Read())
                {
                    return new PELVOTO.Entity.Park_ChargePeriodD(reader);
                }
            }
            return null;
        }

        public IList<PELVOTO.Entity.Park_ChargePeriodD> GetList()
        {
            // The list procedure takes no arguments, so an empty parameter array is passed.
            SqlParameter[] parameters = new SqlParameter[] { };

            IList<PELVOTO.Entity.Park_ChargePeriodD> list = new List<PELVOTO.Entity.Park_ChargePeriodD>();
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Park_ChargePeriodD_GetList", parameters))
            {
                while (reader.Read())
                {
                    list.Add(new PELVOTO.Entity.Park_ChargePeriodD(reader));
                }
            }
            return list;

        }


        public IList<PELVOTO.Entity.Park_ChargePeriodD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                // A blank filter becomes a condition that is always true, so the paging procedure
                // still receives condition text and returns every row.
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize",SqlDbType.Int,4),
					new SqlParameter("@PageIndex",SqlDbType.Int,4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
					new SqlParameter("@TableID",SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table, the selected columns and the key column are fixed, so callers control
            // only the filter, the order and the paging.
            parameters[3].Value = "Park_ChargePeriodD";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // The DataSet is expected to hold the page's rows in table 0 and the total number of
            // matching records in the first cell of table 1.
            System.Data.DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_ChargePeriodD> list = new List<PELVOTO.Entity.Park_ChargePeriodD>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = PELVOTO.Entity.Park_ChargePeriodD.GetList(ds.Tables[0]);
                }
                // RecordCount is written back to the caller through ref, and it is left unchanged
                // when no DataSet comes back.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }



    }
}
