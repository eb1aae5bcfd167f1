/*
 * Stores and reads Elev_GrantD rows through DbHelperMSSQL, mostly by calling named stored
 * procedures with hand-built SqlParameter arrays. Add, Update, Delete, GetModel and the full
 * GetList each call their own Elev_GrantD_* procedure. Exists instead runs an inline count query.
 * The paged GetList goes through the shared Pageation procedure, reading the VW_Elev_GrantD view.
 * Rows are turned into entities either by the entity constructor taking an IDataReader, or by the
 * entity's static GetList taking a DataTable. The class holds no fields, so every call stands
 * alone.
 */
using System;
using System.Data;
using TordeNia.CardSystem.Function;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using MELTERIA.Entity;
using MELTERIA.Interface;
namespace MELTERIA.DAL
{
	/// <summary>
	/// Elev_GrantD
	/// </summary>
	public class Elev_GrantD:IElev_GrantD
	{
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Elev_GrantD");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			// The parameter value is fixed at 0, so the count always checks for a row whose AutoID
			// is 0.
			parameters[0].Value = 0;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(MELTERIA.Entity.Elev_GrantD model)
		{
			int rowsAffected=0;
			// The declared types bound the inputs: TimeGroupID is TinyInt (0 to 255), GrantFloors
			// is up to 255 characters, and GrantFloors2 is up to 512 characters.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GrantID", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@TimeGroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@GrantFloors", SqlDbType.VarChar,255),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@GrantFloors2", SqlDbType.VarChar,512)};
			// AutoID is an output parameter. The procedure writes the new key into it, and that
			// key is read back after the call.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.GrantID;
			parameters[2].Value = model.ControllerNo;
			parameters[3].Value = model.TimeGroupID;
			parameters[4].Value = model.GrantFloors;
			parameters[5].Value = model.COperID;
			parameters[6].Value = model.CDateTime;
			parameters[7].Value = model.LMOperID;
			parameters[8].Value = model.LMDateTime;
			parameters[9].Value = model.GrantFloors2;

			DbHelperMSSQL.RunProcedure("Elev_GrantD_ADD", parameters,out rowsAffected);
			// The key is read through ToString. If the procedure leaves the output as DBNull, the
			// empty string causes Convert.ToInt32 to throw.
			return Convert.ToInt32(parameters[0].Value.ToString());
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(MELTERIA.Entity.Elev_GrantD model)
		{
			int rowsAffected = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GrantID", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@TimeGroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@GrantFloors", SqlDbType.VarChar,255),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@GrantFloors2", SqlDbType.VarChar,512)};
			// Unlike Add, AutoID is an input here and selects which row the procedure changes. The
			// other values are sent in full.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.GrantID;
			parameters[2].Value = model.ControllerNo;
			parameters[3].Value = model.TimeGroupID;
			parameters[4].Value = model.GrantFloors;
			parameters[5].Value = model.COperID;
			parameters[6].Value = model.CDateTime;
			parameters[7].Value = model.LMOperID;
			parameters[8].Value = model.LMDateTime;
			parameters[9].Value = model.GrantFloors2;

            DbHelperMSSQL.RunProcedure("Elev_GrantD_Update", parameters, out rowsAffected);
			// The result depends only on the affected-row count that RunProcedure reports through
			// its out parameter.
			if (rowsAffected > 0)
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
			int rowsAffected = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;
            // Returns true only when the procedure reports at least one deleted row, so deleting a
            // missing AutoID gives false.
            DbHelperMSSQL.RunProcedure("Elev_GrantD_Delete", parameters, out rowsAffected);
			if (rowsAffected>0)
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
		public MELTERIA.Entity.Elev_GrantD GetModel(int AutoID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Elev_GrantD_GetModel", parameters))
			{
                // Only the first row is read. If the procedure returns no rows, the reader is
                // disposed and the method returns null.
                if (dataReader.Read())
				{
                    return new MELTERIA.Entity.Elev_GrantD(dataReader);
				}
			}
			return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<MELTERIA.Entity.Elev_GrantD> GetList()
		{
			// The list procedure takes no arguments, so an empty parameter array is passed.
			SqlParameter[] parameters = new SqlParameter[0];
            IList<MELTERIA.Entity.Elev_GrantD> list = new List<MELTERIA.Entity.Elev_GrantD>();
             using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Elev_GrantD_GetList", parameters))
			{
                while (dataReader.Read())
				{
                    list.Add(new MELTERIA.Entity.Elev_GrantD(dataReader));
				}
			} 
			
			return list;
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Elev_GrantD> GetList(int PageSize, int PageIndex, string Where, string OrderBy,ref int RecordCount)
        {
            // The caller's Where text goes into @Condition unchanged, so it must include the where
            // keyword itself. A blank value becomes the always-true " where 2>1 ", so every row is
            // eligible.
            if (String.IsNullOrWhiteSpace(Where))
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
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
	        parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Paging reads the VW_Elev_GrantD view rather than the base table, selects all
            // columns, and names AutoID as the key column.
            parameters[3].Value = "VW_Elev_GrantD";
			parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // Pageation returns a DataSet whose first table holds the page rows and whose second
            // table holds the total count in its first cell.
            DataSet dataSet = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<MELTERIA.Entity.Elev_GrantD> list = new List<MELTERIA.Entity.Elev_GrantD>();
            if (dataSet != null)
            {
                if (dataSet.Tables[0] != null)
                {
                    list = MELTERIA.Entity.Elev_GrantD.GetList(dataSet.Tables[0]);
                }
                // RecordCount is set only when a DataSet comes back. Otherwise the caller's value
                // is left unchanged and an empty list is returned.
                RecordCount = Convert.ToInt32(dataSet.Tables[1].Rows[0][0].ToString());
            }

            return list;
        }
		#endregion  BasicMethod
	}
}
