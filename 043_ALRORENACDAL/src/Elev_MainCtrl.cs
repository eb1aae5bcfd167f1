/*
 * Stores and loads Elev_MainCtrl records by calling named stored procedures through DbHelperMSSQL.
 * Each entity field is mapped to a typed SqlParameter, and each reader row is mapped back through
 * the entity's IDataReader constructor. Write methods pass a parameter array to a procedure and
 * read back a count by reference. Read methods open a data reader inside a using block, so it is
 * closed whether or not a row is found. The class keeps no state, so its methods may be called in
 * any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;//Please add references
using ALROREN.AC.Entity;
using System.Collections.Generic;
using ALROREN.AC.Interface;
 
namespace ALROREN.AC.DAL
{ 
    /// <summary>
    /// 数据访问类:Elev_MainCtrl
    /// </summary>
    public class Elev_MainCtrl : IElev_MainCtrl
    {
        public Elev_MainCtrl()
        {}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Elev_MainCtrl");
			strSql.Append(" where 1=1 ");
			SqlParameter[] parameters = {
			};

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void  Add(ALROREN.AC.Entity.Elev_MainCtrl model)
		{
			// The sizes here bound what the procedure receives: MainCtrlNo up to 20 characters,
			// Remark up to 50, and the IDs and Address as two-byte smallint values.
			SqlParameter[] parameters = {
					new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// Values are assigned by index, so each index must match the position in the
			// declaration above; swapping two lines would send a field to the wrong procedure
			// parameter.
			parameters[0].Value = model.MainCtrlNo;
			parameters[1].Value = model.DeviceID;
			parameters[2].Value = model.Address;
			parameters[3].Value = model.Remark;
			parameters[4].Value = model.COperID;
			parameters[5].Value = model.CDateTime;
			parameters[6].Value = model.LMOperID;
			parameters[7].Value = model.LMDateTime;

            int retV=0;
            DbHelperMSSQL.RunProcedure("Elev_MainCtrl_ADD", parameters,ref retV);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AC.Entity.Elev_MainCtrl model)
		{
            int rowsAffected = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@Address", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.MainCtrlNo;
			parameters[1].Value = model.DeviceID;
			parameters[2].Value = model.Address;
			parameters[3].Value = model.Remark;
			parameters[4].Value = model.COperID;
			parameters[5].Value = model.CDateTime;
			parameters[6].Value = model.LMOperID;
			parameters[7].Value = model.LMDateTime;

            // Update reports success only when the count returned by reference is above zero; a
            // count of zero gives false.
            DbHelperMSSQL.RunProcedure("Elev_MainCtrl_Update", parameters, ref rowsAffected);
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
		public bool Delete()
		{
			int rowsAffected = 0;
			SqlParameter[] parameters = {
			};

            DbHelperMSSQL.RunProcedure("Elev_MainCtrl_Delete", parameters, ref rowsAffected);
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
		/// 得到一个对象实体
		/// </summary>
		public ALROREN.AC.Entity.Elev_MainCtrl GetModel()
		{

			SqlParameter[] parameters = {
			};

			// Only the first row is mapped and later rows are ignored; null is returned when the
			// reader has no row, and the using block disposes the reader on both paths.
			using (IDataReader idr = DbHelperMSSQL.RunProcedure("Elev_MainCtrl_GetModel", parameters))
			{
				if(idr.Read())
				{
				    return new ALROREN.AC.Entity.Elev_MainCtrl(idr);
				}
			}
			return null;
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AC.Entity.Elev_MainCtrl> GetList()
		{

			SqlParameter[] parameters = { };
            IList<ALROREN.AC.Entity.Elev_MainCtrl> list = new List<ALROREN.AC.Entity.Elev_MainCtrl>();
            // Each row read becomes one entity, kept in reading order; an empty result gives an
            // empty list, never null.
            using (IDataReader idr = DbHelperMSSQL.RunProcedure("Elev_MainCtrl_GetList", parameters))
			{
				while (idr.Read())
				{
                    list.Add(new ALROREN.AC.Entity.Elev_MainCtrl(idr));
			    }
            }
            return list;
		}

		/// <summary>
		/// 获得分页数据列表
		/// </summary>
		public IList<ALROREN.AC.Entity.Elev_MainCtrl> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
		    return null;
        }

		#endregion  BasicMethod
	}
}
