/*
 * Reads and writes Pub_AuditProcessM records, each identified by an int CheckProcessId, only
 * through named stored procedures called via DbHelperMSSQL. Write methods fill SqlParameter arrays
 * by index from the entity. They read the outcome either from an output parameter (Add) or from
 * the helper's out value Mid (Update, Delete). Read methods build entities from data reader rows,
 * and the paged GetList leaves filtering, ordering and counting to the shared Pageation procedure.
 * The class holds no fields, so every call is independent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
namespace PELVOTO.DAL
{
	/// <summary>
	///远程库_审核流程主档
	/// </summary>
	public class Pub_AuditProcessM:PELVOTO.Interface.IPub_AuditProcessM
	{
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists()
		{
			// Returns a fixed false; no procedure is called.
			return false;
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public int Add(PELVOTO.Entity.Pub_AuditProcessM model)
		{
            int Mid = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@CheckProcessId", SqlDbType.Int,4),
					new SqlParameter("@CheckProcessNo", SqlDbType.VarChar,20),
					new SqlParameter("@CheckProcessName", SqlDbType.VarChar,50),
					new SqlParameter("@DefProcess", SqlDbType.Bit,1),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// The id is created by the procedure and returned through this output parameter, so
			// model.CheckProcessId is not sent.
			parameters[0].Direction = ParameterDirection.Output;

			// Values are bound by array index, so reordering the declarations above without also
			// reordering these assignments would send fields to the wrong parameters.
			parameters[1].Value = model.CheckProcessNo;
			parameters[2].Value = model.CheckProcessName;
			parameters[3].Value = model.DefProcess;
			parameters[4].Value = model.COperID;
			parameters[5].Value = model.CDateTime;
			parameters[6].Value = model.LMOperID;
			parameters[7].Value = model.LMDateTime;

			DbHelperMSSQL.RunProcedure("Pub_AuditProcessM_ADD",parameters,out Mid);
			// The new id is read from the output parameter after the call, not from Mid.
			return Convert.ToInt32(parameters[0].Value.ToString());
		}
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Pub_AuditProcessM model)
		{
            int Mid = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@CheckProcessId", SqlDbType.Int,4),
					new SqlParameter("@CheckProcessNo", SqlDbType.VarChar,20),
					new SqlParameter("@CheckProcessName", SqlDbType.VarChar,50),
					new SqlParameter("@DefProcess", SqlDbType.Bit,1),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// CheckProcessId is an input here and names the row to update. All other columns,
			// including the creation fields COperID and CDateTime, are also sent from the model.
			parameters[0].Value = model.CheckProcessId;
			parameters[1].Value = model.CheckProcessNo;
			parameters[2].Value = model.CheckProcessName;
			parameters[3].Value = model.DefProcess;
			parameters[4].Value = model.COperID;
			parameters[5].Value = model.CDateTime;
			parameters[6].Value = model.LMOperID;
			parameters[7].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Pub_AuditProcessM_Update", parameters, out Mid);
			// A positive Mid from the helper gives true; zero or less gives false.
			if (Mid > 0)
				return true;
			else
				return false;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int CheckProcessId)
		{
            int Mid = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@CheckProcessId", SqlDbType.Int,4)			};
			parameters[0].Value =CheckProcessId;
            DbHelperMSSQL.RunProcedure("Pub_AuditProcessM_Delete", parameters, out Mid);
			// The same positive-Mid rule as in Update decides the result.
			if (Mid > 0)
				return true;
			else
				return false;
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Pub_AuditProcessM GetModel(int CheckProcessId)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@CheckProcessId", SqlDbType.Int,4)			};
			parameters[0].Value =CheckProcessId;
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_AuditProcessM_GetModel", parameters))
            {
                // Only the first row becomes an entity, and no row gives null. The using block
                // disposes the reader on both paths.
                if (dr.Read())
                {
                    return new PELVOTO.Entity.Pub_AuditProcessM(dr);
                }
            }
			return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<PELVOTO.Entity.Pub_AuditProcessM> GetList()
		{
			SqlParameter[] parameters = {};
            IList<PELVOTO.Entity.Pub_AuditProcessM> list = new List<PELVOTO.Entity.Pub_AuditProcessM>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_AuditProcessM_GetList", parameters))
            {
                // Each row becomes one entity, and an empty result returns an empty list.
                while (dr.Read())
                {
                    list.Add(new PELVOTO.Entity.Pub_AuditProcessM(dr));
                }
            }
            return list;
        }
        #endregion

        #region   ExtensionMethod
       

        /// <summary>
        /// 分页数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Pub_AuditProcessM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank or null Where is replaced by an always-true clause so the procedure receives
            // a full where clause. Input that is not blank is passed through unchanged and must
            // carry its own where keyword.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
                    new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
                    new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar, 8000)};
            
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Pub_AuditProcessM";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // CheckProcessId is given to the shared Pageation procedure as the key column,
            // together with this table name and a select-all field list.
            parameters[6].Value = "CheckProcessId";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters,"ds");
            IList<PELVOTO.Entity.Pub_AuditProcessM> list = new List<PELVOTO.Entity.Pub_AuditProcessM>();
            // A null DataSet leaves the list empty and RecordCount unchanged.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = PELVOTO.Entity.Pub_AuditProcessM.GetList(ds.Tables[0]);
                }
                // The total count comes from the first cell of the second result table, which is
                // read whenever a DataSet is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list; 
        }
        #endregion  ExtensionMethod
	}
}
