/*
 * Stores and reads job duty rows in Pub_HR_Duty through DbHelperMSSQL, as the IPub_HR_Duty
 * implementation. Only the duplicate-name check builds SQL here; every write and read goes through
 * the Pub_HR_Duty_* stored procedures or the shared Pageation procedure. Add returns the
 * procedure-assigned DutyID, and Update and Delete report success from the helper's result count.
 * Rows are mapped to Entity.Pub_HR_Duty by its reader constructor or static GetList, and no state
 * is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Function;
namespace TordeNia.CardSystem.Role.DAL
{
    public class Pub_HR_Duty : IPub_HR_Duty
    {
        /// <summary>
        /// Tells whether another duty already uses this name; unlike the department check, there is
        /// no parent or type scope, so names must be unique across the whole table.
        /// </summary>
        public bool Exists(string DutyName, int DutyID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_HR_Duty");
            strSql.Append(" where ");
            strSql.Append(" DutyName = @DutyName  ");
            // A DutyID above zero leaves out that duty's own row, so saving an edit without
            // renaming does not clash; 0 checks all rows.
            if (DutyID > 0)
            {
                strSql.Append(" and DutyID<>" + DutyID.ToString());
            }
            SqlParameter[] parameters = {
					new SqlParameter("@DutyName", SqlDbType.VarChar,20)			};
            // Only the name is parameterised; the excluded ID is an int appended as digits.
            parameters[0].Value = DutyName;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        
        /// <summary>
        /// Inserts through Pub_HR_Duty_ADD and returns the new DutyID from the output parameter;
        /// model.DutyID is not read.
        /// </summary>
        public int Add(Entity.Pub_HR_Duty model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@DutyID", SqlDbType.SmallInt,2),
					new SqlParameter("@DutyName", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),

                    new SqlParameter("@ThirdpartyId",SqlDbType.VarChar,36),
					new SqlParameter("@ThirdpartyDataId", SqlDbType.VarChar,36),
					new SqlParameter("@ThirdpartyPID", SqlDbType.VarChar,36),
					new SqlParameter("@ThisLeader", SqlDbType.VarChar,36),
					
					new SqlParameter("@Status", SqlDbType.Int) };

            // The ID is output only, so the procedure assigns it and the value is read back after
            // the call.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.DutyName;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;
            parameters[7].Value = model.ThirdpartyId;
            parameters[8].Value = model.ThirdpartyDataId;
            parameters[9].Value = model.ThirdpartyPID;
            parameters[10].Value = model.ThisLeader;

            // Status is the last parameter and must stay in step with the order the procedure
            // expects.
            parameters[11].Value = model.Status;

            DbHelperMSSQL.RunProcedure("Pub_HR_Duty_ADD", parameters, out result);

            // Convert.ToInt32 on the output's string form throws a FormatException if the
            // procedure leaves it empty; the helper's result is ignored.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// Sends the same column set as Add, but with DutyID as an input key to Pub_HR_Duty_Update.
        /// </summary>
        public bool Update(Entity.Pub_HR_Duty model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@DutyID", SqlDbType.SmallInt,2),
					new SqlParameter("@DutyName", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    
                    new SqlParameter("@ThirdpartyId",SqlDbType.VarChar,36),
					new SqlParameter("@ThirdpartyDataId", SqlDbType.VarChar,36),
					new SqlParameter("@ThirdpartyPID", SqlDbType.VarChar,36),
					new SqlParameter("@ThisLeader", SqlDbType.VarChar,36),
					
					new SqlParameter("@Status", SqlDbType.Int) };
            parameters[0].Value = model.DutyID;
            parameters[1].Value = model.DutyName;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;
            parameters[7].Value = model.ThirdpartyId;
            parameters[8].Value = model.ThirdpartyDataId;
            parameters[9].Value = model.ThirdpartyPID;
            parameters[10].Value = model.ThisLeader;
            parameters[11].Value = model.Status;

            DbHelperMSSQL.RunProcedure("Pub_HR_Duty_Update", parameters, out result);
            // True only when the helper reports a value above zero through result.
            return result > 0;
        }

        public bool Delete(int DutyID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@DutyID", SqlDbType.SmallInt)			};
            parameters[0].Value = DutyID;

            DbHelperMSSQL.RunProcedure("Pub_HR_Duty_Delete", parameters, out result);
            // Delete uses the same success rule: a reported value above zero means true.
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
        /// Returns the duty read from the first row of Pub_HR_Duty_GetModel, or null when the
        /// procedure returns no row.
        /// </summary>
        public Entity.Pub_HR_Duty GetModel(int DutyID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@DutyID", SqlDbType.SmallInt)			};
            parameters[0].Value = DutyID;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_HR_Duty_GetModel", parameters))
            {

                // The entity copies its fields from the reader inside the using block, before the
                // reader is disposed.
                if (dr.Read())
                {
                    return new Entity.Pub_HR_Duty(dr);
                }
            }
            return null;
        }


        /// <summary>
        /// Collects every row from Pub_HR_Duty_GetList; with no rows, the result is an empty list
        /// rather than null.
        /// </summary>
        public IList<Entity.Pub_HR_Duty> GetList()
        {
            SqlParameter[] parameters = { };
            IList<Entity.Pub_HR_Duty> list = new List<Entity.Pub_HR_Duty>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_HR_Duty_GetList", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new Entity.Pub_HR_Duty(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<Entity.Pub_HR_Duty> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Callers supply a full WHERE clause; a blank one is replaced with an always-true
            // clause so Pageation always receives valid text.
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
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)
					};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;

            // Pages Pub_HR_Duty with every column, keyed on DutyID; the caller controls only the
            // filter, order and page position.
            parameters[3].Value = "Pub_HR_Duty";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "DutyID";
            DataSet ds;
            IList<Entity.Pub_HR_Duty> list = new List<Entity.Pub_HR_Duty>();
            // The procedure must return two tables: the page rows, then the total count in the
            // first cell of the second table.
            ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = Entity.Pub_HR_Duty.GetList(ds.Tables[0]);
                }

                // RecordCount is set only when a DataSet comes back; otherwise it keeps whatever
                // the caller passed in.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }






    }
}
