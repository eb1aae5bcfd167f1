/*
 * Reads and writes audit memo rows through stored procedures called via DbHelperMSSQL, building
 * typed SqlParameter arrays and turning results into MELTERIA.Entity.Pub_AuditMemo objects. Add
 * gets the new key from an output parameter. Update and Delete report success from the procedure's
 * out count. GetModel and the unpaged GetList read rows from a data reader. The paged GetList
 * hands the table, key and filter to a shared paging procedure, which returns one page plus a
 * total count. No state is kept between calls, so the methods can run in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;
using MELTERIA.Entity;


namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Pub_AuditMemo
    /// </summary>
     public class Pub_AuditMemo:MELTERIA.Interface.IPub_AuditMemo
	{
		public Pub_AuditMemo()
		{}
		#region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
           // Always returns false, and no query is run.
           return false;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_AuditMemo model)
        {
            int Result = 0;
            SqlParameter[] param ={
           	 new SqlParameter("@OperId", SqlDbType.Int, 4), 
	            new SqlParameter("@CheckMemo", SqlDbType.VarChar, 200), 
	            new SqlParameter("@AutoId", SqlDbType.Int, 4)
              };
            param[0].Value = model.OperId;
            param[1].Value = model.CheckMemo;
            // @AutoId is marked Output so the procedure can hand back the new row's key; the
            // Result count from RunProcedure is not used by Add.
            param[2].Direction = ParameterDirection.Output;
            DbHelperMSSQL.RunProcedure("Pub_AuditMemo_ADD", param, out Result);
            // A null or DBNull output maps to 0, so callers see 0 when no key came back; otherwise
            // the value is parsed, e.g. an output of 17 returns 17.
            if (param[2].Value == null || param[2].Value == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt32(param[2].Value.ToString()) ;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_AuditMemo model)
        {
            int Result = 0;
            SqlParameter[] param ={
           	 new SqlParameter("@OperId", SqlDbType.Int, 4), 
	            new SqlParameter("@CheckMemo", SqlDbType.VarChar, 200), 
	            new SqlParameter("@AutoId", SqlDbType.Int, 4)
              };
            param[0].Value =model.OperId;
            param[1].Value =model.CheckMemo;
            // Unlike in Add, @AutoId is an input here and picks the row to change.
            param[2].Value =model.AutoId;
            DbHelperMSSQL.RunProcedure("Pub_AuditMemo_Update", param, out Result);
            // Success rests only on the procedure's out count: a count of 1 or more gives true,
            // and 0 gives false.
            if (Result > 0)
            {
                return true;
            }
            return false;
        }
		
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoId)
        {
            int Result = 0;
            SqlParameter[] param ={new SqlParameter("@AutoId", SqlDbType.Int, 4) };
            param[0].Value =AutoId;
            DbHelperMSSQL.RunProcedure("Pub_AuditMemo_Delete", param, out Result);
            if (Result > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_AuditMemo GetModel(int AutoId)
        {
            SqlParameter[] param ={new SqlParameter("@AutoId", SqlDbType.Int, 4) };
            param[0].Value = AutoId;
            // The using block disposes the reader on both the found and not-found paths, and only
            // the first row is mapped.
            using (IDataReader ds = DbHelperMSSQL.RunProcedure("Pub_AuditMemo_GetModel", param))
            {
                if (ds.Read())
                {
                    return new MELTERIA.Entity.Pub_AuditMemo(ds);
                }
            }
            return null;
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<MELTERIA.Entity.Pub_AuditMemo> GetList()
		{
			SqlParameter[] param =new SqlParameter[]{};
            IList<MELTERIA.Entity.Pub_AuditMemo> list = new List<MELTERIA.Entity.Pub_AuditMemo>();
            using (IDataReader ds = DbHelperMSSQL.RunProcedure("Pub_AuditMemo_GetList", param))
            {
                while (ds.Read())
                {
                    list.Add(new MELTERIA.Entity.Pub_AuditMemo(ds));

                }
            }
            return list;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<MELTERIA.Entity.Pub_AuditMemo> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
            // A blank filter becomes a clause that matches every row, because the paging procedure
            // takes Where as the whole condition text, including the where keyword.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
			SqlParameter[] param=
			{				
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
			        new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
			        new SqlParameter("@TableID", SqlDbType.VarChar,8000)				
			};
			param[0].Value = PageSize;
			param[1].Value = PageIndex;
			param[2].Value = Where;
			// The table, selected columns and key column are fixed; only page size, page index,
			// filter and order come from the caller.
			param[3].Value = "Pub_AuditMemo";
			param[4].Value = "*";
			param[5].Value = OrderBy;
			param[6].Value = "AutoId";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", param, "ds");
            IList<MELTERIA.Entity.Pub_AuditMemo> list = new List<MELTERIA.Entity.Pub_AuditMemo>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = MELTERIA.Entity.Pub_AuditMemo.GetList(ds.Tables[0]);
                }
                // The second result table holds the total row count in its first cell, which is
                // passed back through RecordCount; when ds is null, RecordCount keeps the caller's
                // value and an empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
		}

		#endregion  BasicMethod
	}
}
