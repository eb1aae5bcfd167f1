/*
 * Manages Pub_AuditMemo rows, each holding an operator id and a check memo, using only stored
 * procedures run through DbHelperMSSQL.RunProcedure. Add gets the new AutoId from an output
 * parameter. Update and Delete report success through the affected-row count returned in the out
 * argument. The paged GetList passes the table, field list, order and key as strings to the
 * Pageation procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;//Please add references
using System.Collections.Generic;
namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:Pub_AuditMemo
	/// </summary>
	public class Pub_AuditMemo:PELVOTO.Interface.IPub_AuditMemo
	{
		public bool  Exists()
		{
			// Exists takes no key and returns false on every call.
			return false;
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(PELVOTO.Entity.Pub_AuditMemo model)
		{
      int rows = 0;

      SqlParameter[] parameters = {
					new SqlParameter("@OperId", SqlDbType.Int,4),
					new SqlParameter("@CheckMemo", SqlDbType.VarChar,200),
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
			parameters[0].Value = model.OperId;
			parameters[1].Value = model.CheckMemo;
			// @AutoId is left without a value and marked Output, so the procedure fills it in, and
			// it is read back after the call.
			parameters[2].Direction = ParameterDirection.Output; ;

      DbHelperMSSQL.RunProcedure("Pub_AuditMemo_ADD", parameters, out rows);
      
      // The output value is converted through its string form, so an AutoId of 25 comes back as
      // 25.
      return Convert.ToInt32(parameters[2].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Pub_AuditMemo model)
		{
      int result = 0;

      SqlParameter[] parameters = {
					new SqlParameter("@OperId", SqlDbType.Int,4),
					new SqlParameter("@CheckMemo", SqlDbType.VarChar,200),
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
			parameters[0].Value = model.OperId;
			parameters[1].Value = model.CheckMemo;
			parameters[2].Value = model.AutoId;

      DbHelperMSSQL.RunProcedure("Pub_AuditMemo_Update", parameters,out result);
			// result comes from the procedure's out count. It is 0 when the AutoId matched no row,
			// which gives false.
			if (result>0)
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
		public bool Delete(int  AutoId)
		{
      int result = 0;

      SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
			parameters[0].Value = AutoId;

      DbHelperMSSQL.RunProcedure("Pub_AuditMemo_Delete", parameters, out result);
			if (result>0)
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
		public PELVOTO.Entity.Pub_AuditMemo GetModel(int  AutoId)
		{

      SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
			parameters[0].Value = AutoId;

      // The reader is disposed when the block ends. Only its first row is used, and null is
      // returned when there is none.
      using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_AuditMemo_GetModel", parameters))
			{
				if(dr.Read())
				{
					return new PELVOTO.Entity.Pub_AuditMemo(dr);
				}
				return null;
			}
		
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Pub_AuditMemo> GetList()
		{
			SqlParameter[] parameters ={};

      IList<PELVOTO.Entity.Pub_AuditMemo> m_entitys = new List<PELVOTO.Entity.Pub_AuditMemo>();

      using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_AuditMemo_GetList", parameters))
      {
        while (dr.Read())
        {
          m_entitys.Add(new PELVOTO.Entity.Pub_AuditMemo(dr));
        }
      }

      return m_entitys;
		}



		/// <summary>
		/// 分页实现方法,输入参数为页大小，页索引，返回数据表和记录总数
		/// </summary>
    public IList<PELVOTO.Entity.Pub_AuditMemo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{

			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
          new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
          new SqlParameter("@TableID",SqlDbType.VarChar,8000)};

			// An empty or blank condition becomes an always-true clause that carries its own where
			// keyword, so a caller's condition is expected in the same form.
			if (string.IsNullOrWhiteSpace(Where)) { Where = " where 2>1 "; }

			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
      parameters[2].Value = Where;
      parameters[3].Value = "Pub_AuditMemo";
      parameters[4].Value = "*";
      parameters[5].Value = OrderBy;
      parameters[6].Value = "AutoId";
      DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

      IList<PELVOTO.Entity.Pub_AuditMemo> m_entitys = new List<PELVOTO.Entity.Pub_AuditMemo>();

      if (ds != null)
      {
        if (ds.Tables[0] != null)
        {
          // The entity's own GetList turns table 0 into the list, replacing the empty one created
          // above.
          m_entitys = PELVOTO.Entity.Pub_AuditMemo.GetList(ds.Tables[0]);
        }
        // The total count is read from the first cell of table 1, so the procedure must return a
        // second result table with at least one row.
        RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
      }

      return m_entitys;
		}

	}
}
